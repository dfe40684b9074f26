using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

[System.Serializable]
public class LanguageManager : MonoBehaviour
{
	static Dictionary<string, string> texts;

	// The current language's text for the key, or the key itself where that language has none.
	public static string GetText(string key)
	{
		if (texts == null)
			Load(GUISettingss.defaultLanguage);
		string text;
		return texts.TryGetValue(key, out text) ? text : key;
	}

	public static IEnumerator LoadLanguage(int language)
	{
		Load(language);
		yield break;
	}

	// Languages/<number>.txt holds one key=text a line; a language with no file gives the keys.
	static void Load(int language)
	{
		texts = new Dictionary<string, string>();
		string file = Path.Combine(System.AppContext.BaseDirectory, "Languages", language + ".txt");
		if (!File.Exists(file))
			return;
		foreach (string line in File.ReadAllLines(file))
		{
			int equals = line.IndexOf('=');
			if (equals > 0)
				texts[line.Substring(0, equals)] = line.Substring(equals + 1);
		}
	}
}
