/*
 * Serializable item settings; SetItemArray sizes iLinkLandPatch and m_ItemArray to
 * iNumCurentItems, zeroing every link and leaving every object slot null.
 */
using UnityEngine;

[System.Serializable]
public class ItemCatalog {

	public GameObject m_ItemPrefab;
	public int iNumCurentItems;
	public int[] iLinkLandPatch;
	public GameObject[] m_ItemArray;

	public float fItemHeight;

	public int iTakenPlace;
	public int iInPlace;
	public int iOutPlace;
	public int iToTheLine;

	public int iMaxTheLine;
	public int iUseSatLine;
	public int iMaxSatInLine;
	public enumItemId en_LineSatId;

	public int iUseSatNearby;
	public int iUseBonus;
	public int iUseCoins;

	public enumBonusSet en_BonusSet;


	public void SetItemArray()
	{
		// Replaces any earlier arrays, so set iNumCurentItems first; a negative count throws.
		iLinkLandPatch = new int[iNumCurentItems];
		m_ItemArray = new GameObject[iNumCurentItems];
		for(int i=0; i<iNumCurentItems; i++)
		{
			iLinkLandPatch[i]=0;
		}
	}

}
