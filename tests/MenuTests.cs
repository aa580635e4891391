/*
 * Plays through the menu panels by clicking named UI objects and checks what the labels show and
 * what lands in ProFile and PlayerPrefs. Game.Click sends OnClick and runs one frame, so each
 * assertion after a click sees the panels of the next frame. Prices and stocks are set up by
 * writing straight into ProFile before a click. PlayerPrefs.Reload or Game.Restart then forces a
 * read of the file, showing that a close wrote the value out. A null from GameObject.Find is taken
 * as a hidden panel.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// If Find cannot see the object this throws, so reading a label also requires its object to be
	/// visible.
	/// </summary>
	static UILabel Label(string name) { return GameObject.Find(name).GetComponent<UILabel>(); }

	[Fact]
	public void PauseStopsTimeContinueCountsDownAndClosingPanelsSavesTheProfile()
	{
		Game.Run();
		Game.Click("PauseButton");
		Assert.True(GameAttribute.gameAttribute.pause);
		// A timeScale of 0 makes Time.deltaTime 0, since the frame length is multiplied by it.
		Assert.Equal(0f, Time.timeScale);
		Assert.Null(GameObject.Find("HudPanel"));
		Game.Click("ContinueButton");
		Assert.False(GameAttribute.gameAttribute.pause);
		Assert.Equal(1f, Time.timeScale);
		// The count-down drops one per second: it reads 2 after 1.05 s and 0 after 2.1 s more, and
		// about 1 s later its panel is gone and the HUD is back.
		Assert.Equal("3", Label("CountDownTime").text);
		Engine.Run(1.05f);
		Assert.Equal("2", Label("CountDownTime").text);
		Engine.Run(2.1f);
		Assert.Equal("0", Label("CountDownTime").text);
		Engine.Run(1.05f);
		Assert.Null(GameObject.Find("CountDownPanel"));
		Assert.NotNull(GameObject.Find("HudPanel"));

		// A count-down cut short, here by a game over whose results close every panel, starts at 3 again.
		Game.Click("PauseButton");
		Game.Click("ContinueButton");
		// A straw pack 2 units ahead in the player's lane is run into, and within 3.5 s the
		// results panel must show.
		Game.Place(enumItemId.ITEMS_STRAW_PACK, 0, 2f);
		Engine.Run(3.5f);
		Assert.NotNull(GameObject.Find("ResultsPanel"));
		Game.Click("RestartButton");
		Game.Click("PauseButton");
		Game.Click("ContinueButton");
		Assert.Equal("3", Label("CountDownTime").text);
		Engine.Run(4.1f);
		Assert.NotNull(GameObject.Find("HudPanel"));

		Game.Click("PauseButton");
		// Leaving through the pause menu must restore timeScale to 1, or deltaTime would stay 0 in
		// the menu.
		Game.Click("PauseMenuButton");
		Assert.Equal(1f, Time.timeScale);
		Assert.NotNull(GameObject.Find("MenuPanel"));
		Assert.Null(GameObject.Find("PausePanel"));

		Game.Click("OptionsButton");
		Assert.Null(GameObject.Find("MenuPanel"));
		// The ratio is changed behind the panel's back, so only the close can have saved it; 1.5
		// comes back exactly as a float under Ad_dAspectRatio.
		ProFile.str_ProFileData.OPTONS_dAspectRatio = 1.5;
		Game.Click("OptionsClose");
		Assert.NotNull(GameObject.Find("MenuPanel"));
		PlayerPrefs.Reload();
		Assert.Equal(1.5f, PlayerPrefs.GetFloat("Ad_dAspectRatio"));

		Game.Click("MarketButton");
		// Closing the market saves as well, here the coin count under Ad_iCoins.
		ProFile.str_PlayerData.iCoins = 4321;
		Game.Click("MarketClose");
		PlayerPrefs.Reload();
		Assert.Equal(4321, PlayerPrefs.GetInt("Ad_iCoins"));
		Game.Click("MarketButton");
		Game.Click("MarketHome");
		Assert.Null(GameObject.Find("MarketPanel"));
		Assert.NotNull(GameObject.Find("MenuPanel"));
	}

	[Fact]
	public void MarketSellsBottlesAndBoostsUpToLevelFiveForAtLeastTheCost()
	{
		Game.Level();
		// With 499 coins the 500-coin bottle pack is refused and keys stay at 1; with exactly 500
		// it sells, taking every coin and raising keys from 1 to 6.
		ProFile.str_PlayerData.iCoins = 499;
		ProFile.str_PlayerData.iKeyRedemption = 1;
		ProFile.str_PlayerData.MagnetTimeBoost = 0;
		Game.Click("MarketButton");
		Assert.Equal("499", Label("MarketCoins").text);
		Assert.Equal("500", Label("BuyBottlesCost").text);
		Game.Click("BuyBottles");
		Assert.Equal(1, ProFile.str_PlayerData.iKeyRedemption);
		ProFile.str_PlayerData.iCoins = 500;
		Game.Click("BuyBottles");
		Assert.Equal(6, ProFile.str_PlayerData.iKeyRedemption);
		Assert.Equal("0", Label("MarketCoins").text);
		Assert.Equal("6", Label("MarketKeys").text);

		UISlider slider = GameObject.Find("BoostMagnetSlider").GetComponent<UISlider>();
		// Boost level 0 shows as one step of six, 1/6. Six clicks with 5000 coins raise the level
		// to its cap of 5 and use up all 5000, and the slider shows full.
		Assert.Equal(1f / 6f, slider.value, 4);
		ProFile.str_PlayerData.iCoins = 5000;
		for (int i = 0; i < 6; i++) Game.Click("BoostMagnet");
		Assert.Equal(5, ProFile.str_PlayerData.MagnetTimeBoost);
		Assert.Equal(0, ProFile.str_PlayerData.iCoins);
		Assert.Equal(1f, slider.value, 4);
		// Both coin packs leave the coins at 0, so these buttons add nothing here.
		Game.Click("Buy5000Coins");
		Game.Click("Buy10000Coins");
		Assert.Equal(0, ProFile.str_PlayerData.iCoins);

		// With isPlaying set, touching a magnet at boost level 5 gives a timeMagnet of 45.
		GameAttribute.gameAttribute.isPlaying = true;
		Game.Touch(Controller.instace.gameObject, Game.Pool(enumItemId.BONUS_MAGNET));
		Assert.Equal(45f, Controller.instace.timeMagnet);
	}

	[Fact]
	public void CharactersBrowseWithWrapAroundShowTheCostAndABoughtOneRuns()
	{
		// These are set before the level loads, so the road starts with Character_01 and character
		// 1 unowned.
		ProFile.str_PlayerData.iCurentCharacters = 0;
		ProFile.str_PlayerData.iCharacters_01 = 0;
		ProFile.str_PlayerData.iCoins = 100;
		Game.Level();
		Assert.NotNull(GameObject.Find("Character_01"));
		Assert.Null(GameObject.Find("Character_02"));
		Game.Click("CharactersButton");
		Engine.Frame();
		Assert.Equal("Character 1", Label("CharacterName").text);
		Assert.Null(GameObject.Find("CostBlock"));
		// Prev from the first character wraps to the second. Its 5000 price shows red against 100
		// coins, and buying it fails, leaving coins and choice unchanged.
		Game.Click("CharacterPrev");
		Assert.Equal("Character 2", Label("CharacterName").text);
		Assert.Equal("5000", Label("CharacterCost").text);
		Assert.Equal(Color.red, Label("CharacterCost").color);
		Game.Click("CharacterBuy");
		Assert.Equal(100, ProFile.str_PlayerData.iCoins);
		Assert.Equal(0, ProFile.str_PlayerData.iCurentCharacters);

		ProFile.str_PlayerData.iCoins = 5000;
		// Two Next clicks land on a character whose cost shows white with 5000 coins; buying it
		// takes all 5000 and sets iCharacters_01 to 1.
		Game.Click("CharacterNext");
		Game.Click("CharacterNext");
		Assert.Equal(Color.white, Label("CharacterCost").color);
		Game.Click("CharacterBuy");
		Assert.Equal(0, ProFile.str_PlayerData.iCoins);
		Assert.Equal(1, ProFile.str_PlayerData.iCharacters_01);
		Assert.Equal("0", Label("CharacterCoins").text);
		Game.Click("CharactersClose");
		// Closing swaps the road model to Character_02, and reopening shows its preview with no
		// cost block, since it is owned.
		Assert.Null(GameObject.Find("Character_01"));
		Assert.NotNull(GameObject.Find("Character_02"));
		Game.Click("CharactersButton");
		Assert.Null(GameObject.Find("CharacterPreview_01"));
		Assert.NotNull(GameObject.Find("CharacterPreview_02"));
		Assert.Null(GameObject.Find("CostBlock"));
		Game.Click("CharactersClose");

		// ChangePlayer puts character 0 back on the road.
		Game.Click("ChangePlayer");
		Assert.Equal(0, ProFile.str_PlayerData.iCurentCharacters);
		Assert.NotNull(GameObject.Find("Character_01"));
		Assert.Null(GameObject.Find("Character_02"));
	}

	[Fact]
	public void MoonshineShowsIngredientsAndPartsAndBrewsAKeyAtFiveParts()
	{
		Game.Level();
		ProFile.str_PlayerData.BonusCorn = 1;
		ProFile.str_PlayerData.Bonus_Barley = 1;
		ProFile.str_PlayerData.Bonus_Yeast = 0;
		ProFile.str_PlayerData.iKeyRedemption = 2;
		ProFile.str_PlayerData.iMooShineDeviceParts = 3;
		Game.Click("MoonShineButton");
		// Yeast at 0 turns its bag red. Three of the five device parts show, and the brew button
		// is absent while the collect hint shows.
		Assert.Equal(Color.red, Label("YeastBag").color);
		Assert.Equal(Color.white, Label("CornBag").color);
		Assert.True(GameObject.Find("DevicePart_03").GetComponent<UISprite>().enabled);
		Assert.False(GameObject.Find("DevicePart_04").GetComponent<UISprite>().enabled);
		Assert.Null(GameObject.Find("GetMoonShine"));
		Assert.True(Label("CollectDevice").enabled);

		ProFile.str_PlayerData.iMooShineDeviceParts = 5;
		// One frame lets the open panel see 5 parts, so the brew button appears and the hint goes.
		Engine.Frame();
		GameObject brew = GameObject.Find("GetMoonShine");
		Assert.False(Label("CollectDevice").enabled);
		// Without yeast a brew changes nothing; with yeast it gives one key, 2 to 3, and uses the
		// corn.
		Game.Click(brew);
		Assert.Equal(2, ProFile.str_PlayerData.iKeyRedemption);
		ProFile.str_PlayerData.Bonus_Yeast = 1;
		Game.Click(brew);
		Assert.Equal(3, ProFile.str_PlayerData.iKeyRedemption);
		Assert.Equal(0, ProFile.str_PlayerData.BonusCorn);
		Assert.Equal("3", Label("BootleNum").text);
		Assert.Equal("0", Label("CornBag").text);
		Game.Click("MoonShineClose");
		// Closing the moonshine panel sets iUpdateMarket to 1 and returns to the menu panel.
		Assert.Equal(1, GameAttribute.gameAttribute.iUpdateMarket);
		Assert.NotNull(GameObject.Find("MenuPanel"));
	}

	[Fact]
	public void OptionsApplyTheVolumesAtOnceAndKeepTheSpeedLimit()
	{
		ProFile.str_PlayerData.iUseSpeedLimit = 0;
		Game.Level();
		Game.Click("OptionsButton");
		Assert.False(GameObject.Find("SpeedLimit").GetComponent<UIToggle>().value);
		// A slider write takes effect with no click: 0.8 reaches the profile,
		// NGUITools.soundVolume and the volume of the next sound played at a point.
		GameObject.Find("SoundVolume").GetComponent<UISlider>().value = 0.8f;
		Assert.Equal(0.8, ProFile.str_ProFileData.OPTONS_dSoundVol, 5);
		Assert.Equal(0.8f, NGUITools.soundVolume, 5);
		SoundManager.instance.PlaySound(enumSoundType.SOUND_COINS);
		Assert.Equal(0.8f, AudioSource.lastVolumeAtPoint, 5);
		Assert.Equal("SOUND_COINS", AudioSource.lastClipAtPoint.name);

		GameObject.Find("MusicVolume").GetComponent<UISlider>().value = 0.4f;
		Assert.Equal(0.4f, Music.instance.MusicSource.volume, 5);
		Assert.Equal(0.4, ProFile.str_ProFileData.OPTONS_dMusicVol, 5);

		GameObject.Find("SpeedLimit").GetComponent<UIToggle>().value = true;
		Assert.Equal(1, ProFile.str_PlayerData.iUseSpeedLimit);
		Game.Click("OptionsClose");
		// The value is cleared in memory before Restart, so reading 1 back shows OptionsClose
		// wrote it to the file.
		ProFile.str_PlayerData.iUseSpeedLimit = 0;
		Game.Restart();
		Assert.Equal(1, ProFile.str_PlayerData.iUseSpeedLimit);
		Assert.Equal(0.8, ProFile.str_ProFileData.OPTONS_dSoundVol, 5);
	}
}
