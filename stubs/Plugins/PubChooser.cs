// Stand-in for the plugin's ad chooser: only its device kind enum is used by the game.
public class PubChooser
{
	public enum DeviceType { PHONE, TABLET }
}
