// Stand-in for NGUI, the UI library: widgets that hold what they show (no drawing), NGUITools helpers,
// and Localization reading the game's Localization.csv (KEY,English,Russian) from the output folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
	public static void Destroy(UnityEngine.Object obj) { UnityEngine.Object.Destroy(obj); }
}

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width, height;
	/// <summary>
	/// Does nothing here, while in NGUI it flags the widget so its geometry is rebuilt.
	/// </summary>
	public void MarkAsChanged() { }
}

public class UILabel : UIWidget
{
	public string text = "";
	public Color effectColor;
}

public class UISprite : UIWidget
{
	public string spriteName;
	public UIAtlas atlas;
}

public class UIAtlas : MonoBehaviour { }

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UIScrollBar : MonoBehaviour
{
	float v;
	public float value { get { return v; } set { v = Math.Clamp(value, 0f, 1f); } }
}

public class UIScrollView : MonoBehaviour { }

public class UIPanel : MonoBehaviour
{
	public Vector2 clipOffset;
}

public class UIGrid : MonoBehaviour { }

public class UILocalize : MonoBehaviour
{
	public string key;
	void OnEnable() { OnLocalize(); }
	public void OnLocalize() { GetComponent<UILabel>().text = Localization.Get(key); }
}

public static class Localization
{
	static string[] header;
	static Dictionary<string, string[]> table;
	static string lang, langFolder;

	// The chosen language is kept in <save folder>/language.txt; setting it re-localizes every UILocalize.
	public static string language
	{
		get
		{
			if (langFolder != Engine.SaveFolder)
			{
				langFolder = Engine.SaveFolder;
				string f = Path.Combine(langFolder, "language.txt");
				lang = File.Exists(f) ? File.ReadAllText(f) : "English";
			}
			return lang;
		}
		set
		{
			if (language == value) return;
			lang = value;
			Directory.CreateDirectory(langFolder);
			File.WriteAllText(Path.Combine(langFolder, "language.txt"), value);
			Engine.Broadcast("OnLocalize");
		}
	}

	public static string Get(string key)
	{
		if (table == null)
		{
			table = new Dictionary<string, string[]>();
			string[] lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Localization.csv"));
			header = Split(lines[0]);
			for (int i = 1; i < lines.Length; i++)
				if (lines[i].Length > 0) { string[] f = Split(lines[i]); table[f[0]] = f; }
		}
		int c = Array.IndexOf(header, language);
		return key != null && c > 0 && table.TryGetValue(key, out string[] row) && c < row.Length ? row[c] : key;
	}

	// One CSV line: commas split fields, double quotes enclose a field ("" inside is a quote).
	static string[] Split(string line)
	{
		// A quoted field cannot span lines here, whereas NGUI's own CSV reader lets quoted values
		// run over several lines.
		List<string> r = new List<string>();
		StringBuilder sb = new StringBuilder();
		bool q = false;
		for (int i = 0; i < line.Length; i++)
		{
			char ch = line[i];
			if (q && ch == '"' && i + 1 < line.Length && line[i + 1] == '"') { sb.Append('"'); i++; }
			else if (ch == '"') q = !q;
			else if (ch == ',' && !q) { r.Add(sb.ToString()); sb.Clear(); }
			else sb.Append(ch);
		}
		r.Add(sb.ToString());
		return r.ToArray();
	}
}
