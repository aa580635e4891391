/*
 * Button relay: with iSelectOrBuy 0 it steps by iDirect (-1 back, else forward); otherwise it buys
 * the shown character.
 */
using UnityEngine;


public class NGUI_Character_Selector : MonoBehaviour {
	
	
	public NGUI_ChangeCharacters		m_ChangeCharacters;
	public	int							iDirect;
	public	int							iSelectOrBuy;
	
	void OnClick()
	{  
		if(iSelectOrBuy == 0)
		{
		m_ChangeCharacters.ChangeCharacter(iDirect);
		}else
		{
		m_ChangeCharacters.BuyCharacter();
		}
	}
}
