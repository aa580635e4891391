/*
 * Hides every active object tagged InGameMenu, since FindGameObjectsWithTag skips inactive ones,
 * then shows up to two optional panels.
 */
using UnityEngine;

public class NGUI_CloseAllPanel : MonoBehaviour {

	
	public GameObject	OpenMenuPanel_01;
	public GameObject	OpenMenuPanel_02;
	
	

	void OnClick()
	{
		GameObject[]	InGameMenu   =   GameObject.FindGameObjectsWithTag("InGameMenu");
		
		foreach(GameObject panel in InGameMenu)
		{
			NGUITools.SetActive(panel,false);
		}
		
		if(OpenMenuPanel_01 != null)
		{NGUITools.SetActive(OpenMenuPanel_01,true);}
	
		if(OpenMenuPanel_02 != null)
		{NGUITools.SetActive(OpenMenuPanel_02,true);}
	}
}
