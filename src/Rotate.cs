using UnityEngine;

public class Rotate : MonoBehaviour 
{
	public float speedX = 0;
	public float speedY = 0;
	public float speedZ = 0;

	/// <summary>
	/// Each nonzero speed turns the object about that local axis by that many degrees per second.
	/// </summary>
	void Update () 
	{
		if (speedZ != 0)
			transform.Rotate(Vector3.forward * Time.deltaTime * speedZ);

		if (speedY != 0)
			transform.Rotate(Vector3.up * Time.deltaTime * speedY);

		if (speedX != 0)
			transform.Rotate(Vector3.right * Time.deltaTime * speedX);
	}
}
