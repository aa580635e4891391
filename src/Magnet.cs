/*
 * Starts UseAbsorb on each active coin that enters its trigger, pulling the coin toward this
 * object.
 */
using UnityEngine;


public class Magnet : MonoBehaviour {
	
	void OnTriggerEnter(Collider col){
		if(col.tag == "Items" && col.GetComponent<Items>().en_ItemType == enumItemType.Coin && col.gameObject.activeInHierarchy){
			col.GetComponent<Items>().StartCoroutine(col.GetComponent<Items>().UseAbsorb(gameObject));
		}
	}
}
