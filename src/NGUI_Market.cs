/*
 * Shows coins and redemption keys from the profile at Start, then again on each frame where
 * iUpdateMarket is 1. It clears the flag, so one request gives one refresh.
 */
using UnityEngine;

public class NGUI_Market : MonoBehaviour {

	public UILabel		CoinLabel;
	public UILabel		KeyLabel;
	
	void Start () {
	
		
		CoinLabel.text = ProFile.str_PlayerData.iCoins.ToString();
		KeyLabel.text  = ProFile.str_PlayerData.iKeyRedemption.ToString();
		
	}
	
	void Update () {
		if(GameAttribute.gameAttribute.iUpdateMarket == 1)
		{
			GameAttribute.gameAttribute.iUpdateMarket  =0;
			
		CoinLabel.text = ProFile.str_PlayerData.iCoins.ToString();
		KeyLabel.text  = ProFile.str_PlayerData.iKeyRedemption.ToString();
		}
	}
}
