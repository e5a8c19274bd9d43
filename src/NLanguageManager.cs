using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Texts by key for the current language, read from the table Resources/Language/&lt;code&gt;
/// (one "key=text" a line; {0}, {1} are filled from the values). A key with no text shows the key.
/// </summary>
public class NLanguageManager : NManagerBase
{
	// Language codes that have a table; sprite names use them as prefixes.
	private static string[] _languages = { "en", "zh" };
	// The text key of each language's own name, in the same order.
	private static int[] _languageNames = { 5001, 5002 };

	private string _language = "en";
	private Dictionary<string, string> _textMap = new Dictionary<string, string>();

	public static NLanguageManager Instance
	{
		get
		{
			NLanguageManager nLanguageManager = NManagerBase.GetManagerByType(EManagerType.EMT_Language) as NLanguageManager;
			if (nLanguageManager == null)
			{
				nLanguageManager = new NLanguageManager();
				NManagerBase.SetManagerByType(EManagerType.EMT_Language, nLanguageManager);
				nLanguageManager.Init();
			}
			return nLanguageManager;
		}
	}
	private NLanguageManager() { }

	public string Language
	{
		get { return _language; }
	}

	public static bool LanguageInMap(string language)
	{
		return System.Array.IndexOf(_languages, language) >= 0;
	}

	public static int LanguageCount
	{
		get { return _languages.Length; }
	}

	// Empty for an index with no language.
	public static string LanguageByIndex(int index)
	{
		return index >= 0 && index < _languages.Length ? _languages[index] : string.Empty;
	}

	public static int LanguageNameKey(int index)
	{
		return _languageNames[index];
	}

	/// <summary>
	/// Reads the table of that language in place of the current one.
	/// </summary>
	public void SwitchLanguage(string language)
	{
		if (!LanguageInMap(language))
		{
			Log.Error("Language {0} has no table!", language);
			return;
		}
		_language = language;
		_textMap.Clear();
		Init();
	}

	public static string TextByKeyAndValue(int key, params object[] values)
	{
		return Instance.TextByKeyAndValue(key.ToString(), values);
	}

	public string TextByKeyAndValue(string key, params object[] values)
	{
		string text;
		if (!_textMap.TryGetValue(key, out text))
		{
			return key;
		}
		return values.Length == 0 ? text : string.Format(text, values);
	}

	public static string Text(string key)
	{
		return Instance.TextByKeyAndValue(key);
	}

	/// <summary>
	/// Replaces (or adds) one text, e.g. with a text the server sends.
	/// </summary>
	public void UpdateText(string key, string content)
	{
		_textMap[key] = content;
	}

	private void Init()
	{
		TextAsset table = Resources.Load("Language/" + _language) as TextAsset;
		if (table == null)
		{
			Log.Error("Language table {0} not found!", _language);
			return;
		}
		foreach (string line in table.text.Split('\n'))
		{
			int index = line.IndexOf('=');
			if (index > 0)
			{
				_textMap[line.Substring(0, index).Trim()] = line.Substring(index + 1).TrimEnd('\r');
			}
		}
	}
}
