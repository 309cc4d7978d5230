using UnityEngine;
using System.Collections;

public class Spawner : MonoBehaviour {
	
	public GameObject[] objects;
	protected int maxIndex;
	protected int lastIndex;
	protected int index;
	public Vector2 spawnCount;
	public Vector2 spawnValues;
	public float startWait;
	public bool spawnWait;
	public Vector2 spawnWaitRange;
	public bool waveWait;
	public Vector2 waveWaitRange;
	public bool spawnOn = true;
	
	void Start (){
		maxIndex = objects.Length;
		lastIndex = 0;
		if ( spawnOn ) StartCoroutine ("SpawnWaves");
	}

	public void SpawnOn(){
		// A wave loop still waiting from before is stopped, so only one loop runs.
		spawnOn = true;
		StopCoroutine ("SpawnWaves");
		StartCoroutine ("SpawnWaves");
	}

	public void SpawnOff(){
		spawnOn = false;
	}

	protected virtual void spawn(){
		// Generic spawn function
		Instantiate(objects[index], transform.position, Quaternion.identity);
	}
	
	protected IEnumerator SpawnWaves(){
		yield return new WaitForSeconds(startWait);

		while (spawnOn) {

			// Pull the speficed randomg to spawn
			float range = Random.Range(spawnCount.x,spawnCount.y);
			
			// range is a float, so a count of 2.3 spawns 3 objects.
			for (int i = 0; i < range; i++) {
				
				// Pick the object to spawn
				index = Random.Range(0,maxIndex);
				lastIndex = index;
				
				// Spawns the object
				spawn();
				
				if (spawnWait) {
					yield return new WaitForSeconds (Random.Range(spawnWaitRange.x,spawnWaitRange.y));
				}
			} 
			
			if ( waveWait ){
				yield return new WaitForSeconds (Random.Range(waveWaitRange.x,waveWaitRange.y));
			} else {
				// The next wave waits at least a frame.
				yield return null;
			}
		}
	}
}
