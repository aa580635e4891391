/*
 * Shows one more rope sack on each call, up to six. SetBarnRopeSack activates the first
 * iNumRopeSack entries, then raises the count, capped at 6. ResetBarnRopeSack hides all six and
 * sets the count back to 1. RopeSack must hold at least six entries.
 */
using UnityEngine;

public class BarnBig : MonoBehaviour {

	private int iNumRopeSack;

	public GameObject[] RopeSack;

	void Awake () 
	{
		iNumRopeSack = 1;
		for(int i = 0; i < 6; i++)
		{
			RopeSack[i].SetActive(false);
		}
	}

	public void SetBarnRopeSack()
	{
		for(int i = 0; i < iNumRopeSack; i++)
		{
			RopeSack[i].SetActive(true);
			if(RopeSack[i].GetComponent<Items>().itemRotate != null)
			{
				RopeSack[i].GetComponent<Items>().itemRotate.Reset();
			}
		}
		// The third call shows three sacks and leaves the count at 4 for the next call.
		iNumRopeSack++;
		if(iNumRopeSack > 6)
		{
			iNumRopeSack = 6;
		}
	}

	public void ResetBarnRopeSack()
	{
		iNumRopeSack = 1;
		
		for(int i = 0; i < 6; i++)
		{
			RopeSack[i].SetActive(false);
		}
	}

}
