// The start. Plays Unity's part: builds each scene in code as the game's scenes hold it, calls Start,
// runs frames (Update, then OnGUI, for every component) and hands in the clicks, keys and touches
// typed on standard input, one command a line (see README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Keeps the current scene as a list of game objects and drives it: Run reads one command a line,
/// Command applies it and, for the input commands, runs one Frame, and Frame sends the script
/// messages and then loads any level a script asked for.
/// </summary>
public static class Example
{
	/// <summary>
	/// Set only by a Load that knows the name, so an unknown name leaves the old value.
	/// </summary>
	public static string sceneName;
	/// <summary>
	/// Readonly and refilled in place by Load, so code holding this list sees each new scene.
	/// </summary>
	public static readonly List<GameObject> scene = new List<GameObject>();
	/// <summary>
	/// Assigned only when Match loads; Frame reads it only while sceneName is Match.
	/// </summary>
	private static Sphere ball;

	public static void Main() { Run(Console.In); }

	public static void Run(TextReader input)
	{
		// Makes float parsing and printing use a dot whatever the machine's locale, so "930.5"
		// reads the same everywhere.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Load("Welcome");
		string line;
		// quitRequested is static and is not reset here, so a Run after a quit still loads Welcome
		// but then reads no line.
		while (!Application.quitRequested && (line = input.ReadLine()) != null)
		{
			// A bad line is reported and skipped; an empty line gives words[0] == "" and falls to
			// the default case.
			if (!Command(line.Trim())) Console.WriteLine("cannot read: " + line);
		}
	}

	private static bool Command(string line)
	{
		// Split keeps empty entries, so a double space gives an empty word that fails
		// float.TryParse.
		string[] words = line.Split(' ');
		int space = line.IndexOf(' ');
		// For "string Local=Australia", rest is "Local=Australia", key "Local" and value
		// "Australia"; the value keeps any further spaces or '='.
		string rest = space < 0 ? "" : line.Substring(space + 1);
		int equals = rest.IndexOf('=');
		string key = equals < 0 ? rest : rest.Substring(0, equals);
		string value = equals < 0 ? "" : rest.Substring(equals + 1);
		float x = 0, y = 0;
		// Parsed once before the switch because screen, click and touch all need the first two
		// numbers.
		bool xy = words.Length >= 3 && float.TryParse(words[1], out x) && float.TryParse(words[2], out y);
		switch (words[0])
		{
			case "screen":
				// Runs no frame, and the Match pass button takes Screen.width only when the scene
				// loads, so set the size before loading.
				if (!xy || words.Length != 3) return false;
				Screen.width = (int)x;
				Screen.height = (int)y;
				return true;
			case "int":
			case "string":
				// Rejects both a missing '=' (-1) and an empty key (0).
				if (equals < 1) return false;
				if (key == "hide_ads")
				{
					Console.WriteLine("hide_ads is the ad purchase: it is not set here");
					return true;
				}
				// An int value that does not parse is refused and nothing is stored.
				if (words[0] == "string") PlayerPrefs.SetString(key, value);
				else if (int.TryParse(value, out int number)) PlayerPrefs.SetInt(key, number);
				else return false;
				return true;
			case "get":
				if (rest == "") return false;
				string text = PlayerPrefs.GetString(rest);
				int whole = PlayerPrefs.GetInt(rest);
				// Prints the string if it is not empty, else the int if it is not 0, else the
				// float.
				Console.WriteLine(rest + " = " + (text != "" ? text : whole != 0 ? whole.ToString() : PlayerPrefs.GetFloat(rest).ToString()));
				return true;
			// Runs no frame; an unknown name keeps the current scene.
			case "load":
				Load(rest);
				return true;
			// The cases that break here go on to one Frame at the end; all the others return
			// first.
			case "frame":
				if (words.Length != 1) return false;
				break;
			case "click":
				if (!xy || words.Length != 3) return false;
				// GUI coordinates, origin top-left, unlike touches.
				GUI.click = new Vector2(x, y);
				break;
			case "key":
				if (words.Length != 2 || !Enum.TryParse(words[1], out KeyCode code)) return false;
				Input.keyDown = code;
				break;
			case "touch":
				// Words come as x y phase triples after "touch", so 1 + 3n words; "touch 930 70
				// Ended 10 70 Moved" has 7 words and gives 2 touches.
				if (!xy || words.Length % 3 != 1) return false;
				var touches = new Touch[words.Length / 3];
				for (int i = 0; i < touches.Length; i++)
				{
					if (!float.TryParse(words[3 * i + 1], out x) || !float.TryParse(words[3 * i + 2], out y)
						|| !Enum.TryParse(words[3 * i + 3], out TouchPhase phase)) return false;
					touches[i] = new Touch { position = new Vector2(x, y), phase = phase };
				}
				Input.touches = touches;
				break;
			default:
				return false;
		}
		Frame();
		return true;
	}

	/// <summary>
	/// Objects are built in a local list first, so an unknown name returns before the current scene
	/// is touched.
	/// </summary>
	public static void Load(string name)
	{
		var objects = new List<GameObject>();
		var main = new GameObject();
		objects.Add(main);
		switch (name)
		{
			case "Welcome":
				main.AddComponent<WelcomeScript>();
				break;
			case "Main_Menu":
				main.AddComponent<AdMobPlugin>();
				main.AddComponent<MainMenuAdMobPluginScript>();
				break;
			case "Match_Result":
				main.AddComponent<AdMobPlugin>();
				main.AddComponent<MatchResultAdMobPluginScript>();
				main.AddComponent<MatchResult_Script>();
				break;
			case "Match":
				ball = main.AddComponent<Sphere>();
				var button = new GameObject();
				// With width 1000 the rect is (880, 20, 100, 100): 20 pixels in from the right
				// edge and up from the bottom.
				button.AddComponent<GUITexture>().pixelInset = new Rect(Screen.width - 120, 20, 100, 100);
				button.AddComponent<Pass_Script>().sphere = main;
				objects.Add(button);
				break;
			case "Knockout_Menu":
			case "League_Menu":
			case "World_Cup_Knockout_Menu":
			case "World_Cup_League_Menu":
				// These levels load as empty scenes.
				objects.Clear();
				break;
			default:
				Console.WriteLine("no scene " + name);
				return;
		}
		// Cleared before Start, so a LoadLevel made during Start is kept and loaded at the end of
		// the next Frame.
		Application.requestedLevel = null;
		sceneName = name;
		scene.Clear();
		scene.AddRange(objects);
		Console.WriteLine("== " + name + (objects.Count == 0 ? ": no script of this commit is in this level, so it is empty" : ""));
		if (name == "Match") Console.WriteLine("pass button at " + objects[1].GetComponent<GUITexture>().pixelInset + " (screen pixels, origin bottom-left)");
		// Start is sent only after scene and sceneName point at the new level.
		foreach (GameObject o in objects) o.SendMessage("Start");
	}

	/// <summary>
	/// Every Update runs before any OnGUI.
	/// </summary>
	public static void Frame()
	{
		foreach (GameObject o in scene) o.SendMessage("Update");
		foreach (GameObject o in scene) o.SendMessage("OnGUI");
		// Input lasts one frame; a click no button took is dropped here.
		GUI.click = null;
		Input.keyDown = KeyCode.None;
		Input.touches = new Touch[0];
		if (sceneName == "Match") Console.WriteLine("ball pressiPhonePassButton = " + ball.pressiPhonePassButton);
		// A quit wins over a requested level, and a loaded level's first Update waits for the next
		// command.
		if (Application.quitRequested) Console.WriteLine("quit");
		else if (Application.requestedLevel != null) Load(Application.requestedLevel);
	}
}
