using UnityEngine;
using System.Collections.Generic;

// This is a group of all the objects that are in the ObjectPooler
public class PoolerCollection : MonoBehaviour {

	// Object array is prefup references 
	public GameObject[] objects;
	public static PoolerCollection current;

	// A dictionary is a type of hash table
	private Dictionary<string,ObjectPooler> pool;

	// Number of objects to hold in pool
	private static Dictionary<string, int> pooledAmounts;

	void Awake () {

		// Set the current level objects
		current = this;

		pool = new Dictionary<string, ObjectPooler>();
		for ( int i=0; i < objects.Length; i++ ){

			int count = 0;
			switch(objects[i].name){
				case "Bomb":
				case "BombExplosion":
				case "Pole":
				case "WindMill2":
				case "RedBarn":
				case "BrownBarn":
					count = 2;
				break;
				case "PointPuff":
				case "PointsTakeAway":
					count = 4;
				break;
				case "DropGas":
				case "DropItem":
				case "BreakingGas":
				case "BreakingCreate":
					count = 2;
				break;
				default:
					count = 11;
				break;
			}

			// Assign a new pooled objects for prefup reference
			ObjectPooler new_obj = new ObjectPooler(objects[i],count);
			// With a cap of 20, a default pool starts at 11 objects and can reach 20; every caller
			// checks for null.
			new_obj.init(20);

			// Add it to the dictionary
			pool.Add(objects[i].name,new_obj);
		}
	}

	public GameObject GetObject(string key){
		// Unknown keys throw KeyNotFoundException, and keys are the prefab names.
		return pool[key].GetPooledObject();
	}

	public GameObject ObjectRef(string key){
		return pool[key].ObjectRef();
	}
}
