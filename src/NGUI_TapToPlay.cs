/*
 * Starts play from the menu: clicking runs QuickStart, which swaps the panels, puts
 * InhabitantsManager into its start-catch state, resets the profile and starts the first theme
 * music.
 */
using UnityEngine;

public class NGUI_TapToPlay : MonoBehaviour {

	public GameObject OpenMenuPanel;
	public GameObject OpenMenuPanel_2;
	public GameObject CloseMenuPanel;

	void OnClick() 
	{
		QuickStart();
    }

	public void QuickStart()
	{
		NGUITools.SetActive(CloseMenuPanel, false);
		NGUITools.SetActive(OpenMenuPanel, true);
		NGUITools.SetActive(OpenMenuPanel_2, true);
		InhabitantsManager.instace.SetDaddyState(enumDaddyState.DADDY_SET_START_CATCH ); 
		ProFile.ResetProFile();
		Music.instance.PlayMusic(enumMusikType.MUSIK_THEME_1, enumMusikType.MUSIK_NULL);
	}
}
