using System.Collections.Generic;
using RenriVan;
using UnityEngine;

/// <summary>
/// The texts of the game in the system language, read from Resources/texts.json
/// ({"English": {"key": "text", ...}, ...}). A key without text in that language falls back to
/// English, then to the key itself.
/// </summary>
public class TextManager
{
	private const string FALLBACK_LANGUAGE = "English";

	private static TextManager instance;

	public SystemLanguage systemLanguage;

	private Dictionary<string, object> texts;

	private Dictionary<string, object> fallbackTexts;

	/// <summary>
	/// Built on first use, and built again when the system language has changed since.
	/// </summary>
	public static TextManager translate
	{
		get
		{
			if (TextManager.instance == null || TextManager.instance.systemLanguage != Application.systemLanguage)
			{
				TextManager.instance = new TextManager(Application.systemLanguage);
			}
			return TextManager.instance;
		}
	}

	private TextManager(SystemLanguage systemLanguage)
	{
		this.systemLanguage = systemLanguage;
		Dictionary<string, object> languages = null;
		TextAsset asset = Resources.Load("texts") as TextAsset;
		if (asset != null)
		{
			languages = Json.Deserialize(asset.text) as Dictionary<string, object>;
		}
		else
		{
			Debug.LogError("TextManager: Resources/texts is missing, keys are shown untranslated");
		}
		this.texts = TextManager.getLanguage(languages, systemLanguage.ToString());
		this.fallbackTexts = TextManager.getLanguage(languages, TextManager.FALLBACK_LANGUAGE);
	}

	public string this[string key]
	{
		get
		{
			string text = TextManager.getText(this.texts, key);
			if (text == null)
			{
				text = TextManager.getText(this.fallbackTexts, key);
			}
			if (text == null)
			{
				text = key;
			}
			return text;
		}
	}

	private static Dictionary<string, object> getLanguage(Dictionary<string, object> languages, string language)
	{
		object texts;
		if (languages != null && languages.TryGetValue(language, out texts))
		{
			return texts as Dictionary<string, object>;
		}
		return null;
	}

	private static string getText(Dictionary<string, object> texts, string key)
	{
		object text;
		if (texts != null && key != null && texts.TryGetValue(key, out text))
		{
			return text as string;
		}
		return null;
	}
}
