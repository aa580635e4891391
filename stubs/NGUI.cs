// Small replacement for the NGUI widgets that the scripts call (UILabel, UISprite, UISlider,
// UIToggle, NGUITools), not NGUI itself: each keeps the values the scripts set; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
	public int fontSize = 20;
	public float alpha = 1f;
}

public class UISprite : MonoBehaviour { }

/// <summary>A widget whose change of value tells the script on the same object through OnValueChange.</summary>
public class UIValue<T> : MonoBehaviour
{
	T m_Value;

	public T value
	{
		get { return m_Value; }
		set
		{
			if (EqualityComparer<T>.Default.Equals(m_Value, value)) return;
			m_Value = value;
			SendMessage("OnValueChange");
		}
	}
}

public class UISlider : UIValue<float> { }

public class UIToggle : UIValue<bool> { }

public static class NGUITools
{
	public static float soundVolume = 1f;

	/// <summary>Sets the object active or inactive; its children keep their own state; a missing object is passed over.</summary>
	public static void SetActive(GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}
}
