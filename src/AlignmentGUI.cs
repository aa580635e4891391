using UnityEngine;

/// <summary>
/// A menu object placed for a reference screen size; AllObjectsCalculate fits every one of them
/// to the actual screen.
/// </summary>
public class AlignmentGUI : MonoBehaviour {

	private Vector3 vStartPosition;
	private Vector3 vStartScale;

	void Awake()
	{
		vStartPosition = transform.localPosition;
		vStartScale = transform.localScale;
	}

	/// <summary>
	/// Scales x by Screen.width / screenWidth and y by Screen.height / screenHeight, from the values
	/// each object started with, so a second call does not compound.
	/// </summary>
	public static void AllObjectsCalculate(float screenWidth, float screenHeight)
	{
		float fScaleX = Screen.width / screenWidth;
		float fScaleY = Screen.height / screenHeight;

		foreach (AlignmentGUI CurentObject in FindObjectsOfType(typeof(AlignmentGUI)))
		{
			CurentObject.transform.localPosition = new Vector3(CurentObject.vStartPosition.x * fScaleX, CurentObject.vStartPosition.y * fScaleY, CurentObject.vStartPosition.z);
			CurentObject.transform.localScale = new Vector3(CurentObject.vStartScale.x * fScaleX, CurentObject.vStartScale.y * fScaleY, CurentObject.vStartScale.z);
		}
	}
}
