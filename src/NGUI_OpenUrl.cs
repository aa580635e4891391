/*
 * On click, opens the address held in sUrlAdress through Application.OpenURL.
 */
using UnityEngine;

public class NGUI_OpenUrl : MonoBehaviour {

    public string sUrlAdress;

    void OnClick()
    {
        Application.OpenURL(sUrlAdress);
    }
}
