/*
 * Crafts one redemption key from one corn, one barley and one yeast when all three are above zero;
 * the profile changes in memory only.
 */
using UnityEngine;

public class NGUI_GetMoonShine : MonoBehaviour {

	void OnClick()
	{
	      if(ProFile.str_PlayerData.BonusCorn > 0  && ProFile.str_PlayerData.Bonus_Barley > 0  && ProFile.str_PlayerData.Bonus_Yeast > 0)
		  {
				SoundManager.instance.PlaySound(enumSoundType.SOUND_GET_BOOTLE);
				ProFile.str_PlayerData.BonusCorn--;
			    ProFile.str_PlayerData.Bonus_Barley--;
		        ProFile.str_PlayerData.Bonus_Yeast--;
				ProFile.str_PlayerData.iKeyRedemption++;
		  }
	}
}
