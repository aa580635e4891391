/*
 * Keeps the UIToggle on this object in step with the player's iUseSpeedLimit flag: any value above
 * zero shows as on, and each change stores 1 or 0.
 */
using UnityEngine;

public class NGUI_TogleSpeedLimit : MonoBehaviour {

	private UIToggle _ToggleSpeedLimit;
	// Use this for initialization
	void Start () {
		_ToggleSpeedLimit = gameObject.GetComponent<UIToggle>();
		if (ProFile.str_PlayerData.iUseSpeedLimit > 0)
		{
			_ToggleSpeedLimit.value = true;
		}else{
			_ToggleSpeedLimit.value = false;
		}
	}

    public void OnValueChange() 
	{
		if (_ToggleSpeedLimit.value)
		{
			ProFile.str_PlayerData.iUseSpeedLimit = 1;
		}
		else
		{
			ProFile.str_PlayerData.iUseSpeedLimit = 0;
		}
	}
}
