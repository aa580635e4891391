/*
 * Character shop carousel over m_NGUI_Characterslist. Start builds the owned flags from the
 * profile and shows the profile's current character. ChangeCharacter steps through the list with
 * wrap-around. SetNextCharacter shows one preview, its name and description, and a cost block for
 * unowned entries. BuyCharacter spends profile coins, marks the character as owned and saves.
 * Update redraws the coin total once each time iUpdateHud is raised.
 */
using UnityEngine;

[System.Serializable]

public class NGUI_Characterslist
{
	  public GameObject			NGUI_Characters;		
	  public int 				iCharacterCost;
	  public UILabel			LCharName;
	  public UILabel		    LCharDescr;
}



public class NGUI_ChangeCharacters : MonoBehaviour {

	
	
	public		GameObject		CostBlock;
	public		UILabel			LCharacterName;
	public		UILabel			LCharacterDescr;
	public		UILabel			LCharacterCost;
	public		UILabel			LTotallCoins;
	public 		NGUI_Characterslist[]    m_NGUI_Characterslist;
	
	int[]							iEnableCharacters;
    int								iNumCharacters;
	int								iCurentCharacters;
	int								iUpdateHud = 1;
	
	void Start () {
	
	    // Index 1 is written without a length check, so the list needs at least two entries.
	    iNumCharacters		    =	m_NGUI_Characterslist.Length;
		iEnableCharacters	    =	new int[iNumCharacters];
		for(int i=0;i<iNumCharacters;i++)
		{
		    iEnableCharacters[i] = 0;
		    m_NGUI_Characterslist[i].NGUI_Characters.SetActive(false);	
		}
		
		
		// Character 0 is always owned. Indexes 1 and 2 have their ownership stored in the profile,
		// through iCharacters_01 and iCharacters_02; any later index starts unowned on each Start.
		iEnableCharacters[0]    = 1;
		
		if(ProFile.str_PlayerData.iCharacters_01 == 1)
		{
			iEnableCharacters[1]    = 1;
		}
		
		if(iNumCharacters > 2 && ProFile.str_PlayerData.iCharacters_02 == 1)
		{
			iEnableCharacters[2]    = 1;
		}
		
	
	   // This value is used directly as an index, so it must be below the list length.
	   iCurentCharacters = ProFile.str_PlayerData.iCurentCharacters;
		
	   SetNextCharacter();
	}
	
	void Update()
	{
	    if(iUpdateHud == 1)
		{
		     LTotallCoins.text   = ProFile.str_PlayerData.iCoins.ToString();
		     iUpdateHud = 0;
		}
	}
	
	
	public void ChangeCharacter(int iDirect)
	{
	
		
	 // Any value other than -1 steps forward. With three entries, stepping back from 0 gives 2 and
	 // stepping forward from 2 gives 0.
	 if(iDirect == -1)
		{
		  iCurentCharacters--;
			
		  if(iCurentCharacters < 0)
		  {iCurentCharacters = iNumCharacters - 1;  }
		}
		else
		{
		  iCurentCharacters++;
			
		  if(iCurentCharacters == iNumCharacters)
		  {iCurentCharacters = 0;  }
		}
		
		SetNextCharacter();
	}
	
	
	void SetNextCharacter()
	{
		for(int i=0;i<iNumCharacters;i++)
		{
		    m_NGUI_Characterslist[i].NGUI_Characters.SetActive(false);	
		}
		
		CostBlock.SetActive(false);
		LCharacterName.text  = m_NGUI_Characterslist[iCurentCharacters].LCharName.text;
		LCharacterDescr.text = m_NGUI_Characterslist[iCurentCharacters].LCharDescr.text;
	    m_NGUI_Characterslist[iCurentCharacters].NGUI_Characters.SetActive(true);	  
		
		
		// The profile selection changes only for owned entries, so browsing to a locked one keeps
		// the last owned character selected. The cost shows in red when coins fall short.
		if(iEnableCharacters[iCurentCharacters] == 0)
		{
			CostBlock.SetActive(true);
			LCharacterCost.text = m_NGUI_Characterslist[iCurentCharacters].iCharacterCost.ToString();
			
			if(ProFile.str_PlayerData.iCoins >= m_NGUI_Characterslist[iCurentCharacters].iCharacterCost)
			{LCharacterCost.color = Color.white;
			}else{LCharacterCost.color = Color.red;}
			
		}else
		{
	       ProFile.str_PlayerData.iCurentCharacters = iCurentCharacters;	
		}
		
	   iUpdateHud = 1;
	}
	
	
	
	
	/// <summary>
	/// With coins below the cost nothing is bought, but the HUD flag is still raised.
	/// </summary>
	public void BuyCharacter()
	{
		
		
		if(ProFile.str_PlayerData.iCoins >= m_NGUI_Characterslist[iCurentCharacters].iCharacterCost)
		{
    	ProFile.str_PlayerData.iCoins    -= m_NGUI_Characterslist[iCurentCharacters].iCharacterCost;
		iEnableCharacters[iCurentCharacters]    =1;
			
		// The index 1 flag is rewritten on any purchase once index 1 is owned; the index 2 flag is
		// set only when index 2 is bought.
		if(iEnableCharacters[1] == 1)
		{ ProFile.str_PlayerData.iCharacters_01    =1;}
			
		if(iCurentCharacters == 2)
		{ ProFile.str_PlayerData.iCharacters_02    =1;}
			
		CostBlock.SetActive(false);
		ProFile.str_PlayerData.iCurentCharacters = iCurentCharacters;
		ProFile.SaveCurentPlayer();
		ProFile.SaveProFile();
		}
		iUpdateHud = 1;
	}
	
	
	void SelectCharacter()
	{      
		
		
		
		GameController.instace.RelodPlayer();
		ProFile.SaveCurentPlayer();
		ProFile.SaveProFile();
	}


}
