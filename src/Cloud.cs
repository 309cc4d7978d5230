/*
 * Moves an off-screen cloud left of x = 0 back to x = 56.
 */
using UnityEngine;

public class Cloud : MonoBehaviour
{

	void Update()
	{
		if (transform.position.x < 0 && !renderer.isVisible)
		{
			transform.position = new Vector3(56, transform.position.y, transform.position.z);
		}
	}
}
