// Test helper: a fresh start of the game on a new save folder, driven through the host's commands.
using System;
using System.IO;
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

	protected static string Run(params string[] commands)
	{
		string output = "";
		foreach (string c in commands)
			output += Host.Run(c);
		return output;
	}
}
