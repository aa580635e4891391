/*
 * Runs a scene-flow state machine that lives across scene loads and is stepped once per Update
 * through the static en_GameLoopState. From the menu, a click fades to dark and then loads
 * "Level_01". Tab switches between that level and the "LevelEditor" scene. ScreenFader.instance
 * must exist whenever a fading state runs.
 */
using UnityEngine;


public class GameLoopState : MonoBehaviour {

    public static GameLoopState instance;
    /// <summary>
    /// Static so any script can move the loop; Awake resets it to IDLE, where Update does nothing
    /// until something else sets a state.
    /// </summary>
    public static enumGameLoopState en_GameLoopState;


	void Awake (){		
        instance = this;
        // Keeps this object alive through the Application.LoadLevel calls below, so the state
        // chosen before a load is acted on in the new scene.
        DontDestroyOnLoad(this.gameObject);
        en_GameLoopState = enumGameLoopState.GAME_LOOP_IDLE;
	}

	// Use this for initialization
	void Start () {           
	}

	// Update is called once per frame
	void Update () {

        switch (en_GameLoopState)
        {
            case enumGameLoopState.GAME_LOOP_IDLE:
                break;

            case enumGameLoopState.GAME_LOOP_INIT_MENU:
                {
                    // The state advances in the same frame, so the fade-out is requested only
                    // once.
                    en_GameLoopState = enumGameLoopState.GAME_LOOP_RENDER_MENU;
                    ScreenFader.instance.SetFadeOut();
                }
                break;

            case enumGameLoopState.GAME_LOOP_RENDER_MENU:
                {
                    // A click fades the menu to dark; DESTROY_MENU then loads the level.
                    if (Input.GetMouseButtonDown(0))
                    {
                        ScreenFader.instance.SetFadeIn();
                        en_GameLoopState = enumGameLoopState.GAME_LOOP_DESTROY_MENU;
                    }
                }
                break;

            case enumGameLoopState.GAME_LOOP_DESTROY_MENU:
                {
                    // Waiting for SCREEN_FADE_DARK hides the scene swap; loading straight after
                    // the click would show the cut.
                    if (ScreenFader.instance.en_FadeState == ScreenFader.enumScreenFadeState.SCREEN_FADE_DARK)
                    {
                        // Set before loading so that, in the new scene, INIT_GAME_LOOP fades the
                        // level into view.
                        en_GameLoopState = enumGameLoopState.GAME_LOOP_INIT_GAME_LOOP;
                        Application.LoadLevel("Level_01");
                    }
                }
                break;

            case enumGameLoopState.GAME_LOOP_INIT_GAME_LOOP:
                {
                    ScreenFader.instance.SetFadeOut();
                    en_GameLoopState = enumGameLoopState.GAME_LOOP_RENDER_GAME_LOOP;

                }
                break;

            case enumGameLoopState.GAME_LOOP_RENDER_GAME_LOOP:
                {
                    if (Input.GetKeyDown(KeyCode.Tab))
                    {
                       en_GameLoopState = enumGameLoopState.GAME_LOOP_INIT_LEVEL_EDITOR;
                    }
                }
                break;

            case enumGameLoopState.GAME_LOOP_DESTROY_GAME_LOOP:
                {
                }
                break;


            case enumGameLoopState.GAME_LOOP_INIT_LEVEL_EDITOR:
                {                   
                    // The editor loads without a fade, and the state moves on at once so the load
                    // is requested only once.
                    Application.LoadLevel("LevelEditor");
                    en_GameLoopState = enumGameLoopState.GAME_LOOP_RENDER_LEVEL_EDITOR;                  
                }
                break;

            case enumGameLoopState.GAME_LOOP_RENDER_LEVEL_EDITOR:
                {             
                    // GetKeyDown is true only on the frame the key goes down, so the Tab press
                    // that opened the editor cannot also close it.
                    if (Input.GetKeyDown(KeyCode.Tab))
                    {                           
                        en_GameLoopState = enumGameLoopState.GAME_LOOP_DESTROY_LEVEL_EDITOR;
                    }
                }
                break;

            case enumGameLoopState.GAME_LOOP_DESTROY_LEVEL_EDITOR:
                {
                    en_GameLoopState = enumGameLoopState.GAME_LOOP_INIT_GAME_LOOP;                   
                    Application.LoadLevel("Level_01");  
                }
                break;	
        }

	}
}
