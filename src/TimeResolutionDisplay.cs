/*
 * Draws two immediate-mode labels on each GUI pass: the pack's three-star time next to the game
 * duration, and the two-star time.
 */
using UnityEngine;

public class TimeResolutionDisplay : MonoBehaviour {
	public GUIStyle textStyle;
	
	void Start () {
	}
	
	void Update () {
	}
	
	void OnGUI()
	{
		GUI.Label(new Rect(350,250,100,30),string.Empty+PackManager.instance.resolutionTime3Stars+"--"+GameManager.instance.gameDuration,textStyle);
		GUI.Label(new Rect(350,350,100,30),string.Empty+PackManager.instance.resolutionTime2Stars,textStyle);
	}
}
