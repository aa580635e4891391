/*
 * Exercises single parts of the game outside the main flow: music fades and track changes, shine
 * and hit effects, a spawn-check trigger, menu buttons, item rotation and screen-size alignment.
 * Most tests load a scene with Game.Scene or Game.Level, move time with Engine.Run, and read
 * public fields or found objects. The last test runs the example program as its own process twice
 * and compares the last status lines it prints.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class PartsTests
{
	static AudioSource Source { get { return Music.instance.MusicSource; } }

	[Fact]
	public void MusicStartsAtTheSavedVolumeAndFadesBetweenTracks()
	{
		// The saved volume is set before the scene loads, and the menu track must start at exactly
		// 0.5, playing and looping.
		ProFile.str_ProFileData.OPTONS_dMusicVol = 0.5;
		Game.Scene("SplashScreen");
		Engine.Frame();
		Assert.Equal("MUSIK_MENU", Source.clip.name);
		Assert.Equal(0.5f, Source.volume);
		Assert.True(Source.isPlaying && Source.loop);

		// The old track fades out first: 0.25 s in, the volume is between 0.2 and 0.3 with the
		// menu clip still loaded, 0.55 s in the new clip is loaded, and at 1.55 s the volume is
		// back at 0.5.
		Music.instance.PlayMusic(enumMusikType.MUSIK_THEME_1, enumMusikType.MUSIK_NULL);
		Engine.Run(0.25f);
		Assert.InRange(Source.volume, 0.2f, 0.3f);
		Assert.Equal("MUSIK_MENU", Source.clip.name);
		Engine.Run(0.3f);
		Assert.Equal("MUSIK_THEME_1", Source.clip.name);
		Engine.Run(1f);
		Assert.Equal(0.5f, Source.volume);

		// MUSIK_NULL as the first track fades to silence and stops the source.
		Music.instance.PlayMusic(enumMusikType.MUSIK_NULL, enumMusikType.MUSIK_NULL);
		Engine.Run(1f);
		Assert.False(Source.isPlaying);
		Assert.Equal(0f, Source.volume);
	}

	[Fact]
	public void WithASecondTrackTheMusicAlternatesAfter180And60Seconds()
	{
		ProFile.str_ProFileData.OPTONS_dMusicVol = 0.5;
		Game.Scene("SplashScreen");
		Engine.Frame();
		// The pair is asked for with nothing playing; the last request in this test covers a track
		// already playing.
		Source.Stop();
		Music.instance.PlayMusic(enumMusikType.MUSIK_THEME_1, enumMusikType.MUSIK_THEME_2);
		Engine.Run(5f);
		Assert.Equal("MUSIK_THEME_1", Source.clip.name);
		Assert.Equal(0.5f, Source.volume);
		// Each change fades out and in over 3.95 s, so the clip swaps at 188 s and 256 s.
		Engine.Run(182f);
		Assert.Equal("MUSIK_THEME_1", Source.clip.name);
		Engine.Run(2f);
		Assert.Equal("MUSIK_THEME_2", Source.clip.name);
		Engine.Run(64f);
		Assert.Equal("MUSIK_THEME_2", Source.clip.name);
		Engine.Run(4f);
		Assert.Equal("MUSIK_THEME_1", Source.clip.name);

		// Asked for while a track plays, the first track comes in and the second follows it.
		Music.instance.PlayMusic(enumMusikType.MUSIK_MENU, enumMusikType.MUSIK_THEME_2);
		Engine.Run(5f);
		Assert.Equal("MUSIK_MENU", Source.clip.name);
		Engine.Run(188f);
		Assert.Equal("MUSIK_THEME_2", Source.clip.name);
	}

	[Fact]
	public void ShineEffectsSpawnMarkerAndMenuPartsDoTheirWork()
	{
		Game.Scene("MainMenu");
		Engine.Frame();
		// Loading MainMenu sets targetFrameRate to 60 and copies the saved sound volume into
		// NGUITools.
		Assert.Equal(60, Application.targetFrameRate);
		Assert.Equal((float)ProFile.str_ProFileData.OPTONS_dSoundVol, NGUITools.soundVolume, 5);

		Game.Level();
		GameObject bonus = Game.Pool(enumItemId.BONUS_2X_JUMP);
		bonus.SetActive(true);
		// The shine is the bonus's first child: over 0.1 s it grows and turns, and after 2 s more
		// its x scale lies between 1 and 1.3.
		Transform shine = bonus.transform.GetChild(0);
		Engine.Frame();
		Vector3 vScale = shine.localScale;
		Quaternion qTurn = shine.rotation;
		Engine.Run(0.1f);
		Assert.True(shine.localScale.x > vScale.x);
		Assert.True(shine.rotation != qTurn);
		Engine.Run(2f);
		Assert.InRange(shine.localScale.x, 1f, 1.3f);

		GameAttribute.gameAttribute.isPlaying = true;
		// Picking up a coin spawns Effect_Hit(Clone), which is gone 0.55 s later.
		Game.Touch(Controller.instace.gameObject, Game.Pool(enumItemId.ITEMS_COIN));
		Engine.Frame();
		Assert.NotNull(GameObject.Find("Effect_Hit(Clone)"));
		Engine.Run(0.55f);
		Assert.Null(GameObject.Find("Effect_Hit(Clone)"));

		// The first child of tile 2 holds a spawn check. The player at z 85 sets isCollision, and
		// moving back to 0 leaves it set.
		ColliderSpawnCheck check = EnvironManager.instace.m_LandPatch[2].transform.GetChild(0).GetComponent<ColliderSpawnCheck>();
		Engine.Frame();
		Assert.False(check.isCollision);
		Controller.instace.transform.position = new Vector3(0f, 0f, 85f);
		Engine.Frame();
		Assert.True(check.isCollision);
		Controller.instace.transform.position = new Vector3(0f, 0f, 0f);
		Engine.Frame();
		Assert.True(check.isCollision);

		GameObject.Find("ADS_Banner").GetComponent<ADS_Banner>().ShowBanner();
		// OpenURL writes to the console, so Console.Out is swapped for a StringWriter around the
		// click and put back at once.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Game.Click("OpenUrl");
		Console.SetOut(console);
		Assert.Contains("http://localhost/", output.ToString());
		Game.Click("Quit");
		Assert.True(Engine.quit);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void RotatedItemTurnsAfterPlayCoinAndIsBackAfterReset()
	{
		Game.Level();
		GameObject coin = Game.Pool(enumItemId.ITEMS_COIN, 1);
		coin.SetActive(true);
		Quaternion qStart = coin.transform.rotation;
		Engine.Run(0.5f);
		Assert.True(coin.transform.rotation == qStart);
		// A pool coin does not turn until PlayCoin; 0.2 s after it, the coin has turned 36 degrees
		// about y, and 0.25 s after Reset it is back at its start.
		coin.GetComponent<ItemRotate>().PlayCoin();
		Engine.Run(0.2f);
		Assert.True(coin.transform.rotation == qStart * Quaternion.Euler(0f, 36f, 0f));
		coin.GetComponent<ItemRotate>().Reset();
		Engine.Run(0.25f);
		Assert.True(coin.transform.rotation == qStart);
	}

	[Fact]
	public void MenuObjectsArePlacedForTheScreenSizeWithoutCompounding()
	{
		// Screen.width is set between Engine.Reset and LoadScene so the first layout sees 2048 by
		// 768. The logo's x 0 stays 0 and its y 250 stays 250, since the height matches 768.
		Engine.Reset();
		Screen.width = 2048;
		Engine.LoadScene("MainMenu");
		Engine.Frame();
		GameObject logo = GameObject.Find("MenuLogo");
		Assert.Equal(new Vector3(0f, 250f, 0f), logo.transform.localPosition);
		logo.transform.localPosition = new Vector3(100f, 250f, 3f);
		GameObject second = new GameObject("Second");
		second.transform.localPosition = new Vector3(10f, 20f, 3f);
		second.AddComponent<AlignmentGUI>();
		// Positions scale from a 1024 by 768 design: at 2048 wide, x 10 doubles to 20 and the x
		// scale becomes 2, while z stays 3. A second call still gives 20, so each call starts from
		// stored values, not the current ones.
		AlignmentGUI.AllObjectsCalculate(1024f, 768f);
		Assert.Equal(new Vector3(20f, 20f, 3f), second.transform.localPosition);
		Assert.Equal(new Vector3(2f, 1f, 1f), second.transform.localScale);
		AlignmentGUI.AllObjectsCalculate(1024f, 768f);
		Assert.Equal(new Vector3(20f, 20f, 3f), second.transform.localPosition);
		// Halving the height to 384 halves every y: 20 becomes 10 and the logo's 250 becomes 125,
		// and the logo's hand-set x 100 and z 3 give way to its stored zeros.
		Screen.height = 384;
		AlignmentGUI.AllObjectsCalculate(1024f, 768f);
		Assert.Equal(new Vector3(20f, 10f, 3f), second.transform.localPosition);
		Assert.Equal(new Vector3(0f, 125f, 0f), logo.transform.localPosition);
	}

	/// <summary>
	/// Status lines begin with t=, so the last one is the state when the script ran out.
	/// </summary>
	static string LastStatus(string sOut) { return Array.FindLast(sOut.Split('\n'), l => l.StartsWith("t=")); }

	[Fact]
	public void ExampleRunsIntoWhatStandsInTheMiddleLaneAndAJumpPlaysOutDifferently()
	{
		// After 20 and a click past the splash, then 5 and a tap to play, 12 more with no input
		// must end with the player at 0 lives and the father capturing him, having collected some
		// coins.
		string sStart = "wait 20\nMouse0\nwait 5\nclick TapToPlay\n";
		string sOut = Game.Example(sStart + "wait 12\n", Path.Combine(Game.sFolder, "Example.txt"));
		Assert.Contains("scene=MainMenu", sOut);
		Assert.Contains("daddy=DADDY_CHASE", sOut);
		string sLast = LastStatus(sOut);
		Assert.Contains("state=GAME_LOOP_RENDER_GAME_LOOP scene=Level_01", sLast);
		Assert.Contains("life=0 daddy=DADDY_CAPTURE", sLast);
		Assert.DoesNotContain("coins=0", sLast);
		Assert.Contains("panels: ResultsPanel\n", sOut);

		// Each run gets its own PlayerPrefs file, so neither reads what the other saved; a jump at
		// 6.7 must leave the player at a different z when the run ends.
		string sJump = Game.Example(sStart + "wait 6.7\nUpArrow\nwait 12\n", Path.Combine(Game.sFolder, "ExampleJump.txt"));
		Assert.NotEqual(sLast.Split(" z=")[1].Split(' ')[0], LastStatus(sJump).Split(" z=")[1].Split(' ')[0]);
	}
}
