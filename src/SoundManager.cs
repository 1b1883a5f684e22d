/*
 * Plays the game's audio through two sources. mainAudioSource carries the looping background track
 * and every one-shot effect, while secondaryAudioSource carries a second looping layer such as the
 * bike ride. Volumes follow the musicCheck preference, where 1 (the default) means on and 0 means
 * off: MuteSound flips it and CheckUserMusicSettings reapplies it. Start resets both sources to
 * 1.0 and 0.5, so a stored off setting only takes effect if CheckUserMusicSettings runs after
 * Start.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour 
{
	public enum BackgroundMusicType
	{
		MAIN_MENU,
		POLICE_ACTIVATION,
		GAMEPLAY,
		GAME_OVER,
		BIKE_RIDE,
		SPLASH_SCREEN,

        DEFAULT
	}
    public enum EffectSoundType
    {
        BUTTON_PRESS,
        PLAYER_HIT,
        BIKE_HIT,
        JUMP,
		CHANGE_LANE,
		COLLECT_CIGAR,

        DEFAULT
    }

	public AudioSource mainAudioSource;
	public AudioSource secondaryAudioSource;
	private BackgroundMusicType currentMusic;


    //Background Music
	public AudioClip mainMenu;
	public AudioClip policeActivation;
	public AudioClip gamePlay;
	public AudioClip gameOver;
	public AudioClip bikeRide;
	public AudioClip splashScreen;
		
    //Effects Sound Clips
    public AudioClip buttonPress;
    public AudioClip playerHit;
    public AudioClip bikeHit;
    public AudioClip jump;
	public AudioClip changeLane;
	public AudioClip collectCigar;


	void Awake()
	{
		// DEFAULT has no clip, so the first PlayMainAudioBackgroundMusic call with a real type
		// differs from it and starts playback.
		currentMusic = BackgroundMusicType.DEFAULT;
	}
	
	void Start()
	{
		mainAudioSource.volume = 1.0f;
		secondaryAudioSource.volume = 0.5f;
	}

	public void CheckUserMusicSettings()
	{
		int mute = PlayerPrefs.GetInt (SharedPreferences.musicCheck, 1);

		if (mute == 1) {
			mainAudioSource.volume = 1.0f;
			secondaryAudioSource.volume = 0.5f;
		} else {
			mainAudioSource.volume = 0f;
			secondaryAudioSource.volume = 0f;
		}	
	}

	public void PlayMainAudioBackgroundMusic(BackgroundMusicType type)
	{
		// Asking for the track that is already current returns at once, so repeated calls do not
		// restart it. Types without a case below (BIKE_RIDE, DEFAULT) still become currentMusic
		// and replay whatever clip the source last held.
		if (type != currentMusic) 
		{
			currentMusic = type;
			
			StopMainAudioBackgroundMusic ();
			
			switch(type)
			{
			case BackgroundMusicType.MAIN_MENU:
				mainAudioSource.clip = mainMenu;
				break;
				
			case BackgroundMusicType.POLICE_ACTIVATION:
				mainAudioSource.clip = policeActivation;
				break;
				
			case BackgroundMusicType.GAMEPLAY:
				mainAudioSource.clip = gamePlay;
				break;
				
			case BackgroundMusicType.GAME_OVER:
				mainAudioSource.clip = gameOver;
				break;

			case BackgroundMusicType.SPLASH_SCREEN:
				mainAudioSource.clip = splashScreen;
				break;
				
			default:
				break;
			}
			
			mainAudioSource.loop = true;
			mainAudioSource.Play();
		}
	}

	public void PlaySecondaryAudioBackgroundMusic(BackgroundMusicType type)
	{
		// Only BIKE_RIDE sets a clip here. Any other type restarts the secondary source's current
		// clip from the beginning.
		switch (type) 
		{
			case BackgroundMusicType.BIKE_RIDE:
			secondaryAudioSource.clip = bikeRide;
			break;

			default:
			break;
		};

		secondaryAudioSource.loop = true;
		secondaryAudioSource.Play ();
	}
	
	public void StopMainAudioBackgroundMusic()
	{
		mainAudioSource.Stop();
	}

	public void StopSecondayAudioBackgroundMusic()
	{
		secondaryAudioSource.Stop ();
	}
	
	public void PlayEffect(EffectSoundType type)
	{
		// Every effect is a one-shot on mainAudioSource, so its loudness scales with that source's
		// volume. A muted volume of 0 silences the effects too, and lane change and cigar pickup
		// play at 0.175 and 0.25 of it against 1.0 for the rest.
		switch (type)
		{
            case EffectSoundType.BUTTON_PRESS:
                this.mainAudioSource.PlayOneShot(this.buttonPress,1.0f);
				break;

            case EffectSoundType.PLAYER_HIT:
                this.mainAudioSource.PlayOneShot(this.playerHit, 1.0f);
				break;

            case EffectSoundType.BIKE_HIT:
                this.mainAudioSource.PlayOneShot(this.bikeHit, 1.0f);
				break;

            case EffectSoundType.JUMP:
                this.mainAudioSource.PlayOneShot(this.jump, 1.0f);
				break;

			case EffectSoundType.CHANGE_LANE:
				this.mainAudioSource.PlayOneShot(this.changeLane, 0.175f);
				break;

			case EffectSoundType.COLLECT_CIGAR:
				this.mainAudioSource.PlayOneShot(this.collectCigar, 0.25f);
				break;
		
		default:
				break;
		}
	}

	public void MuteSound()
	{
		int mute = PlayerPrefs.GetInt (SharedPreferences.musicCheck, 1);

		// A stored 0 turns sound back on at 1.0 and 0.5. Any other stored value, including the
		// default 1, turns it off. The new state is saved, so CheckUserMusicSettings restores it
		// on later runs.
		if (mute == 0) {
			mainAudioSource.volume = 1.0f;
			secondaryAudioSource.volume = 0.5f;
			mute = 1;
			Debug.Log("Sound On");
		}
		else {
			mainAudioSource.volume = 0f;
			secondaryAudioSource.volume = 0f;
			mute = 0;
			Debug.Log("Sound Off");	
		}	

		PlayerPrefs.SetInt (SharedPreferences.musicCheck, mute);
	}
}
