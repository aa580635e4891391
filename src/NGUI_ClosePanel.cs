/*
 * Close button that hides ClosePanel and opens whatever GameBarManager.instance currently names in
 * NextOpenPanel, so that singleton must exist. Its en_OpenPanel decides the follow-up: nothing, a
 * save, or a save plus the banner for the market.
 */
using UnityEngine;

public class NGUI_ClosePanel : MonoBehaviour {
	
	public GameObject ClosePanel;
	public ADS_Banner m_AdMobBanner;

		

	void OnClick()
	{
		NGUITools.SetActive(ClosePanel,false);
		
		if(GameBarManager.instance.NextOpenPanel != null)
		{NGUITools.SetActive(GameBarManager.instance.NextOpenPanel,true);}
		
		switch(GameBarManager.instance.en_OpenPanel)
		{
		case enumOpenPanel.PANEL_SELECT_NONE:    
			break;
		case enumOpenPanel.PANEL_SELECT_OPTIONS: 
			// Options change the profile and the player's speed limit, so both are saved.
			ProFile.SaveCurentPlayer();
			ProFile.SaveProFile();
			break;
			
		case enumOpenPanel.PANEL_SELECT_MARKET:  
			ProFile.SaveCurentPlayer();
			ProFile.SaveProFile();
			
			if(m_AdMobBanner != null)
			{
				m_AdMobBanner.ShowBanner();
			}
			break;
		}
		
		
	}
}
