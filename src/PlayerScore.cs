using UnityEngine;
using System.Collections;

public class PlayerScore : MonoBehaviour {

	public GameObject sobj; // ScorePuff prefab
	public GameObject takeAway; // PointsTakeAway prefab

	/// <summary>
	/// Set in Awake; other scripts reach the live score through this, so only one instance should
	/// exist per scene.
	/// </summary>
	public static PlayerScore current; // A static refrence to this instance
	
	// Member variable for player score
	private float score ;
	
	// Variable references
	protected GameObject pointsObject;
	protected TextMesh pointsDisplay;
	
	// Awake function is use for initilazing the player active level
	void Awake () {
		current = this;
	}
	
	// The good 'ol start function for setting up the level
	void Start () { 
		
		// Set the active point display
		score = 0;
		
		// Score Tracking
		pointsObject = GameObject.Find("Points"); // Connect active level distance
		pointsDisplay = pointsObject.GetComponent<TextMesh>(); // Connect to the display
		
		// Score runner
		StartCoroutine(RunningScore());
	}
	
	public float addScore( float score ){
		return this.addScore( score, true );
	}
	
	// Adding a custom score to the level
	public float addScore( float score, bool show ){

		// Losses show a take-away puff only while the score is above zero, so nothing is shown for
		// losses once the score is 0.
		if ( score > 0 && show ){
			// Positive points puff
			ShowScore (score);
		} else if ( score < 0 && this.score > 0 ){
			// Negitive points puff
			ShowTakeAwayScore (score);
		}

		// Adding points ectory
		this.score += score; // Applies added score value to the score

		// Make sure score never goes below zero
		if ( this.score < 0 ) this.score = 0; 
		this.displayScore(this.Score()); // Adds the score to the display
		return this.Score(); // Returns the score as a value
	}
	
	// Adding the current score to the active level display
	public void displayScore(float score){
		pointsDisplay.text = score.ToString();
	}
	
	public float Score(){
		return score;
	}
	
	/// <summary>
	/// Pushes the new score down a descending table; with [900,500,100] and 600, it becomes
	/// [900,600,500].
	/// </summary>
	public bool SaveScore(){
		// Each number placement is by location in the array
		bool changed = false;
		float newScore = score;
		float[] currentScores = GameSettings.Settings().Scores();
		for ( int i = 0; i < currentScores.Length; i++ ){
			float val = currentScores[i];
			if ( newScore > val ){
				changed = true;
				GameSettings.Settings().SetScore(newScore, i);
				newScore = val;
			} 
		} 
		return changed;
	}

	protected void ShowScore( float score ){
		// Adding a get from the object pooler
		GameObject puff = PoolerCollection.current.GetObject("PointPuff");
		if ( puff != null ){
			puff.transform.position = transform.position;
			puff.transform.rotation = Quaternion.identity;
			puff.SetActive(true);
			puff.GetComponentInChildren<TextMesh>().text = score.ToString();
		}
	}

	protected void ShowTakeAwayScore( float score ){
		// Adding a get from the object pooler
		GameObject puff = PoolerCollection.current.GetObject("PointsTakeAway");
		if ( puff != null ){
			puff.transform.position = PoolerCollection.current.ObjectRef ("PointsTakeAway").transform.position;
			puff.transform.rotation = Quaternion.identity;
			puff.SetActive(true);
			puff.GetComponentInChildren<TextMesh>().text = score.ToString();
		}
	}
	
	// Points added
	protected IEnumerator RunningScore(){
		while ( true ){
			this.addScore(1,false);
			// Survival pays 1 point every 0.05 seconds, about 20 a second, without a puff.
			yield return new WaitForSeconds(.05f);
		}
	}
}
