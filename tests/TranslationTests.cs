/*
 * Checks the language handling on labels. TranslationCCText swaps the text by key and picks the
 * Japanese, Chinese or Korean font. ResizeFontTranslation scales and moves a label for its
 * language. LoadingFontsScript sets the reference font's replacement to the font listed for the
 * system language. Each test sets Application.systemLanguage, builds a label with Label and runs
 * one frame.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TranslationTests : GameTest
{
	/// <summary>
	/// Five separate fonts are made, so Assert.Same can tell which one a label or replacement ended
	/// up with.
	/// </summary>
	UIFont jp, zh, ko, def, own;

	public TranslationTests()
	{
		jp = Font(); zh = Font(); ko = Font(); def = Font(); own = Font();
	}

	[Fact]
	public void UnderJapaneseLabelsAreTranslatedInTheJapaneseFontAndLaidOutForIt()
	{
		Application.systemLanguage = SystemLanguage.Japanese;
		UILabel label = Label("HighScore");
		ResizeFontTranslation r = label.gameObject.AddComponent<ResizeFontTranslation>();
		// A resize of 80 multiplies the current scale, taking 2 to 1.6, and YJapanese sets the
		// label's y to 12.
		r.JapaneseResize = 80;
		r.YJapanese = 12;
		label.transform.localScale = new Vector3(2, 2, 1);
		UIFont used = Fonts(SystemLanguage.Korean, SystemLanguage.Japanese);
		Host.Frame();
		Assert.Equal("Best", label.text);
		Assert.Same(jp, label.font);
		Assert.Equal(new Vector3(1.6f, 1.6f, 1), label.transform.localScale);
		Assert.Equal(12, label.transform.localPosition.y);
		Assert.Same(jp, used.replacement);
	}

	[Fact]
	public void ChineseShrinksTo70KeepsYAndAnUnlistedLanguageFallsBackToTheLastFontSet()
	{
		Application.systemLanguage = SystemLanguage.Chinese;
		// An unknown key leaves the text as it is. Chinese with no resize set shrinks to 0.7 and
		// keeps y at 5.
		UILabel label = Label("NoSuchKey");
		label.gameObject.AddComponent<ResizeFontTranslation>();
		label.transform.localPosition = new Vector3(0, 5, 0);
		// Chinese has no entry, so the replacement is def, from the last entry, which names no
		// language.
		UIFont used = Fonts(SystemLanguage.Japanese, SystemLanguage.Korean);
		Host.Frame();
		Assert.Equal("NoSuchKey", label.text);
		Assert.Same(zh, label.font);
		Assert.Equal(new Vector3(0.7f, 0.7f, 1), label.transform.localScale);
		Assert.Equal(5, label.transform.localPosition.y);
		Assert.Same(def, used.replacement);
	}

	[Fact]
	public void OtherLanguagesKeepTheFontAndResizesOf100OrMoreAreIgnored()
	{
		Application.systemLanguage = SystemLanguage.German;
		UILabel label = Label("HighScore");
		label.GetComponent<TranslationCCText>().translateMe = false;
		// translateMe false keeps the text. German keeps the label's own font, and a resize of 120
		// is ignored, leaving the scale at 1.
		label.gameObject.AddComponent<ResizeFontTranslation>().GermanResize = 120;
		Host.Frame();
		Assert.Equal("HighScore", label.text);
		Assert.Same(own, label.font);
		Assert.Equal(Vector3.one, label.transform.localScale);
	}

	UILabel Label(string key)
	{
		UILabel label = new GameObject(key).AddComponent<UILabel>();
		label.text = key;
		label.font = own;
		TranslationCCText t = label.gameObject.AddComponent<TranslationCCText>();
		t.FontJap = jp;
		t.FontChinese = zh;
		t.FontKorean = ko;
		return label;
	}

	/// <summary>
	/// One reference font is made. Each language given gets an entry holding jp for Japanese and ko
	/// for any other, and a last entry with no language holds def. The reference font is returned
	/// so tests can read its replacement.
	/// </summary>
	UIFont Fonts(params SystemLanguage[] sets)
	{
		LoadingFontsScript s = new GameObject("fonts").AddComponent<LoadingFontsScript>();
		s.listFontRef = new List<UIFont> { Font() };
		s.listFontReplacement = new List<FontReplace>();
		foreach (SystemLanguage l in sets)
			s.listFontReplacement.Add(new FontReplace { syslng = l, listFont = new List<UIFont> { l == SystemLanguage.Japanese ? jp : ko } });
		s.listFontReplacement.Add(new FontReplace { listFont = new List<UIFont> { def } });
		return s.listFontRef[0];
	}

	static UIFont Font()
	{
		return new GameObject("font").AddComponent<UIFont>();
	}
}
