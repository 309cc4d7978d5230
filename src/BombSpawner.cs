using UnityEngine;
using System.Collections;

// Gets players attention because it's flying straight at them.
// It bobs and weaves and its the most dangerous method 
// in killing the player, not dodgeable.
public class BombSpawner : MonoBehaviour {

	public Transform[] spawnPoints;
	public float startWait;
	public bool spawnWait;
	public Vector2 WaitRange; // A randomed range
	public bool spawnOn = true;

	void Start (){
		if ( spawnOn ) StartCoroutine ( spawn() );
	}

	// Starts the spawn wave and selects the type of bomb
	protected IEnumerator spawn (){
		yield return new WaitForSeconds (startWait);
		
		while (spawnOn) {
			int bombType = Random.Range(0,100);
			// Values 0 to 30 go to the top (31%), 31 to 60 to the middle (30%), and the rest to
			// the bottom (39%).
			if ( bombType < 31 ){ 
				SpawnTop();
			} else if ( bombType < 61 ){
				SpawnMiddle();
			} else {
				SpawnBottom();
			}
			// When spawnWait is false this loop never yields and freezes the game.
			if (spawnWait) {
				yield return new WaitForSeconds ( Random.Range(WaitRange.x,WaitRange.y) );
			}
		}
	}

	// Groups and centralize all prefub object that isn't in use
	// We grab this object and set it into position by a wave like bob, or sinewave
	private void EnableObject( float x, float y, Vector2 position ){
		// Adding a get from the object pooler
		GameObject obj = PoolerCollection.current.GetObject("Bomb");
		if ( obj != null ){
			obj.transform.position = position;
			obj.transform.rotation = transform.rotation;
			// Only the middle bomb gets a non-zero speed set on Wobble.
			obj.GetComponent<Wobble>().SetSpeed(new Vector2( x, y ));
			obj.SetActive(true);
		}
	}
	
	private void SpawnTop(){
		// spawnPoints needs at least three entries: top, middle, bottom.
		EnableObject ( 0, 0, spawnPoints[0].position );
	}
	
	private void SpawnMiddle(){
		EnableObject ( 30, 5, spawnPoints[1].position );
	}
	
	private void SpawnBottom(){
		EnableObject ( 0,0, spawnPoints[2].position );
	}
}
