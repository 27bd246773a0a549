/*
 * Animates a floating points label. init places and scales it. Each frame it fades alpha toward
 * 0.5, shrinks toward 0.15 and drifts up. Once alpha is 1 or less, it also homes in on ManagerUI's
 * score position, speeding up as it goes, until within 0.5 units.
 */
using UnityEngine;

public class HudPointsCurve : MonoBehaviour
{
	private UILabel label;

	public float speed;

	private float scale;

	private float alpha;

	public Color color;

	private Vector3 to;

	private void Start()
	{
	}

	public void init(float s, float x, float y, string text)
	{
		this.to = ManagerUI.instance.positionScore;
		this.label = base.GetComponent<UILabel>();
		this.speed = 1f;
		// Starting above 1 delays the homing by 0.3 s at a fade rate of 1 per second.
		this.alpha = 1.3f;
		this.label.alpha = this.alpha;
		this.scale = s * 1.1f;
		base.transform.localScale = new Vector3(this.scale, this.scale, base.transform.localScale.z);
		this.color = new Color(1f, 1f, 1f, 1f);
		base.transform.localPosition = new Vector3(x, y, 0f);
		this.label.color = this.color;
		this.label.depth = 0;
	}

	private void Update()
	{
		float diffX = base.transform.position.x - this.to.x;
		float diffY = base.transform.position.y - this.to.y;
		// Distance is measured in world space, but the upward drift is applied in local space.
		float distance = Mathf.Sqrt(diffX * diffX + diffY * diffY);
		if (this.alpha > 0.5f)
		{
			this.alpha -= 1f * Time.deltaTime;
			if (this.alpha < 0.5f)
			{
				this.alpha = 0.5f;
			}
			this.label.alpha = this.alpha;
		}
		if (this.scale > 0.15f)
		{
			this.scale -= 0.4f * Time.deltaTime;
			if (this.scale < 0.15f)
			{
				this.scale = 0.15f;
			}
			base.transform.localScale = new Vector3(this.scale, this.scale, base.transform.localScale.z);
		}
		if (distance > 0.5f)
		{
			if (this.alpha <= 1f)
			{
				float angle = Mathf.Atan2(base.transform.position.y - this.to.y, base.transform.position.x - this.to.x);
				// angle points from the target to the label, so the negative step moves it toward
				// the target. With speed 1 and dt 0.02, the step is 0.0012 - 0.02 = -0.0188.
				float x = base.transform.position.x + Mathf.Cos(angle) * (6f * Time.deltaTime * Time.deltaTime / 2f - this.speed * Time.deltaTime);
				float y = base.transform.position.y + Mathf.Sin(angle) * (6f * Time.deltaTime * Time.deltaTime / 2f - this.speed * Time.deltaTime);
				this.speed += 7f * Time.deltaTime;
				base.transform.position = new Vector3(x, y, base.transform.position.z);
			}
			float y2 = base.transform.localPosition.y + 1f * Time.deltaTime;
			base.transform.localPosition = new Vector3(base.transform.localPosition.x, y2, base.transform.localPosition.z);
		}
	}
}
