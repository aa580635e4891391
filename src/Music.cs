/*
 * Plays background music through one AudioSource added in Awake, with volume fades run frame by
 * frame by the state machine in Update. PlayMusic picks the state. A null first type fades out and
 * stops. A silent source starts the track and fades in. A playing source fades to zero, then
 * RelodMusic swaps the clip and it fades in. When a second type is given, PLAY counts down
 * per-track times and alternates the two tracks through that same fade-to-change path. Fade speed
 * is the profile music volume divided by the fade time, so a fade lasts the fade time whatever the
 * volume.
 */
using UnityEngine;

public class Music : MonoBehaviour {
	private enum enumMusikState{
		MUSIK_UPDATE_STATE_IDLE 		= 0,
		MUSIK_UPDATE_STATE_START 		= 1,
		MUSIK_UPDATE_STATE_FADE_IN 		= 2,
		MUSIK_UPDATE_STATE_PLAY 		= 3,
		MUSIK_UPDATE_STATE_FADE_OUT 	= 4,
		MUSIK_UPDATE_STATE_FADE_TO_CHANGE	= 5, // Переход от одной к другой
	}//enum enumMusikState
	
	/// <summary>
	/// All playback state in one value. fMusPlayTime is indexed by iCurentMusikType, which toggles
	/// between 0 and 1 while alternation is on.
	/// </summary>
	struct structMusikState{
		public enumMusikState en_MusikState;
		
		public enumMusikType en_CurentMusikType;
		public enumMusikType en_NextMusikType;
		public int iUseNextMusik;
		
		public float fMusVolumeParam;
		
		public float fMusFadeParam;
		public float fMusFadeTime;
		
		public int iCurentMusikType;//Тип теги
		public float[] fMusPlayTime;
		public float fCurentMusPlayTime; //сколько осталось от теги
		
		public structMusikState(int iArraySize){
			en_MusikState = enumMusikState.MUSIK_UPDATE_STATE_IDLE;
			
			en_CurentMusikType = enumMusikType.MUSIK_NULL;
			en_NextMusikType = enumMusikType.MUSIK_NULL;
			iUseNextMusik = 0;
			
			fMusVolumeParam = 0.0f;
			fMusFadeParam = 0.0f;
			fMusFadeTime = 0.95f;
			
			
			iCurentMusikType = -1;
			// Index 0 is how long the first track plays (180 s) and index 1 the second (60 s).
			fMusPlayTime = new float[2];
			fMusPlayTime[0] = 180.0f;
			fMusPlayTime[1] = 60.0f;
			
			fCurentMusPlayTime = fMusPlayTime[0];
		}
	}// struct structMusikState
	
	private structMusikState str_MusikState = new structMusikState(2);

	public static Music instance;

	public AudioClip[] MusicClip;
	public AudioSource MusicSource;

	void Awake(){
		instance = this;

		DontDestroyOnLoad (gameObject);

		MusicSource = gameObject.AddComponent("AudioSource") as AudioSource;
	}

	void Start () {
		MusicSource.clip = MusicClip[0];

		// Start leaves the state IDLE, so the first clip plays at full profile volume with no
		// fade. Seeding the volume field keeps later fades starting from that level.
		str_MusikState.fMusVolumeParam = (float) ProFile.str_ProFileData.OPTONS_dMusicVol;

		SetMusicFadeTime(0.5f);
		ChangeMusikVolume((float) ProFile.str_ProFileData.OPTONS_dMusicVol);

		MusicSource.Play();
		MusicSource.loop = true;

	}//void Start ()

	void Update () {
		switch (str_MusikState.en_MusikState){
			case enumMusikState.MUSIK_UPDATE_STATE_PLAY:
				if (str_MusikState.iUseNextMusik == 1){
					str_MusikState.fCurentMusPlayTime -= Time.deltaTime;
					if (str_MusikState.fCurentMusPlayTime < 0.0f){
						// Flips the track index 0↔1 and reloads its timer. For example, after 180
						// s the index becomes 1, the timer becomes 60, and FADE_TO_CHANGE begins.
						if(str_MusikState.iCurentMusikType == 0)
							str_MusikState.iCurentMusikType = 1;
							else
							str_MusikState.iCurentMusikType = 0;
						
						str_MusikState.fCurentMusPlayTime = str_MusikState.fMusPlayTime[str_MusikState.iCurentMusikType];
						
						str_MusikState.en_MusikState = enumMusikState.MUSIK_UPDATE_STATE_FADE_TO_CHANGE;
					}//if (str_MusikState.fCurentMusPlayTime < 0.0f)
				} //if (str_MusikState.iUseNextMusik == 1)
			break;

			case enumMusikState.MUSIK_UPDATE_STATE_IDLE:
			break;

			case enumMusikState.MUSIK_UPDATE_STATE_FADE_IN:
				// Rises at fMusFadeParam per second. With volume 0.8 and fade time 0.95 the rate
				// is about 0.842 per second, so it reaches 0.8 in 0.95 s. It is then clamped and
				// switches to PLAY.
				str_MusikState.fMusVolumeParam += Time.deltaTime * str_MusikState.fMusFadeParam;

				if (str_MusikState.fMusVolumeParam >= (float) ProFile.str_ProFileData.OPTONS_dMusicVol){
					str_MusikState.fMusVolumeParam = (float) ProFile.str_ProFileData.OPTONS_dMusicVol;
					str_MusikState.en_MusikState = enumMusikState.MUSIK_UPDATE_STATE_PLAY;
				}

				ChangeMusikVolume(str_MusikState.fMusVolumeParam);
			break;
			
			case enumMusikState.MUSIK_UPDATE_STATE_FADE_OUT:
				str_MusikState.fMusVolumeParam -= Time.deltaTime * str_MusikState.fMusFadeParam;
				
				if (str_MusikState.fMusVolumeParam <= 0.0f){
					str_MusikState.fMusVolumeParam = 0.0f;

					str_MusikState.en_MusikState = enumMusikState.MUSIK_UPDATE_STATE_IDLE;
					MusicSource.Stop();
				}
				
				if (MusicSource != null) {
					ChangeMusikVolume(str_MusikState.fMusVolumeParam);
				}// if (MusicSource != null)
				
			break;
			
			case enumMusikState.MUSIK_UPDATE_STATE_FADE_TO_CHANGE:
				str_MusikState.fMusVolumeParam -= Time.deltaTime * str_MusikState.fMusFadeParam;
				if (str_MusikState.fMusVolumeParam <= 0.0f){
					str_MusikState.fMusVolumeParam = 0.0f;
					MusicSource.Stop();
				}//if (str_MusikState.fMusVolumeParam <= 0.0f)
			
				ChangeMusikVolume(str_MusikState.fMusVolumeParam);
				
				// The exact zero test holds because the value was clamped to 0.0 just above.
				// RelodMusic starts the next clip silently, and FADE_IN then raises it.
				if (str_MusikState.fMusVolumeParam == 0.0f){
					RelodMusic();
					str_MusikState.en_MusikState = enumMusikState.MUSIK_UPDATE_STATE_FADE_IN;
				}

            break;
		}//switch (str_MusikState.en_MusikState)	
	}//void Update ()



	public int PlayMusic(enumMusikType en_MusikFerstType, enumMusikType en_MusikNextType){

		if (en_MusikFerstType == enumMusikType.MUSIK_NULL){
			if (MusicSource != null){
				str_MusikState.en_MusikState = enumMusikState.MUSIK_UPDATE_STATE_FADE_OUT;
				SetMusicFadeTime(0.9f);
			}

			return 1;
		}//	if (en_MusikFerstType == enumMusikType.MUSIK_NULL)

		
		
		//Стоит ли музыка
		if (MusicSource.isPlaying == false){
			// Nothing is playing, so the first track starts at zero volume and fades in over 0.95
			// s.
			str_MusikState.en_CurentMusikType = en_MusikFerstType;
			MusicSource.clip = MusicClip[(int) str_MusikState.en_CurentMusikType];
			ChangeMusikVolume(0.0f);
			MusicSource.Play();
			
			SetMusicFadeTime(0.95f);
			str_MusikState.fMusVolumeParam = 0.0f;
	
				str_MusikState.en_MusikState = enumMusikState.MUSIK_UPDATE_STATE_FADE_IN;
		}else{
			// Something is playing, so the request becomes the next track. The fade starts from
			// full profile volume and lasts 0.5 s.
			str_MusikState.en_NextMusikType = en_MusikFerstType;
			str_MusikState.en_MusikState = enumMusikState.MUSIK_UPDATE_STATE_FADE_TO_CHANGE;
			str_MusikState.fMusVolumeParam = (float) ProFile.str_ProFileData.OPTONS_dMusicVol;
			SetMusicFadeTime(0.5f);
		}//if (MusicSource.isPlaying == false)


		if (en_MusikNextType != enumMusikType.MUSIK_NULL){
			str_MusikState.iUseNextMusik = 1;
			// While a change to the first track is pending, RelodMusic makes the current type the
			// next one, so the second track is kept there until the swap.
			if (str_MusikState.en_MusikState == enumMusikState.MUSIK_UPDATE_STATE_FADE_TO_CHANGE)
				str_MusikState.en_CurentMusikType = en_MusikNextType;
			else
				str_MusikState.en_NextMusikType = en_MusikNextType;
				
			str_MusikState.fMusPlayTime[0] = 180.0f; 
			str_MusikState.fMusPlayTime[1] = 60.0f; 
			
			str_MusikState.iCurentMusikType = 0;
			
			str_MusikState.fCurentMusPlayTime = str_MusikState.fMusPlayTime[0];
				
			// This replaces the 0.95 or 0.5 set above, so with a second track every fade, the
			// later alternations included, lasts 3.95 s.
			SetMusicFadeTime(3.95f);
		}else{
			str_MusikState.iUseNextMusik = 0;
		}//if (en_MusikNextType != enumMusikType.MUSIK_NULL)

		return 1;
	}//	public int PlayMusic(enumMusikType en_MusikFerstType, enumMusikType en_MusikNextType)

	private void SetMusicFadeTime(float fCurentFadeTime){
		str_MusikState.fMusFadeTime = fCurentFadeTime;
		
		str_MusikState.fMusFadeParam = (float) ProFile.str_ProFileData.OPTONS_dMusicVol / str_MusikState.fMusFadeTime; 		
	}//private void SetMusicFadeTime()

	public void ChangeMusikVolume(float fCurentVolume){
		MusicSource.volume = fCurentVolume;
	}

	private void MusicPause(){
		MusicSource.Pause();
	}

	private void MusicRun(){
		MusicSource.Play();
	}
	
	/// <summary>
	/// Swaps current and next after loading next. A second call therefore flips back, which is how
	/// alternation moves between the two tracks.
	/// </summary>
	private void RelodMusic(){
		MusicSource.Stop();
		MusicSource.clip = MusicClip[(int) str_MusikState.en_NextMusikType];

		enumMusikType en_TempMusik = str_MusikState.en_NextMusikType;

		str_MusikState.en_NextMusikType = str_MusikState.en_CurentMusikType;
		str_MusikState.en_CurentMusikType = en_TempMusik;
		

		ChangeMusikVolume(0.0f);
		MusicSource.Play();
	}//private void RelodMusic()

}
