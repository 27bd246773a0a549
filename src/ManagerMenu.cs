using UnityEngine;

/// <summary>
/// The Menu scene's manager. Its presence tells the game it was entered from the menu.
/// </summary>
public class ManagerMenu : MonoBehaviour
{
	public enum enumPanelToDisplay
	{
		Home,
		ChallengePacks,
		Scores
	}

	public static ManagerMenu instance;

	public ManagerMenu.enumPanelToDisplay PanelToDisplay;

	private void Start()
	{
		ManagerMenu.instance = this;
		ManagerVars.fromMenu = true;
	}
}
