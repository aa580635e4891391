using UnityEngine;

/// <summary>
/// Interstitial hook. ShowBanner's body is empty, so calling it has no effect.
/// </summary>
public class ADS_Interstitial : MonoBehaviour {

	// Use this for initialization
	void Awake () {

	}

	// Use this for initialization
	void Start () {
	
	}
	
	public void ShowBanner()
	{
	}
}
