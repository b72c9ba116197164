/*
 * Runs the in-race pause, options, finish and thanks windows, stores music and effects volumes,
 * and loads scenes behind a progress bar. Escape, a death, and the option and back buttons move
 * between windows, and two flags stop the pause window from opening over the options or finish
 * window. Time.timeScale goes to 0 when pausing or loading and back to 1 only in cancelMenu. When
 * CalculateOfPositionsWithColliders.positioning is 1 in race mode 0, Next maps the next track
 * number to a scene plus GameStats flags that the switcher scripts read when that scene loads.
 */
using UnityEngine;
using System.Collections;

public class PauseMenuControl : MonoBehaviour {

	public GameObject musicSource;
	public GameObject soundFxSource;
    public GameObject GameStatsInstance;
	public float musicLevel;
	public float soundFxLevel;
    public float prog;

    public UISlider musicSlider;
    public UISlider soundFxSlider;
	public UITweener PauseWindow;
    public UITweener OptionPauseWindow;

    public UITweener FinishRaceWindowAnim;
	public UITweener TimeTrialWindowAnim;
	public UITweener ThanksWindowAnim;
	public UISlider loadBar;
    public GameObject loadingBarObj;

	private bool finishWindowIsActive;
    private bool optionPauseMenuIsActive;

	void Awake ()
	{
		GameStatsInstance = GameObject.Find("GameState");
        loadingBarObj.SetActive(false);
		// PlayerPrefs returns 0 for a missing key, so until the sliders are first moved both
		// volumes start at zero.
		musicLevel = PlayerPrefs.GetFloat("MusicLevel");
		soundFxLevel = PlayerPrefs.GetFloat("SoundFxLevel");
	}

	void Start ()
	{
        musicSlider.sliderValue = musicLevel;
        soundFxSlider.sliderValue = soundFxLevel;
        musicSource.audio.volume = musicLevel;
		soundFxSource.audio.volume = soundFxLevel;
        audio.volume = soundFxLevel;
	}

	void Update ()
    {
        // GetKey is true on every frame the key is held, so PauseMenu repeats each frame; its flag
        // check keeps the pause window from opening over options or finish.
        if (Input.GetKey("escape"))
        {
            PauseMenu();
        }
	}


	void OnValueChangeMusic(float level)
	{
        PlayerPrefs.SetFloat("MusicLevel", level);        
        musicSource.audio.volume = level;
	}

	void OnValueChangeSoundFX (float level)
	{
        PlayerPrefs.SetFloat("SoundFxLevel", level);
		soundFxSource.audio.volume = level;
        audio.volume = level;
	}

	void PauseMenu ()
	{
        if (!optionPauseMenuIsActive && !finishWindowIsActive)
        {
            PauseWindow.Play(true);
            Time.timeScale = 0;
        }
	}

    /// <summary>
    /// Sets the flag that makes escape leave the options window alone.
    /// </summary>
    void OptionPauseMenu()
    {
        PauseWindow.Toggle();
        OptionPauseWindow.Play(true);
        optionPauseMenuIsActive = true;
    }

	void PauseAfterDeath ()
	{
        if (!finishWindowIsActive)
        {
            Time.timeScale = 0;
            PauseWindow.Play(true);
        }
	}

    void BackFromOption()
    {
        OptionPauseWindow.Toggle();
        PauseWindow.Play(true);
        optionPauseMenuIsActive = false;
    }

	void loadStartMenu()
	{
        // Time stays frozen during the load, yet the coroutine still advances because yielding 0
        // waits one frame, not scaled time; DestroyGamestat is sent without requiring a receiver.
        Time.timeScale = 0;
        GameStatsInstance.SendMessage("DestroyGamestat", SendMessageOptions.DontRequireReceiver);
        loadingBarObj.SetActive(true);
        StartCoroutine(LoadLevelWithProgress(0));
	}

	void cancelMenu()
	{
		PauseWindow.Toggle();
		Time.timeScale = 1;
	}

	void FinishRace ()
	{
        audio.volume = 0.5f;
		FinishRaceWindowAnim.Play(true);
	}
	
	void FinishTimeTrial ()
	{
        audio.volume = 0.5f;
		TimeTrialWindowAnim.Play (true);
	}

	void Next ()
	{
		if (CalculateOfPositionsWithColliders.positioning == 1 && GameStats.RaceModeSelected == 0) 
        {
			// The two checks exclude each other: past maxNumberOfTracks the thanks window opens,
			// otherwise the next track loads.
			if (GameStats.nextRaceTrack > GameStats.maxNumberOfTracks) 
            {
				FinishRaceWindowAnim.Toggle();
				ThanksWindowAnim.Play (true);
			}

			if (GameStats.nextRaceTrack <= GameStats.maxNumberOfTracks)
            {
				FinishRaceWindowAnim.Toggle ();
                audio.volume = 1f;
                Time.timeScale = 0;
				loadingBarObj.SetActive(true);
				SwitchLevel (GameStats.nextRaceTrack);
			}
		}
	}

	void SwitchLevel (int level)
	{
		// Levels 1, 9 and 17 all load scene 1 with twisty 1, 2 or 3; levels 2 to 8 load scenes 2
		// to 8 forward, and 10 to 16 load the same scenes with reverse set, so 12 loads scene 4
		// reversed. Other values load nothing.
		switch (level)
		{
		case 1:
		{
				StartCoroutine(LoadLevelWithProgress(1));
				GameStats.twisty = 1;
			break;
		}

		case 2:
		{
				StartCoroutine(LoadLevelWithProgress(2));
				GameStats.reverse = false;
			break;
		}

		case 3:
		{
				StartCoroutine(LoadLevelWithProgress(3));
				GameStats.reverse = false;
			break;
		}

        case 4:
        {
            StartCoroutine(LoadLevelWithProgress(4));
            GameStats.reverse = false;
            break;
        }

        case 5:
        {
            StartCoroutine(LoadLevelWithProgress(5));
            GameStats.reverse = false;
            break;
        }

        case 6:
        {
            StartCoroutine(LoadLevelWithProgress(6));
            GameStats.reverse = false;
            break;
        }

        case 7:
        {
            StartCoroutine(LoadLevelWithProgress(7));
            GameStats.reverse = false;
            break;
        }

        case 8:
        {
            StartCoroutine(LoadLevelWithProgress(8));
            GameStats.reverse = false;
            break;
        }

		case 9:
		{
				StartCoroutine(LoadLevelWithProgress(1));
				GameStats.twisty = 2;
			break;
		}

		case 10:
		{
				StartCoroutine(LoadLevelWithProgress(2));
                GameStats.reverse = true;
			break;
		}

		case 11:
		{
				StartCoroutine(LoadLevelWithProgress(3));
                GameStats.reverse = true;
			break;
		}

        case 12:
        {
            StartCoroutine(LoadLevelWithProgress(4));
            GameStats.reverse = true;
            break;
        }

        case 13:
        {
            StartCoroutine(LoadLevelWithProgress(5));
            GameStats.reverse = true;
            break;
        }

        case 14:
        {
            StartCoroutine(LoadLevelWithProgress(6));
            GameStats.reverse = true;
            break;
        }

        case 15:
        {
            StartCoroutine(LoadLevelWithProgress(7));
            GameStats.reverse = true;
            break;
        }

        case 16:
        {
            StartCoroutine(LoadLevelWithProgress(8));
            GameStats.reverse = true;
            break;
        }

		case 17:
		{
				StartCoroutine(LoadLevelWithProgress(1));
				GameStats.twisty = 3;
			break;
		}
		}
	}

	/// <summary>
	/// Reloads the current scene from its start.
	/// </summary>
	void Reset ()
    {
		Application.LoadLevel(Application.loadedLevel);
	}

    void FinishWindowActive()
    {
        // Nothing in this class clears the flag, so escape and PauseAfterDeath stay blocked once
        // it is set.
        finishWindowIsActive = true;
    }

   IEnumerator LoadLevelWithProgress(int levelToLoad)
   {
       AsyncOperation async = Application.LoadLevelAsync(levelToLoad);
       
       while (!async.isDone)
       {
           // Scaled to percent and back, giving the slider a value from 0 to 1.
           prog = async.progress * 100;
           loadBar.sliderValue = prog / 100;
           yield return 0;
       }
   }
}
