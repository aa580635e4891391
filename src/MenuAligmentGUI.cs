/*
 * Passes the inspector screen size to AlignmentGUI.AllObjectsCalculate once, at Start.
 */
using UnityEngine;

public class MenuAligmentGUI : MonoBehaviour
{
    public  float 		screenWidth;
	public  float 		screenHeight;



	
	void Start() 
	{
		AlignmentGUI.AllObjectsCalculate(screenWidth,screenHeight);	
	}
}
