/*
 * On click, hides ClosePanel, shows OpenPanel_01, records the next panel and the panel type on
 * GameBarManager, and hides the ad banner if one is assigned.
 */
using UnityEngine;


public class NGUI_OpenPanel : MonoBehaviour {

	public GameObject OpenPanel_01;
	public GameObject NextOpenPanel;
	public GameObject ClosePanel;

	public enumOpenPanel en_OpenPanelType;

    public ADS_Banner m_AdMobBanner;

	void OnClick() 
	{
		NGUITools.SetActive(ClosePanel, false);
		NGUITools.SetActive(OpenPanel_01, true);
		GameBarManager.instance.NextOpenPanel = NextOpenPanel;
		GameBarManager.instance.en_OpenPanel = en_OpenPanelType;

		if (m_AdMobBanner != null ) m_AdMobBanner.HideBanner();
		switch(en_OpenPanelType )
		{
		case enumOpenPanel.PANEL_SELECT_MARKET:
		{
			// Only the market panel type takes an extra step, flagging iUpdateMarket on the shared
			// game attributes.
			GameAttribute.gameAttribute.iUpdateMarket = 1;
            if (m_AdMobBanner != null) m_AdMobBanner.HideBanner();
			break;
		}
		}
	}
}
