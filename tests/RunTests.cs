/*
 * Drives play sessions frame by frame with Engine.Frame and Engine.Run, feeding input through
 * Game.Key, Game.Click, Game.Touch and Game.Place. The tests then check the player Controller, the
 * GameAttribute run state, the InhabitantsManager father state machine, the GameBarManager HUD and
 * the ProFile player data. The helper properties look up the live objects on each access, and
 * RunUntil advances time until a condition holds or a frame budget runs out. Several tests change
 * ProFile boost or limit fields before Game.Run so that durations and caps have known values.
 */
using UnityEngine;
using Xunit;

public class RunTests
{
	static GameObject Player { get { return Controller.instace.gameObject; } }
	static AnimationManager Animations { get { return Player.GetComponent<AnimationManager>(); } }
	static GameAttribute Attribute { get { return GameAttribute.gameAttribute; } }
	/// <summary>
	/// The father is found by the "(Clone)" suffix Unity gives instantiated prefabs, so it is null
	/// until he has been spawned.
	/// </summary>
	static GameObject Daddy { get { return GameObject.Find("AngryDaddy(Clone)"); } }

	/// <summary>
	/// Runs at most seconds / frameLength frames, truncated, and stops early once done is true. For
	/// example, 3 s with 0.25 s frames gives 12 frames. The final assertion makes a timeout fail
	/// the test instead of letting it go on in the wrong state.
	/// </summary>
	static void RunUntil(System.Func<bool> done, float seconds)
	{
		for (int i = (int)(seconds / Engine.frameLength); i > 0 && !done(); i--) Engine.Frame();
		Assert.True(done());
	}

	[Fact]
	public void TapToPlayBringsTheFatherWhoStartlesThePlayerAndChasesHimThenComesBack()
	{
		Game.EmptyLevel();
		Assert.Equal("Girl_Idle", GameObject.Find("DaddyDaughter(Clone)").animation.playing);
		Game.Click("TapToPlay");
		// The menu panel must be gone once the run starts.
		Assert.False(GameObject.Find("MenuPanel") != null);
		Assert.NotNull(GameObject.Find("HudPanel"));
		Engine.Run(1f);
		Assert.Equal("MUSIK_THEME_1", Music.instance.MusicSource.clip.name);
		Assert.Equal(enumDaddyState.DADDY_START_CATCH, InhabitantsManager.instace.en_DaddyState);
		// The father appears behind the start, near z -11, and walks up to z -2.3 before turning
		// angry.
		Assert.InRange(Daddy.transform.position.z, -11.5f, -10.5f);

		RunUntil(() => InhabitantsManager.instace.en_DaddyState == enumDaddyState.DADDY_ANGRY, 3f);
		Assert.Equal(-2.3f, Daddy.transform.position.z, 3);
		Engine.Frame();
		Assert.Equal("Girl_GameStart", GameObject.Find("DaddyDaughter(Clone)").animation.playing);
		Assert.Equal("GameStart", Player.animation.playing);
		// Control stays off for about a second while the start animations play, then the run
		// begins.
		Assert.False(Attribute.isPlaying);
		Engine.Run(1f);
		Assert.True(Attribute.isPlaying);
		Assert.Equal("Run", Player.animation.playing);

		RunUntil(() => InhabitantsManager.instace.en_DaddyState == enumDaddyState.DADDY_CHASE, 2f);
		RunUntil(() => InhabitantsManager.instace.en_DaddyState == enumDaddyState.DADDY_IDLE, 8f);
		// The father is expected to give up the chase and idle, and to stay idle for the whole
		// 16.5 s before coming back.
		Assert.Equal(3, InhabitantsManager.instace.iQuickStart);
		Engine.Run(16.5f);
		Assert.Equal(enumDaddyState.DADDY_IDLE, InhabitantsManager.instace.en_DaddyState);
		RunUntil(() => InhabitantsManager.instace.en_DaddyState == enumDaddyState.DADDY_AGAIN, 7f);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void RunGrowsDistanceScoreAndSpeedAndPauseStopsThem()
	{
		Game.Run();
		Engine.Run(2f);
		// Two seconds from the starter speed should cover 13 to 16 units, and the player's z must
		// match the distance.
		Assert.InRange(Attribute.distance, 13f, 16f);
		Assert.InRange(Player.transform.position.z, 13f, 16f);
		Assert.True(Attribute.speed > Attribute.starterSpeed);
		Assert.InRange(Attribute.iScores, 120, 160);
		Assert.Equal(Attribute.iScores.ToString(), GameBarManager.instance.ScoresLabel.text);
		// The speed label shows one decimal place, while the score label shows the plain integer.
		Assert.Equal(Attribute.speed.ToString("F1"), GameBarManager.instance.CurentSpeed.text);

		float fDistance = Attribute.distance, fZ = Player.transform.position.z;
		Game.Click("PauseButton");
		// Pausing sets the time scale to zero, so a further second of frames must leave the
		// distance and position unchanged.
		Assert.Equal(0f, Time.timeScale);
		Engine.Run(1f);
		Assert.Equal(fDistance, Attribute.distance);
		Assert.Equal(fZ, Player.transform.position.z);
	}

	[Fact]
	public void SpeedGrowsToItsTopAndNotPastTheLimitWhileTheOptionIsOn()
	{
		Game.Run();
		ProFile.str_PlayerData.iUseSpeedLimit = 1;
		// Starting 0.01 below the limit, one second of growth would overshoot, so equality shows
		// the cap.
		Attribute.speed = Attribute.speedLimit - 0.01f;
		Engine.Run(1f);
		Assert.Equal(Attribute.speedLimit, Attribute.speed);
		ProFile.str_PlayerData.iUseSpeedLimit = 0;
		// With the option off, speed keeps growing past speedLimit and is clamped only at
		// speedMax.
		Engine.Run(1f);
		Assert.True(Attribute.speed > Attribute.speedLimit);
		Attribute.speed = Attribute.speedMax - 0.01f;
		Engine.Run(1f);
		Assert.Equal(Attribute.speedMax, Attribute.speed);
	}

	[Fact]
	public void ArrowKeysChangeLaneJumpDoubleJumpAndRoll()
	{
		Game.Run();
		Game.Key(KeyCode.LeftArrow);
		Assert.True(Animations.animationState == Animations.TurnLeft);
		Engine.Run(0.5f);
		// Each lane step moves the player 2 units sideways, and a second left press from x -2
		// stays there, so -2 is the left edge.
		Assert.Equal(-2f, Player.transform.position.x);
		Assert.True(Animations.animationState == Animations.Run);
		Game.Key(KeyCode.LeftArrow);
		Engine.Run(0.5f);
		Assert.Equal(-2f, Player.transform.position.x);
		Game.Key(KeyCode.RightArrow);
		Assert.True(Animations.animationState == Animations.TurnRight);
		Engine.Run(0.5f);
		Assert.Equal(0f, Player.transform.position.x);

		Game.Key(KeyCode.UpArrow);
		Assert.True(Animations.animationState == Animations.Jump);
		Engine.Run(0.3f);
		Assert.True(Player.transform.position.y > 1f);
		Game.Key(KeyCode.UpArrow);
		// Without the double-jump power-up, a second press in mid-air does not start JumpSecond.
		Assert.False(Animations.animationState == Animations.JumpSecond);
		Engine.Run(1f);
		Assert.Equal(0f, Player.transform.position.y);
		Assert.True(Animations.animationState == Animations.Run);

		// Grants the double jump for 20 s, after which the same two-press sequence reaches
		// JumpSecond.
		Controller.instace.JumpDouble(20f);
		Game.Key(KeyCode.UpArrow);
		Engine.Run(0.3f);
		Game.Key(KeyCode.UpArrow);
		Assert.True(Animations.animationState == Animations.JumpSecond);
		Engine.Run(2f);
		Assert.True(Animations.animationState == Animations.Run);

		Game.Key(KeyCode.DownArrow);
		Engine.Frame();
		Assert.True(Animations.animationState == Animations.Roll);
		// Rolling starts one frame after the key press and ends within a second.
		Assert.True(Controller.instace.isRoll);
		Engine.Run(1f);
		Assert.False(Controller.instace.isRoll);
	}

	[Fact]
	public void CoinsCountDoubledUnderTheCoinBonusAndTurnAsThePlayerNears()
	{
		// With no boost the coin bonus keeps its base duration, which the 20 s run must outlast.
		ProFile.str_PlayerData.CoinXTimeBoost = 0;
		Game.Run();
		GameObject coin = Game.Place(enumItemId.ITEMS_COIN, 5, 12f);
		Quaternion qStart = coin.transform.rotation;
		// The coin should start turning as the player nears, and its rotation must be reset once
		// it is collected.
		RunUntil(() => coin.transform.rotation != qStart, 0.5f);
		RunUntil(() => !coin.activeSelf, 2f);
		Assert.Equal(1, Attribute.coin);
		Assert.True(coin.transform.rotation == qStart);

		Game.Touch(Player, Game.Pool(enumItemId.BONUS_2X_COINS));
		Engine.Frame();
		Assert.Equal("x2", GameBarManager.instance.X_Coins.text);
		Assert.True(GameBarManager.instance.X_Coins.enabled);
		Game.Touch(Player, Game.Pool(enumItemId.ITEMS_COIN, 6));
		// Under the x2 bonus one coin adds 2, taking the count from 1 to 3.
		Assert.Equal(3, Attribute.coin);
		Engine.Run(20f);
		Assert.False(GameBarManager.instance.X_Coins.enabled);
		Assert.Equal(1, Attribute.multiplyCoinsValue);
		Game.Touch(Player, Game.Pool(enumItemId.ITEMS_COIN, 7));
		// After the bonus ends the multiplier is back to 1, so the next coin takes the count from
		// 3 to 4.
		Assert.Equal(4, Attribute.coin);
	}

	[Fact]
	public void ObstacleTakesLifeAndShakesTheCameraButNotDuringASprintNorWhileRolling()
	{
		Game.Run();
		Attribute.life = 3;
		GameObject camera = Attribute.m_Camera;
		Vector3 vCamera = camera.transform.localPosition;
		// During the sprint a low barrier is passed with no life lost and no camera shake, and
		// timeSprint has run out 1.1 s later.
		Controller.instace.Sprint(20f, 1f);
		GameObject barrier = Game.Place(enumItemId.ITEMS_ROAD_BARRIER_LOW, 0, 3f);
		RunUntil(() => !barrier.activeSelf, 0.5f);
		Assert.Equal(3, Attribute.life);
		Engine.Run(1.1f);
		Assert.Equal(vCamera, camera.transform.localPosition);
		Assert.Equal(0f, Controller.instace.timeSprint);

		Game.Place(enumItemId.ITEMS_ROAD_BARRIER_LOW, 0, 3f);
		// Without a sprint the same barrier costs one life, and the camera shake starts on the
		// next frame and settles within half a second.
		RunUntil(() => Attribute.life == 2, 0.5f);
		Engine.Frame();
		Assert.True(camera.transform.localPosition != vCamera);
		Engine.Run(0.5f);
		Assert.Equal(vCamera, camera.transform.localPosition);
		Assert.Equal(2, Attribute.life);

		Game.Key(KeyCode.DownArrow);
		GameObject high = Game.Place(enumItemId.ITEMS_ROAD_BARRIER_HIGH, 0, 2f);
		// While rolling, the player passes under the high barrier without losing a life.
		Engine.Run(0.5f);
		Assert.True(Player.transform.position.z > high.transform.position.z);
		Assert.Equal(2, Attribute.life);
		Game.Place(enumItemId.ITEMS_ROAD_BARRIER_HIGH, 1, 3f);
		// Once the roll has run out, the next high barrier costs a life.
		Engine.Run(1f);
		Assert.Equal(1, Attribute.life);
	}

	[Fact]
	public void PowerUpShowsItsBarAndHidesItWhenItsTimeRunsOut()
	{
		// Zeroing both boosts gives the power-ups their base durations. The magnet bar is about
		// half full after 10 s, and everything is gone after 20.1 s.
		ProFile.str_PlayerData.MagnetTimeBoost = 0;
		ProFile.str_PlayerData.DoubleJumpTimeBoost = 0;
		Game.Run();
		GameObject magnetBar = GameBarManager.instance.Magnet;
		Game.Touch(Player, Game.Pool(enumItemId.BONUS_MAGNET));
		Assert.True(Controller.instace.isMagnet);
		Assert.True(magnetBar.activeSelf);
		Assert.True(GameObject.Find("MagnetTrigger") != null);
		Engine.Run(10f);
		Assert.InRange(GameBarManager.instance.MagnetBar.value, 0.4f, 0.6f);
		Game.Touch(Player, Game.Pool(enumItemId.BONUS_2X_JUMP));
		Engine.Run(10.1f);
		Assert.False(Controller.instace.isMagnet);
		Assert.False(magnetBar.activeSelf);
		// The double jump was taken 10.1 s earlier, so its bar is still shown when the magnet
		// ends.
		Assert.True(GameBarManager.instance.DoubleJump.activeSelf);
		Assert.True(GameObject.Find("MagnetTrigger") == null);
	}

	[Fact]
	public void MagnetPullsCoinsInAndBonusesFillTheProfile()
	{
		Game.Run();
		Controller.instace.Magnet(5f);
		GameObject coin = Game.Place(enumItemId.ITEMS_COIN, 3, 6f);
		// The coin is moved 2 units off its lane, so only the magnet can bring it to the player.
		coin.transform.position += new Vector3(2f, 0f, 0f);
		Engine.Run(1f);
		Assert.Equal(1, Attribute.coin);
		Assert.False(coin.activeSelf);

		int iKeys = ProFile.str_PlayerData.iKeyRedemption, iCorn = ProFile.str_PlayerData.BonusCorn;
		Game.Touch(Player, Game.Pool(enumItemId.BONUS_BOTTLE));
		Game.Touch(Player, Game.Pool(enumItemId.BONUS_CORN));
		Assert.Equal(iKeys + 1, ProFile.str_PlayerData.iKeyRedemption);
		Assert.Equal(iCorn + 1, ProFile.str_PlayerData.BonusCorn);
		ProFile.str_PlayerData.iMooShineDeviceParts = 4;
		Game.Touch(Player, Game.Pool(enumItemId.EXTRA_MOONSHINE_05));
		Game.Touch(Player, Game.Pool(enumItemId.EXTRA_MOONSHINE_04));
		// Starting from 4 parts, taking part 05 and then part 04 is expected to leave 5.
		Assert.Equal(5, ProFile.str_PlayerData.iMooShineDeviceParts);
		Game.Touch(Player, Game.Pool(enumItemId.BONUS_3X_SCORES));
		Engine.Frame();
		Assert.Equal("x3", GameBarManager.instance.X_Scores.text);
	}

	[Fact]
	public void NewSpeedRecordPopsUpOncePerRunForTwoSecondsAndNotInTheMenu()
	{
		// A new profile's record, 0.0, is beaten at once: the popup waits for the HUD of the run.
		ProFile.str_PlayerData.iSpeedScoress = 0;
		Game.EmptyLevel();
		Engine.Run(1f);
		Assert.Null(GameObject.Find("TextNewSpeedScores(Clone)"));
		Game.Click("TapToPlay");
		Assert.NotNull(GameObject.Find("TextNewSpeedScores(Clone)"));

		ProFile.str_PlayerData.iSpeedScoress = 72;
		Game.Run();
		// The speed record is stored in tenths: 72 is shown as "7.2".
		Assert.Equal("7.2", GameBarManager.instance.SpeedScores.text);
		Assert.Null(GameObject.Find("TextNewSpeedScores(Clone)"));
		RunUntil(() => GameObject.Find("TextNewSpeedScores(Clone)") != null, 5f);
		// The popup stays for about 2 s: it is still present at 1.9 s and gone by 2.1 s, and it
		// does not come back in the same run.
		Engine.Run(1.9f);
		Assert.NotNull(GameObject.Find("TextNewSpeedScores(Clone)"));
		Engine.Run(0.2f);
		Assert.Null(GameObject.Find("TextNewSpeedScores(Clone)"));
		Engine.Run(3f);
		Assert.Null(GameObject.Find("TextNewSpeedScores(Clone)"));
	}

	[Fact]
	public void GameOverCapturesThePlayerAndAKeyContinuesTheRunWhereItStopped()
	{
		Game.Run();
		ProFile.str_PlayerData.iKeyRedemption = 1;
		Engine.Run(2f);
		// Touching this item ends the run at once, and the father turns to capture on the next
		// frame.
		Game.Touch(Player, Game.Pool(enumItemId.ITEMS_STRAW_PACK));
		Engine.Frame();
		Assert.False(Attribute.isPlaying);
		Engine.Frame();
		Assert.Equal("Dead", Player.animation.playing);
		Assert.Equal(enumDaddyState.DADDY_CAPTURE, InhabitantsManager.instace.en_DaddyState);
		// The continue countdown starts at 2 and drops to 1 after 1.1 s, while the father closes
		// in on the player.
		Assert.Equal("2", GameObject.Find("ContinueTime").GetComponent<UILabel>().text);
		Assert.Equal("1", GameObject.Find("ContinueKeys").GetComponent<UILabel>().text);
		Engine.Run(1.1f);
		Assert.Equal("1", GameObject.Find("ContinueTime").GetComponent<UILabel>().text);
		Engine.Run(1.4f);
		Assert.True(Daddy.transform.position.z > Player.transform.position.z - 2.5f);

		float fZ = Player.transform.position.z;
		Game.Click("UseKey");
		// Using a key spends it, starts the short countdown and sends the father back to idle.
		Assert.Equal(0, ProFile.str_PlayerData.iKeyRedemption);
		Assert.Null(GameObject.Find("ContinuePanel"));
		Assert.NotNull(GameObject.Find("ContinueCountDownPanel"));
		Assert.Equal(enumDaddyState.DADDY_IDLE, InhabitantsManager.instace.en_DaddyState);
		// The deleyDetect flag is set at once, stays set through the resume, and clears within the
		// following 2.5 s.
		Assert.True(Attribute.deleyDetect);
		Engine.Run(0.5f);
		Assert.True(Attribute.isPlaying && !Attribute.pause);
		Assert.NotNull(GameObject.Find("HudPanel"));
		Assert.Equal(1, Attribute.life);
		Engine.Run(1f);
		// The run goes on from the z where it stopped rather than restarting.
		Assert.True(Player.transform.position.z > fZ + 5f);
		Assert.Equal("Run", Player.animation.playing);
		Engine.Run(1f);
		Assert.False(Attribute.deleyDetect);
	}

	[Fact]
	public void WithoutAClickTheResultsOpenTallyTheCoinsAndSaveANewTopScore()
	{
		Game.Run();
		ProFile.str_PlayerData.iScoress = 0;
		ProFile.str_PlayerData.iSpeedScoress = 0;
		ProFile.str_PlayerData.iCoins = 10;
		Engine.Run(2f);
		Attribute.coin = 21;
		Attribute.life = 0;
		// With no lives left, 3.2 s is enough for the results panel to open without a continue
		// panel.
		Engine.Run(3.2f);
		Assert.Null(GameObject.Find("ContinuePanel"));
		Assert.NotNull(GameObject.Find("ResultsPanel"));
		// Each coin adds 10 to the final score: 21 coins add 210.
		int iScore = Attribute.iScores + 21 * 10;
		Engine.Run(1.5f);
		Assert.Equal("MUSIK_MENU", Music.instance.MusicSource.clip.name);
		Assert.Equal("21", GameObject.Find("ResultCoin").GetComponent<UILabel>().text);
		Assert.Equal(iScore.ToString(), GameObject.Find("ResultScore").GetComponent<UILabel>().text);
		Assert.Equal(iScore.ToString(), GameObject.Find("ResultTopScore").GetComponent<UILabel>().text);
		Assert.Equal(iScore.ToString(), GameBarManager.instance.TopScoresLabel.text);
		// The 21 run coins are added to the 10 banked ones, giving 31.
		Assert.Equal(31, ProFile.str_PlayerData.iCoins);
		// The speed record is saved in tenths after adding 0.01 and truncating, e.g. speed 9.37
		// gives 93.
		Assert.Equal((int)((Attribute.speed + 0.01f) * 10f), ProFile.str_PlayerData.iSpeedScoress);
		Engine.Run(2f);
		Assert.Equal(1f, GameObject.Find("ResultNewSpeedRecord").GetComponent<UILabel>().alpha);
		// Reloading the prefs from disk shows the score and coins were written out, not only kept
		// in memory.
		PlayerPrefs.Reload();
		Assert.Equal(iScore, PlayerPrefs.GetInt("Ad_iScoress"));
		Assert.Equal(31, PlayerPrefs.GetInt("Ad_iCoins"));

		Game.Click("RestartButton");
		// Restart resets the run's coins, distance, position and speed, but keeps the banked 31
		// coins.
		Assert.Equal(0, Attribute.coin);
		Assert.Equal(0f, Attribute.distance);
		Assert.Equal(0f, Player.transform.position.z);
		Assert.Equal(Attribute.starterSpeed, Attribute.speed);
		Assert.Equal(31, ProFile.str_PlayerData.iCoins);
		Engine.Frame();
		Assert.Equal(enumDaddyState.DADDY_START_CATCH, InhabitantsManager.instace.en_DaddyState);
		Assert.NotNull(GameObject.Find("HudPanel"));
		Assert.Null(GameObject.Find("ResultsPanel"));
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void LeavingTheResultsEarlyBanksThemOnceAndGoesBackToTheMenu()
	{
		Game.Run();
		ProFile.str_PlayerData.iScoress = 0;
		ProFile.str_PlayerData.iCoins = 0;
		Attribute.coin = 5;
		Attribute.iScores = 100;
		Game.Touch(Player, Game.Pool(enumItemId.BONUS_MAGNET));
		Attribute.life = 0;
		Engine.Run(3.2f);
		// Leaving at once must still add the 5 coins × 10 and bank the score and coins.
		int iScore = Attribute.iScores + 50;
		Game.Click("ResultsMenuButton");
		Assert.Equal(iScore, ProFile.str_PlayerData.iScoress);
		Assert.Equal(5, ProFile.str_PlayerData.iCoins);
		Assert.NotNull(GameObject.Find("MenuPanel"));
		// Going back to the menu also ends the magnet picked up during the run.
		Assert.False(Controller.instace.isMagnet);
		Engine.Run(1f);
		Assert.Equal(enumDaddyState.DADDY_IDLE, InhabitantsManager.instace.en_DaddyState);
		Assert.False(Attribute.isPlaying);
	}
}
