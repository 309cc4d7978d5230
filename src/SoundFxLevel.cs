/*
 * Sets this AudioSource's volume every frame to the sound-effects setting divided by 100.
 */
using UnityEngine;

public class SoundFxLevel : MonoBehaviour {

	void Awake () {
		audio.volume = 0f;
    }
	
	void Start () {
		audio.volume = GameSettings.Settings().SoundFx()/100f;
	}

	void Update () {
		audio.volume = GameSettings.Settings().SoundFx()/100f;
	}
}
