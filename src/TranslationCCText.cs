/*
 * Swaps a UILabel's font for Japanese, Chinese or Korean system languages, then replaces the
 * label's text with its entry in TextManager.translate, using the current text as the lookup key.
 * Start runs this once.
 */
using UnityEngine;

public class TranslationCCText : MonoBehaviour {

    public UIFont FontJap;
    public UIFont FontChinese;
    public UIFont FontKorean;
    /// <summary>
    /// When false, only the font is swapped and the label keeps its text.
    /// </summary>
    public bool translateMe = true;

	// Use this for initialization
	void Start () 
    {
        init();
	}

    public void init()
    {
        if (GetComponent<UILabel>() != null)
        {
            if (Application.systemLanguage == SystemLanguage.Japanese)
            {
                if (FontJap != null)
                {
                    GetComponent<UILabel>().font = FontJap;
                }
            }
            else if (Application.systemLanguage == SystemLanguage.Chinese)
            {
                if (FontChinese != null)
                {
                    GetComponent<UILabel>().font = FontChinese;
                }
            }
            else if (Application.systemLanguage == SystemLanguage.Korean)
            {
                if (FontKorean != null)
                {
                    GetComponent<UILabel>().font = FontKorean;
                }
            }

            if (translateMe && GetComponent<UILabel>() != null)
            {
                // The label must still hold the key here, so running init a second time would look
                // up already translated text.
                string key = GetComponent<UILabel>().text;
                GetComponent<UILabel>().text = TextManager.translate[key];
            }
        }
    }

	// Update is called once per frame
	void Update () 
    {
	
	}
}
