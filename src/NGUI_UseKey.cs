/*
 * Runs a countdown during which one key from iKeyRedemption can be spent to continue from the
 * current position. Update refreshes the labels and ticks the counter each second. When the
 * counter runs out, it hides the InGameMenu objects, resets the results panel, plays menu music
 * and shows an ad.
 */
using UnityEngine;

[RequireComponent (typeof(NGUI_PanelMenuResults))]
public class NGUI_UseKey : MonoBehaviour {


	public UILabel TimeLabel;
    public UILabel NumKeyLabel;
	public GameObject OpenMenuPanel;
	public GameObject OpenMenuPanel_2;
	public GameObject CloseMenuPanel_2;
    public ADS_Banner m_AdMobBanner;
    public ADS_Interstitial m_AdMobBannerInterstitial;

    public NGUI_PanelMenuResults GameResultPanel;

    public int UseKey;

	private float fTimeCountur;
	private int iTime;
	/// <summary>
	/// Counts expiries and key uses, starting at 6.
	/// </summary>
	private int iInterstitial;
    public int iNextInterstitial;

	// Use this for initialization
	void Start () 
	{
        TimeLabel.text = "2";
        fTimeCountur = 0f;
        iTime = 2;
        iInterstitial = 6;
        NumKeyLabel.text = ProFile.str_PlayerData.iKeyRedemption.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        TimeLabel.text = iTime.ToString();
        NumKeyLabel.text = ProFile.str_PlayerData.iKeyRedemption.ToString();

        if (ProFile.str_PlayerData.iKeyRedemption > 0)
        {
            NumKeyLabel.color = Color.white;
        }
        else
        {
            NumKeyLabel.color = Color.red;
        }

        fTimeCountur += Time.deltaTime;

        // Each number lasts just over a second. From 2 the label shows 2, 1 and 0, and expiry
        // comes when the counter would reach -1, about three seconds in.
        if (fTimeCountur > 1)
        {
            iTime--;
            fTimeCountur = 0f;

            if (iTime < 0)
            {
                iInterstitial++;
                iTime = 2;
                TimeLabel.text = "2";

                GameObject[] CurentGameObjects = GameObject.FindGameObjectsWithTag("InGameMenu");

                foreach (GameObject CurentGameObject in CurentGameObjects)
                {
                    NGUITools.SetActive(CurentGameObject, false);

                }

                NGUITools.SetActive(OpenMenuPanel, true);

                GameResultPanel.ResetPanelMenuResults();
                Music.instance.PlayMusic(enumMusikType.MUSIK_MENU, enumMusikType.MUSIK_NULL);

                // From the starting 6, the first expiry gives 7 and the plain banner; the second
                // gives 8, shows the interstitial and restarts the count at 0.
                if (iInterstitial < 8)
                {
                   if(m_AdMobBanner != null) m_AdMobBanner.ShowBanner();
                }
                else
                {
                     if (m_AdMobBannerInterstitial != null) m_AdMobBannerInterstitial.ShowBanner();
                    iInterstitial = 0;

                }
            }
        }
    }


    void OnClick() 
	{
		// With no keys left a click does nothing. Otherwise the key is taken and the profile saved
		// before play resumes paused at the current position.
		if (ProFile.str_PlayerData.iKeyRedemption > 0)
		{
            ProFile.str_PlayerData.iKeyRedemption -= 1;
	        ProFile.SaveCurentPlayer();
			ProFile.SaveProFile();

			NGUITools.SetActive(OpenMenuPanel_2, true);
			NGUITools.SetActive(CloseMenuPanel_2, false);

			GameAttribute.gameAttribute.ResetInCurentPosition();
			GameAttribute.gameAttribute.pause = true;

			TimeLabel.text = "2";
			fTimeCountur = 0f;
			iTime = 2;

			iInterstitial = iInterstitial + 1;
		    
		}
	}

    public void CheckAdMob()
    {
    }
}
