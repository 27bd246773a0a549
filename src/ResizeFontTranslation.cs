/*
 * Shrinks and repositions the GameObject when the device's system language matches one of a fixed
 * set of languages. Start calls resize once. resize takes the branch for
 * Application.systemLanguage and multiplies the current local x and y scale by that language's
 * percentage when it is below 100. For Japanese, Korean and Chinese it may also move the object to
 * a fixed local y. Languages with no branch leave the transform as it is.
 */
using UnityEngine;

public class ResizeFontTranslation : MonoBehaviour {

    /// <summary>
    /// Per-language scale percentages set in the Inspector. Only values under 100 have an effect,
    /// so 100 or more leaves the scale unchanged, while 70 makes x and y 70 percent of their
    /// current values.
    /// </summary>
    public float JapaneseResize = 100.0f;
    public float KoreanResize = 100.0f;
    /// <summary>
    /// Chinese is the only language whose default shrinks the object: with 70, a local scale of (2,
    /// 2, 1) becomes (1.4, 1.4, 1).
    /// </summary>
    public float ChineseResize = 70.0f;
    public float PTBRResize = 100.0f;
    public float GermanResize = 100.0f;
    public float SpanishResize = 100.0f;
    public float CzechResize = 100.0f;
    public float RussianResize = 100.0f;
    public float ItalianResize  = 100.0f;
    public float DanishResize = 100.0f;
    public float GreekResize = 100.0f;
    public float FinnishResize = 100.0f;
    public float NorwegianResize = 100.0f;
    public float SwedishResize = 100.0f;
    public float TurkishnResize = 100.0f;
    public float IndonesianResize = 100.0f;
    public float NLResize = 100.0f;

	// Use this for initialization
	void Start () {
        // Runs once at start, so the Inspector values in effect at that moment decide the result.
        resize();
	}

    /// <summary>
    /// Local y positions for the three languages that also get a position override. Left at
    /// -1.111111f, the position is not touched.
    /// </summary>
    public float YJapanese = -1.111111f;
    public float YKorean = -1.111111f;
    public float YChinese = -1.111111f;

    /// <summary>
    /// Public, so other code can call it again. Each call multiplies the current scale once more,
    /// so two calls with 70 leave x and y at 49 percent of their starting values.
    /// </summary>
    public void resize()
    {
        if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            if (JapaneseResize < 100.0f)
            {
                // Scales x and y by the same factor and keeps z, so the object shrinks evenly in
                // its local plane.
                transform.localScale = new Vector3(transform.localScale.x * (JapaneseResize / 100.0f), transform.localScale.y * (JapaneseResize / 100.0f), transform.localScale.z);
            }

            // An exact float comparison against the default value decides whether the y override
            // runs; x and z of the position are kept as they are.
            if (YJapanese != -1.111111f)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, YJapanese, transform.localPosition.z);
            }
        }
        else if (Application.systemLanguage == SystemLanguage.Korean)
        {
            if (KoreanResize < 100.0f)
            {
                transform.localScale = new Vector3(transform.localScale.x * (KoreanResize / 100.0f), transform.localScale.y * (KoreanResize / 100.0f), transform.localScale.z);
            }

            if (YKorean != -1.111111f)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, YKorean, transform.localPosition.z);
            }
        }
        else if (Application.systemLanguage == SystemLanguage.Portuguese)
        {
            // Every Portuguese system language uses PTBRResize, since the check is only against
            // SystemLanguage.Portuguese.
            if (PTBRResize < 100.0f)
            {
                transform.localScale = new Vector3(transform.localScale.x * (PTBRResize / 100.0f), transform.localScale.y * (PTBRResize / 100.0f), transform.localScale.z);
            }
        }
        else if (Application.systemLanguage == SystemLanguage.German)
        {
            if (GermanResize < 100.0f)
            {
                transform.localScale = new Vector3(transform.localScale.x * (GermanResize / 100.0f), transform.localScale.y * (GermanResize / 100.0f), transform.localScale.z);
            }
        }
        else if (Application.systemLanguage == SystemLanguage.Spanish)
        {
            if (SpanishResize < 100.0f)
            {
                transform.localScale = new Vector3(transform.localScale.x * (SpanishResize / 100.0f), transform.localScale.y * (SpanishResize / 100.0f), transform.localScale.z);
            }
        }
        else if (Application.systemLanguage == SystemLanguage.Czech)
        {
            if (CzechResize < 100.0f)
            {
                transform.localScale = new Vector3(transform.localScale.x * (CzechResize / 100.0f), transform.localScale.y * (CzechResize / 100.0f), transform.localScale.z);
            }
        }
        else if (Application.systemLanguage == SystemLanguage.Russian)
        {
            if (RussianResize < 100.0f)
            {
                transform.localScale = new Vector3(transform.localScale.x * (RussianResize / 100.0f), transform.localScale.y * (RussianResize / 100.0f), transform.localScale.z);
            }
        }
        else if (Application.systemLanguage == SystemLanguage.Italian)
        {
            if (ItalianResize < 100.0f)
            {
                transform.localScale = new Vector3(transform.localScale.x * (ItalianResize / 100.0f), transform.localScale.y * (ItalianResize / 100.0f), transform.localScale.z);
            }
        }
        else if (Application.systemLanguage == SystemLanguage.Chinese)
        {
            // Chinese pairs the scale with an optional y move, like Japanese and Korean. The order
            // does not matter, because scaling leaves localPosition unchanged and only its y is
            // replaced.
            if (ChineseResize < 100.0f)
            {
                transform.localScale = new Vector3(transform.localScale.x * (ChineseResize / 100.0f), transform.localScale.y * (ChineseResize / 100.0f), transform.localScale.z);
            }

            if (YChinese != -1.111111f)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, YChinese, transform.localPosition.z);
            }
        }
        else if (Application.systemLanguage == SystemLanguage.Danish)
        {
            if (DanishResize < 100.0f)
            {
                transform.localScale = new Vector3(transform.localScale.x * (DanishResize / 100.0f), transform.localScale.y * (DanishResize / 100.0f), transform.localScale.z);
            }
        }
        else if (Application.systemLanguage == SystemLanguage.Greek)
        {
            if (GreekResize < 100.0f)
            {
                transform.localScale = new Vector3(transform.localScale.x * (GreekResize / 100.0f), transform.localScale.y * (GreekResize / 100.0f), transform.localScale.z);
            }
        }
        else if (Application.systemLanguage == SystemLanguage.Finnish)
        {
            if (FinnishResize < 100.0f)
            {
                transform.localScale = new Vector3(transform.localScale.x * (FinnishResize / 100.0f), transform.localScale.y * (FinnishResize / 100.0f), transform.localScale.z);
            }
        }
        else if (Application.systemLanguage == SystemLanguage.Norwegian)
        {
            if (NorwegianResize < 100.0f)
            {
                transform.localScale = new Vector3(transform.localScale.x * (NorwegianResize / 100.0f), transform.localScale.y * (NorwegianResize / 100.0f), transform.localScale.z);
            }
        }
        else if (Application.systemLanguage == SystemLanguage.Swedish)
        {
            if (SwedishResize < 100.0f)
            {
                transform.localScale = new Vector3(transform.localScale.x * (SwedishResize / 100.0f), transform.localScale.y * (SwedishResize / 100.0f), transform.localScale.z);
            }
        }
        else if (Application.systemLanguage == SystemLanguage.Turkish)
        {
            if (TurkishnResize < 100.0f)
            {
                transform.localScale = new Vector3(transform.localScale.x * (TurkishnResize / 100.0f), transform.localScale.y * (TurkishnResize / 100.0f), transform.localScale.z);
            }
        }
        else if (Application.systemLanguage == SystemLanguage.Indonesian)
        {
            if (IndonesianResize < 100.0f)
            {
                transform.localScale = new Vector3(transform.localScale.x * (IndonesianResize / 100.0f), transform.localScale.y * (IndonesianResize / 100.0f), transform.localScale.z);
            }
        }
        else if (Application.systemLanguage == SystemLanguage.Dutch)
        {
            if (NLResize < 100.0f)
            {
                // Dutch is the last branch; any system language not matched above leaves both
                // scale and position unchanged.
                transform.localScale = new Vector3(transform.localScale.x * (NLResize / 100.0f), transform.localScale.y * (NLResize / 100.0f), transform.localScale.z);
            }
        }
        
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
