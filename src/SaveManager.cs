using UnityEngine;

/// <summary>
/// Holds the player's settings; the sound switch is read from PlayerPrefs "sound" (1 = on, the
/// default).
/// </summary>
public class SaveManager : MonoBehaviour
{
	public static SaveManager instance;

	public bool sound = true;

	private void Awake()
	{
		SaveManager.instance = this;
		this.sound = (PlayerPrefs.GetInt("sound", 1) == 1);
	}
}
