// Small replacement for the NGUI widgets that the scripts call (UILabel, UISprite, UISlider,
// UIToggle, NGUITools), not NGUI itself: each keeps the values the scripts set; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
	public int fontSize = 20;
	public float alpha = 1f;
}

public class UISprite : MonoBehaviour { }

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UIToggle : MonoBehaviour
{
	public bool value;
}

public static class NGUITools
{
	public static float soundVolume = 1f;

	/// <summary>Sets the object and all its children active or inactive; a missing object is passed over.</summary>
	public static void SetActive(GameObject go, bool state)
	{
		if (go == null) return;
		foreach (Transform child in go.transform) SetActive(child.gameObject, state);
		go.SetActive(state);
	}
}
