using UnityEngine;

// Destrolys the object when it's leaving the screen
public class BombDestory : ObjectPoolDestoryer {

	public GameObject explosion;
	public float bulletPoints = 1000f;

	public override void triggers(Collider2D col) {
		// Only bullets set off a bomb here; other colliders are left to the base class.
		if( col.tag == "Bullet" ){
			PlayerScore.current.addScore(bulletPoints);

			// Adding a get from the object pooler
			GameObject splat = PoolerCollection.current.GetObject("BombExplosion");
			if ( splat != null ){
				splat.transform.position = transform.position;
				splat.transform.rotation = transform.rotation;
				splat.SetActive(true);
			}

			// Destroy the bomb
			DestoryObject();
		}
	}
}
