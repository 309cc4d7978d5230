using UnityEngine;

public class PlayerSpawner : MonoBehaviour {
	
	public GameObject plane;

	void Start (){
		// Spawn the player at the character select screen
		Instantiate(plane, transform.position, Quaternion.identity);
	}
}
