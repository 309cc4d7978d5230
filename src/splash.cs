/*
 * Awake sets the start colours and Start schedules ColorAnimation after one second. Update then
 * lerps the sprite and camera background toward the end colours and calls EndScene every frame
 * once both match.
 */
using UnityEngine;

public class splash : MonoBehaviour {
	public GameObject mur;
	public GameObject fader;
	public Color murStart;
	public Color murEnd;
	public Color backStart;
	public Color backEnd;

	protected SpriteRenderer murRen;
	protected int colorAnima;

	void Awake()
	{
		murRen = mur.GetComponent<SpriteRenderer>();
		murRen.color = murStart;

		camera.backgroundColor = backStart;
		colorAnima = 0;
	}

	// Use this for initialization
	void Start ()
	{
		Invoke("ColorAnimation", 1.0f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(colorAnima == 1)
		{
			// Time.time counts from startup, so from about 3.33 s (0.3*t ≥ 1) the lerp clamps to
			// the exact end colours that the check below needs.
			murRen.color = Color.Lerp(murStart, murEnd, 0.3f * Time.time);
			camera.backgroundColor = Color.Lerp(backStart, backEnd, 0.3f * Time.time);
		}

		if(murRen.color == murEnd && camera.backgroundColor == backEnd)
		{
			fader.GetComponent<SceneFadeInOut>().EndScene();
		}
	}


	private void ColorAnimation()
	{
		colorAnima = 1;
	}
}
