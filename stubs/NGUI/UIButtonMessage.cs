// Stand-in for NGUI's UIButtonMessage: on click, sends a named message to a target GameObject.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	/// <summary>Receiver of the message; its own GameObject when null.</summary>
	public GameObject target;

	public string functionName;

	/// <summary>Panel the button scrolls with (only stored here).</summary>
	public UIPanel draggablePanel;

	/// <summary>Sends functionName to the target, with this button's GameObject as the argument.</summary>
	public void OnClick()
	{
		if (string.IsNullOrEmpty(this.functionName))
		{
			return;
		}
		GameObject receiver = this.target != null ? this.target : this.gameObject;
		receiver.SendMessage(this.functionName, this.gameObject);
	}
}
