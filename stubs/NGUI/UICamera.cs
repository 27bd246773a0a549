// Stand-in for NGUI's UICamera: the camera that sends input events to widgets; does nothing here.
using UnityEngine;

public class UICamera : MonoBehaviour
{
}
