/*
 * Creates one AudioSource per sound type in Awake, each given the SoundClip of the same index, and
 * keeps a shared volume. PlaySound instead plays the clip through AudioSource.PlayClipAtPoint at
 * the origin with that volume.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public static SoundManager instance;

	public AudioSource[] SoundSource;
	public AudioClip[] SoundClip;


	public enumSoundType en_SoundType;
	
	private float fVolume;

	void Awake(){
		instance = this;

		DontDestroyOnLoad (gameObject);

		// SOUND_LAST sets the count, so SoundClip needs at least that many entries, in enum order.
		SoundSource = new AudioSource[(int) enumSoundType.SOUND_LAST];

		for (int i = 0; i < (int) enumSoundType.SOUND_LAST; i++) {
			SoundSource[i] = gameObject.AddComponent("AudioSource") as AudioSource;
			SoundSource[i].clip = SoundClip[i];
		}

		ChangeSoundVolume((float) ProFile.str_ProFileData.OPTONS_dSoundVol);
	}

	public void ChangeSoundVolume(float fCurentVolume){
		for (int i = 0; i < (int) enumSoundType.SOUND_LAST; i++) {
			SoundSource[i].volume = fCurentVolume;
		}
		fVolume = fCurentVolume;
	}

	public void PlaySound(enumSoundType en_CurentSound){
		AudioSource.PlayClipAtPoint (SoundClip [(int)en_CurentSound], Vector3.zero, fVolume);
	}
}
