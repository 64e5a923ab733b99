// Stand-in for the Anti-Cheat Toolkit: Obscured* values that just hold their value (nothing is obscured),
// ObscuredPrefs as a plain text key/value file in the save folder, and detectors that detect nothing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredInt : IFormattable
	{
		int v;
		public static implicit operator ObscuredInt(int x) { return new ObscuredInt { v = x }; }
		public static implicit operator int(ObscuredInt x) { return x.v; }
		public static ObscuredInt operator ++(ObscuredInt x) { return x.v + 1; }
		public static ObscuredInt operator --(ObscuredInt x) { return x.v - 1; }
		public override string ToString() { return v.ToString(); }
		public string ToString(string f, IFormatProvider p) { return v.ToString(f, p); }
	}

	public struct ObscuredFloat : IFormattable
	{
		float v;
		public static implicit operator ObscuredFloat(float x) { return new ObscuredFloat { v = x }; }
		public static implicit operator float(ObscuredFloat x) { return x.v; }
		public override string ToString() { return v.ToString(); }
		public string ToString(string f, IFormatProvider p) { return v.ToString(f, p); }
	}

	public struct ObscuredDouble : IFormattable
	{
		double v;
		public static implicit operator ObscuredDouble(double x) { return new ObscuredDouble { v = x }; }
		public static implicit operator double(ObscuredDouble x) { return x.v; }
		public static ObscuredDouble operator ++(ObscuredDouble x) { return x.v + 1; }
		public override string ToString() { return v.ToString(); }
		public string ToString(string f) { return v.ToString(f); }
		public string ToString(string f, IFormatProvider p) { return v.ToString(f, p); }
	}

	public struct ObscuredBool
	{
		bool v;
		public static implicit operator ObscuredBool(bool x) { return new ObscuredBool { v = x }; }
		public static implicit operator bool(ObscuredBool x) { return x.v; }
	}

	public struct ObscuredString
	{
		string v;
		public static implicit operator ObscuredString(string x) { return new ObscuredString { v = x }; }
		public static implicit operator string(ObscuredString x) { return x.v; }
	}

	// Prefs kept in <save folder>/prefs.txt, one "key<TAB>type<TAB>value" a line; read again when the save folder changes.
	public static class ObscuredPrefs
	{
		static Dictionary<string, string[]> data;
		static string folder;
		static ObscuredPrefs() { Engine.Quitting += Save; }

		static Dictionary<string, string[]> Data
		{
			get
			{
				if (data != null && folder == Engine.SaveFolder) return data;
				folder = Engine.SaveFolder;
				data = new Dictionary<string, string[]>();
				string f = Path.Combine(folder, "prefs.txt");
				if (File.Exists(f))
					foreach (string l in File.ReadAllLines(f))
					{
						string[] p = l.Split('\t');
						if (p.Length == 3) data[Regex.Unescape(p[0])] = new[] { p[1], Regex.Unescape(p[2]) };
					}
				return data;
			}
		}

		static string Esc(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Get(string key) { return Data.TryGetValue(key, out string[] e) ? e[1] : null; }
		static void Set(string key, string type, string value) { Data[key] = new[] { type, value }; }
		static CultureInfo C { get { return CultureInfo.InvariantCulture; } }

		public static int GetInt(string key, int def = 0) { return int.TryParse(Get(key), NumberStyles.Integer, C, out int r) ? r : def; }
		public static float GetFloat(string key, float def = 0) { return float.TryParse(Get(key), NumberStyles.Float, C, out float r) ? r : def; }
		public static double GetDouble(string key, double def = 0) { return double.TryParse(Get(key), NumberStyles.Float, C, out double r) ? r : def; }
		public static bool GetBool(string key, bool def = false) { return bool.TryParse(Get(key), out bool r) ? r : def; }
		public static string GetString(string key, string def = "") { return Get(key) ?? def; }
		public static void SetInt(string key, int value) { Set(key, "int", value.ToString(C)); }
		public static void SetFloat(string key, float value) { Set(key, "float", value.ToString("R", C)); }
		public static void SetDouble(string key, double value) { Set(key, "double", value.ToString("R", C)); }
		public static void SetBool(string key, bool value) { Set(key, "bool", value.ToString()); }
		public static void SetString(string key, string value) { Set(key, "string", value); }
		public static bool HasKey(string key) { return Data.ContainsKey(key); }
		public static void DeleteKey(string key) { Data.Remove(key); }
		/// <summary>
		/// Clears only the table in memory, and the file changes at the next Save, whereas the real
		/// ObscuredPrefs.DeleteAll clears PlayerPrefs at once.
		/// </summary>
		public static void DeleteAll() { Data.Clear(); }

		/// <summary>
		/// Writes only when called or on Engine.Quitting. It writes nothing when SaveFolder has
		/// changed since Data last read the file, so those changes are lost. The real ObscuredPrefs
		/// instead puts each value into PlayerPrefs as it is set.
		/// </summary>
		public static void Save()
		{
			if (data == null || folder != Engine.SaveFolder) return;
			Directory.CreateDirectory(folder);
			File.WriteAllLines(Path.Combine(folder, "prefs.txt"), data.Select(e => Esc(e.Key) + "\t" + e.Value[0] + "\t" + Esc(e.Value[1] ?? "")));
		}
	}
}

namespace CodeStage.AntiCheat.Detectors
{
	// Nothing is ever detected here.
	public static class SpeedHackDetector
	{
		public static void StartDetection(Action callback, float interval, int maxFalsePositives) { }
	}

	public static class InjectionDetector
	{
		public static void StartDetection(Action callback) { }
	}
}
