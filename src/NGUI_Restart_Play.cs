/*
 * On click, hides every object tagged InGameMenu, shows the two menu panels, then resets the game
 * in the way UseKey selects.
 */
using UnityEngine;

public class NGUI_Restart_Play : MonoBehaviour {

	public GameObject OpenMenuPanel;
	public GameObject OpenMenuPanel2;
    public NGUI_PanelMenuResults GameResultPanel;

    public int UseKey;


	void OnClick() 
	{
		GameObject [] CurentGameObjects = GameObject.FindGameObjectsWithTag("InGameMenu");
		foreach (GameObject CurentGameObject in CurentGameObjects)
		{
			NGUITools.SetActive(CurentGameObject, false);

		}

		NGUITools.SetActive(OpenMenuPanel, true);
		NGUITools.SetActive(OpenMenuPanel2, true);

	
		// UseKey 1 and 0 first credit results through CheckSaveResults, then set iQuickStart to 2
		// or 1. UseKey 2 skips crediting, plays menu music and restores time scale 1. Other values
		// only switch panels.
		if (UseKey == 1 )
		{
            GameResultPanel.CheckSaveResults();
			GameAttribute.gameAttribute.Reset();
			InhabitantsManager.instace.iQuickStart = 2;
		}

		if (UseKey == 0 )
		{
            GameResultPanel.CheckSaveResults();
			GameAttribute.gameAttribute.Reset();
			InhabitantsManager.instace.iQuickStart = 1;
		}

		if (UseKey == 2 )
		{
			GameAttribute.gameAttribute.Reset();
			Music.instance.PlayMusic(enumMusikType.MUSIK_MENU, enumMusikType.MUSIK_NULL);
			Time.timeScale = 1f ;
			InhabitantsManager.instace.iQuickStart = 2;
		}


	}
}
