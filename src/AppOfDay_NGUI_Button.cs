/// <summary>
/// Calls AppOfTheDayU5.Instance.Clicked() when this object receives OnClick.
/// </summary>
public class AppOfDay_NGUI_Button : UnityEngine.MonoBehaviour
{
	public void OnClick()
	{
		AppOfTheDayU5.Instance.Clicked();
	}
}
