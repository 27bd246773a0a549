using UnityEngine;

/// <summary>
/// Count-down shown before shooting is allowed again; shows the whole seconds left and removes
/// the warning once, when it reaches zero.
/// </summary>
public class WarningScript : MonoBehaviour
{
	public UILabel label;

	private float endTime;

	private bool counting;

	public void init(float delay)
	{
		this.endTime = Timer.getTime() + delay;
		this.counting = true;
		this.showCount(delay);
	}

	private void Update()
	{
		if (!this.counting)
		{
			return;
		}
		float remaining = this.endTime - Timer.getTime();
		this.showCount(remaining);
		if (remaining <= 0f)
		{
			this.counting = false;
			ManagerUI.instance.removeWarningDelay();
		}
	}

	/// <summary>
	/// Rounds up, so 2.3 seconds left shows 3 and the count reads 0 only when time is up.
	/// </summary>
	private void showCount(float remaining)
	{
		this.label.text = string.Empty + Mathf.CeilToInt(Mathf.Max(remaining, 0f));
	}
}
