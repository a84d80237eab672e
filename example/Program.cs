using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The host: loads MainMenuScene, or the scene named as the first argument, then reads standard
/// input a line at a time (a KeyCode name with the seconds to hold it, "wait SECONDS", "click
/// LABEL" or "type TEXT") and prints what the screen shows after each line.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		Engine.Start(args.Length > 0 ? args[0] : "MainMenuScene");
		Engine.Frame();
		Print("start");
		string line;
		while (!Engine.HasQuit && (line = System.Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(new[] { ' ' }, 2);
			string rest = words.Length > 1 ? words[1] : "";
			KeyCode key;
			if (words[0] == "" || words[0].StartsWith("#"))
				continue;
			else if (words[0] == "wait")
				Engine.Wait(float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture));
			else if (words[0] == "click")
				Engine.Click(rest);
			else if (words[0] == "type")
				Engine.Type(rest);
			else if (System.Enum.TryParse(words[0], true, out key))
				Engine.Press(key, rest == "" ? 0f : float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture));
			else
			{
				System.Console.WriteLine("? " + line + " (a KeyCode name, wait, click or type)");
				continue;
			}
			Print(line.Trim());
		}
		if (Engine.HasQuit)
			System.Console.WriteLine("quit");
	}

	static void Print(string what)
	{
		System.Console.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "> {0}  (t={1:0.00}s)", what, Time.time));
		foreach (string drawn in Engine.screen)
			System.Console.WriteLine("  " + drawn);
		Show("hud", Engine.Hud());
		Show("sound", Engine.sounds);
		Show("opened", Engine.urls);
		Show("loaded", Engine.loadedScenes);
	}

	static void Show(string kind, List<string> items)
	{
		foreach (string item in items)
			System.Console.WriteLine("  " + kind + " " + item);
		items.Clear();
	}
}
