/*
 * Spawns a daughter and an "angry daddy" model, then runs two per-frame state machines that
 * animate and place them relative to Controller.instace. Setting en_DaddyState (directly or
 * through SetDaddyState) to SET_START_CATCH makes the daddy run up behind the player. That cues
 * the daughter's send-off, then the game start, then a timed chase. After the chase he idles with
 * iQuickStart = 3, which brings him back at random intervals. iQuickStart also triggers the ad
 * banner and the NGUI quick start, and SET_CAPTURE brings him up behind the player. Controller,
 * SoundManager and GameAttribute singletons must exist.
 */
using UnityEngine;

public class InhabitantsManager : MonoBehaviour {

    /// <summary>
    /// Assigned in Start, not Awake.
    /// </summary>
    public static InhabitantsManager instace;
    /// <summary>
    /// Only element 0 of each list is spawned.
    /// </summary>
    public GameObject[] DaddyList;
    public GameObject[] DaughterList;
    public NGUI_TapToPlay QuickStart;
	public ADS_Banner m_AdMobBanner;
    private GameObject AngryDaddy;
    private GameObject DaddyDaughter;



    public enumDaddyState en_DaddyState;
    private enumDaughterState en_DaughterState;

    /// <summary>
    /// In START_CATCH this is the daddy's real position; in CHASE, AGAIN and CAPTURE it is a target
    /// that the transform lerps toward.
    /// </summary>
    private Vector3 vDaddyCurentPoz;
    /// <summary>
    /// One-shot flag reused per state: send-off fired in START_CATCH, phase in CHASE, rising or
    /// falling in AGAIN, arrival in CAPTURE.
    /// </summary>
    private int iDaddyTriger;
	private int iAdMobTriger;
    /// <summary>
    /// Read in DADDY_IDLE: 1 shows the banner and fires the quick start, 2 only shows the banner, 3
    /// enables reappearances.
    /// </summary>
    public int iQuickStart;

    /// <summary>
    /// Timer shared by several states and reset to 0 on most transitions.
    /// </summary>
    private float f_DaddyDelay;
    /// <summary>
    /// Reappearance clock. It starts at minus 1 to 7, since integer Random.Range excludes its
    /// maximum, so a roll of 3 means 19 seconds of idling before the first reappearance.
    /// </summary>
    private float f_DaddyTimeAgain;

	void Start () {

        instace = this;
        DaddyDaughter = (GameObject)Instantiate(DaughterList[0], new Vector3(-1.05f, 0.0f, -5.0f), Quaternion.Euler(0, 90, 0f));
        AngryDaddy = (GameObject)Instantiate(DaddyList[0], new Vector3(0.0f, 0.0f, -15.0f), Quaternion.identity);
        ResetInhabitantsPoz();

        iQuickStart = 0;


        f_DaddyTimeAgain = 0.0f;
        f_DaddyTimeAgain -= Random.Range(1, 8);
	
	}


    /// <summary>
    /// Sends the daddy back to z -15, requeues the daughter's idle animation and rerolls the
    /// reappearance delay; f_DaddyDelay and iQuickStart are left as they are.
    /// </summary>
    public void ResetInhabitantsPoz()
    {
	    vDaddyCurentPoz = new Vector3(0.0f, 0.0f, -15.0f);           
        AngryDaddy.transform.position = vDaddyCurentPoz;

        en_DaughterState = enumDaughterState.DAUGHTER_SET_FLIRT;
        en_DaddyState = enumDaddyState.DADDY_IDLE;

        iDaddyTriger = 0;          
        f_DaddyTimeAgain = 0.0f;
        f_DaddyTimeAgain -= Random.Range(1, 8);

    }	
	
	// Update is called once per frame
	void Update () {

        // The daughter updates first, so a send-off requested by the daddy this frame plays on the
        // next frame.
        Uprate_DaughterState();
        Uprate_DaddyState();

	}

    private void Uprate_DaddyState()
    {
        switch (en_DaddyState)
        {
            case enumDaddyState.DADDY_IDLE:
                {
                    if (iQuickStart == 1)
                    {
						m_AdMobBanner.ShowBanner();
                        f_DaddyDelay += 1.0f * Time.deltaTime;
                        // Starting from 0, this passes on the next frame with nonzero deltaTime;
                        // until then the banner is requested every frame.
                        if (f_DaddyDelay > 0.0f)
                        {
                            QuickStart.QuickStart();
                            f_DaddyDelay = 0.0f;
                            iQuickStart = 0;
                        }
                    }
                    if (iQuickStart == 2)
                    {
						m_AdMobBanner.ShowBanner();
                        iQuickStart = 0;
                    }

                    if (iQuickStart == 3)
                    {
                        f_DaddyTimeAgain += Time.deltaTime;
                        if (f_DaddyTimeAgain > 16.0f)
                        {
                            f_DaddyTimeAgain = 0.0f;
                            // The next gap becomes 16 plus 5 to 24 seconds, so a roll of 10 means
                            // 26 seconds.
                            f_DaddyTimeAgain -= Random.Range(5, 25);

                            // He reappears 4 units behind the player and runs the rise-and-fall in
                            // DADDY_AGAIN.
                            vDaddyCurentPoz = Controller.instace.transform.position;
                            vDaddyCurentPoz.z -= 4.0f;
                            AngryDaddy.transform.position = vDaddyCurentPoz;
                            en_DaddyState = enumDaddyState.DADDY_AGAIN;
                            AngryDaddy.animation.Play("Daddy_Run");
                            iDaddyTriger = 0;
                            f_DaddyDelay = 0.0f;                                            
                        }
                    }                           
                }
                break;

            case enumDaddyState.DADDY_SET_START_CATCH:
                {
                    AngryDaddy.animation.Play("Daddy_Run");
                    en_DaddyState = enumDaddyState.DADDY_START_CATCH;
                }
                break;

            case enumDaddyState.DADDY_START_CATCH:
                {
                    // He runs 4 units per second from z -15. With the player at z 0, the send-off
                    // fires past -4 and he stops at -2.3, about 3.2 seconds in.
                    vDaddyCurentPoz.z += 4.0f * Time.deltaTime;
                    if ((vDaddyCurentPoz.z > Controller.instace.transform.position.z - 4.0f) && (iDaddyTriger == 0))
                    {                         
                        en_DaughterState = enumDaughterState.DAUGHTER_SET_SEND_OFF;
                        iDaddyTriger = 1;
                    }

                    if (vDaddyCurentPoz.z > Controller.instace.transform.position.z - 2.3f)
                    {
                        vDaddyCurentPoz.z = Controller.instace.transform.position.z - 2.3f;
                        en_DaddyState = enumDaddyState.DADDY_ANGRY;
                        SoundManager.instance.PlaySound(enumSoundType.SOUND_ANGRY_DADDY_01);
                        AngryDaddy.animation.Play("Daddy_GameStart");
                        f_DaddyDelay = 0.0f;
                        // Runs once, because the state leaves START_CATCH on the same frame.
                        Controller.instace.SetGameStart();                                               
                    }
                    AngryDaddy.transform.position = vDaddyCurentPoz;
                }
                break;

            case enumDaddyState.DADDY_ANGRY:
                {                   
                    f_DaddyDelay += 1.0f * Time.deltaTime;
                    if(f_DaddyDelay > 1.0f)
                    {
                        GameAttribute.gameAttribute.isPlaying = true;
                        GameAttribute.gameAttribute.pause = false;

                        Controller.instace.SetRun();
                        // Parking the timer at -1000 stops this block from repeating while the
                        // distance check below waits.
                        f_DaddyDelay = -1000.0f;
                    }

                    // His target stays fixed, so this fires once the player has moved 0.7 units
                    // ahead of the -2.3 stop point.
                    if (vDaddyCurentPoz.z < Controller.instace.transform.position.z - 3.0f)
                    {
                        en_DaddyState = enumDaddyState.DADDY_CHASE;
                        AngryDaddy.animation.Play("Daddy_Run");
                        f_DaddyDelay = 0.0f;
                        iDaddyTriger = 0;
						iAdMobTriger = 1;
						if(iAdMobTriger == 1){
							m_AdMobBanner.HideBanner();
						}
                    }
                }
                break;

            case enumDaddyState.DADDY_CHASE:
                {
                    // The target follows the player. Phase 0 holds 1.1 behind for 2 seconds, since
                    // the timer grows 0.5 per second. Phase 1 then drops back 1.1 plus the timer
                    // and ends after 4 more seconds, about 3.1 behind, with reappearances enabled.
                    vDaddyCurentPoz = Controller.instace.transform.position;
                    f_DaddyDelay += 0.5f * Time.deltaTime;
                    if (iDaddyTriger == 1)
                    {
                        vDaddyCurentPoz.z -= 1.1f + f_DaddyDelay;
                        if (f_DaddyDelay > 2.0f)
                        {
                            en_DaddyState = enumDaddyState.DADDY_IDLE;
                            AngryDaddy.animation.Stop();
                            DaddyDaughter.animation.Stop();
                            iQuickStart = 3;                     
                        }
                    }

                    if (iDaddyTriger == 0)
                    {
                        if (f_DaddyDelay > 1.0f)
                        {
                            iDaddyTriger = 1;
                            f_DaddyDelay = 0.0f;
                        }
                        vDaddyCurentPoz.z -= 1.1f;
                    }
                    // A factor of 8 times deltaTime smooths out the jumps in the target as it
                    // follows the player.
                    AngryDaddy.transform.position = Vector3.Lerp(AngryDaddy.transform.position, vDaddyCurentPoz, 8.0f * Time.deltaTime);
                }
                break;

            case enumDaddyState.DADDY_AGAIN:
                {
                    vDaddyCurentPoz = Controller.instace.transform.position;
                    vDaddyCurentPoz.z -= 4.0f;

                    if (iDaddyTriger == 0)
                    {                       
                        f_DaddyDelay += 0.5f * Time.deltaTime;
                        // The target offset runs from 4 behind up to 1.5 behind over 5 seconds,
                        // then the else branch brings it back over another 5 seconds.
                        vDaddyCurentPoz.z += f_DaddyDelay;
                        
                        if (f_DaddyDelay > 2.5f)
                        {                            
                            iDaddyTriger = 1;
                        }
                    }

                    else
                    {           
                        f_DaddyDelay -= 0.5f * Time.deltaTime;
                        vDaddyCurentPoz.z += f_DaddyDelay;
                        if (f_DaddyDelay < 0.0f)
                        {
                            iDaddyTriger = 0;
                            en_DaddyState = enumDaddyState.DADDY_IDLE;
                            f_DaddyDelay = 0.0f;    
                            AngryDaddy.animation.Stop();
                        }
                    }   
				
                    AngryDaddy.transform.position = Vector3.Lerp(AngryDaddy.transform.position, vDaddyCurentPoz, 8.0f * Time.deltaTime);
                }
                break;

            case enumDaddyState.DADDY_SET_CAPTURE:
                {
                    iDaddyTriger = 0;
                    AngryDaddy.animation.Play("Daddy_Run");
                    vDaddyCurentPoz = Controller.instace.transform.position;

                    vDaddyCurentPoz.z -= 3.5f;
                    // A daddy further back than 3.5 units is snapped up to that distance; a closer
                    // one stays where he is.
                    if (AngryDaddy.transform.position.z < vDaddyCurentPoz.z)
                    {
                        AngryDaddy.transform.position = vDaddyCurentPoz;
                    }
                    // The z target is fixed at 2 behind the player's position at this moment.
                    vDaddyCurentPoz = Controller.instace.transform.position;
                    vDaddyCurentPoz.z -= 2.0f;
                    en_DaddyState = enumDaddyState.DADDY_CAPTURE;            
                }
                break;

            case enumDaddyState.DADDY_CAPTURE:
                {
                    if (iDaddyTriger == 0)
                    {
                        // Arrival within 0.2 units plays Daddy_GameStart once, guarded by
                        // iDaddyTriger.
                        if (AngryDaddy.transform.position.z > vDaddyCurentPoz.z - 0.2f)
                        {
                            iDaddyTriger = 1;
                            AngryDaddy.animation.Play("Daddy_GameStart");
                        }
                    }

                    // Only y tracks the player during capture; x and z stay at the captured
                    // target.
                    vDaddyCurentPoz.y = Controller.instace.transform.position.y;
                    AngryDaddy.transform.position = Vector3.Lerp(AngryDaddy.transform.position, vDaddyCurentPoz, 5.0f * Time.deltaTime);
                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Only the SET_ states do work: each plays one animation and moves to a waiting state.
    /// </summary>
    private void Uprate_DaughterState()
    {
        switch (en_DaughterState)
        {
            case enumDaughterState.DAUGHTER_IDLE:
                {
                }
                break;

            case enumDaughterState.DAUGHTER_SET_FLIRT:
                {
                    DaddyDaughter.animation.Play("Girl_Idle");
                    en_DaughterState = enumDaughterState.DAUGHTER_FLIRT_01;              
                }
                break;

            case enumDaughterState.DAUGHTER_FLIRT_01:
                {
                    
                }
                break;

            case enumDaughterState.DAUGHTER_SET_SEND_OFF:
                {
                    DaddyDaughter.animation.Play("Girl_GameStart");
                    en_DaughterState = enumDaughterState.DAUGHTER_SEND_OFF;
                }
                break;

            case enumDaughterState.DAUGHTER_SEND_OFF:
                {
                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Setting a SET_ state here makes its animation start on the next Update.
    /// </summary>
    public void SetDaddyState(enumDaddyState en_CurentDaddyState)
    {
        en_DaddyState = en_CurentDaddyState;
    }





}
