/*
 * Each enable pushes the bullet along its facing and adds a short trail, and each disable removes
 * that trail, so the same pooled bullet can be fired many times.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
	private TrailRenderer tr;
	public float velocity;
	public Material newMaterialRef;

	//Attached the trail to the bullet when bullet is discharged
	void OnEnable()
	{
		rigidbody2D.AddForce(transform.right * velocity);
		// A new trail is added on every enable, so the destroy in OnDisable keeps trails from
		// piling up.
		tr = gameObject.AddComponent("TrailRenderer") as TrailRenderer;
		if (tr != null)
		{
			tr.material = newMaterialRef;
			tr.startWidth = 0.1f;
			tr.endWidth = 0.1f;
			tr.time = 0.03f;
		}
	}

	void OnDisable()
	{
		//Destroy trail when bullet is destroyed
		Destroy(tr);
	}

	void OnTriggerEnter2D(Collider2D col) // Deactivate bullet when it hits anything that has a collider
	{
		gameObject.SetActive(false);
	}
}
