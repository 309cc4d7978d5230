/*
 * Handles hits on a pickup's child collider. A Player or Bullet hit awards a random pointValues
 * entry as gas or score, and a Player grabbing a points crate turns the gun on. Any Player,
 * Obstacle or Bullet hit spawns the matching pooled breaking effect and deactivates the parent.
 */
using UnityEngine;

// Destrolys the object when it's leaving the screen
public class ItemDestoryer : MonoBehaviour {
	
	public float[] pointValues;
	protected float pointValue;

	public enum valueTypes {Gas, Points};
	public valueTypes valueType;

	private string explosion;
	private ObjectPoolDestoryer destoryer;

	void Start () {
		// The parent must carry an ObjectPoolDestoryer; the parent, not this child, goes back to
		// the pool.
		destoryer = transform.parent.gameObject.GetComponent<ObjectPoolDestoryer>();
		switch(valueType){
			case valueTypes.Gas:
				explosion = "BreakingGas";
			break;
			case valueTypes.Points:
				explosion = "BreakingCreate";
			break;
		}
	}

	void OnTriggerEnter2D(Collider2D col) {
		if( col.tag == "Player" || col.tag == "Bullet" ){

			// pointValues must be non-empty; with {10,20,30} each has a one-in-three chance.
			pointValue = pointValues[Random.Range(0,pointValues.Length)];
	
			switch(valueType){
				case valueTypes.Gas:
					GasMeter.current.Refill(pointValue);
				break;
				case valueTypes.Points:
					PlayerScore.current.addScore(pointValue);
				break;
			}
		}

		// The gun is turned on only if it is not already firing.
		if( col.tag == "Player" && !Gun.current.IsFiring() && valueType == valueTypes.Points ){
			Gun.current.GunsOn();
		}

		if( col.tag == "Player" || col.tag == "Obstacle" || col.tag == "Bullet" ){

			// Adding a get from the object pooler
			GameObject splat = PoolerCollection.current.GetObject(explosion);
			if ( splat != null ){
				splat.transform.position = transform.position;
				splat.transform.rotation = transform.rotation;
				splat.SetActive(true);
			}

			// Destroy the parent item
			destoryer.DestoryObject();
		}
	}
}
