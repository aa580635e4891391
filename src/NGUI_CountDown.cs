using UnityEngine;

public class NGUI_CountDown : MonoBehaviour {
	
	
	
	
	public UILabel		TimeLabel;
	
	public GameObject	ClosePanel;
	public	GameObject	OpenPanel;
	
	float				fTimeCountur;
	int					iTime;
	
	
	void Start()
	{
	    // Shows 3, 2, 1, 0 one second apart. The panels switch after about 4 seconds.
	    TimeLabel.text    = "3";
	    fTimeCountur      = 0.0f;
	    iTime             = 3;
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
				
				// Resets to 3 because Start does not run again when the panel is reactivated.
				iTime = 3;
			    TimeLabel.text    = "3";
				
			    NGUITools.SetActive(ClosePanel,false);
			    NGUITools.SetActive(OpenPanel,true);
				
			    
				
			}
		  }
	}
}
