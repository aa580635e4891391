/*
 * Copies the profile's sound volume into NGUITools.soundVolume once, when the component starts.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/SetMenuSoundVolume")]
public class SetMenuSoundVolume : UnityEngine.MonoBehaviour
{
	void Start ()
	{
		NGUITools.soundVolume = (float) ProFile.str_ProFileData.OPTONS_dSoundVol;
	}

}
