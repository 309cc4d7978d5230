/*
 * GunsOn plays the gun sound and, for ttl seconds, takes bullets from the shared pool and places
 * them at this object's position and rotation every fireRate seconds.
 */
using UnityEngine;
using System.Collections;

public class Gun : MonoBehaviour
{
	public GameObject bullet;
	public float fireRate=0f;
	public float ttl;
	public static Gun current;
	protected bool firing = false;

	void Awake()
	{
		firing = false;
		current = this;
	}

	public void GunsOn()
	{
		firing = true;
		audio.Play();
		StartCoroutine(StartFiring());
	}
	public bool IsFiring() { return firing; }

	// Fires the gun and will turn the gun off when the TTL is reached
	IEnumerator StartFiring()
	{
		StartCoroutine("Fire");
		yield return new WaitForSeconds(this.ttl);
		StopCoroutine("Fire");
		audio.Stop();
		firing = false;
	}

	// Actually fires bullets and adds them to tplayers position
	IEnumerator Fire()
	{
		while (firing)
		{
			GameObject bullet = PoolerCollection.current.GetObject("bullet");
			if (bullet != null)
			{
				bullet.transform.position = transform.position;
				bullet.transform.rotation = transform.rotation;
				bullet.SetActive(true);
			}
			// With fireRate 0 this waits one frame, giving one bullet per frame.
			yield return new WaitForSeconds(fireRate); // Multi bullets out at a time if set
		}
	}

}
