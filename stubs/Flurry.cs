// Stand-in for Flurry analytics: only the device id, made once and kept in <save folder>/flurry_id.txt.
using System;
using System.IO;
using UnityEngine;

public static class Flurry
{
	static string id, folder;
	public static string id_flurry
	{
		get
		{
			if (folder == Engine.SaveFolder) return id;
			folder = Engine.SaveFolder;
			string f = Path.Combine(folder, "flurry_id.txt");
			if (!File.Exists(f)) { Directory.CreateDirectory(folder); File.WriteAllText(f, Guid.NewGuid().ToString("N")); }
			return id = File.ReadAllText(f).Trim();
		}
	}
}
