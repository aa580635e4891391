/*
 * Binds the UISlider on this object to the profile's sound volume: Start shows the stored value,
 * and OnValueChange stores the new one and passes it to both NGUI's sound volume and SoundManager.
 */
using UnityEngine;

public class NGUI_OptionsSoundVol : MonoBehaviour {

	private UISlider _Volumeslider;
	// Use this for initialization
	void Start () {
		_Volumeslider = gameObject.GetComponent<UISlider>();
		_Volumeslider.value = (float)ProFile.str_ProFileData.OPTONS_dSoundVol;
    }

    public void OnValueChange() 
	{
        ProFile.str_ProFileData.OPTONS_dSoundVol = _Volumeslider.value;
		NGUITools.soundVolume = (float)ProFile.str_ProFileData.OPTONS_dSoundVol;
        SoundManager.instance.ChangeSoundVolume((float)ProFile.str_ProFileData.OPTONS_dSoundVol);

	}
}
