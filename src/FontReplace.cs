using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The fonts to use under one system language; LoadingFontsScript swaps them in.
/// </summary>
[System.Serializable]
public class FontReplace
{
	public SystemLanguage syslng;

	public List<UIFont> listFont;
}
