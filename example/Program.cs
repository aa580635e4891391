// The example host: it does the engine's part for the game. It registers the scene builders,
// loads the first scene and runs the frame loop at a fixed frame length, reading one command a
// line from standard input: a key name (a KeyCode, Mouse0 for the mouse button) pressed for one
// frame, "click NAME" (OnClick sent to that object), "wait SECONDS" or "quit".
using System;
using System.Globalization;
using UnityEngine;

static class Program
{
	static float fClock;
	static float fNextPrint = 1f;

	static void Main()
	{
		Scenes.Register();
		Engine.LoadScene("SplashScreen");
		string sLine;
		while (!Engine.quit && (sLine = Console.ReadLine()) != null)
		{
			string[] part = sLine.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if (part.Length == 0) continue;
			Console.WriteLine("> " + sLine.Trim());
			int iFrames = 1;
			if (part[0] == "quit") break;
			if (part[0] == "wait") iFrames = (int)Math.Round(float.Parse(part[1], CultureInfo.InvariantCulture) / Engine.frameLength);
			else if (part[0] == "click")
			{
				GameObject target = GameObject.Find(part.Length > 1 ? part[1] : "");
				if (target == null) Console.WriteLine("no active object named " + (part.Length > 1 ? part[1] : ""));
				else target.SendMessage("OnClick");
			}
			else if (Enum.TryParse(part[0], out KeyCode key)) Input.Press(key);
			else
			{
				Console.WriteLine("unknown command " + part[0]);
				continue;
			}
			for (int i = 0; i < iFrames && !Engine.quit; i++) Step();
		}
	}

	static void Step()
	{
		Engine.Frame();
		fClock += Engine.frameLength;
		if (fClock + 1e-4f < fNextPrint) return;
		fNextPrint += 1f;
		bool bLevel = Controller.instace != null;
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
			"t={0:F0} state={1} scene={2} z={3} speed={4} score={5} coins={6} life={7} daddy={8}",
			fClock, GameLoopState.en_GameLoopState, Engine.sceneName,
			bLevel ? Controller.instace.transform.position.z.ToString("F1", CultureInfo.InvariantCulture) : "-",
			bLevel ? GameAttribute.gameAttribute.speed.ToString("F1", CultureInfo.InvariantCulture) : "-",
			bLevel ? GameBarManager.instance.ScoresLabel.text : "-",
			bLevel ? GameBarManager.instance.CoinsLabel.text : "-",
			bLevel ? GameAttribute.gameAttribute.life.ToString() : "-",
			bLevel ? InhabitantsManager.instace.en_DaddyState.ToString() : "-"));
	}
}
