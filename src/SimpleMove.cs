/*
 * Moves the object along its local right axis each frame, through the shared speed modifier or at
 * speed units per second.
 */
using UnityEngine;

public class SimpleMove : MonoBehaviour {
	
	public float speed;
	public Vector2 speedRange;
	public bool randomSpeed;
	public bool useMod = true;

	void Awake()
	{
		init();
	}
	
	/// <summary>
	/// Calling it again rolls a new speed between speedRange.x and speedRange.y.
	/// </summary>
	public void init() {
		if (randomSpeed)
			speed = Random.Range(speedRange.x, speedRange.y);
	}

	void Update()
	{
		move();	
	}

	void move () 
	{
		if(useMod)
		{
			transform.Translate(Vector2.right * Tools.current.SpeedMod(speed));	
		}
		else
		{
			transform.Translate(Vector2.right * speed * Time.deltaTime);
		}
	}
	
}
