/*
 * Rocks the Z angle: speed.x is the swing in degrees, and speed.y times the speed modifier sets
 * its rate.
 */
using UnityEngine;

public class Wobble : MonoBehaviour
{
	public Vector2 speed;

	public void SetSpeed(Vector2 speed)
	{
		this.speed = speed;
	}

	void Update()
	{
		transform.eulerAngles = new Vector3(0, 0, speed.x * Mathf.Sin(Time.time * Tools.current.speedMod * speed.y));
	}
}
