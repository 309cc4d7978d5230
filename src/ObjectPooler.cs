/*
 * Keeps inactive copies of one prefab. init must run first; it builds pooledAmount copies.
 * GetPooledObject returns the first inactive copy, and when all are active it adds one more while
 * the list is smaller than growSize or growSize is zero, else returns null.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectPooler {

	private GameObject pooledObect;
	private int pooledAmount;
	private int growSize;
	List < GameObject > pooledObjects;

	public ObjectPooler (GameObject pooledObect,int pooledAmount){
		this.pooledObect = pooledObect;
		this.pooledAmount = pooledAmount;
		this.growSize = 0;
	}

	 public void init(){
		init (0);
	}

	// Use one for one time use
	public void init( int growSize ){
		this.growSize = growSize;

		pooledObjects = new List < GameObject > ();

		// Create a list of object from a single prefab
		for (int i = 0; i < pooledAmount; i++) {
			GameObject obj = ( GameObject ) Object.Instantiate( pooledObect );
			obj.SetActive(false);
			pooledObjects.Add (obj);
				
		}
	}

	// Returns the ObjectPool's reference object
	public GameObject ObjectRef(){
		return pooledObect;
	}

	public GameObject GetPooledObject () {
		for (int i = 0; i < pooledObjects.Count; i++) {
	
			// Callers must activate the returned object, or the next call hands back the same one.
			if (!pooledObjects [i].activeInHierarchy) { 
				return pooledObjects [i]; 
			} 
		}
		// With growSize 20 and 11 copies all active, the list grows one copy per call up to 20,
		// then calls return null.
		if( growSize > pooledObjects.Count || growSize == 0 ){
			GameObject obj = ( GameObject ) Object.Instantiate( pooledObect );
			obj.SetActive(false);
			pooledObjects.Add (obj);
			return obj;
		}
		return null;
	}
}
