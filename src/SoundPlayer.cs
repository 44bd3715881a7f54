/*
 * Picks music and jingles by scene index. Update compares Application.loadedLevel with
 * currentScene and calls PlayOnStart on a change. PlayOnStart swaps menu and in-game music through
 * AudioManager, or plays the game-over or victory clip on this object's AudioSource. The object
 * survives scene loads, so the check runs for the whole game. HourClock repeats every 60 seconds
 * once scene 4 starts, but it only sounds while that scene is loaded.
 */
using UnityEngine;

public class SoundPlayer : MonoBehaviour {

	public AudioClip symboleSuccess;
	public AudioClip hourClock;
	public AudioClip timeWarning;
	public AudioClip spectreArrival;
	public AudioClip backgroundMusic;
	public AudioClip victoryMusic;
	public AudioClip gameOverMusic;
	public AudioClip menu;
    /// <summary>
    /// Starts at 0. If the first scene has another index, Update calls PlayOnStart again on the
    /// first frame, after Start's call.
    /// </summary>
    public int currentScene = 0;
    public int previouScene ;
	public AudioSource source;
    
    

    void Start()
	{
		source = this.gameObject.GetComponent<AudioSource>();
		PlayOnStart();
	
	}

	void Awake(){
		DontDestroyOnLoad(this.transform.gameObject);
	}

	public void PlayOnStart(){
		// With music off no branch runs, including game over and victory, even when sound is on.
		if (AudioManager.music)
        {
            if(Application.loadedLevel == 4)
            {
                AudioManager.StopSound("Music_Menu");
                AudioManager.PlaySound("Music_Ingame");
                // Any earlier repeating call is cancelled, so one chime sounds every 60 seconds.
                this.CancelInvoke("HourClock");
                this.InvokeRepeating("HourClock", 0f, 60f);
            }
            else if(Application.loadedLevel == 0)
            {
                AudioManager.StopSound("Music_Ingame");
                AudioManager.PlaySound("Music_Menu");
            }
            else if(Application.loadedLevel == 2)
            {
                AudioManager.StopSound("Music_Menu");
                AudioManager.PlaySound("Music_Ingame");
            }
            else if(Application.loadedLevel == 8)
            {
                GameOver();
            }
            else if(Application.loadedLevel == 9)
            {
                Victory();
            }
		}	

		

	
	}


	void Update(){	
		if (Application.loadedLevel != currentScene) {
			PlayOnStart ();

			currentScene = Application.loadedLevel;
		}

	}

	/// <summary>
	/// The repeating call keeps running after scene 4 is left, so this check is what silences it
	/// elsewhere.
	/// </summary>
	public void HourClock(){
        if(Application.loadedLevel == 4)
        {
            if (AudioManager.sound)
            {
                AudioManager.PlaySound("Clock");
            }
        }
		
	}
	public void Menu(){
		if (AudioManager.sound) {
			source.PlayOneShot (menu);
		}
	}	
	
	public void Victory(){
		// Plays if either sound or music is on. The source is only assigned in Start.
		if ((AudioManager.sound) || (AudioManager.music)) {
			source.PlayOneShot (victoryMusic);	
		}
	}
	public void GameOver(){
		if ((AudioManager.sound) || (AudioManager.music)) {
			source.PlayOneShot (gameOverMusic);	
		}
	}
}
