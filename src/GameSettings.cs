/*
 * Keeps player options and high scores in one component, written through to PlayerPrefs. Awake
 * allocates the score array, publishes Instance, then SetSettings loads each key or persists the
 * default when the key is missing. Setters clamp and save immediately, and getters return the
 * cached fields.
 */
using UnityEngine;

public class GameSettings : MonoBehaviour
{
	//Properties
		private int playerPlane;
		private float[] scores;

		private float soundFx = 35;		//35
		private float soundMc = 10;		//10
		private bool pitchInvert = true;

		private int scorePlaces = 4;

		public static GameSettings Instance { get; private set; }

	void Awake()
	{
		// The array must exist before SetSettings, whose loop writes scores[i]; its length is
		// scorePlaces, four.
		scores = new float[scorePlaces];

		Instance = this;
		SetSettings();		
	}
	
	//Getters
		public static GameSettings Settings()
		{
			return Instance;
		}//Settings

		public float SoundFx()
		{
			return soundFx;
		}//SoundFx

		public float SoundMc()
		{
			return soundMc;
		}//SoundMc

		public bool PitchInvert()
		{
			return pitchInvert;
		}//PitchInvert

		public int PlayerPlane()
		{
			return playerPlane;
		}//Player Plane

		public float[] Scores()
		{
			return scores;
		}//Scores

	//Setters

		public void SetSoundFx(float sound)
		{
			// Out-of-range input is stored clamped, e.g. 150 is saved as 100.
			soundFx = Mathf.Clamp(sound, 0.0f,100.0f);
			PlayerPrefs.SetFloat("soundFx", soundFx);			
		}//SetSoundFx

		public void SetSoundMc(float sound)
		{
			soundMc = Mathf.Clamp(sound, 0.0f,100.0f);
			PlayerPrefs.SetFloat("soundMc", soundMc);
		}//SetSoundMc

		public void SetPitchInvert(bool invert)
		{
			// The assignment inside the condition updates the field and yields 1 or 0, because
			// PlayerPrefs has no bool type.
			int pInvert = (pitchInvert = invert) ? 1 : 0;
			PlayerPrefs.SetInt("pitchInvert", pInvert);
		}//PitchInvert

		public void SetPlayerPlane(int index)
		{
			// For example, index 5 is stored as 3.
			playerPlane = Mathf.Clamp(index, 0, 3);
			PlayerPrefs.SetInt("playerPlane", playerPlane);
		}//Player Plane

		public void SetScore(float score, int place)
		{
			// This writes only PlayerPrefs. The scores array is filled only in SetSettings, so
			// Scores() returns values as of Awake.
			PlayerPrefs.SetFloat("scores" + place.ToString(), score);			
		}//Scores

		protected void SetSettings()
		{
			if(!PlayerPrefs.HasKey("soundFx"))
			{
				// On first run, the setter saves the field default, e.g. 35.
				SetSoundFx(soundFx);
			}else{
				soundFx = PlayerPrefs.GetFloat("soundFx");
			}

			if(!PlayerPrefs.HasKey("soundMc"))
			{
				SetSoundMc(soundMc);
			}else{
				soundMc = PlayerPrefs.GetFloat("soundMc");
			}

			if(!PlayerPrefs.HasKey("pitchInvert"))
			{
				SetPitchInvert(pitchInvert);
			}else{
				pitchInvert = (PlayerPrefs.GetInt("pitchInvert") == 1) ? true : false;
			}

			if(!PlayerPrefs.HasKey("playerPlane"))
			{
				SetPlayerPlane(playerPlane);
			}else{
				playerPlane = PlayerPrefs.GetInt("playerPlane");
			}

			for(int i=0; i < scorePlaces; i++)
			{
				if(!PlayerPrefs.HasKey("scores" + i.ToString()))
				{
					// A missing slot is saved as 0, and the array slot keeps its allocated 0.
					SetScore(0, i);					
				}else{
					scores[i] = PlayerPrefs.GetFloat("scores" + i.ToString());
				}
			}
		}//Settings	
}//Settings class
