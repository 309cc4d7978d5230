using UnityEngine;

// Destrolys the object when it's leaving the screen
public class BirdDestory : ObjectPoolDestoryer {
	
	public GameObject splat;
	public float damagePoints = -500f;
	public float bulletPoints = 1000f;
	public float gasReduction = -1f;

	public override void triggers(Collider2D col) {
		// Hitting the player costs 500 points and 1 gas by default.
		if( col.tag == "Player" ){
			PlayerScore.current.addScore(damagePoints);
			GasMeter.current.Refill(gasReduction);
		}
		if( col.tag == "Player" || col.tag == "Obstacle" || col.tag == "Bullet" ){

			if ( col.tag == "Bullet" ){
				PlayerScore.current.addScore(bulletPoints);
			}

			// Adding a get from the object pooler
			GameObject splat = PoolerCollection.current.GetObject("BirdSplat");
			if ( splat != null ){
				splat.transform.position = transform.position;
				splat.transform.rotation = transform.rotation;
				splat.SetActive(true);
			}

			// Destroy the birdie
			DestoryObject();
		}
	}
}
