using UnityEngine;

// Destry after 1 second
public class ScorePuff : MonoBehaviour {
	
	// Destortyed level at start
	void Start () {
		// Destroys the object rather than returning it to the pool.
		Destroy(gameObject, 1);
	}
}
