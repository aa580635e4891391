/*
 * Full-screen black overlay singleton that survives scene loads. SetFadeIn raises its alpha from 0
 * to 1 over fFadeTime seconds and then holds in SCREEN_FADE_DARK. SetFadeOut lowers the alpha back
 * to 0, spends one frame in SCREEN_FADE_COMPLITE and returns to SCREEN_FADE_DISABLE, where OnGUI
 * stops drawing. Update advances the alpha and OnGUI draws it.
 */
using UnityEngine;


public class ScreenFader : MonoBehaviour
{
	    public  enum enumScreenFadeState
	{
	    SCREEN_FADE_DISABLE  = 0,
	    SCREEN_FADE_IN       = 1,
	    SCREEN_FADE_DARK     = 2,
		SCREEN_FADE_OUT      = 3,
		SCREEN_FADE_COMPLITE = 4
	}

	private Color       fadeColor  = Color.black;
	private Texture     colorTexture;
	
	
	[HideInInspector]	public float					fFadeBalance;
						public static ScreenFader       instance;
						public enumScreenFadeState		en_FadeState;
						public float					fFadeSpeed;
						public float					fFadeTime;

	void Awake()
	{
			instance = this;
			DontDestroyOnLoad(this.gameObject);
		
			Texture2D colorTex = new Texture2D(1,1);
				      colorTex.SetPixel(0,0,Color.black);
				      colorTex.Apply();
			
			colorTexture = colorTex;

			fFadeBalance = 0.0f;
			    // Both inspector values are overwritten here. fFadeSpeed becomes 1/2 = 0.5 alpha
			    // per second and is not recomputed if fFadeTime changes later.
			    fFadeTime = 2.00f;
		       fFadeSpeed = 1.0f/fFadeTime;
	    en_FadeState = enumScreenFadeState.SCREEN_FADE_DISABLE;
	}
	
	void Update()
	{
		switch(en_FadeState)
		{
			case  enumScreenFadeState.SCREEN_FADE_DISABLE:
			break;
			
			
			
			case enumScreenFadeState.SCREEN_FADE_OUT:
				
				// Scaled by Time.deltaTime, so a fade stalls while Time.timeScale is 0.
				fFadeBalance -= Time.deltaTime * fFadeSpeed; 
				
					if(fFadeBalance < 0)
					{
						fFadeBalance = 0.0f;
						en_FadeState = enumScreenFadeState.SCREEN_FADE_COMPLITE;	
					}
				fadeColor.a = fFadeBalance;
				
			break;
			
			
			
			
			
			
			case enumScreenFadeState.SCREEN_FADE_IN:
				
				fFadeBalance += Time.deltaTime * fFadeSpeed; 
				
					if(fFadeBalance > 1.0f)
					{
						fFadeBalance = 1.0f;
						en_FadeState = enumScreenFadeState.SCREEN_FADE_DARK;	
					}
				fadeColor.a = fFadeBalance;
			
			break;
			
			
			
			case enumScreenFadeState.SCREEN_FADE_DARK:
			break;
			
			
			case enumScreenFadeState.SCREEN_FADE_COMPLITE:
				en_FadeState = enumScreenFadeState.SCREEN_FADE_DISABLE;
			break;
			
		}
	
	}
	
	

	
	
	
	
	
	
	
	
	void OnGUI()
	{
		
		
		
		if(en_FadeState != enumScreenFadeState.SCREEN_FADE_DISABLE)
		{

		     // A lower GUI.depth draws above OnGUI output with a higher depth, keeping the overlay
		     // on top.
		     GUI.depth = -2;
		
		     GUI.color = fadeColor;
		     
		     GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), colorTexture, ScaleMode.StretchToFill, true);
		}
	}

	
	public void SetFadeIn()
	{
		// Starts from clear even if a fade-out is still running.
		fFadeBalance = 0.0f;
		fadeColor.a = fFadeBalance;
		en_FadeState = enumScreenFadeState.SCREEN_FADE_IN;
		
	}

	
	public void SetFadeOut()
	{
		fFadeBalance = 1.0f;
		fadeColor.a = fFadeBalance;
		en_FadeState = enumScreenFadeState.SCREEN_FADE_OUT;
		
	}
	
	
	
	


}
