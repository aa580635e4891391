/*
 * Spawns a two-second new-record popup and plays the bonus sound when current speed first beats
 * the profile's best speed.
 */
using UnityEngine;

public class HudEventTexts : MonoBehaviour {

public  GameObject		TextNewSpeedScores;	
	void Start () {
	
	}
	
	
	void Update () {
	
		if(GameAttribute.gameAttribute.iNewSpeed==0)
		{
			     float fCaseval;
			
			     fCaseval  = ProFile.str_PlayerData.iSpeedScoress;
			     fCaseval /=10.0f;
			
			     if(GameAttribute.gameAttribute.speed>fCaseval)
			   {
				    // Setting iNewSpeed to 1 stops further checks, so there is one popup for each
				    // reset of the flag.
				    GameAttribute.gameAttribute.iNewSpeed = 1;	
			     	GameObject	 NewSpeedScores = (GameObject)Instantiate(TextNewSpeedScores); 
			     	SoundManager.instance.PlaySound(enumSoundType.SOUND_GET_BONUS);
				
			     	Destroy(NewSpeedScores,2.0f);
			   }
			
		}
		
	}
}
