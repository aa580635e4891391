/*
 * Checks that the player profile and the game texts survive a save and a load on each storage
 * path: the tab-separated PlayerPrefs text file, the binary ProFile.dat backend and the
 * GameTexts.dat block file. All four tests work on static state shared through ProFile and
 * GameText, so each one sets the values it asserts instead of relying on defaults. The last test
 * also runs the text editor for two frames to check when an edited string is kept.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ProfileTests
{
	static readonly string sPrefs = Path.Combine(Game.sFolder, "PlayerPrefs.txt");

	[Fact]
	public void FirstRunSavesTheDefaultsAndASavedPlayerSurvivesARestart()
	{
		string sFirst = Path.Combine(Game.sFolder, "FirstRun.txt");
		File.Delete(sFirst);
		Game.Example("wait 0.1\n", sFirst);
		string sSaved = File.ReadAllText(sFirst);
		// Each saved entry is a type letter (i, s or f), the key and the value, separated by tabs.
		Assert.Contains("i\tAngrDaddy_Ver\t1", sSaved);
		Assert.Contains("i\tAd_iKeyRedemption\t3", sSaved);
		Assert.Contains("s\tAd_sPlayerName\tPlayer", sSaved);
		Assert.Contains("f\tAd_dSoundVol\t0.3", sSaved);
		Assert.Contains("f\tAd_dMusicVol\t0.3", sSaved);

		ProFile.str_PlayerData.iCoins = 1234;
		// The name holds a tab, the same character that separates fields in the saved file, so
		// this checks that such a value comes back whole.
		ProFile.str_PlayerData.sPlayerName = "Runner\tOne";
		ProFile.str_ProFileData.OPTONS_dMusicVol = 0.75f;
		ProFile.SaveCurentPlayer();
		ProFile.SaveProFile();
		// Zeroing both values after saving means the assertions after the restart can pass only if
		// the values were reloaded.
		ProFile.str_PlayerData.iCoins = 0;
		ProFile.str_ProFileData.OPTONS_dMusicVol = 0;
		Game.Restart();
		Assert.Equal(1234, ProFile.str_PlayerData.iCoins);
		Assert.Equal("Runner\tOne", ProFile.str_PlayerData.sPlayerName);
		Assert.Equal(0.75, ProFile.str_ProFileData.OPTONS_dMusicVol, 5);
	}

	[Fact]
	public void BinaryFileBackendWritesAndReadsTheSameFields()
	{
		string sPath = Path.Combine(Game.sFolder, "ProFile.dat");
		// Points the private static sCurentPat field at the test folder so the binary backend
		// writes there.
		typeof(ProFile).GetField("sCurentPat", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, sPath);
		ProFile.str_ProFileData.OPTONS_iScrWidth = 2048;
		ProFile.str_ProFileData.OPTONS_dSFXVol = 0.125;
		ProFile.str_ProFileData.strPlayerData[0].iCoins = 77;
		ProFile.str_ProFileData.strPlayerData[0].iScoress = 500;
		ProFile.str_ProFileData.strPlayerData[0].iItemCollectParts_07 = 7;
		ProFile.str_ProFileData.strPlayerData[0].sPlayerName = "Filed";
		ProFile.Ios_SaveProFile();

		ProFile.str_ProFileData.OPTONS_iScrWidth = 0;
		ProFile.str_ProFileData.OPTONS_dSFXVol = 0;
		// The assertions read str_PlayerData rather than slot 0, so loading is expected to fill
		// the current player from slot 0.
		ProFile.str_ProFileData.strPlayerData[0] = new structPlayerData();
		ProFile.Ios_LoadProFile();
		Assert.Equal(2048, ProFile.str_ProFileData.OPTONS_iScrWidth);
		Assert.Equal(0.125, ProFile.str_ProFileData.OPTONS_dSFXVol);
		Assert.Equal(77, ProFile.str_PlayerData.iCoins);
		Assert.Equal(7, ProFile.str_PlayerData.iItemCollectParts_07);
		Assert.Equal("Filed", ProFile.str_PlayerData.sPlayerName);
		Assert.Equal(500, ProFile.str_PlayerData.iScoress);
	}

	[Fact]
	public void GameTextsFileIsWrittenWhenMissingAndReadBackWhenPresent()
	{
		string sPath = Path.Combine(Game.sFolder, "DATA", "GameTexts.dat");
		GameText.InitGameText();
		File.Delete(sPath);
		GameText.LoadGameText();
		// The expected layout is, for each of the NUM_TEXT_BLOOKS blocks, an Int32 id followed by
		// a BinaryWriter length-prefixed string, with nothing after the last block.
		using (BinaryReader r = new BinaryReader(File.OpenRead(sPath)))
		{
			for (int i = 0; i < GameText.NUM_TEXT_BLOOKS; i++)
			{
				Assert.Equal((int)GameText.str_Text[i].en_TextId, r.ReadInt32());
				Assert.Equal(GameText.str_Text[i].sText, r.ReadString());
			}
			Assert.Equal(r.BaseStream.Length, r.BaseStream.Position);
		}

		GameText.str_Text[1].en_TextId = enum_TextId.T_CORE_MENU_PLAY;
		GameText.str_Text[1].sText = "Play";
		GameText.SaveGameText();
		GameText.str_Text[1].sText = "changed";
		// Loading must overwrite the in-memory "changed" with the saved "Play".
		GameText.LoadGameText();
		Assert.Equal("Play", GameText.str_Text[1].sText);
		Assert.Equal(enum_TextId.T_CORE_MENU_PLAY, GameText.str_Text[1].en_TextId);
	}

	[Fact]
	public void EditorStoresTheEditedTextInTheOldSlotInMemoryOnly()
	{
		Game.Scene("LevelEditor");
		GameText.str_Text[2].sText = "Options";
		GameText.SaveGameText();
		GameTextEditor editor = new GameObject("Editor").AddComponent<GameTextEditor>();
		Engine.Frame();
		editor.s_CurentString = "Edited";
		editor.en_CurentTextId = enum_TextId.T_CORE_MENU_OPTIONS;
		// On this frame the editor sees the id change: the old text goes into slot 0, and the
		// string is reloaded from the new id's saved "Options".
		Engine.Frame();
		Assert.Equal("Edited", GameText.str_Text[0].sText);
		Assert.Equal("Options", editor.s_CurentString);
		// The edit was never saved, so reloading from the file drops it.
		GameText.LoadGameText();
		Assert.NotEqual("Edited", GameText.str_Text[0].sText);
	}
}
