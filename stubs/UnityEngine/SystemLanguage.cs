// Stand-in for Unity's SystemLanguage: the languages the game names.
namespace UnityEngine
{
	public enum SystemLanguage
	{
		Chinese,
		Czech,
		Danish,
		Dutch,
		English,
		Finnish,
		French,
		German,
		Greek,
		Indonesian,
		Italian,
		Japanese,
		Korean,
		Norwegian,
		Portuguese,
		Russian,
		Spanish,
		Swedish,
		Turkish
	}
}
