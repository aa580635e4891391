using UnityEngine;

/// <summary>
/// Banner hooks. Every method body is empty, so calls have no effect.
/// </summary>
public class ADS_Banner : MonoBehaviour {


	// Use this for initialization
	void Awake () {
	}

	// Use this for initialization
	void Start () {
	}

	void OnDestroy()
	{
	}


	public void ShowBanner(){
	}

	public void HideBanner(){
	}
}
