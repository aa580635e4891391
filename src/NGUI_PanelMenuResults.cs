/*
 * Animates end-of-run results through the step value in iScenarioStep: a half-second wait, a coin
 * count-up that adds ten points per coin, then optional top-score and speed-record animations. The
 * profile is credited once, guarded by iSaveData, either when counting ends or through
 * CheckSaveResults. ResetPanelMenuResults puts everything back to step 0.
 */
using UnityEngine;

public class NGUI_PanelMenuResults : MonoBehaviour {

    private int iCurentCoin = 0;
    private int iCoinIterator = 0;
    /// <summary>
    /// Timer shared by steps 0, 1 and 4; step 1 zeroes it on each tick, so step 4's 1.5 s wait
    /// starts from the last coin tick.
    /// </summary>
    private float fCoinIteratorTime = 0;

    /// <summary>
    /// Step values in use: 0 wait, 1 coin count, 2 top-score animation, 4 pause before the speed
    /// record, 5 speed-record animation, 9 idle; any other value does nothing.
    /// </summary>
    private int iScenarioStep = 0;
    private int iCurentScore = 0;
    /// <summary>
    /// Becomes 1 once the run is credited, so CheckSaveResults does not credit it twice.
    /// </summary>
    private int iSaveData = 0;
    /// <summary>
    /// 1 while a beaten speed record still has to be animated; steps 2 and 9 then move to step 4.
    /// </summary>
    private int iSpeedRecord;


    public UILabel ScoreLabel;
    public UILabel CoinLabel;
    public UILabel TopScoreLabel;
    public UILabel SpeedLabel;
    public UILabel NewTopScoreLabel;
    public UILabel NewSpeedRecordLabel;

    private float fTopScoreFontSize = 42f;
    private float fNewTopSize = 0f;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
    void Update()
    {
        switch (iScenarioStep)
        {
            case 0:
                fCoinIteratorTime += Time.deltaTime;
                if (fCoinIteratorTime > 0.5f)
                {
                    fCoinIteratorTime = 0f;
                    iScenarioStep = 1;
                    // Coins rise by 2 plus one per 50 each tick; with 120 coins that is 4 per
                    // tick, or 30 ticks of about 0.05 s.
                    iCoinIterator = 2 + (GameAttribute.gameAttribute.coin / 50);
                    iCurentScore = GameAttribute.gameAttribute.iScores;

                    float fSpeedScoress = ProFile.str_PlayerData.iSpeedScoress;
                    fSpeedScoress /= 10f;
                    if (GameAttribute.gameAttribute.speed > fSpeedScoress)
                    {
                        iSpeedRecord = 1;
                        // iSpeedScoress holds speed times ten; adding 0.01 before truncating turns
                        // a speed of 12.3 held as 12.2999 into 123, not 122.
                        ProFile.str_PlayerData.iSpeedScoress = (int)((GameAttribute.gameAttribute.speed + 0.01f) * 10f);
                        GameBarManager.instance.UpdateSpeedScores();
                    }
                }
            break;

            case 1:
                fCoinIteratorTime += Time.deltaTime;
                if (fCoinIteratorTime > 0.05)
                {
                    fCoinIteratorTime = 0f;
                    iCurentCoin += iCoinIterator;
                    // Every coin counted adds 10 points, so the final score is the run score plus
                    // ten per coin.
                    iCurentScore += iCoinIterator * 10;

                    // Counting stops once it passes the real coin total; the label and the score are
                    // clamped to that total and the profile is credited and saved only here.
                    if (iCurentCoin > GameAttribute.gameAttribute.coin)
                    {
                        iCurentCoin = GameAttribute.gameAttribute.coin;
                        // With 130 coins and steps of 4 the count stops at 132; it is cut back to
                        // 130, and the score is rebuilt as the run score plus 1300.
                        iCurentScore = GameAttribute.gameAttribute.iScores + (iCurentCoin * 10);
                        CoinLabel.text = iCurentCoin.ToString();
                        iScenarioStep = 9;

                        if (iCurentScore > ProFile.str_PlayerData.iScoress)
                        {
                            // A new top score is saved at once; its label jumps to 52 pt and the
                            // new-top label to 92 pt, so step 2 can shrink and fade them.
                            ProFile.str_PlayerData.iScoress = iCurentScore;
                            GameAttribute.gameAttribute.SaveGameAttribute();
                            TopScoreLabel.fontSize = 52;
                            fTopScoreFontSize = TopScoreLabel.fontSize;
                            TopScoreLabel.text = ProFile.str_PlayerData.iScoress.ToString();

                            NewTopScoreLabel.fontSize = 92;

                            GameBarManager.instance.UpdateTopScores();
                            iScenarioStep = 2;
                            SoundManager.instance.PlaySound(enumSoundType.SOUND_GET_TOP);
                        }

                        ProFile.str_PlayerData.iCoins += GameAttribute.gameAttribute.coin ;
                        ProFile.SaveCurentPlayer();
                        ProFile.SaveProFile();
                        iSaveData = 1;
                    }
                    else
                    {
                        CoinLabel.text = iCurentCoin.ToString();
                    }
                    ScoreLabel.text = iCurentScore.ToString();
                }
                break;

            case 2:
                // The top score label shrinks 30 pt a second, not below 42, while the new-top
                // label fades in at 10 per second, taking about 0.1 s.
                fTopScoreFontSize -= 30f * Time.deltaTime;
                if (fTopScoreFontSize < 42f)
                {
                    fTopScoreFontSize = 42f;
                    
                }
                TopScoreLabel.fontSize = (int)fTopScoreFontSize;
                fNewTopSize += 10f * Time.deltaTime;
                if (fNewTopSize > 1)
                { 
					fNewTopSize = 1f;
                    iScenarioStep = 9;
                    if (iSpeedRecord == 1)
                            iScenarioStep = 4;
                }
                // The label shrinks from 92 to 52 pt as it fades in; at fNewTopSize 0.5 it is 72
                // pt and half opaque.
                NewTopScoreLabel.fontSize = 92 - (int)(fNewTopSize * 40);
                NewTopScoreLabel.alpha = fNewTopSize;
                break;
            case 4:
                // After 1.5 s the top-score animation values are reset and that label hidden
                // before the speed-record label starts at 92 pt.
                fCoinIteratorTime += Time.deltaTime;
                if (fCoinIteratorTime > 1.5)
                { 
					NewSpeedRecordLabel.fontSize = 92;
                    iScenarioStep = 5;
                    fTopScoreFontSize = 42f;
                    fNewTopSize = 0f;
                    NewTopScoreLabel.alpha = 0f;
                    SoundManager.instance.PlaySound(enumSoundType.SOUND_GET_TOP);
                    SpeedLabel.text = GameAttribute.gameAttribute.speed.ToString("F1"); 
                }
                break;

            case 5:
                fNewTopSize += 10f * Time.deltaTime;
                if (fNewTopSize > 1)
                {
                    fNewTopSize = 1f;
                    iScenarioStep = 9;
                    iSpeedRecord = 0;
                }
                NewSpeedRecordLabel.fontSize = 92 - (int)(fNewTopSize * 40);
                NewSpeedRecordLabel.alpha = fNewTopSize;
                break;

            case 9:
                // Sends a pending speed record to step 4, which covers runs that set a speed
                // record without a new top score.
                if (iSpeedRecord == 1)
                    iScenarioStep = 4;
                SpeedLabel.text = GameAttribute.gameAttribute.speed.ToString("F1"); 

                break;
           
            default:
                break;
        }
	}

    
    /// <summary>
    /// Returns the panel to step 0 for another showing. The score label shows the run score without
    /// coin points, and both "new" labels are hidden.
    /// </summary>
    public void ResetPanelMenuResults()
    {
        GameAttribute.gameAttribute.iZeroRezultData = 1;
        iCurentCoin = 0;
        iCoinIterator = 0;
        fCoinIteratorTime = 0;

        iScenarioStep = 0;
        iSaveData = 0;
        iCurentScore = 0;
        iSpeedRecord = 0;
        fTopScoreFontSize = 42;
        fNewTopSize = 0;

        ScoreLabel.text = GameAttribute.gameAttribute.iScores.ToString();

        CoinLabel.text = iCurentCoin.ToString();
        TopScoreLabel.text = ProFile.str_PlayerData.iScoress.ToString();
        NewTopScoreLabel.alpha = 0f;

        NewSpeedRecordLabel.alpha = 0f;

        SpeedLabel.text = "0";
    }

    /// <summary>
    /// Credits the run if the count-up has not. It works out the final score, top score and speed
    /// record as Update does, then saves and adds the coins; with iSaveData already 1 it does
    /// nothing.
    /// </summary>
    public void CheckSaveResults()
    {

        if (iSaveData == 0)
        {
            iCurentScore = GameAttribute.gameAttribute.iScores + (GameAttribute.gameAttribute.coin * 10);
            if (iCurentScore > ProFile.str_PlayerData.iScoress)
            {
                ProFile.str_PlayerData.iScoress = iCurentScore;
                GameBarManager.instance.UpdateTopScores();
            }

            float fSpeedScoress = ProFile.str_PlayerData.iSpeedScoress;
            fSpeedScoress /= 10f;
            if (GameAttribute.gameAttribute.speed > fSpeedScoress)
            {
                ProFile.str_PlayerData.iSpeedScoress = (int)((GameAttribute.gameAttribute.speed + 0.01f) * 10f);
                GameBarManager.instance.UpdateSpeedScores();
            }

            GameAttribute.gameAttribute.SaveGameAttribute();
            iSaveData = 1;
            ProFile.str_PlayerData.iCoins += GameAttribute.gameAttribute.coin;
            ProFile.SaveCurentPlayer();
            ProFile.SaveProFile();
        }
    }
}
