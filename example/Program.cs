// The example host: it does the engine's part for the game. It registers the scene builders,
// loads the first scene and runs the frame loop at a fixed frame length, reading one command a
// line from standard input: a key name (a KeyCode, Mouse0 for the mouse button) pressed for one
// frame, "click NAME" (OnClick sent to that object), "set NAME VALUE" (the slider or toggle of
// that object moved), "wait SECONDS" or "quit". After each command it shows the screen: the open
// panels, and the shown labels, sliders and toggles whose text or value changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

static class Program
{
	static float fClock;
	static float fNextPrint = 1f;
	static Dictionary<Component, string> m_Shown = new Dictionary<Component, string>();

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
			else if (part[0] == "set")
			{
				string[] arg = part.Length > 1 ? part[1].Split(' ', 2) : new[] { "" };
				GameObject target = GameObject.Find(arg[0]);
				if (target != null && arg.Length > 1 && target.GetComponent<UISlider>() != null) target.GetComponent<UISlider>().value = float.Parse(arg[1], CultureInfo.InvariantCulture);
				else if (target != null && arg.Length > 1 && target.GetComponent<UIToggle>() != null) target.GetComponent<UIToggle>().value = bool.Parse(arg[1]);
				else Console.WriteLine("no active slider or toggle named " + arg[0]);
			}
			else if (Enum.TryParse(part[0], out KeyCode key)) Input.Press(key);
			else
			{
				Console.WriteLine("unknown command " + part[0]);
				continue;
			}
			for (int i = 0; i < iFrames && !Engine.quit; i++) Step();
			ShowScreen();
		}
	}

	static void ShowScreen()
	{
		List<string> panels = new List<string>();
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("InGameMenu")) panels.Add(go.name);
		Console.WriteLine("panels: " + string.Join(" ", panels));
		Dictionary<Component, string> shown = new Dictionary<Component, string>();
		List<string> changed = new List<string>();
		foreach (MonoBehaviour widget in UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour)))
		{
			string sText = widget is UILabel label && label.enabled && label.alpha > 0f ? label.text
				: widget is UISlider slider ? slider.value.ToString("0.##", CultureInfo.InvariantCulture)
				: widget is UIToggle toggle ? toggle.value.ToString() : null;
			if (sText == null) continue;
			shown[widget] = sText;
			if (!m_Shown.TryGetValue(widget, out string sOld) || sOld != sText) changed.Add(widget.name + "=" + sText);
		}
		m_Shown = shown;
		if (changed.Count > 0) Console.WriteLine("labels: " + string.Join("; ", changed));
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
