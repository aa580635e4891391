/*
 * Toggles the current character between 0 and 1 (other values become 0), then reloads and saves
 * it.
 */
using UnityEngine;

public class NGUI_ChangePlayer : MonoBehaviour {

	
	void OnClick()
	{
		 if(ProFile.str_PlayerData.iCurentCharacters == 0)
		 {ProFile.str_PlayerData.iCurentCharacters = 1;}else
		 {ProFile.str_PlayerData.iCurentCharacters = 0;}
		
		GameController.instace.RelodPlayer();
		ProFile.SaveCurentPlayer();
	}
}
