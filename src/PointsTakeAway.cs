using UnityEngine;

// Lets the lost points text fall and fade
public class PointsTakeAway : MonoBehaviour{
	
	public float fallSpeed; // How fast to fall
	public float fadeSpeed; // How fast to fade
	public Color colorStart, colorEnd; // Fade colors
	private float fade; // How far the fade has gone, from the pooled text's last enable
	
	void OnEnable () {
		fade = 0;
	}
	
	void Update () {
		transform.Translate(new Vector2(0,Time.deltaTime*-fallSpeed));
		fade += Time.deltaTime * fadeSpeed;
		renderer.material.color = Color.Lerp(colorStart, colorEnd, fade);
	}
}
