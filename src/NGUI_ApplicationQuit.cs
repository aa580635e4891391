/*
 * Quits the application when NGUI sends OnClick; the editor ignores Application.Quit.
 */
using UnityEngine;

public class NGUI_ApplicationQuit : MonoBehaviour {


		

	void OnClick()
	{
		Application.Quit();	
	}
}
