/*
 * On Awake, points each reference font at the matching font from the entry whose syslng equals the
 * system language. The last entry is applied without a language check whenever no earlier entry
 * matched. Each listFont needs at least as many fonts as listFontRef.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoadingFontsScript : MonoBehaviour
{
	public List<UIFont> listFontRef;

	public List<FontReplace> listFontReplacement;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void Awake()
	{
		for (int i = 0; i < this.listFontReplacement.Count; i++)
		{
			if (i == this.listFontReplacement.Count - 1)
			{
				for (int j = 0; j < this.listFontRef.Count; j++)
				{
					this.listFontRef[j].replacement = this.listFontReplacement[i].listFont[j];
				}
			}
			else if (this.listFontReplacement[i].syslng == TextManager.translate.systemLanguage)
			{
				for (int k = 0; k < this.listFontRef.Count; k++)
				{
					this.listFontRef[k].replacement = this.listFontReplacement[i].listFont[k];
				}
				break;
			}
		}
	}
}
