/*
 * Draws every menu with immediate-mode GUI, driven by the string state activeMenu. Awake chooses
 * "main" or "none" from the inspector's inGame flag and unpauses. Start centres the window using
 * Tools.current, so Tools must have awoken first. In game, Update toggles the pause menu on
 * Escape. OnGUI scales drawing from native coordinates and shows the window for the current state,
 * and buttons either change activeMenu or load scenes. The settings widgets read and write
 * GameSettings.Settings() on every GUI pass.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	public GUISkin customSkin;
	public GUIStyle Btn1;
	public GUIStyle Btn2;
	public GUIStyle Btn3;
	public GUIStyle Btn4;

	/// <summary>
	/// BtnStyle's length sets how many plane buttons appear. LblStyle is indexed 0 to 3, so it
	/// needs at least four entries.
	/// </summary>
	public GUIStyle[] BtnStyle;
	public GUIStyle[] LblStyle;
	public GUIStyle win;

	public bool inGame;
	public Vector2 menuSize;

	protected string GameTitle = "Barn Stormers";
	protected Rect windowRect;
	protected string activeMenu;
	/// <summary>
	/// Pauser works on the global Time.timeScale and AudioListener.pause.
	/// </summary>
	protected Pauser pauser;
	protected AdMob adMob;

	private void Awake()
	{
		activeMenu = (!inGame) ? "main" : "none";

		pauser = new Pauser();
		// timeScale is global and survives a level load, so each scene starts unpaused here.
		pauser.Unpause();
	}

	void Start()
	{
		// The window is centred in native coordinates, e.g. native 1280x720 with menuSize 400x300
		// gives x 440, y 210.
		windowRect = new Rect(Tools.current.nativeSize.x/2 - menuSize.x/2, Tools.current.nativeSize.y/2 - menuSize.y/2, menuSize.x, menuSize.y);
	}

	void Update()
	{
		// deadMenu clears inGame, so Escape does nothing on the game-over screen.
		if(Input.GetKeyDown(KeyCode.Escape) && inGame)
		{
			if(activeMenu == "none")
			{
				pauser.Pause();
				activeMenu = "game";
			}else{
				pauser.Unpause();
				activeMenu = "none";
			}
		}
	}

	private void loadLevel(int l)
	{
		Application.LoadLevel(l);
	}

	public void deadMenu()
	{
		inGame = false;
		activeMenu = "gameover";
	}

	// ===----  Menus  ----=== //

	void OnGUI()
	{
		float rx = Tools.current.RatioWidth();
		float ry = Tools.current.RatioHeight();
		// This scales native-coordinate layout to the screen, e.g. a width of 1920 over native
		// 1280 gives rx 1.5.
		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3(rx, ry, 1));

		GUI.skin = customSkin;

		// "none" falls to default and draws nothing. Each window gets its own id.
		switch(activeMenu)
		{
			case "main":
				GUILayout.Window(0, windowRect, MainM, GameTitle, win);
				break;
			case "player":
				GUILayout.Window(1, windowRect, PlayerM, GameTitle, win);
				break;
			case "settings":
				GUILayout.Window(2, windowRect, SettingsM, GameTitle, win);				
				break;
			case "leaderboard":
				GUILayout.Window(3, windowRect, LeaderBoardM, GameTitle, win);
				break;
			case "game":
				// Pause is reapplied on every GUI pass while this window is up, holding time at
				// zero.
				pauser.Pause();
				GUILayout.Window(4, windowRect, GameM, GameTitle, win);
				break;
			case "gameover":
				pauser.Pause();
				GUILayout.Window(5, windowRect, GameOverM, GameTitle, win);
				break;
            default:
                break;
		}
	}//GUI


	void MainM(int windowID)
	{
		GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();

			GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				if(GUILayout.Button("Play"))
				{
					activeMenu = "player";
				}
				GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();

			GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				if(GUILayout.Button("High Scores"))
				{
					activeMenu = "leaderboard";
				}
				GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();

			GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				SettingsButton();	
				GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();

			GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				QuitButton();
				GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();

			GUILayout.FlexibleSpace();
		GUILayout.EndVertical();		
	}//Main


	void SettingsM(int windowID)
	{
		GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();

			GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.BeginVertical();
					MusicSlider();
				GUILayout.EndVertical();
				GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();

			GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.BeginVertical();
					SoundFxSlider();
				GUILayout.EndVertical();
				GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();

			GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();			
					PitchToggle();					
				GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();

			GUILayout.FlexibleSpace();

			GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				BackButton();
				GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();

			GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
	}//Settings	

	void GameM(int windowID)
	{
		GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();

			GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				if(GUILayout.Button("Continue"))
				{
					pauser.Unpause();
					activeMenu = "none";
				}
				GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();

			GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				SettingsButton();
				GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();

			GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				MainMenuButton();
				GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();

			GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				QuitButton();
				GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();

			GUILayout.FlexibleSpace();
		GUILayout.EndVertical();		
	}//Game

	void PlayerM(int windowID)
	{
		GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();

			GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				PlayerSelection();
				GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();

			GUILayout.FlexibleSpace();

			GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				BackButton();					
				GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();

			GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
	}//Player

	void LeaderBoardM(int windowID)
	{
		GUILayout.BeginVertical();
			GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.Label("Top Scores", LblStyle[1]);				
				GUILayout.FlexibleSpace();			
			GUILayout.EndHorizontal();

			GUILayout.FlexibleSpace();

			GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				TopScores();
				GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();

			GUILayout.FlexibleSpace();

			GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				BackButton();				
				GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();

			GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
	}//LeaderBoard

	void GameOverM(int windowID)
	{
		GUILayout.BeginVertical();

			GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.Label("Final Score", LblStyle[3]);
				GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();

			GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.Label(GameController.endScore.ToString(), LblStyle[2]);
				GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();

			GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				
				RestartLevelButton();
				GUILayout.FlexibleSpace();
				
				MainMenuButton();
				GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();

			GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
	}//GameOver


	// ===----  Buttons  ----===

	void MainMenuButton()
	{
		if(GUILayout.Button("Main Menu"))
		{
			loadLevel(1);
		}
	}

	void SettingsButton()
	{
		if(GUILayout.Button("Settings"))
		{
			activeMenu = "settings";
		}
	}

	void BackButton()
	{
		if(GUILayout.Button("Back"))
		{
			// This returns to the pause menu when the loaded scene index is above 1, and to the
			// main menu otherwise. For example, Back from settings in scene 2 gives "game".
			activeMenu = (Application.loadedLevel > 1) ? "game" : "main";
		}
	}

	void RestartLevelButton()
	{
		if(GUILayout.Button("Play Again"))
		{
			// This reloads the current build index.
			Application.LoadLevel(Application.loadedLevel);
		}
	}

	void QuitButton()
	{
		if(GUILayout.Button("Quit"))
		{
			Application.Quit();
		}
	}// Single LevelButtons

	void PitchToggle()
	{
		// The current value feeds the toggle and its result is written back. That saves
		// PlayerPrefs on every GUI pass, even when nothing changed.
		GameSettings.Settings().SetPitchInvert(GUILayout.Toggle(GameSettings.Settings().PitchInvert(), "Invert Pitch"));
		GUILayout.Box(" Inevert Pitch", LblStyle[0]);
	}

	void MusicSlider()
	{
		GUILayout.BeginHorizontal();
			GUILayout.Box("Music :", LblStyle[0]);
			// The shown value is rounded, e.g. 34.6 is shown as "35".
			GUILayout.Box(" " + Mathf.Round(GameSettings.Settings().SoundMc()).ToString(), LblStyle[0]);
    	GUILayout.EndHorizontal();

    	GUILayout.BeginHorizontal();
			// The slider result goes through SetSoundMc, which clamps it and saves it.
			GameSettings.Settings().SetSoundMc(GUILayout.HorizontalSlider(GameSettings.Settings().SoundMc(), 0.0f, 100.0f));
		GUILayout.EndHorizontal();
	}

	void SoundFxSlider()
	{    	
		GUILayout.BeginHorizontal();
			GUILayout.Label("Sound Fx :", LblStyle[0]);
			GUILayout.Label(" " + Mathf.Round(GameSettings.Settings().SoundFx()).ToString(), LblStyle[0]);
		GUILayout.EndHorizontal();

		GUILayout.BeginHorizontal();
			GameSettings.Settings().SetSoundFx(GUILayout.HorizontalSlider(GameSettings.Settings().SoundFx(), 0.0f, 100.0f));
		GUILayout.EndHorizontal();
	}

	void PlayerSelection()
	{
		// Each button's index becomes the plane, clamped by SetPlayerPlane, so a fifth style
		// (index 4) would store 3; the click then loads scene 2.
		for(int i=0; i<BtnStyle.Length; i++)
		{
			if(GUILayout.Button(string.Empty, BtnStyle[i]))
			{
				GameSettings.Settings().SetPlayerPlane(i);
				loadLevel(2);
			}
			
		}
	}

	void TopScores()
	{
		float[] scores = GameSettings.Settings().Scores();
		GUILayout.BeginVertical();
		for(int i=0; i<scores.Length; i++)
		{
			// Places are shown one-based, so scores[0] is labelled "Place 1".
			GUILayout.Label("Place " + (i+1).ToString() + " :   " + scores[i].ToString(),  LblStyle[0]);
		}
		GUILayout.EndVertical();
	}
}
