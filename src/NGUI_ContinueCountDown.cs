/*
 * Countdown before a run resumes: when iTime drops below 0 it swaps panels, marks the game as
 * playing and unpaused, and calls Controller.SetRun.
 */
using UnityEngine;

public class NGUI_ContinueCountDown : MonoBehaviour {
	
	
	
	
	public UILabel		TimeLabel;
	
	public GameObject	ClosePanel;
	public	GameObject	OpenPanel;
	
	float				fTimeCountur;
	int					iTime;
	
	
	void Start()
	{
	    TimeLabel.text    = "0";
	    // iTime starts at 0 and the counter at 0.6, so the resume happens about 0.4 seconds in.
	    // The reset below restores 0.6 for the next use.
	    fTimeCountur      = 0.6f;
	    iTime             = 0;
	}
	
    void Update()
	{
	    TimeLabel.text = iTime.ToString();
		
	    fTimeCountur+=Time.deltaTime;
		
		if(fTimeCountur >1.0f)
		  {
			
			iTime--;
			fTimeCountur = 0.0f;
			
		    
			
			
			if(iTime < 0)
			{
				
				iTime = 0;
			    TimeLabel.text    = "0";
				
			    NGUITools.SetActive(ClosePanel,false);
			    NGUITools.SetActive(OpenPanel,true);
				
			    
			   GameAttribute.gameAttribute.isPlaying = true;
			   GameAttribute.gameAttribute.pause     = false;
			  
				Controller.instace.SetRun();
				
				 fTimeCountur      = 0.6f;
			}
		  }
	}
}
