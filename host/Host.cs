// The host: Unity's part. It registers the scene builders (Scenes.cs), sets the script execution order, starts the
// game-server stand-in, and runs the command contract of the README, one command a line, printing what changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Host
{
	static readonly StringBuilder output = new StringBuilder();
	static readonly Dictionary<UILabel, string> seen = new Dictionary<UILabel, string>();
	static Dictionary<FieldInfo, object> statics;

	public static void Main(string[] args)
	{
		string save = "save", lang = "English";
		int w = 1920, h = 1080, seed = 1;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			string v = args[i + 1];
			if (args[i] == "--save") save = v;
			else if (args[i] == "--lang") lang = v;
			else if (args[i] == "--seed") seed = int.Parse(v);
			else if (args[i] == "--screen") { string[] p = v.Split('x'); w = int.Parse(p[0]); h = int.Parse(p[1]); }
		}
		Console.Write(Start(save, lang, w, h, seed));
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
			Console.Write(Run(line));
	}

	/// <summary>Sets up the engine for a save folder and loads scene 0; returns what it printed.</summary>
	public static string Start(string saveFolder, string lang = "English", int width = 1920, int height = 1080, int seed = 1)
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
		// Each start is a fresh program: the game's statics go back to the values they start with.
		if (statics == null)
			statics = typeof(Game_Statistic).Assembly.GetTypes().Append(typeof(Social)).Where(t => !t.ContainsGenericParameters)
				.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
		else
			foreach (KeyValuePair<FieldInfo, object> f in statics)
				f.Key.SetValue(null, f.Value);
		Engine.SaveFolder = Path.GetFullPath(saveFolder);
		Engine.SystemLanguage = lang == "Russian" ? SystemLanguage.Russian : SystemLanguage.English;
		Screen.width = width;
		Screen.height = height;
		UnityEngine.Random.seed = seed;
		Engine.QuitRequested = false;
		Engine.PendingLevel = null;
		Engine.Touches.Clear();
		Engine.KeysUp.Clear();
		string url = GameServer.Start(Engine.SaveFolder);
		Scenes.TimeUrl = url + "time";
		Scenes.GiftUrl = url + "gifts/";
		Engine.Scenes[0] = Scenes.Start;
		for (int i = 1; i <= 4; i++)
			Engine.Scenes[i] = Scenes.Game;
		Engine.ExecutionOrder[typeof(Enchante_Table)] = -30;
		Engine.ExecutionOrder[typeof(Control)] = -20;
		Engine.ExecutionOrder[typeof(Units)] = -20;
		Engine.ExecutionOrder[typeof(Game_Statistic)] = -10;
		Engine.Print = s => output.AppendLine(s);
		seen.Clear();
		return Do(() => Engine.LoadLevel(0));
	}

	/// <summary>Runs one command line (the README's commands) and returns every line it printed.</summary>
	public static string Run(string commandLine)
	{
		string[] a = commandLine.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		return Do(() => Command(a));
	}

	static string Do(Action action)
	{
		output.Clear();
		try
		{
			int level = Engine.LoadedLevel;
			action();
			Engine.ApplyPendingLoad();
			// Unity runs Start before it takes any input in a new scene.
			if (Engine.LoadedLevel != level) Engine.Frame();
		}
		catch (Exception e)
		{
			Engine.Print("error: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
		}
		foreach (KeyValuePair<UILabel, string> l in Labels())
		{
			string old;
			if (l.Key.gameObject.activeInHierarchy && (seen.TryGetValue(l.Key, out old) ? old : "") != l.Key.text)
			{
				seen[l.Key] = l.Key.text;
				Engine.Print(l.Value + ": " + l.Key.text);
			}
		}
		foreach (UILabel gone in seen.Keys.Where(k => k == null).ToList())
			seen.Remove(gone);
		return output.ToString();
	}

	static void Command(string[] a)
	{
		if (a.Length == 0) return;
		float f = a.Length > 1 && float.TryParse(a[a.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x) ? x : 1;
		switch (a[0])
		{
			case "tap":
				for (int i = (int)f; i > 0; i--)
				{
					if (Scenes.TapButton == null) { Engine.Print("nothing to tap"); return; }
					Engine.Touches.Add(new Touch { phase = TouchPhase.Began, position = Scenes.TapButton.transform.position });
					Engine.Frame();
					Engine.Frame();
				}
				break;
			case "wait": Engine.Run(f); break;
			case "press":
				// A button calls a public method: a press that no component has public is refused.
				Press(a[1], o =>
				{
					if (!o.GetComponents<MonoBehaviour>().Any(b => b.GetType().GetMethods().Any(m => m.Name == a[2]))) Engine.Print("refused: " + a[1] + " " + a[2]);
					else o.SendMessage(a[2], a.Length < 4 ? null : int.TryParse(a[3], out int n) ? n : (object)a[3]);
				});
				break;
			case "hold":
				Press(a[1], o => { o.SendMessage("OnPress"); Engine.Run(f); o.SendMessage("OnPress"); });
				break;
			case "key":
				if (a.Length > 1 && a[1] == "escape") Engine.KeysUp.Add(KeyCode.Escape);
				Engine.Frame();
				break;
			case "show":
				List<KeyValuePair<UILabel, string>> ls = Labels();
				if (a.Length == 1) ls.RemoveAll(l => !l.Key.gameObject.activeInHierarchy || l.Key.text == "");
				foreach (string n in a.Skip(1))
					if (!ls.Any(l => l.Value == n || l.Key.name == n)) Engine.Print("no label: " + n);
				foreach (KeyValuePair<UILabel, string> l in ls)
					if (a.Length == 1 || a.Contains(l.Value) || a.Contains(l.Key.name) && !ls.Any(m => m.Value == l.Key.name))
						Engine.Print(l.Value + ": " + l.Key.text);
				break;
			case "scene": Application.LoadLevel(int.Parse(a[1])); break;
			case "pause": Engine.Broadcast("OnApplicationPause", true); break;
			case "focus": Engine.Broadcast("OnApplicationFocus", true); break;
			case "quit": break;
			default: Engine.Print("unknown command: " + a[0]); break;
		}
	}

	// A button press: the active object by name, refused as a touch would be when its collider is off.
	static void Press(string name, Action<GameObject> act)
	{
		GameObject o = GameObject.Find(name);
		if (o == null) Engine.Print("no active object: " + name);
		else if (o.collider != null && !o.collider.enabled) Engine.Print("refused: " + name);
		else act(o);
	}

	// Every label of the scene with the name it is shown by: its object's (field) name, or OWNER/NAME when several
	// labels share that name and it does not sit on the camera.
	static List<KeyValuePair<UILabel, string>> Labels()
	{
		List<UILabel> all = Engine.Objects.Select(o => o.GetComponent<UILabel>()).Where(l => l != null).ToList();
		Dictionary<string, int> count = all.GroupBy(l => l.name).ToDictionary(g => g.Key, g => g.Count());
		return all.Select(l =>
		{
			Transform p = l.transform.parent;
			string n = count[l.name] > 1 && p != null && p.name != "MainCamera" ? p.name + "/" + l.name : l.name;
			return new KeyValuePair<UILabel, string>(l, n);
		}).ToList();
	}
}
