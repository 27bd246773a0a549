// Stand-in for NGUI's UIAtlas: a sprite atlas reference; holds nothing here.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
