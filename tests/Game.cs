using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

// The scripts share static state (ProFile, GameText, their static instances): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game's scenes on the stand-in engine, as the example does.</summary>
static class Game
{
	public static readonly string sFolder = Path.Combine(Path.GetTempPath(), "angrydaddy-tests-" + Environment.ProcessId);

	[ModuleInitializer]
	internal static void Settings()
	{
		Directory.CreateDirectory(Path.Combine(sFolder, "DATA"));
		File.Copy(Path.Combine(AppContext.BaseDirectory, "DATA", "splash_01.jpg"), Path.Combine(sFolder, "DATA", "splash_01.jpg"), true);
		Environment.SetEnvironmentVariable("UNITY_DATAPATH", sFolder);
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.Combine(sFolder, "PlayerPrefs.txt"));
		Scenes.Register();
	}

	public static void Scene(string name)
	{
		Engine.Reset();
		UnityEngine.Random.InitState(7);
		Engine.LoadScene(name);
	}

	/// <summary>Level_01 with the kept objects of the first scene, after its first frame.</summary>
	public static void Level()
	{
		Scene("SplashScreen");
		Engine.LoadScene("Level_01");
		Engine.Frame();
	}

	/// <summary>Level_01 as Level() starts it, with no items on the road and no new tiles.</summary>
	public static void EmptyLevel()
	{
		Level();
		EnvironManager.instace.enabled = false;
		foreach (ItemCatalog entry in EnvironManager.instace.mItemCatalog)
			foreach (GameObject item in entry.m_ItemArray) item.SetActive(false);
	}

	/// <summary>Taps to play on the empty level and runs until the father has started the run.</summary>
	public static void Run()
	{
		EmptyLevel();
		Click("TapToPlay");
		for (int i = 0; i < 500 && !GameAttribute.gameAttribute.isPlaying; i++) Engine.Frame();
		Assert.True(GameAttribute.gameAttribute.isPlaying);
	}

	public static void Click(string name)
	{
		Click(GameObject.Find(name));
	}

	public static void Click(GameObject go)
	{
		go.SendMessage("OnClick");
		Engine.Frame();
	}

	public static void Key(KeyCode key)
	{
		Input.Press(key);
		Engine.Frame();
	}

	/// <summary>A pool item placed in the player's lane, fAhead units ahead of him.</summary>
	public static GameObject Place(enumItemId id, int index, float fAhead)
	{
		GameObject item = Pool(id, index);
		item.transform.position = Controller.instace.transform.position + new Vector3(0f, 0f, fAhead);
		item.SetActive(true);
		return item;
	}

	/// <summary>The engine's OnTriggerEnter, sent to the object that the collider touches.</summary>
	public static void Touch(GameObject trigger, GameObject item)
	{
		item.SetActive(true);
		trigger.SendMessage("OnTriggerEnter", item.GetComponent<Collider>());
	}

	public static GameObject Pool(enumItemId id, int index = 0)
	{
		return EnvironManager.instace.mItemCatalog[(int)id].m_ItemArray[index];
	}

	public static T Field<T>(object target, string name)
	{
		Type t = target as Type ?? target.GetType();
		return (T)t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target is Type ? null : target);
	}

	/// <summary>What a new start of the program loads: PlayerPrefs read again from their file into ProFile.</summary>
	public static void Restart()
	{
		PlayerPrefs.Reload();
		ProFile.LoadProFile();
	}

	/// <summary>Runs the example program on its own, with its own PlayerPrefs file; returns what it printed.</summary>
	public static string Example(string input, string prefs)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Example.dll") + "\"");
		start.RedirectStandardInput = true;
		start.RedirectStandardOutput = true;
		start.Environment["UNITY_PLAYERPREFS"] = prefs;
		using (Process p = Process.Start(start))
		{
			p.StandardInput.Write(input);
			p.StandardInput.Close();
			string sOut = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			return sOut;
		}
	}
}
