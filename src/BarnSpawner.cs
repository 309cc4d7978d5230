/*
 * Spawns ground scenery from the object pool forever: after spawnStartTime it picks a barn,
 * windmill or pole, places it at this spawner's x, then waits.
 */
using UnityEngine;
using System.Collections;

public class BarnSpawner : MonoBehaviour {

	public float[] spawnRate;
 	public Vector2 barnProbability;
	public Vector2 millProbability;
	private string key;
	public float spawnStartTime = 1f;

	void Start (){
		StartCoroutine(Spawn());
	}

	IEnumerator Spawn (){

		yield return new WaitForSeconds(spawnStartTime);

		while (true) {

			// Win the pool
			if ( Random.Range(0,barnProbability.y) > barnProbability.x ){
				// Reached when a float roll in [0, barnProbability.y] beats barnProbability.x, so
				// (70,100) gives about 30%; an odd roll then picks RedBarn.
				key = Random.Range(0,1000)%2 > 0 ? "RedBarn" : "BrownBarn";
			} else if ( Random.Range(0,millProbability.y) > millProbability.x ){
				key = "WindMill2";
			} else {
				key = "Pole";
			}

			// Adding a get from the object pooler
			GameObject obj = PoolerCollection.current.GetObject(key);
			if ( obj != null ){
				// The y comes from the pool's prefab, so each kind keeps its own ground height.
				obj.transform.position = new Vector2(transform.position.x,PoolerCollection.current.ObjectRef(key).transform.position.y);
				obj.transform.rotation = Quaternion.identity;
				obj.SetActive(true);
			}

			// spawnRate must be non-empty; each gap draws one entry at random.
			yield return new WaitForSeconds (spawnRate[Random.Range(0, spawnRate.Length)]);
		}
	}
}
