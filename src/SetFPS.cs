/*
 * Applies the inspector fpsTarget to Application.targetFrameRate once, at Start.
 */
using UnityEngine;

public class SetFPS : MonoBehaviour {
	
	public int fpsTarget;
	
	void Start()
	{
		Application.targetFrameRate=fpsTarget;
	}
}
