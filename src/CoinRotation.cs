/*
 * When a collider tagged Items enters this trigger, calls PlayCoin and MoveEnable on whichever
 * parts its Items component has assigned.
 */
using UnityEngine;

public class CoinRotation : MonoBehaviour {

	private void OnTriggerEnter(Collider col)
	{
		if(col.tag == "Items")
		{
			if(col.GetComponent<Items>().itemRotate != null)
			{
				col.GetComponent<Items>().itemRotate.PlayCoin();
			}
			if(col.GetComponent<Items>().m_ItemMove != null)
			{
				col.GetComponent<Items>().m_ItemMove.MoveEnable();
			}
		}
	}

}
