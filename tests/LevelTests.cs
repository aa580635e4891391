/*
 * Checks how EnvironManager lays road tiles and pool items around the player in Level_01.
 * ActiveTiles gives the z of each active tile in m_LandPatch, and ActiveItems gives the active
 * objects of one catalog entry. MovePlayer teleports the player and runs one frame so the manager
 * can react. The tests move the player tile by tile and compare what became active with the
 * expected layout.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LevelTests
{
	static GameObject Player { get { return Controller.instace.gameObject; } }

	static List<float> ActiveTiles()
	{
		List<float> z = new List<float>();
		foreach (GameObject tile in EnvironManager.instace.m_LandPatch)
			if (tile.activeSelf) z.Add(tile.transform.position.z);
		// Sorting lets the result be compared with a fixed list whatever order the tiles have in
		// the array.
		z.Sort();
		return z;
	}

	static List<GameObject> ActiveItems(enumItemId id)
	{
		List<GameObject> list = new List<GameObject>();
		foreach (GameObject go in EnvironManager.instace.mItemCatalog[(int)id].m_ItemArray)
			if (go.activeSelf) list.Add(go);
		return list;
	}

	static void MovePlayer(float z)
	{
		// x 0 is the middle lane and y 0 the ground, so every move also drops the player to the
		// road.
		Player.transform.position = new Vector3(0f, 0f, z);
		Engine.Frame();
	}

	[Fact]
	public void TwoTilesAreFilledInThreeLanesAndRecycledAheadAsThePlayerPasses()
	{
		Game.Level();
		Assert.Equal(new List<float> { 0f, 80f }, ActiveTiles());
		List<GameObject> coins = ActiveItems(enumItemId.ITEMS_COIN);
		Assert.NotEmpty(coins);
		foreach (GameObject coin in coins)
		{
			Assert.Contains(coin.transform.position.x, new[] { -2f, 0f, 2f });
			Assert.InRange(coin.transform.position.z, 16f, 160f);
		}
		Assert.NotEmpty(ActiveItems(enumItemId.ITEMS_ROAD_BARRIER_LOW));

		// Tiles are 80 units long: at z 89 the pair 0 and 80 stays, while at 91 it becomes 80 and
		// 160, so the recycle point lies between 9 and 11 units into the second tile.
		MovePlayer(89f);
		Assert.Equal(new List<float> { 0f, 80f }, ActiveTiles());
		MovePlayer(91f);
		Engine.Frame();
		Assert.Equal(new List<float> { 80f, 160f }, ActiveTiles());
		// New coins must lie beyond 160 and none behind 80, so the passed tile's items went with
		// it.
		Assert.Contains(ActiveItems(enumItemId.ITEMS_COIN), c => c.transform.position.z > 160f);
		Assert.DoesNotContain(ActiveItems(enumItemId.ITEMS_COIN), c => c.transform.position.z < 80f);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void SetPiecesStandOnTheirTilesAndResetsClearTheLevel()
	{
		ProFile.str_PlayerData.iMooShineDeviceParts = 0;
		Game.Level();
		bool bBarn = false, bCanyon = false, bShed = false;
		// Each step puts the player 11 units into tile i, past that recycle point; the loop ends
		// once barn, canyon and shed have all been seen, or after 78 steps.
		for (int i = 2; i < 80 && !(bBarn && bCanyon && bShed); i++)
		{
			MovePlayer(80f * i + 11f);
			Engine.Frame();
			ItemCatalog[] catalog = EnvironManager.instace.mItemCatalog;
			// The test treats 0 in iLinkLandPatch[0] as not placed; a placed barn must be on tile
			// 3 or 4 and stand 10 units past that tile's start.
			int iBarnTile = catalog[(int)enumItemId.ITEMS_AMBAR].iLinkLandPatch[0];
			if (iBarnTile != 0)
			{
				// Only on the first sighting must exactly one of the barn's rope sacks be active.
				if (!bBarn) Assert.Single(Game.Pool(enumItemId.ITEMS_AMBAR).GetComponent<BarnBig>().RopeSack, s => s.activeSelf);
				bBarn = true;
				Assert.Contains(iBarnTile, new[] { 3, 4 });
				Assert.Equal(EnvironManager.instace.m_LandPatch[iBarnTile].transform.position.z + 10f, Game.Pool(enumItemId.ITEMS_AMBAR).transform.position.z);
			}
			if (catalog[(int)enumItemId.CANYON_SCAFFOLD_HIGH].iLinkLandPatch[0] != 0)
			{
				bCanyon = true;
				// The high scaffold is expected only on tile 9, together with six active bridge
				// pieces.
				Assert.Equal(9, catalog[(int)enumItemId.CANYON_SCAFFOLD_HIGH].iLinkLandPatch[0]);
				Assert.Equal(6, ActiveItems(enumItemId.CANYON_BRIDGE).Count);
			}
			foreach (int iShedTile in catalog[(int)enumItemId.ITEMS_SHED_BIG_FULL].iLinkLandPatch)
				if (iShedTile != 0)
				{
					bShed = true;
					Assert.Contains(iShedTile, new[] { 3, 4 });
				}
		}
		Assert.True(bBarn && bCanyon && bShed);
		Assert.Empty(Engine.exceptions);

		// A straw roll set moving 5 units ahead in the right lane comes before
		// ResetInCurentPosition, which must leave every active current item at least 15 units
		// ahead of the player.
		float fZ = Player.transform.position.z;
		GameObject roll = Game.Pool(enumItemId.ITEMS_STRAW_ROLL);
		roll.SetActive(true);
		roll.transform.position = new Vector3(2f, 0f, fZ + 5f);
		roll.GetComponent<StrawRoll>().MoveEnable();
		GameAttribute.gameAttribute.ResetInCurentPosition();
		foreach (ItemCatalog entry in EnvironManager.instace.mItemCatalog)
			for (int j = 0; j < entry.iNumCurentItems; j++)
				if (entry.m_ItemArray[j].activeSelf) Assert.True(entry.m_ItemArray[j].transform.position.z >= fZ + 15f);
		// Put back 100 units ahead, the roll must not move during a frame, so the reset stopped
		// it.
		roll.SetActive(true);
		roll.transform.position = new Vector3(2f, 0f, fZ + 100f);
		Engine.Frame();
		Assert.Equal(fZ + 100f, roll.transform.position.z);

		// A full Reset sends the player back to z 0 and lays the first two tiles again, with
		// coins.
		GameAttribute.gameAttribute.Reset();
		Assert.Equal(0f, Player.transform.position.z);
		Assert.Equal(new List<float> { 0f, 80f }, ActiveTiles());
		Assert.NotEmpty(ActiveItems(enumItemId.ITEMS_COIN));
	}
}
