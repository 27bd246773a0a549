// Stand-in for NGUI's UIButton: a plain state holder for whether the button can be pressed.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}
