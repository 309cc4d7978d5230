/*
 * Drops a pooled pickup every pickupDeliveryTime seconds at a random x between dropRangeLeft left
 * and dropRangeRight right of the spawner. Gas is always chosen while the meter is at or below
 * lowGasThreshold.
 */
using UnityEngine;
using System.Collections;

public class DropItemSpawner : MonoBehaviour {

	public float pickupDeliveryTime;

	// Bounds
	public float dropRangeLeft, dropRangeRight;
	public float highGasThreshold = 50f;
	public float lowGasThreshold = 25f;

	private string key = "DropItem";

	void Start () {
		StartCoroutine(DeliverPickup());
	}

	IEnumerator DeliverPickup(){
		
		// The first drop also waits one full delay.
		yield return new WaitForSeconds (pickupDeliveryTime);
		
		while (true) {
			
			// Pick a x position
			float dropPosX = Random.Range(transform.position.x-dropRangeLeft, transform.position.x+dropRangeRight );
			
			// Random position for spawned item
			Vector3 dropPos = new Vector3 ( dropPosX, transform.position.y, 1 );

			if ( GasMeter.current.gas <= lowGasThreshold ){
				key = "DropGas";
			} else {
				// The integer roll is 0 to 99, so 61 to 99 picks an item, about 39%, and the rest
				// picks gas.
				if ( Random.Range(0,100) > 60 ){
					key = "DropItem";
				} else {
					key = "DropGas";
				}
			}
		
			// Adding a get from the object pooler
			GameObject obj = PoolerCollection.current.GetObject(key);
			if ( obj != null ){
				obj.transform.position = dropPos;
				obj.transform.rotation = Quaternion.identity;
				obj.SetActive(true);
			}

			yield return new WaitForSeconds (pickupDeliveryTime);
		}
	}
}
