using UnityEngine;

public class NGUI_CountDown : MonoBehaviour {
	
	
	
	
	public UILabel		TimeLabel;
	
	public GameObject	ClosePanel;
	public	GameObject	OpenPanel;
	
	float				fTimeCountur;
	int					iTime;
	
	
	void OnEnable()
	{
	    // Each time the panel is shown: 3, 2, 1, 0 one second apart. The panels switch after about 4 seconds.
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
				
			    NGUITools.SetActive(ClosePanel,false);
			    NGUITools.SetActive(OpenPanel,true);
				
			    
				
			}
		  }
	}
}
