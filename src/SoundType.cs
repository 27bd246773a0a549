/// <summary>
/// The sounds the result panel's three stars play; indexes SoundManager.sounds.
/// </summary>
public enum SoundType
{
	Star1,
	Star2,
	Star3
}
