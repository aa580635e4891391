// The game's four scenes, written as code in place of the engine's scene files: each builder
// creates the objects and components that the scripts find or are handed in the inspector.
// Clips, textures and models are blank placeholders.
using System;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Maps each scene name to the builder that fills it, and must run before Engine.LoadScene is
	/// called with any of these names. LevelEditor gets an empty lambda, so loading it creates
	/// nothing from here.
	/// </summary>
	public static void Register()
	{
		Engine.RegisterScene("SplashScreen", SplashScreen);
		Engine.RegisterScene("MainMenu", MainMenu);
		Engine.RegisterScene("Level_01", Level01);
		Engine.RegisterScene("LevelEditor", () => { });
	}

	/// <summary>
	/// Every helper below builds on this, so the names given here are the names that
	/// GameObject.Find resolves for the host's "click NAME" and "set NAME VALUE" commands.
	/// Parenting is optional, and a null parent leaves the object at the root.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		// Tags set here are what other code matches on: "InGameMenu" for the host's panel list,
		// "Items" for Controller.OnTriggerEnter and "Player" for the player.
		go.tag = tag;
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// A root object tagged "InGameMenu", so the host's "panels:" line lists it while it is active.
	/// Because it has no parent, its own SetActive alone decides whether it and its children are
	/// shown.
	/// </summary>
	static GameObject Panel(string name, bool active)
	{
		GameObject go = Make(name, null, "InGameMenu");
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// The label is returned so the caller can store it in a script field; the text defaults to
	/// empty.
	/// </summary>
	static UILabel Label(string name, GameObject parent, string text = "")
	{
		UILabel label = Make(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// The object's name is what "click NAME" finds, and SendMessage("OnClick") then reaches the T
	/// component added here.
	/// </summary>
	static T Button<T>(string name, GameObject parent) where T : Component
	{
		return Make(name, parent).AddComponent<T>();
	}

	// The collider box standing on the object's origin, its centre fAhead units forward.
	static void Box(Collider box, float width, float height, float depth, float fAhead = 0f)
	{
		// The centre is raised by half the height, so the box's bottom sits on the origin: height
		// 2 gives centre y 1, spanning y 0 to 2. fAhead moves it along z; depth 10 with fAhead 4
		// spans z -1 to 9.
		box.center = new Vector3(0f, height / 2f, fAhead);
		box.size = new Vector3(width, height, depth);
	}

	/// <summary>
	/// Clip i is named by name(i) for i from 0 to count - 1, so an array sized by an enum's LAST
	/// member lines up index with enum value. A count of 0 gives an empty array.
	/// </summary>
	static AudioClip[] Clips(int count, Func<int, string> name)
	{
		AudioClip[] clips = new AudioClip[count];
		for (int i = 0; i < count; i++) clips[i] = new AudioClip(name(i));
		return clips;
	}

	static void AddClips(GameObject go, params string[] names)
	{
		Animation anim = go.AddComponent<Animation>();
		// Each clip is 1 second long and is registered under the same string it was created with.
		foreach (string name in names) anim.AddClip(new AnimationClip(name, 1f), name);
	}

	static void SplashScreen()
	{
		Make("GameLoopState").AddComponent<GameLoopState>();
		Make("ScreenFader").AddComponent<ScreenFader>();
		// Music and sound clips are named after their enum members, one per value below MUSIK_LAST
		// and SOUND_LAST.
		Make("Music").AddComponent<Music>().MusicClip = Clips((int)enumMusikType.MUSIK_LAST, i => ((enumMusikType)i).ToString());
		Make("SoundManager").AddComponent<SoundManager>().SoundClip = Clips((int)enumSoundType.SOUND_LAST, i => ((enumSoundType)i).ToString());
		Make("SplashScreen").AddComponent<global::SplashScreen>();
		// Builds SplashPlane_01 to SplashPlane_03; only the first renderer starts enabled, because
		// the test is i == 1.
		for (int i = 1; i <= 3; i++) Make("SplashPlane_0" + i).AddComponent<Renderer>().enabled = i == 1;
	}

	static void MainMenu()
	{
		Make("SetFPS").AddComponent<SetFPS>().fpsTarget = 60;
		Make("SetMenuSoundVolume").AddComponent<SetMenuSoundVolume>();
		GameObject logo = Make("MenuLogo");
		logo.transform.localPosition = new Vector3(0f, 250f, 0f);
		logo.AddComponent<AlignmentGUI>();
		// The reference screen is 1024 by 768. The logo's start y of 250 is what AlignmentGUI
		// scales: on a screen 1536 high, AllObjectsCalculate(1024, 768) would put it at y 500.
		MenuAligmentGUI align = Make("MenuAligmentGUI").AddComponent<MenuAligmentGUI>();
		align.screenWidth = 1024f;
		align.screenHeight = 768f;
	}

	// Prefab of a catalogue item: Items with its type, a lane-wide collider of its height and depth,
	// and ItemRotate on coins and bonuses.
	static GameObject Item(string name, enumItemType type, GameObject effect, float height, float depth, bool rotate = false)
	{
		// Tagged "Items" so Controller.OnTriggerEnter takes it. The collider is 2 wide, one lane,
		// since the lanes are 2 apart, and it stands on the origin with the given height and
		// depth. Every item gets scoreAdd 1, decreaseLife 1 and the shared hit effect.
		GameObject go = Engine.Asset(Make(name, null, "Items"));
		Box(go.AddComponent<Collider>(), 2f, height, depth);
		go.AddComponent<Renderer>();
		Items items = go.AddComponent<Items>();
		items.en_ItemType = type;
		items.scoreAdd = 1;
		items.decreaseLife = 1;
		items.effectHit = effect;
		// itemRotate stays unset unless rotate is true; the helper passes true for coins, bonuses
		// and the moonshine device parts.
		if (rotate) items.itemRotate = go.AddComponent<ItemRotate>();
		return go;
	}

	/// <summary>
	/// Height, useBonus and useCoins default to 0, which is what the entries that pass only four
	/// numbers receive.
	/// </summary>
	static ItemCatalog Entry(GameObject prefab, int count, int taken, int inPlace, int outPlace, float height = 0f, int useBonus = 0, int useCoins = 0)
	{
		ItemCatalog entry = new ItemCatalog();
		entry.m_ItemPrefab = prefab;
		entry.iNumCurentItems = count;
		entry.iTakenPlace = taken;
		entry.iInPlace = inPlace;
		entry.iOutPlace = outPlace;
		entry.fItemHeight = height;
		entry.iUseBonus = useBonus;
		entry.iUseCoins = useCoins;
		return entry;
	}

	static ItemCatalog[] Catalog(GameObject effect)
	{
		// The slots are written by literal index from 0 to 32, while c[6] and c[10] name other
		// entries by enumItemId. The literal order must therefore match enumItemId's order, and
		// the array length comes from CANYON_BRIDGE.
		ItemCatalog[] c = new ItemCatalog[(int)enumItemId.CANYON_BRIDGE + 1];
		c[0] = Entry(Item("Blank", enumItemType.Null, effect, 1f, 1f), 40, 1, 2, 2);
		c[1] = Entry(Item("Coin", enumItemType.Coin, effect, 1f, 1f, true), 400, 1, 1, 1);
		c[2] = Entry(Item("RoadBarrierLow", enumItemType.Obstacle, effect, 0.8f, 0.5f), 20, 2, 3, 3);
		c[3] = Entry(Item("StrawPack", enumItemType.Obstacle, effect, 1f, 1.5f), 20, 2, 3, 3, 1.5f, 1, 2);
		c[4] = Entry(Item("TrailerFullStraw", enumItemType.Obstacle, effect, 2.5f, 8f), 10, 8, 3, 3, 2.5f, 1, 5);
		c[5] = Entry(Item("RoadBarrierHigh", enumItemType.Obstacle_Roll, effect, 2.5f, 0.5f), 20, 1, 3, 3);
		c[6] = Entry(Item("TrailerDoubleRamp", enumItemType.Obstacle, effect, 2.5f, 8f), 10, 8, 3, 3, 2.5f, 1, 5);
		// The double-ramp trailer and the long scaffold each name a companion entry by id, both
		// with iMaxSatInLine 4.
		c[6].iMaxSatInLine = 4;
		c[6].en_LineSatId = enumItemId.ITEMS_TRAILER_FULL_STRAW;

		// The barn is a Null-type item 6 high and 20 deep. Its catalogue entry, c[7], takes 20
		// places and has in and out places of 0.
		GameObject barn = Item("BarnBig", enumItemType.Null, effect, 6f, 20f);
		BarnBig barnBig = barn.AddComponent<BarnBig>();
		barnBig.RopeSack = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			GameObject sack = Item("RopeSack_0" + (i + 1), enumItemType.Obstacle_Roll, effect, 1f, 1f);
			sack.transform.parent = barn.transform;
			// x = 2 * (i % 3) - 2 cycles through -2, 0 and 2, the three lanes, and z = 4 + 2i
			// steps from 4 to 14. For example, i = 4 gives x 0, z 12. All sacks sit at y 1.5 and
			// are Obstacle_Roll.
			sack.transform.localPosition = new Vector3(2f * (i % 3) - 2f, 1.5f, 4f + 2f * i);
			barnBig.RopeSack[i] = sack;
		}
		c[7] = Entry(barn, 1, 20, 0, 0);

		GameObject straw = Item("StrawRoll", enumItemType.Obstacle, effect, 1.5f, 1.5f);
		// The roll's Items component points at the StrawRoll on the same object as its mover.
		straw.GetComponent<Items>().m_ItemMove = straw.AddComponent<StrawRoll>();
		c[8] = Entry(straw, 10, 2, 3, 3);
		c[9] = Entry(Item("ShedBigFull", enumItemType.Obstacle, effect, 4f, 10f), 2, 10, 4, 4, 4f);
		c[10] = Entry(Item("ScaffoldLong", enumItemType.Obstacle, effect, 3f, 10f), 6, 10, 3, 3, 3f, 1, 6);
		c[10].iMaxSatInLine = 4;
		c[10].en_LineSatId = enumItemId.ITEMS_SCAFFOLD_SHOT;
		c[11] = Entry(Item("ScaffoldShot", enumItemType.Obstacle, effect, 3f, 3f), 12, 3, 1, 1, 3f, 1, 2);
		c[12] = Entry(Item("ScaffoldShot_2", enumItemType.Obstacle, effect, 3f, 3f), 6, 3, 1, 1, 3f);
		c[13] = Entry(Item("ShedBig", enumItemType.Obstacle, effect, 3f, 6f), 4, 6, 2, 2, 3f);
		// Slots 14 and 25 are filler entries with a null prefab and a count of 0.
		c[14] = Entry(null, 0, 1, 0, 0);

		// bonusType and bonusSet are parallel arrays of ten. Entry i of each goes to slot 15 + i,
		// filling slots 15 to 24, so adding a bonus means extending both arrays and moving the
		// later literal indices.
		enumItemType[] bonusType = { enumItemType.Item2XJump, enumItemType.ItemMagnet, enumItemType.Item2XScores, enumItemType.Item3XScores,
			enumItemType.Item2XCoins, enumItemType.Item3XCoins, enumItemType.ItemBottle, enumItemType.Bonus_Corn, enumItemType.Bonus_Barley, enumItemType.Bonus_Yeast };
		enumBonusSet[] bonusSet = { enumBonusSet.BONUS_SET_BASIC, enumBonusSet.BONUS_SET_BASIC, enumBonusSet.BONUS_SET_BASIC, enumBonusSet.BONUS_SET_BASIC_EXTENSION,
			enumBonusSet.BONUS_SET_BASIC, enumBonusSet.BONUS_SET_BASIC_EXTENSION, enumBonusSet.BONUS_SET_RARE,
			enumBonusSet.BONUS_SET_ITEM_COLLECT, enumBonusSet.BONUS_SET_ITEM_COLLECT, enumBonusSet.BONUS_SET_ITEM_COLLECT };
		for (int i = 0; i < bonusType.Length; i++)
		{
			GameObject bonus = Item(bonusType[i].ToString(), bonusType[i], effect, 1f, 1f, true);
			// Each bonus gets a "Shine" child whose Bonus_Shine grows to an end size of 1.3.
			Make("Shine", bonus).AddComponent<Bonus_Shine>().fEndSize = 1.3f;
			c[15 + i] = Entry(bonus, 1, 1, 0, 0);
			c[15 + i].en_BonusSet = bonusSet[i];
		}
		c[25] = Entry(null, 0, 1, 0, 0);
		// MoonShineDevice_01 to MoonShineDevice_05 fill slots 26 to 30, one of each.
		for (int i = 0; i < 5; i++) c[26 + i] = Entry(Item("MoonShineDevice_0" + (i + 1), enumItemType.MoonShineDevice, effect, 1f, 1f, true), 1, 1, 0, 0);
		c[31] = Entry(Item("CanyonScaffoldHigh", enumItemType.Null, effect, 8f, 2f), 1, 70, 0, 0);
		c[32] = Entry(Item("CanyonBridge", enumItemType.Null, effect, 1f, 11f), 6, 10, 0, 0);
		return c;
	}

	static void Level01()
	{
		GameAttribute attribute = Make("GameAttribute").AddComponent<GameAttribute>();
		GameObject banner = Make("ADS_Banner");
		ADS_Banner adsBanner = banner.AddComponent<ADS_Banner>();
		ADS_Interstitial adsInterstitial = Make("ADS_Interstitial").AddComponent<ADS_Interstitial>();

		// The player, with the magnet and coin triggers, the camera and the character models.
		GameObject player = Make("Player", null, "Player");
		// The player's box is 1 wide, 2 high and 1 deep, standing on its origin.
		Box(player.AddComponent<CharacterController>(), 1f, 2f, 1f);
		Animation anim = player.AddComponent<Animation>();
		GameObject magnet = Make("MagnetTrigger", player);
		// At 6 wide the trigger covers all three lanes. It spans z -1 to 9 relative to the player,
		// and Controller keeps it inactive until Magnet is called.
		Box(magnet.AddComponent<Collider>(), 6f, 3f, 10f, 4f);
		magnet.AddComponent<Magnet>();
		Controller controller = player.AddComponent<Controller>();
		controller.m_MagnetTrigger = magnet;
		AnimationManager animations = player.AddComponent<AnimationManager>();
		// Creates a clip of the given length, registers it on the player's Animation under its
		// name, and wraps it in an AnimationSet for the manager's fields.
		Func<string, float, AnimationManager.AnimationSet> set = (name, length) =>
		{
			AnimationClip clip = new AnimationClip(name, length);
			anim.AddClip(clip, name);
			return new AnimationManager.AnimationSet { animation = clip };
		};
		animations.run = set("Run", 0.7f);
		animations.turnLeft = set("TurnLeft", 0.3f);
		animations.turnRight = set("TurnRight", 0.3f);
		animations.jumpUp = set("Jump", 0.3f);
		animations.jumpLoop = set("JumpLoop", 0.5f);
		animations.jumpDown = set("JumpDown", 0.3f);
		animations.roll = set("Roll", 0.8f);
		animations.dead = set("Dead", 1f);
		animations.idle = set("Idle", 1f);
		animations.gameStart = set("GameStart", 1f);
		GameObject coinTrigger = Make("CoinTrigger", player);
		coinTrigger.transform.localPosition = new Vector3(0f, 0f, 10f);
		// The coin trigger sits 10 ahead of the player, 6 wide, 10 high and 1 deep.
		Box(coinTrigger.AddComponent<Collider>(), 6f, 10f, 1f);
		coinTrigger.AddComponent<CoinRotation>();
		GameObject camera = Make("Camera", player);
		// The camera rides 3 up and 5 behind the player; GameAttribute receives it as m_Camera.
		camera.transform.localPosition = new Vector3(0f, 3f, -5f);
		attribute.m_Camera = camera;
		Make("GameController").AddComponent<GameController>().m_Characters = new[] { Make("Character_01", player), Make("Character_02", player) };

		// The endless level: ten land tiles and the item catalogue.
		GameObject effect = Engine.Asset(Make("Effect_Hit"));
		// A single hit-effect object, with DestroyEffect time 0.5, is handed to every catalogue
		// item.
		effect.AddComponent<DestroyEffect>().time = 0.5f;
		EnvironManager environ = Make("EnvironManager").AddComponent<EnvironManager>();
		environ.m_LandscapePrefabs = new GameObject[10];
		// Builds ten tiles, Land_00 to Land_09, each with a renderer and a SpawnCheck child.
		for (int i = 0; i < 10; i++)
		{
			environ.m_LandscapePrefabs[i] = Engine.Asset(Make("Land_0" + i));
			environ.m_LandscapePrefabs[i].AddComponent<Renderer>();
			Make("SpawnCheck", environ.m_LandscapePrefabs[i]).AddComponent<ColliderSpawnCheck>();
		}
		environ.mItemCatalog = Catalog(effect);

		// The HUD, kept across loads with its labels and power-up bars.
		GameObject bar = Make("GameBar");
		GameBarManager gameBar = bar.AddComponent<GameBarManager>();
		gameBar.TopScoresLabel = Label("TopScores", bar);
		// The host's status line prints ScoresLabel and CoinsLabel text, so these two must stay
		// assigned while a level is loaded.
		gameBar.ScoresLabel = Label("Scores", bar);
		gameBar.CoinsLabel = Label("Coins", bar);
		gameBar.X_Scores = Label("X_Scores", bar);
		gameBar.X_Coins = Label("X_Coins", bar);
		gameBar.SpeedScores = Label("SpeedScores", bar);
		gameBar.CurentSpeed = Label("CurentSpeed", bar);
		gameBar.Magnet = Make("MagnetBar", bar);
		gameBar.MagnetBar = gameBar.Magnet.AddComponent<UISlider>();
		gameBar.DoubleJump = Make("DoubleJumpBar", bar);
		gameBar.DoubleJumpBar = gameBar.DoubleJump.AddComponent<UISlider>();
		GameObject newSpeed = Engine.Asset(Make("TextNewSpeedScores"));
		newSpeed.AddComponent<UILabel>().text = "New speed record";

		// The panels.
		GameObject menu = Panel("MenuPanel", true);
		GameObject hud = Panel("HudPanel", false);
		GameObject pause = Panel("PausePanel", false);
		GameObject countDown = Panel("CountDownPanel", false);
		GameObject continuePanel = Panel("ContinuePanel", false);
		GameObject continueCountDown = Panel("ContinueCountDownPanel", false);
		GameObject results = Panel("ResultsPanel", false);
		GameObject options = Panel("OptionsPanel", false);
		GameObject market = Panel("MarketPanel", false);
		GameObject characters = Panel("CharactersPanel", false);
		GameObject moonShine = Panel("MoonShinePanel", false);
		attribute.m_ContinuePanel = continuePanel;
		// The speed-record popup belongs to the HUD: it runs only while the HUD panel is shown.
		Make("HudEventTexts", hud).AddComponent<HudEventTexts>().TextNewSpeedScores = newSpeed;

		// TapToPlay swaps the menu for the HUD. InhabitantsManager receives the same button as
		// QuickStart.
		NGUI_TapToPlay tapToPlay = Button<NGUI_TapToPlay>("TapToPlay", menu);
		tapToPlay.CloseMenuPanel = menu;
		tapToPlay.OpenMenuPanel = hud;
		InhabitantsManager inhabitants = Make("InhabitantsManager").AddComponent<InhabitantsManager>();
		inhabitants.QuickStart = tapToPlay;
		inhabitants.m_AdMobBanner = adsBanner;
		GameObject daddy = Engine.Asset(Make("AngryDaddy"));
		// The father and daughter each carry two named clips from AddClips.
		AddClips(daddy, "Daddy_Run", "Daddy_GameStart");
		GameObject daughter = Engine.Asset(Make("DaddyDaughter"));
		AddClips(daughter, "Girl_Idle", "Girl_GameStart");
		inhabitants.DaddyList = new[] { daddy };
		inhabitants.DaughterList = new[] { daughter };

		// Options and Market open their panel over a closed menu and name the menu as the panel to
		// return to; only Market also gets the banner.
		NGUI_OpenPanel openOptions = Button<NGUI_OpenPanel>("OptionsButton", menu);
		openOptions.OpenPanel_01 = options;
		openOptions.ClosePanel = menu;
		openOptions.NextOpenPanel = menu;
		openOptions.en_OpenPanelType = enumOpenPanel.PANEL_SELECT_OPTIONS;
		NGUI_OpenPanel openMarket = Button<NGUI_OpenPanel>("MarketButton", menu);
		openMarket.OpenPanel_01 = market;
		openMarket.ClosePanel = menu;
		openMarket.NextOpenPanel = menu;
		openMarket.en_OpenPanelType = enumOpenPanel.PANEL_SELECT_MARKET;
		openMarket.m_AdMobBanner = adsBanner;
		NGUI_ChangePanel openCharacters = Button<NGUI_ChangePanel>("CharactersButton", menu);
		openCharacters.ClosePanel = menu;
		openCharacters.OpenPanel = characters;
		NGUI_ChangePanel openMoonShine = Button<NGUI_ChangePanel>("MoonShineButton", menu);
		openMoonShine.ClosePanel = menu;
		openMoonShine.OpenPanel = moonShine;
		// Of these three buttons, only OpenUrl gets a field set, its address.
		Button<NGUI_ChangePlayer>("ChangePlayer", menu);
		Button<NGUI_OpenUrl>("OpenUrl", menu).sUrlAdress = "http://localhost/";
		Button<NGUI_ApplicationQuit>("Quit", menu);

		// The pause chain: PauseButton goes from HUD to Pause with SET_GAME_PAUSE, ContinueButton
		// goes from Pause to CountDown with SET_GAME_CONTINUE, and the countdown then reopens the
		// HUD.
		NGUI_ChangePanel pauseButton = Button<NGUI_ChangePanel>("PauseButton", hud);
		pauseButton.ClosePanel = hud;
		pauseButton.OpenPanel = pause;
		pauseButton.en_ChangeAddOption = NGUI_ChangePanel.enumChangeAddOption.SET_GAME_PAUSE;
		pauseButton.m_AdMobBanner = adsBanner;
		NGUI_ChangePanel continueButton = Button<NGUI_ChangePanel>("ContinueButton", pause);
		continueButton.ClosePanel = pause;
		continueButton.OpenPanel = countDown;
		continueButton.en_ChangeAddOption = NGUI_ChangePanel.enumChangeAddOption.SET_GAME_CONTINUE;
		continueButton.m_AdMobBanner = adsBanner;
		NGUI_CountDown countDownScript = countDown.AddComponent<NGUI_CountDown>();
		// The countdown label starts at "3"; the script sits on its own panel and closes that
		// panel.
		countDownScript.TimeLabel = Label("CountDownTime", countDown, "3");
		countDownScript.ClosePanel = countDown;
		countDownScript.OpenPanel = hud;

		NGUI_PanelMenuResults resultsScript = results.AddComponent<NGUI_PanelMenuResults>();
		resultsScript.ScoreLabel = Label("ResultScore", results);
		resultsScript.CoinLabel = Label("ResultCoin", results);
		resultsScript.TopScoreLabel = Label("ResultTopScore", results);
		resultsScript.SpeedLabel = Label("ResultSpeed", results);
		resultsScript.NewTopScoreLabel = Label("ResultNewTopScore", results, "New top score");
		resultsScript.NewSpeedRecordLabel = Label("ResultNewSpeedRecord", results, "New speed record");
		// The three restart buttons share resultsScript and differ only by target and UseKey: 0
		// goes from results to the HUD, 1 from results to the menu, and 2 from pause to the menu.
		NGUI_Restart_Play restart = Button<NGUI_Restart_Play>("RestartButton", results);
		restart.OpenMenuPanel = hud;
		restart.GameResultPanel = resultsScript;
		restart.UseKey = 0;
		NGUI_Restart_Play toMenu = Button<NGUI_Restart_Play>("ResultsMenuButton", results);
		toMenu.OpenMenuPanel = menu;
		toMenu.GameResultPanel = resultsScript;
		toMenu.UseKey = 1;
		NGUI_Restart_Play pauseToMenu = Button<NGUI_Restart_Play>("PauseMenuButton", pause);
		pauseToMenu.OpenMenuPanel = menu;
		pauseToMenu.GameResultPanel = resultsScript;
		pauseToMenu.UseKey = 2;

		// On the continue panel, OpenMenuPanel leads to results, and the _2 pair swaps the
		// continue panel for the continue countdown.
		NGUI_UseKey useKey = Button<NGUI_UseKey>("UseKey", continuePanel);
		useKey.TimeLabel = Label("ContinueTime", continuePanel, "2");
		useKey.NumKeyLabel = Label("ContinueKeys", continuePanel);
		useKey.OpenMenuPanel = results;
		useKey.OpenMenuPanel_2 = continueCountDown;
		useKey.CloseMenuPanel_2 = continuePanel;
		useKey.m_AdMobBanner = adsBanner;
		useKey.m_AdMobBannerInterstitial = adsInterstitial;
		useKey.GameResultPanel = resultsScript;
		NGUI_ContinueCountDown continueCount = continueCountDown.AddComponent<NGUI_ContinueCountDown>();
		continueCount.TimeLabel = Label("ContinueCountDownTime", continueCountDown, "0");
		continueCount.ClosePanel = continueCountDown;
		continueCount.OpenPanel = hud;

		// "set SoundVolume 0.5" in the host reaches this UISlider, and "set SpeedLimit true"
		// reaches the toggle below.
		Make("SoundVolume", options).AddComponent<UISlider>().gameObject.AddComponent<NGUI_OptionsSoundVol>();
		Make("MusicVolume", options).AddComponent<UISlider>().gameObject.AddComponent<NGUI_OptionsMusicVol>();
		Make("SpeedLimit", options).AddComponent<UIToggle>().gameObject.AddComponent<NGUI_TogleSpeedLimit>();
		Button<NGUI_ClosePanel>("OptionsClose", options).ClosePanel = options;

		NGUI_Market marketScript = market.AddComponent<NGUI_Market>();
		marketScript.CoinLabel = Label("MarketCoins", market);
		marketScript.KeyLabel = Label("MarketKeys", market);
		// buyName and buyCost are parallel arrays of seven. Index i is cast to enumBuyChange, so
		// their order must match that enum. Only indices 1 to 4, the four boosts, get a
		// BoostSlider.
		string[] buyName = { "BuyBottles", "BoostScores", "BoostCoins", "BoostDoubleJump", "BoostMagnet", "Buy5000Coins", "Buy10000Coins" };
		int[] buyCost = { 500, 1000, 1000, 1000, 1000, 0, 0 };
		for (int i = 0; i < buyName.Length; i++)
		{
			NGUI_MarketBotton buy = Button<NGUI_MarketBotton>(buyName[i], market);
			buy.en_BuyChange = (NGUI_MarketBotton.enumBuyChange)i;
			buy.iItemsCost = buyCost[i];
			buy.CostLabel = Label(buyName[i] + "Cost", buy.gameObject);
			if (i >= 1 && i <= 4) buy.BoostSlider = Make(buyName[i] + "Slider", buy.gameObject).AddComponent<UISlider>();
		}
		NGUI_ClosePanel marketClose = Button<NGUI_ClosePanel>("MarketClose", market);
		marketClose.ClosePanel = market;
		marketClose.m_AdMobBanner = adsBanner;
		Button<NGUI_CloseAllPanel>("MarketHome", market).OpenMenuPanel_01 = menu;

		NGUI_ChangeCharacters change = characters.AddComponent<NGUI_ChangeCharacters>();
		change.CostBlock = Make("CostBlock", characters);
		change.LCharacterName = Label("CharacterName", characters);
		change.LCharacterDescr = Label("CharacterDescr", characters);
		change.LCharacterCost = Label("CharacterCost", change.CostBlock);
		change.LTotallCoins = Label("CharacterCoins", characters);
		change.m_NGUI_Characterslist = new NGUI_Characterslist[2];
		for (int i = 0; i < 2; i++)
		{
			NGUI_Characterslist entry = new NGUI_Characterslist();
			entry.NGUI_Characters = Make("CharacterPreview_0" + (i + 1), characters);
			// The cost is 5000 * i, so the first character costs 0 and the second 5000.
			entry.iCharacterCost = 5000 * i;
			entry.LCharName = Label("CharName_0" + (i + 1), entry.NGUI_Characters, "Character " + (i + 1));
			entry.LCharDescr = Label("CharDescr_0" + (i + 1), entry.NGUI_Characters, "A runner");
			change.m_NGUI_Characterslist[i] = entry;
		}
		int[] selectorDirect = { -1, 1, 0 };
		string[] selectorName = { "CharacterPrev", "CharacterNext", "CharacterBuy" };
		for (int i = 0; i < 3; i++)
		{
			NGUI_Character_Selector selector = Button<NGUI_Character_Selector>(selectorName[i], characters);
			selector.m_ChangeCharacters = change;
			selector.iDirect = selectorDirect[i];
			// With iDirect -1, 1 and 0, i / 2 gives 0, 0 and 1, so only CharacterBuy gets
			// iSelectOrBuy 1.
			selector.iSelectOrBuy = i / 2;
		}
		NGUI_ChangePanel charactersClose = Button<NGUI_ChangePanel>("CharactersClose", characters);
		charactersClose.ClosePanel = characters;
		charactersClose.OpenPanel = menu;
		charactersClose.en_ChangeAddOption = NGUI_ChangePanel.enumChangeAddOption.SET_ClOSE_SELECT_CHARACTERS;

		NGUI_MoonShihers moon = moonShine.AddComponent<NGUI_MoonShihers>();
		moon.CornBag = Label("CornBag", moonShine);
		moon.BarleyBag = Label("BarleyBag", moonShine);
		moon.YeastBag = Label("YeastBag", moonShine);
		moon.BootleNum = Label("BootleNum", moonShine);
		moon.CollectDevice = Label("CollectDevice", moonShine, "Collect the device");
		moon.GetMoonShine = Make("GetMoonShine", moonShine);
		moon.GetMoonShine.AddComponent<NGUI_GetMoonShine>();
		UISprite[] parts = new UISprite[5];
		// The five part sprites are built in a loop but assigned to five separate fields, in
		// order.
		for (int i = 0; i < 5; i++) parts[i] = Make("DevicePart_0" + (i + 1), moonShine).AddComponent<UISprite>();
		moon.DevicePart_01 = parts[0];
		moon.DevicePart_02 = parts[1];
		moon.DevicePart_03 = parts[2];
		moon.DevicePart_04 = parts[3];
		moon.DevicePart_05 = parts[4];
		NGUI_ChangePanel moonClose = Button<NGUI_ChangePanel>("MoonShineClose", moonShine);
		moonClose.ClosePanel = moonShine;
		moonClose.OpenPanel = menu;
		// The moonshine panel's close button returns to the menu with SET_ClOSE_MOONSHINE, as the
		// characters panel's does with its own option.
		moonClose.en_ChangeAddOption = NGUI_ChangePanel.enumChangeAddOption.SET_ClOSE_MOONSHINE;
	}
}
