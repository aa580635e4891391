/*
 * Binds the UISlider on this object to the profile's music volume: Start loads the stored value,
 * and OnValueChange stores it and applies it to Music.
 */
using UnityEngine;

public class NGUI_OptionsMusicVol : MonoBehaviour {

	private UISlider _Volumeslider;

	// Use this for initialization
	void Start () {
		_Volumeslider = gameObject.GetComponent<UISlider>();
		_Volumeslider.value = (float)ProFile.str_ProFileData.OPTONS_dMusicVol;
    }

    public void OnValueChange() 
	{
        ProFile.str_ProFileData.OPTONS_dMusicVol = _Volumeslider.value;
		Music.instance.ChangeMusikVolume((float)ProFile.str_ProFileData.OPTONS_dMusicVol);

	}
}
