// Stand-in for NGUI's Localization (the UI kit is not available here): texts read once from
// Resources/Localization.txt beside the program, one "KEY,text" a line; a missing key comes back.
using System;
using System.Collections.Generic;
using System.IO;

public static class Localization
{
	static Dictionary<string, string> texts;

	public static string Get(string key)
	{
		if (texts == null)
			texts = Load(Path.Combine(AppContext.BaseDirectory, "Resources", "Localization.txt"));
		string text;
		return key != null && texts.TryGetValue(key, out text) ? text : key;
	}

	static Dictionary<string, string> Load(string file)
	{
		Dictionary<string, string> result = new Dictionary<string, string>();
		if (!File.Exists(file))
		{
			UnityEngine.Debug.LogWarning("Localization: no file " + file);
			return result;
		}
		foreach (string line in File.ReadAllLines(file))
		{
			int comma = line.IndexOf(',');
			if (line.Trim().Length == 0 || line.TrimStart().StartsWith("//") || comma < 0)
				continue;
			result[line.Substring(0, comma).Trim()] = line.Substring(comma + 1);
		}
		return result;
	}
}
