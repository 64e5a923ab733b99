// Test helper: a fresh start of the game on a new save folder, driven through the host's commands.
using System;
using System.IO;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
	protected readonly string Save = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

	// Starts the host on this test's save folder and enters the game scene.
	protected string Start(string lang = "English")
	{
		return Host.Start(Save, lang) + Host.Run("press Loader Go");
	}

	// Starts on this save folder with these prefs saved first (int, float or bool values), then enters the game.
	protected string StartWith(params object[] prefs)
	{
		string output = Host.Start(Save);
		for (int i = 0; i < prefs.Length; i += 2)
		{
			string k = (string)prefs[i];
			if (prefs[i + 1] is int n) ObscuredPrefs.SetInt(k, n);
			else if (prefs[i + 1] is float f) ObscuredPrefs.SetFloat(k, f);
			else if (prefs[i + 1] is bool b) ObscuredPrefs.SetBool(k, b);
		}
		return output + Run("press Loader Go");
	}

	// The text of one label, as `show NAME` prints it.
	protected static string Show(string name)
	{
		return Run("show " + name).Split('\n').First(l => l.StartsWith(name + ": ")).Substring(name.Length + 2).TrimEnd('\r');
	}

	protected static string Run(params string[] commands)
	{
		string output = "";
		foreach (string c in commands)
			output += Host.Run(c);
		return output;
	}
}
