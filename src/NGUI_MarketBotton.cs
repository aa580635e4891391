/*
 * Market button configured by en_BuyChange. Start writes iItemsCost into CostLabel and sets the
 * boost slider from the stored level. OnClick spends iItemsCost profile coins for five redemption
 * keys or one boost level, redraws the slider, and raises iUpdateMarket so NGUI_Market refreshes
 * the totals. The two coin-pack entries change nothing. Profile changes are not saved here.
 */
using UnityEngine;

public class NGUI_MarketBotton : MonoBehaviour
{
	/// <summary>
	/// Coins taken per purchase; also the text shown in CostLabel.
	/// </summary>
	public int				iItemsCost;
	public UILabel	  		CostLabel;
	public UISlider			BoostSlider;
	
	public enum      enumBuyChange
	{
		BUY_5_BOTTLE_MOONSHINE     =  0,
		
		BOOST_SCORES_BONUS         =  1,
		BOOST_COINS_BONUS          =  2,
		BOOST_DOUBLE_JUMP_BONUS    =  3,
		BOOST_MAGNET_BONUS         =  4,
		
		BUY_5000_COINS             =  5,
		BUY_10000_COINS            =  6
	    
		
	}
	
	public enumBuyChange   en_BuyChange;
	
	
	void Start()
	{
		if(CostLabel != null)
		{CostLabel.text    = iItemsCost.ToString();}
		
		
		// The slider shows (level + 1) / 6: level 0 gives about 0.167 and the highest purchasable
		// level, 5, gives 1.0, so even an unbought boost shows one step.
		if(BoostSlider != null)
		{
		  switch(en_BuyChange)
		  {
		     case enumBuyChange.BOOST_SCORES_BONUS:
			    BoostSlider.value = 0.16666666666666666666666666666667f + 0.16666666666666666666666666666667f*ProFile.str_PlayerData.ScoresXTimeBoost;
			    break;
			
		    case enumBuyChange.BOOST_COINS_BONUS:
			    BoostSlider.value = 0.16666666666666666666666666666667f + 0.16666666666666666666666666666667f*ProFile.str_PlayerData.CoinXTimeBoost;     
			    break;
				
			case enumBuyChange.BOOST_DOUBLE_JUMP_BONUS:
			    BoostSlider.value = 0.16666666666666666666666666666667f + 0.16666666666666666666666666666667f*ProFile.str_PlayerData.DoubleJumpTimeBoost;     
			    break;
				
		    case enumBuyChange.BOOST_MAGNET_BONUS:
			    BoostSlider.value = 0.16666666666666666666666666666667f + 0.16666666666666666666666666666667f*ProFile.str_PlayerData.MagnetTimeBoost;     
			    break;
		
	      }
		}
	}
	

	void OnClick()
	{
	   switch(en_BuyChange)
		{
			case enumBuyChange.BUY_5_BOTTLE_MOONSHINE:
			
			
			// Coins equal to the cost are enough, so 100 coins buy a 100-coin item.
			if(ProFile.str_PlayerData.iCoins >= iItemsCost)
				{
		            ProFile.str_PlayerData.iCoins -= iItemsCost;
				    ProFile.str_PlayerData.iKeyRedemption += 5;
				}
			
			break;
			
			case enumBuyChange.BOOST_SCORES_BONUS:
			// Buying needs enough coins and a level below 5. Example: with 500 coins, cost 200 and
			// level 2, the result is 300 coins, level 3 and a slider of 4/6, about 0.667.
			if((ProFile.str_PlayerData.iCoins >= iItemsCost)&&(ProFile.str_PlayerData.ScoresXTimeBoost<5))
				{
		            ProFile.str_PlayerData.iCoins -= iItemsCost;
					ProFile.str_PlayerData.ScoresXTimeBoost ++;
				    
				if(BoostSlider != null)
                {
			     BoostSlider.value = 0.16666666666666666666666666666667f + 0.16666666666666666666666666666667f*ProFile.str_PlayerData.ScoresXTimeBoost;     
                }
			}
			 
		    break;
			
		    case enumBuyChange.BOOST_COINS_BONUS:
			if((ProFile.str_PlayerData.iCoins >= iItemsCost)&&(ProFile.str_PlayerData.CoinXTimeBoost<5))
				{
		            ProFile.str_PlayerData.iCoins -= iItemsCost;
					ProFile.str_PlayerData.CoinXTimeBoost ++;
					
				if(BoostSlider != null)
                {
			     BoostSlider.value = 0.16666666666666666666666666666667f + 0.16666666666666666666666666666667f*ProFile.str_PlayerData.CoinXTimeBoost;     
                }
			}
			 
		    break;
			
			case enumBuyChange.BOOST_DOUBLE_JUMP_BONUS:
			if((ProFile.str_PlayerData.iCoins >= iItemsCost)&&(ProFile.str_PlayerData.DoubleJumpTimeBoost<5))
				{
		            ProFile.str_PlayerData.iCoins -= iItemsCost;
					ProFile.str_PlayerData.DoubleJumpTimeBoost ++;
					if(BoostSlider != null)
                    {
			         BoostSlider.value = 0.16666666666666666666666666666667f + 0.16666666666666666666666666666667f*ProFile.str_PlayerData.DoubleJumpTimeBoost;        
                    }
			    }
			 
		    break;
			
			case enumBuyChange.BOOST_MAGNET_BONUS:
			if((ProFile.str_PlayerData.iCoins >= iItemsCost)&&(ProFile.str_PlayerData.MagnetTimeBoost<5))
				{
		            ProFile.str_PlayerData.iCoins -= iItemsCost;
					ProFile.str_PlayerData.MagnetTimeBoost++;
					
					if(BoostSlider != null)
                    {
			         BoostSlider.value = 0.16666666666666666666666666666667f + 0.16666666666666666666666666666667f*ProFile.str_PlayerData.MagnetTimeBoost;        
                    }
			}
		    break;
			
			// Coin packs have no action; the click only raises the refresh flag.
			case enumBuyChange.BUY_5000_COINS:
		    break;
			
			case enumBuyChange.BUY_10000_COINS:
		    break;
	    }
		
		
		
		// Raised after every click, whether or not anything was bought, so the market labels
		// redraw after each press.
		GameAttribute.gameAttribute.iUpdateMarket = 1;
	}
}
