/*
 * Copies player data from ProFile onto NGUI widgets on every frame, with Start and Update both
 * calling one refresh method, so the display follows profile changes without events. It shows
 * three ingredient counts, a bottle count, five device-part sprites and one of two collect/get
 * elements.
 */
using UnityEngine;

public class NGUI_MoonShihers : MonoBehaviour {

    public UILabel CornBag;       
    public UILabel BarleyBag;
    public UILabel YeastBag;
    public UILabel BootleNum;
    
    public UILabel CollectDevice;
    public GameObject GetMoonShine;
    public UISprite DevicePart_01;
    public UISprite DevicePart_02;
    public UISprite DevicePart_03;
    public UISprite DevicePart_04;
    public UISprite DevicePart_05;

    // Use this for initialization
    void Start () {
        UpdateMoonShiners();
    }
	
	// Update is called once per frame
	void Update () {
        UpdateMoonShiners();
	}

    void UpdateMoonShiners()
    {
        // A count of zero or below is painted red; for example BonusCorn 0 shows "0" in red, and 3
        // shows "3" in white.
        CornBag.text = ProFile.str_PlayerData.BonusCorn.ToString();
        if (ProFile.str_PlayerData.BonusCorn > 0)
        {
            CornBag.color = Color.white;
        }
        else
        {
            CornBag.color = Color.red;
        }
        BarleyBag.text = ProFile.str_PlayerData.Bonus_Barley.ToString();
        if (ProFile.str_PlayerData.Bonus_Barley > 0)
        {
            BarleyBag.color = Color.white;
        }
        else
        {
            BarleyBag.color = Color.red;
        }
        YeastBag.text = ProFile.str_PlayerData.Bonus_Yeast.ToString();
        if (ProFile.str_PlayerData.Bonus_Yeast > 0)
        {
            YeastBag.color = Color.white;
        }
        else
        {
            YeastBag.color = Color.red;
        }
                
        // The bottle label takes its number from iKeyRedemption and gets no colour change.
        BootleNum.text = ProFile.str_PlayerData.iKeyRedemption.ToString();

        // Part sprite n is shown when iMooShineDeviceParts is at least n; with 3 parts, sprites 01
        // to 03 are on and 04 and 05 hidden.
        if (ProFile.str_PlayerData.iMooShineDeviceParts > 0)
        {
            DevicePart_01.enabled = true;
        }
        else
        {
            DevicePart_01.enabled = false;
        }
        if (ProFile.str_PlayerData.iMooShineDeviceParts > 1)
        {
            DevicePart_02.enabled = true;
        }
        else
        {
            DevicePart_02.enabled = false;
        }
        if (ProFile.str_PlayerData.iMooShineDeviceParts > 2)
        {
            DevicePart_03.enabled = true;
        }
        else
        {
            DevicePart_03.enabled = false;
        }
        if (ProFile.str_PlayerData.iMooShineDeviceParts > 3)
        {
            DevicePart_04.enabled = true;
        }
        else
        {
            DevicePart_04.enabled = false;
        }
        if (ProFile.str_PlayerData.iMooShineDeviceParts > 4)
        {
            DevicePart_05.enabled = true;
        }
        else
        {
            DevicePart_05.enabled = false;
        }

        // At five or more parts GetMoonShine is activated and the CollectDevice label hidden;
        // below five it is the other way round, so exactly one shows.
        if (ProFile.str_PlayerData.iMooShineDeviceParts > 4)
        {
            GetMoonShine.SetActive(true);
            CollectDevice.enabled = false;
        }
        else
        {
            GetMoonShine.SetActive(false);
            CollectDevice.enabled = true;
        }




    }
}
