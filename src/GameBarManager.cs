/*
 * In-game HUD singleton that survives scene loads. About every 0.3 seconds, or on a frame that
 * starts with GameAttribute.iUpdateHut at 1, Update calls UpdateGameBar to turn new distance into
 * score and refresh the score, coin and speed labels. CheckAditionalSet shows the multiplier
 * labels and starts the magnet or double-jump bar, which Update then redraws once a second.
 * NGUI_ClosePanel reads en_OpenPanel and NextOpenPanel from this instance.
 */
using UnityEngine;

public class GameBarManager : MonoBehaviour {
	
	public static GameBarManager instance;
	
	
	 public UILabel TopScoresLabel;
	 public UILabel ScoresLabel;
	 public UILabel CoinsLabel;
	 public UILabel X_Scores;
	 public UILabel X_Coins;
	 public UILabel SpeedScores;

	 public UILabel CurentSpeed;
	
	 public GameObject Magnet;
	 public UISlider	MagnetBar;
	 public GameObject DoubleJump;
	 public UISlider	DoubleJumpBar;
	
	/// <summary>
	/// Set to 1 / total time when a bar starts; multiplied by the remaining time it gives the bar's
	/// fill.
	/// </summary>
	float	MagnetTimeRatio;
	float 	DoubleJumpTimeRatio;
	
	int		iUseMagnetTime;
	int		iUseDoubleJumpTime;
	float	MagnetTimeUpdate;
	float	DoubleJumpTimeUpdate;
	
	public enumOpenPanel		en_OpenPanel;
	public GameObject			NextOpenPanel;
	
	float						fTimeTriger;
	
	
	
	void Start()
	{
		instance = this;
		DontDestroyOnLoad(this.gameObject);
		
		en_OpenPanel = enumOpenPanel.PANEL_SELECT_NONE;
		fTimeTriger  = 0.0f;
		
		TopScoresLabel.text  =  ProFile.str_PlayerData.iScoress.ToString();
		UpdateSpeedScores();
	    {
			X_Scores.enabled = false;
			X_Coins.enabled = false;
		}
		
	    {
			Magnet.SetActive(false);
			DoubleJump.SetActive(false);
		}
	}
	
		
	void Update()
	{
	fTimeTriger += Time.deltaTime ;
		
		
		// Reset only by the refresh below, so refreshes come about 0.3 seconds apart at any frame
		// rate.
		if(fTimeTriger>0.3f)
		{GameAttribute.gameAttribute.iUpdateHut = 1;}
		
		if(GameAttribute.gameAttribute.iUpdateHut == 1)
		{
				fTimeTriger = 0.0f;
		     		UpdateGameBar();
		     		GameAttribute.gameAttribute.iUpdateHut = 0;
			}
		
		
		if(iUseMagnetTime == 1)
		{
		MagnetTimeUpdate += 1.0f * Time.deltaTime;
				
				if(MagnetTimeUpdate>1.0f)
				{
		  		  // MagnetTimeUpdate starts at 1.0, so the first redraw happens on the next frame.
		  		  // Example: started at timeMagnet 10, ratio 0.1; when timeMagnet reads 4 the bar
		  		  // shows 0.4.
		  		  MagnetBar.value   =  MagnetTimeRatio*Controller.instace.timeMagnet;
				   MagnetTimeUpdate = 0.0f;
				  }
		}
		   
		
		if(iUseDoubleJumpTime ==1)
		{
		DoubleJumpTimeUpdate += 1.0f * Time.deltaTime;
				
				if(DoubleJumpTimeUpdate>1.0f)
				{
		  		  DoubleJumpBar.value   =  DoubleJumpTimeRatio*Controller.instace.timeJump;
				   DoubleJumpTimeUpdate = 0.0f;
				  }
		   }
	}
	
	
	public void UpdateGameBar()
	{
		float	fSubstr;
		
		// Gives 10 points per unit of distance since the last call. Example: 2.35 units gives
		// 23.5, cast to 23, or 46 with multiplyScoresValue 2. The 0.5 is lost because
		// Curent_distance then moves to the full distance.
		fSubstr = (GameAttribute.gameAttribute.distance-GameAttribute.gameAttribute.Curent_distance);  
	    fSubstr*=10.0f;
		
		if(Controller.instace.isScores2xMultiply == false)
		{
            GameAttribute.gameAttribute.iScores += (int)(fSubstr);
			
		}else
		{
			GameAttribute.gameAttribute.iScores += GameAttribute.gameAttribute.multiplyScoresValue*(int)(fSubstr);
		}
		
	    GameAttribute.gameAttribute.Curent_distance = GameAttribute.gameAttribute.distance;
		
	     ScoresLabel.text     =  GameAttribute.gameAttribute.iScores.ToString();
		 CoinsLabel.text      =  GameAttribute.gameAttribute.coin.ToString();
		 CurentSpeed.text     =  GameAttribute.gameAttribute.speed.ToString("F1");
	}
	
	public void UpdateTopScores()
	{
		        TopScoresLabel.text  =  ProFile.str_PlayerData.iScoress.ToString();
	}
	
	
	public void UpdateSpeedScores()
	{
		float  fCaseval;
		
		      // Stored in tenths, so 125 is shown as 12.5.
		      fCaseval = ProFile.str_PlayerData.iSpeedScoress;
			  fCaseval /=10.0f;
		 SpeedScores.text  =  fCaseval.ToString("F1");
	}
	
	
	/// <summary>
	/// Multiplier labels and disabled effects follow Controller's flags on every call.
	/// en_CurentGameBar only chooses which active bar restarts its ratio and timer.
	/// </summary>
	public void CheckAditionalSet(enumGameBar en_CurentGameBar)
	{
		
		if(Controller.instace.isScores2xMultiply == false)
		{
		      X_Scores.enabled = false;
		}else
		{
			X_Scores.text     = "x"+GameAttribute.gameAttribute.multiplyScoresValue.ToString();
			X_Scores.enabled = true;
		}
		
		
		
		if(Controller.instace.isCoins2xMultiply == false)
		{
		      X_Coins.enabled = false;
		}else
		{
			X_Coins.text     = "x"+GameAttribute.gameAttribute.multiplyCoinsValue.ToString();
			X_Coins.enabled = true;
		}
		
		
		if(Controller.instace.isMagnet == false)
		{Magnet.SetActive(false);
		  iUseMagnetTime = 0; 
		 }
		else if(en_CurentGameBar == enumGameBar.BAR_MAGNET)
		{
		MagnetTimeRatio   =  1.0f/Controller.instace.timeMagnet;
		Magnet.SetActive(true);
		MagnetTimeUpdate = 1.0f;
		iUseMagnetTime   = 1;
		}
		
		
		if(Controller.instace.isDoubleJump == false)
		{DoubleJump.SetActive(false);
		iUseDoubleJumpTime = 0;
		  }
		else if(en_CurentGameBar == enumGameBar.BAR_DOUBLE_JUMP)
		{
		DoubleJumpTimeRatio   =  1.0f/Controller.instace.timeJump;
		DoubleJump.SetActive(true);
		DoubleJumpTimeUpdate = 1.0f;
		iUseDoubleJumpTime   = 1;
		}
	}
	
	
	
	
}
