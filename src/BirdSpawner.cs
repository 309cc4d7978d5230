/*
 * Spawns waves of pooled birds forever after startWait. Each wave draws a float count from
 * birdCount and places that many birds at random offsets within plus or minus spawnValues around
 * the spawner, with optional random pauses between birds and between waves.
 */
using UnityEngine;
using System.Collections;

public class BirdSpawner : MonoBehaviour {
	public Vector2 birdCount;
	public float startWait;
	public Vector3 spawnValues;
	protected float offset;
	public bool spawnWait;
	public Vector2 spawnWaitRange;
	public bool waveWait;
	public Vector2 waveWaitRange;

	void Start(){
		// Gets the height reference of the bird object
		offset = PoolerCollection.current.ObjectRef ("Bird").transform.localScale.y/2;
		StartCoroutine (SpawnWaves());
	}

	IEnumerator SpawnWaves(){
		yield return new WaitForSeconds(startWait);

		while (true) {

			// Pull the speficed randomg to spawn
			float range = Random.Range(birdCount.x,birdCount.y);

			// range is a float, so a draw of 3.2 spawns four birds, for i from 0 to 3.
			for (int i = 0; i < range; i++) {
				// offset raises the whole y band by half the bird prefab's y scale.
				Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x),Random.Range(-spawnValues.y, spawnValues.y)+offset,spawnValues.z);

				// Adding a get from the object pooler
				GameObject obj = PoolerCollection.current.GetObject("Bird");
				// When the pool returns null the bird is skipped but still counts toward the wave.
				if ( obj != null ){
					obj.transform.position = spawnPosition + transform.position;
					obj.transform.rotation = Quaternion.identity;
					obj.SetActive(true);
				}

				if (spawnWait) {
					yield return new WaitForSeconds (Random.Range(spawnWaitRange.x,spawnWaitRange.y));
				}
			} 

			if ( waveWait ){
				yield return new WaitForSeconds (Random.Range(waveWaitRange.x,waveWaitRange.y));
			}
		}
	}

}
