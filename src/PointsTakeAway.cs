using UnityEngine;

// Lets the lost points text fall and fade
public class PointsTakeAway : MonoBehaviour{
	
	public float fallSpeed; // How fast to fall
	public float fadeSpeed; // How fast to fade
	public Color colorStart, colorEnd; // Fade colors
	
	void Update () {
		transform.Translate(new Vector2(0,Time.deltaTime*-fallSpeed));
		// Time.deltaTime is passed as the lerp factor, so the colour stays near colorStart each
		// frame instead of fading over time.
		renderer.material.color = Color.Lerp(colorStart, colorEnd, Time.deltaTime * fadeSpeed);
	}
}
