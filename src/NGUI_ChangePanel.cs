/*
 * Panel-switch button that, on click, hides ClosePanel, shows OpenPanel and then runs the extra
 * step chosen by en_ChangeAddOption. Pause freezes time with timeScale 0 and shows the banner.
 * Continue restores timeScale 1 and hides the banner. Closing the moonshine panel raises
 * iUpdateMarket so NGUI_Market refreshes. Closing character selection reloads the player and
 * saves. The banner is optional.
 */
using UnityEngine;

public class NGUI_ChangePanel : MonoBehaviour {
	
	public GameObject ClosePanel;
	public GameObject OpenPanel;

	public ADS_Banner m_AdMobBanner;
	
	
	public enum enumChangeAddOption
	{
		ADDITION_NO                       =  0,
		SET_GAME_PAUSE                    =  1,
		SET_GAME_CONTINUE                 =  2,
		SET_ClOSE_MOONSHINE               =  3,
		SET_ClOSE_SELECT_CHARACTERS       =  4
	}

	public enumChangeAddOption   en_ChangeAddOption;
	
	void OnClick()
	{
		NGUITools.SetActive(ClosePanel,false);
		NGUITools.SetActive(OpenPanel,true);
		
		
		switch(en_ChangeAddOption)
		{
		case enumChangeAddOption.ADDITION_NO:
			


			
			break;
			
		case enumChangeAddOption.SET_GAME_PAUSE:
			
			// Time.deltaTime is zero while timeScale is 0, so frame-timed code stops until
			// continue.
			GameAttribute.gameAttribute.pause = true;
			Time.timeScale         = 0.0f;
			
			if(m_AdMobBanner != null)
			{
				m_AdMobBanner.ShowBanner();
			}
			break;
			
		case enumChangeAddOption.SET_GAME_CONTINUE:
			
			GameAttribute.gameAttribute.pause = false;
			Time.timeScale         = 1.0f;
			
			if(m_AdMobBanner != null)
			{
				m_AdMobBanner.HideBanner();
			}
			break;
			
		case enumChangeAddOption.SET_ClOSE_MOONSHINE:
			
			GameAttribute.gameAttribute.iUpdateMarket = 1;
			
			if(m_AdMobBanner != null)
			{
				m_AdMobBanner.ShowBanner();
			}
			break;
			
			
		case enumChangeAddOption.SET_ClOSE_SELECT_CHARACTERS:
			
			GameController.instace.RelodPlayer();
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
