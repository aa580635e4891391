/*
 * Shows three splash images in turn, then loads the main menu; the file also holds the shared
 * GameText table read from a binary file. Start loads GameText and ProFile data and the first
 * image. Update steps through nine phases: fade in over two seconds, hold about three, fade out in
 * one, for each of SplashPlane_01 to 03. Holding mouse button 0 jumps to the final phase, which
 * sets the game-loop state and loads MainMenu.
 */
using UnityEngine;
using System.Collections;

public class SplashScreen : MonoBehaviour {

	/// <summary>
	/// Phases 01–03, 04–06 and 07–09 are fade-in, hold and fade-out for the first, second and third
	/// plane.
	/// </summary>
	private enum enum_SplashScreenState
	{
		SPLASH_STATE_FAZA_01,
		SPLASH_STATE_FAZA_02,
		SPLASH_STATE_FAZA_03,
		SPLASH_STATE_FAZA_04,
		SPLASH_STATE_FAZA_05,
		SPLASH_STATE_FAZA_06,
		SPLASH_STATE_FAZA_07,
		SPLASH_STATE_FAZA_08,
		SPLASH_STATE_FAZA_09,
		SPLASH_STATE_FAZA_DESTROY,
	}

	private enum_SplashScreenState en_SplashScreenState;
	/// <summary>
	/// Fade progress from 0 to 1 during fades, reused as a time counter from 1 to 4 during holds.
	/// </summary>
	private float fFadeTime = 0f;
	private GameObject CurentGameObject;



	// Use this for initialization
    IEnumerator Start()
    {
		// InitGameText has an empty body, but calling it runs the GameText static constructor,
		// which loads the text table.
		GameText.InitGameText();
		ProFile.InitProFile();

		en_SplashScreenState = enum_SplashScreenState.SPLASH_STATE_FAZA_01;
		fFadeTime = 0f;
		CurentGameObject = GameObject.Find("SplashPlane_01");
		CurentGameObject.renderer.material.color = Color.black;

		string sCurnetPath = "file://" + Application.dataPath + "/DATA/splash_01.jpg";
		WWW Www = new WWW (sCurnetPath);
		// The texture is read only once the load has finished; the fade-in runs meanwhile.
		yield return Www;
			
		CurentGameObject.renderer.material.mainTexture = Www.texture;

    }

    // Update is called once per frame

    void Update()
    {
			// A held button skips to the destroy phase on the same frame, from any phase.
			if (Input.GetMouseButton(0)) 
			{
				en_SplashScreenState = enum_SplashScreenState.SPLASH_STATE_FAZA_DESTROY;
			}
	
			
		
		switch(en_SplashScreenState)
		{
		case enum_SplashScreenState.SPLASH_STATE_FAZA_01:

			// At 0.5 per second fFadeTime goes from 0 to 1 in two seconds, tinting the plane from
			// black to white.
			fFadeTime += Time.deltaTime * 0.5f;

			if (fFadeTime > 1)
			{
				fFadeTime = 1f;
				en_SplashScreenState = enum_SplashScreenState.SPLASH_STATE_FAZA_02;
			}
			if (CurentGameObject != null)
			{
				CurentGameObject.renderer.material.color = Color.Lerp(Color.black, Color.white, fFadeTime);
			}
			break;
			
		case enum_SplashScreenState.SPLASH_STATE_FAZA_02:
			fFadeTime += Time.deltaTime;
			// The hold lasts while fFadeTime climbs from 1 past 4, about three seconds; it is
			// reset to 1 so the fade-out starts fully white.
			if (fFadeTime > 4)
			{
				fFadeTime = 1f;
				en_SplashScreenState = enum_SplashScreenState.SPLASH_STATE_FAZA_03;
			}			
			break;
			
		case enum_SplashScreenState.SPLASH_STATE_FAZA_03:
			// Clamping at 0 lets the exact equality test below fire at the end of the fade.
			fFadeTime -= Time.deltaTime;
			if (fFadeTime < 0)
			{
				fFadeTime = 0f;
			}
			if (CurentGameObject != null)
			{
				CurentGameObject.renderer.material.color = Color.Lerp(Color.black, Color.white, fFadeTime);
			}
			if (fFadeTime == 0)
			{
				if (CurentGameObject != null)
				{
					CurentGameObject.renderer.enabled = false;
				}
				en_SplashScreenState = enum_SplashScreenState.SPLASH_STATE_FAZA_04;
				// The next plane is found by name and shown black. If it is missing, later phases
				// skip the colour updates but still advance.
				CurentGameObject = GameObject.Find("SplashPlane_02");
				if (CurentGameObject != null)
				{
					CurentGameObject.renderer.enabled = true;
					CurentGameObject.renderer.material.color = Color.black;
				}
			}
			break;
		case enum_SplashScreenState.SPLASH_STATE_FAZA_04:
			
			fFadeTime += Time.deltaTime * 0.5f;
			
			if (fFadeTime > 1)
			{
				fFadeTime = 1f;
				en_SplashScreenState = enum_SplashScreenState.SPLASH_STATE_FAZA_05;
			}
			if (CurentGameObject != null)
			{
				CurentGameObject.renderer.material.color = Color.Lerp(Color.black, Color.white, fFadeTime);
			}
			break;
			
		case enum_SplashScreenState.SPLASH_STATE_FAZA_05:
			fFadeTime += Time.deltaTime;
			if (fFadeTime > 4)
			{
				fFadeTime = 1f;
				en_SplashScreenState = enum_SplashScreenState.SPLASH_STATE_FAZA_06;
			}			
			break;

		case enum_SplashScreenState.SPLASH_STATE_FAZA_06:
			fFadeTime -= Time.deltaTime;
			if (fFadeTime < 0)
			{
				fFadeTime = 0f;
			}
			if (CurentGameObject != null)
			{
				CurentGameObject.renderer.material.color = Color.Lerp(Color.black, Color.white, fFadeTime);
			}
			if (fFadeTime == 0)
			{
				if (CurentGameObject != null)
				{
					CurentGameObject.renderer.enabled = false;
				}
				en_SplashScreenState = enum_SplashScreenState.SPLASH_STATE_FAZA_07;
				CurentGameObject = GameObject.Find("SplashPlane_03");
				if (CurentGameObject != null)
				{
					CurentGameObject.renderer.enabled = true;
					CurentGameObject.renderer.material.color = Color.black;
				}
			}
			break;		
		case enum_SplashScreenState.SPLASH_STATE_FAZA_07:
			
			fFadeTime += Time.deltaTime * 0.5f;
			
			if (fFadeTime > 1)
			{
				fFadeTime = 1f;
				en_SplashScreenState = enum_SplashScreenState.SPLASH_STATE_FAZA_08;
			}
			if (CurentGameObject != null)
			{
				CurentGameObject.renderer.material.color = Color.Lerp(Color.black, Color.white, fFadeTime);
			}
			break;
			
		case enum_SplashScreenState.SPLASH_STATE_FAZA_08:
			fFadeTime += Time.deltaTime;
			if (fFadeTime > 4)
			{
				fFadeTime = 1f;
				en_SplashScreenState = enum_SplashScreenState.SPLASH_STATE_FAZA_09;
			}			
			break;
			
		case enum_SplashScreenState.SPLASH_STATE_FAZA_09:
			fFadeTime -= Time.deltaTime;
			if (fFadeTime < 0)
			{
				fFadeTime = 0f;
			}
			if (CurentGameObject != null)
			{
				CurentGameObject.renderer.material.color = Color.Lerp(Color.black, Color.white, fFadeTime);
			}
			if (fFadeTime == 0)
			{
				if (CurentGameObject != null)
				{
					CurentGameObject.renderer.enabled = false;
				}
				en_SplashScreenState = enum_SplashScreenState.SPLASH_STATE_FAZA_DESTROY;
			}			
			break;			

		case enum_SplashScreenState.SPLASH_STATE_FAZA_DESTROY:
			// Sets the global state to menu initialisation before loading MainMenu; this case
			// repeats on every frame it is reached.
			GameLoopState.en_GameLoopState = enumGameLoopState.GAME_LOOP_INIT_MENU;
			Application.LoadLevel("MainMenu");
			break;
			
		default:
			break;
		}



    }
}

public static class GameText 
{
    public static struct_Text[] str_Text;
	private static string sCurentPat;
	/// <summary>
	/// Sets both the array length and the number of records read and written.
	/// </summary>
	public static int NUM_TEXT_BLOOKS = 256;

	/// <summary>
	/// Every slot gets the null id and the text "NULL" before loading. When the file is absent,
	/// these defaults are written out as a new file.
	/// </summary>
	static GameText()
	{
		sCurentPat = Application.dataPath + "/DATA/GameTexts.dat";
		str_Text = new struct_Text[NUM_TEXT_BLOOKS];
		
		for (int i = 0; i < NUM_TEXT_BLOOKS; i++) 
		{
			str_Text[i].en_TextId = enum_TextId.T_GAME_TEXT_NULL;
			str_Text[i].sText = "NULL";

		}
		LoadGameText();
		
	}

	public static void InitGameText()
	{

	}


	/// <summary>
	/// Reads NUM_TEXT_BLOOKS records in order, each an Int32 id followed by a length-prefixed
	/// string as BinaryReader.ReadString expects. Without the file, the current table is saved
	/// instead.
	/// </summary>
	public static void LoadGameText() 
	{
	    if (System.IO.File.Exists(sCurentPat))
		{
		    System.IO.BinaryReader reader = new System.IO.BinaryReader(System.IO.File.Open(sCurentPat, System.IO.FileMode.Open));
			for (int i = 0; i < NUM_TEXT_BLOOKS; i++) 
			{
			    str_Text[i].en_TextId = (enum_TextId)reader.ReadInt32();
                str_Text[i].sText = reader.ReadString();
			}
		    reader.Close();
		}
		else
		{
			SaveGameText();
		}
	}
	/// <summary>
	/// Writes the same layout LoadGameText reads, one Int32 id and one length-prefixed string per
	/// entry; FileMode.Create replaces any existing file.
	/// </summary>
	public static void SaveGameText()
	{
		System.IO.BinaryWriter writer = new System.IO.BinaryWriter(System.IO.File.Open(sCurentPat, System.IO.FileMode.Create));
		for (int i = 0; i < NUM_TEXT_BLOOKS; i++) 
		{
			writer.Write((int)str_Text[i].en_TextId);
            writer.Write(str_Text[i].sText);
		}
		writer.Close();
	}

}
