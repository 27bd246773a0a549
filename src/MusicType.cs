/// <summary>
/// The musics of the game; indexes SoundManager.musics.
/// </summary>
public enum MusicType
{
	Menu,
	InGame
}
