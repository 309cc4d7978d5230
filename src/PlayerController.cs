using UnityEngine;
using System.Collections;

// The player character controller. In her controller, she's responsible for 
// managing the player. Which means movement, control inputs and sort of Player
// related actions.
public class PlayerController : MonoBehaviour {

	// Member variables
	public enum Controls {Moblie, Desktop} // Player control options
	protected Vector3 horizon; // Rotation reference use for restoring level flight after a roll.
	protected Vector3 attitude; // Rotation for player's air speed controls

	//Referances
	public Transform smokeStack; // Smoke rising
	protected ParticleSystem exhaust;
	public GameObject explosion;

	// Player controls
	protected float m_v; // Desktop Movement on the vertical (up/down) axis
	protected float m_h; // Desktop Movement on the horizontal (side/side) axis
	protected Vector2 screenCenter; // Center of the screen

	// Bounds
	public float topBound;
	public float bottomBound;

	// Movement variables
	protected float vert; // Vertical movement on the y axis
	protected bool vert_top; // Top out bound bool
	protected bool vert_bottom; // Bottom out bound bool

	// Public variables
	public Controls controls; // Assigns the control type

	// Appearance
	private Sprite sprite;
	public GameObject body;
	public GameObject propeller;

	// Plane states
	protected bool outOfGas;
	public bool runningOutOfGas;

	// Visual controlls
	public float pitchSpeed = 0.5f; // Rotation percentage speed in degress on the Pitch axis
	public Vector2 pitchR = new Vector2(-45,45); // Pitch rotation range (-45 to +45), Pitch is the up and down angle of vehicle or aircraft
	public float pitchSensitivity = 1.5f; // Sensitivity of the pitch, how fast or slow the aircraft goes up and down
	public float speedSensitivity = 1.5f; // Player speed controls
	public bool invertPitch = true; // Invert pitch control toggle

	//----
	// Toggle intro's movement
	public bool intro = true;

	// Initializes the player
	void Awake()
	{
		// at the start cache the original rotation set in the editor
		horizon = transform.eulerAngles; // Make sure the horizon is level

		// Attitude is rotation used to set and run manual rotational controls for the aircraft
		attitude = Vector3.zero; // At start the aircraft should be perfectly level

		// Set the screen center for Mobile controlls
		screenCenter.x = Screen.width/2;
		screenCenter.y = Screen.height/2;

		// Player states
		outOfGas = false;
		runningOutOfGas = false;
	}

	// Sets the player appearance after the load screen
	void Start () {
		// Set's Player's body and prop design
		int i = GameSettings.Settings().PlayerPlane()*2;
		// The sprite sheet holds two entries per plane, body then propeller, so plane n uses
		// indices 2n and 2n+1; plane 3 reads 6 and 7.
		body.GetComponent<SpriteRenderer>().sprite = GameController.current.planeSprites[i];
		propeller.GetComponent<SpriteRenderer>().sprite = GameController.current.planeSprites[i+1];
		exhaust = smokeStack.GetComponent<ParticleSystem>();
	}

	// Runs the controllers with the update function.
	void Update () {

		// Moves the plane forward until it reaches its flying position
		if ( transform.position.x < -4 ){
			// The plane is pushed right at 5 units per second, scaled by speedMod, until x reaches
			// -4, and the intro hands control over at that same x.
			transform.Translate(5 * Time.deltaTime * Tools.current.speedMod, 0,0);
		}

		if ( intro ){
			RunIntro();
		} else {
			// Calls main plane movement method
			Move();
		}

		// Running out of gas settings
		if ( GasMeter.current.gas < 15f && GasMeter.current.gas > 0 && !runningOutOfGas ){
			// This branch only fires while gas is strictly between 0 and 15 and the sputter is not
			// already running, so the coroutine starts once per dip below 15.
			runningOutOfGas = true;
			StartCoroutine(RunningOutOfGas());
		} else if ( GasMeter.current.gas >= 15f && runningOutOfGas ){
			runningOutOfGas = false;
			// StopCoroutine by name only stops coroutines started by that name, and this one was
			// started from an IEnumerator.
			StopCoroutine("RunningOutOfGas");
			audio.Play();
			exhaust.enableEmission = true;
		} else if ( GasMeter.current.gas <= 0 ){
			// An empty tank silences the engine for good; OutOfGas is driven from GasMeter, not
			// from here.
			runningOutOfGas = false;
			StopCoroutine("RunningOutOfGas");
			audio.Stop();
			exhaust.enableEmission = false;
		}
	}

	// Fixed updates are for all physics code related.
	void FixedUpdate () {

		// Checks player for vertical out of bounds
		vert_top = false;
		vert_bottom = false;
		if ( transform.position.y <= bottomBound ){
			vert_bottom = true;
		}
		if ( transform.position.y >= topBound ){
			vert_top = true;
		}
	}
   
	/* -----
 	* Called when the Collider other enters the trigger.
 	*/ 
	public void OnTriggerEnter2D(Collider2D col) {
		if ( col.tag == "Obstacle"){
			Die();
		}
	}
   
	// Player movement
	protected void Move(){

		// Sets the acceleration value
		float m = 0;
		if ( !outOfGas ){
			// Main movement controls are on the pitch (y-axis)

			// Setup our calculation value
			// Try to pay as little attention to vert, that's the final calculation value, but 
			// you can mess around with it to change the "rules of how the game works"

			// Handling player control types
			m = controls == Controls.Desktop ? Input.GetAxis("Vertical") : pitchInput();

			// Invert pitch input
			if ( GameSettings.Settings().PitchInvert() ) m*=-1;

			// If the movement isn't free to move in the direction (due to out bounds)
			// and if vert is increasing, stop and set to zero
			if ( (vert_top && Mathf.Round(vert) > 0) || 
				(vert_bottom && Mathf.Round(vert) < 0 ) ){

				// Move to default position
				vert = Mathf.Lerp(vert, 0, 2f * pitchSensitivity * Time.deltaTime);

			} else {
				vert = m;

				// Stop plane from going overside bounds
				if ( vert_top ){
					// At the top only downward input (-1..0) is kept, and at the bottom only
					// upward input (0..1).
					vert = Mathf.Clamp(m,-1, 0);
				}
				if ( vert_bottom ){
					vert = Mathf.Clamp(m,0, 1);
				}
			}
		} else {
			// With no gas the input is ignored and vert decays toward level flight.
			vert = Mathf.Lerp(vert, 0, pitchSensitivity * Time.deltaTime);
		}

		// Convert the calculations we got into degree readout
		// It's pitch set in Radians and convert it to degrees
		// We use lerp function to smooth the plane's movements around the orbits
		attitude.z = Mathf.Lerp(attitude.z, vert * pitchSpeed * Mathf.Rad2Deg, 15f);

		// We using clamp to restrict one value to be between two constant values 
		// ( from between R.x and R.y from vertical visual control reference).
		// This is to prevent that the player or aircraft does not turn upside down during play.
		attitude.z = Mathf.Clamp(attitude.z, pitchR.x, pitchR.y);

		// Applying the reference rotation for vertical and horizontal visual corrections
		transform.eulerAngles = horizon + attitude;

		// Applying the calculations with the Player transform
		// The result will move the plane on the orbit that it is controlled for.
		transform.Translate(0, vert * 10 * Time.deltaTime, 0);

		// Clamps the object's position between the bounds
		float clampedY = Mathf.Clamp(transform.position.y,bottomBound,topBound);

		//Applies the player's current position
		transform.position = new Vector2(transform.position.x,clampedY);
	}

	/* ----
	 * Mobile controls
	 * ----
	 * There's nothing much to see here. This only responds to finger touch
	 * screen position. Which is going need Unity API for mobile to function
	 * propertly for building for iPhone or Android platforms.
	 */
	protected float pitchInput(){
		bool touch = false;
		// Only the first touch that counts is used, because of the break below.
		if (Input.touchCount > 0){

			// Loop for multiple fingers
			for ( int i = 0; i < Input.touchCount; i++ ){

				// Get the finger position vector 2
				Vector3 fingerPos = Input.GetTouch(i).position;

				// Is the Finger not just sitting on a spot
				if ( Input.GetTouch(i).phase != TouchPhase.Stationary ){

					// Is the finger gone
					if ( Input.GetTouch(i).phase == TouchPhase.Ended ) continue;
				}

				// Active touch registered
				touch = true;

				// Up or down
				if ( fingerPos.y > screenCenter.y ){
					// Up
					m_v = Mathf.Lerp(m_v, 1, pitchSensitivity * Time.deltaTime);
				} 
				else if ( fingerPos.y < screenCenter.y ){
					// Down
					m_v = Mathf.Lerp(m_v, -1, pitchSensitivity * Time.deltaTime);
				}
				break; // Stop looking for touch
			}
		}

		// Default
		// Use lurp to move to the center default position
		if ( !touch ) m_v = Mathf.Lerp(m_v, 0, pitchSensitivity * Time.deltaTime);
		// m_v keeps its value across frames, so the return eases toward ±1 or 0 rather than
		// jumping.
		return m_v;
	}
	/// <summary>
	/// Touches on the left half are ignored here, and m_h does not decay when no finger is down.
	/// </summary>
	protected float speedInput(){
		// Handle lowering speed
		if (Input.touchCount > 0){

			// Loop for multiple fingers
			for ( int i = 0; i < Input.touchCount; i++ ){

				// Get the finger position vector 2
				Vector3 fingerPos = Input.GetTouch(i).position;

				// On the right side of the screen
				if ( fingerPos.x > screenCenter.x ){

					// Is the Finger not just sitting on a spot
					if ( Input.GetTouch(i).phase != TouchPhase.Stationary ){

						// Is the finger gone
						if ( Input.GetTouch(i).phase == TouchPhase.Ended ) continue;
					}

					// Forward or back
					if ( fingerPos.y > screenCenter.y ){
						// Forward
						m_h = Mathf.Lerp(m_h, 1, speedSensitivity * Time.deltaTime);
					} 
					else if ( fingerPos.y < screenCenter.y ){
						// Back
						m_h = Mathf.Lerp(m_h, -1, speedSensitivity * Time.deltaTime);
					}
					break; // Stop looking for touch
				}
			}
		}
		return m_h;
	}

	/// <summary>
	/// Toggles the engine sound and smoke at random 0.05 to 0.2 second gaps for a sputtering
	/// effect, until refuelled or empty.
	/// </summary>
	public IEnumerator RunningOutOfGas(){
		while ( runningOutOfGas && !outOfGas ){
			if ( audio.isPlaying ) { 
				audio.Stop();
			} else {
				audio.Play();
			}
			exhaust.enableEmission = !exhaust.enableEmission;
			yield return new WaitForSeconds(Random.Range(.05f,.2f));
		}
	}

	public void OutOfGas(){
		// Setting outOfGas first ends the sputter loop and stops Move from taking input.
		outOfGas = true;
		audio.Stop();
		exhaust.enableEmission = false;
		GameOver();

		// Make all of the colliders trigger
		var colliders = GetComponents<Collider2D>();
		foreach ( Collider2D col in colliders ){
			// Colliders become triggers so the falling plane passes through things instead of
			// bouncing off them.
			col.isTrigger = true;
		}

		// Make all the sprite renderers display above the active UI
		var renderers = GetComponentsInChildren<SpriteRenderer>();
		foreach ( SpriteRenderer rend in renderers ){
			// The "UI" sorting layer must exist in the project settings.
			rend.sortingLayerName = "UI";
		}

		// Apply falling force
		rigidbody2D.AddForce(new Vector2(0,-300));

	}

	// Death function
	protected void Die(){
		// GameOver runs before Destroy so the score is read while the PlayerScore component still
		// exists; a plane out of gas has had its GameOver already.
		if ( !outOfGas ) GameOver();

		// Explosion
		Instantiate(explosion, transform.position, transform.rotation);

		// Remove plane
		Destroy(gameObject);
	}

	// Game over method
	protected void GameOver(){
		// Kill the last Gas
		GameObject.Find("GasMeter").GetComponent<GasMeter>().enabled = false;

		// Score saving
		PlayerScore score = GetComponent<PlayerScore>();
		// SaveScore returns whether the high score table changed, and that result is not used
		// here.
		score.SaveScore(); // Call the make it permanent settings save

		// Get the score and save a reference for the following scene
		GameController.endScore = score.Score();

		// Game over call
		GameController.current.PlayerDead(2f);
	}

	// Moves the player object forward and to take control once to level is reached
	protected void RunIntro(){
		// Matches the -4 stop in Update, so Move starts as soon as the forward push ends.
		if ( transform.position.x >= -4 ) intro = false;
	}
}
