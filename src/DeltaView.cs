/*
 * Reports per-frame drag over the whole screen: mouse axes in the editor, otherwise the first
 * touch's delta scaled by sense.
 */
using UnityEngine;

public class DeltaView : Control {
	public float sense;
	public Vector2 delta;

	protected override void Start() {
		base.Start();
		ControlRect = new Rect(0, 0, Screen.width, Screen.height);
	}

	protected override void Update() {
		base.Update();

		if (Application.isEditor)
		{
			delta = new Vector2(Input.GetAxis("Mouse X"), -Input.GetAxis("Mouse Y"));
			return;
		}
		if (touchCount > 0)
		{
			Touch touch = GetTouch(0);
			// Y is negated, so dragging up gives a negative delta.y.
			delta = new Vector2(touch.deltaPosition.x*sense, -touch.deltaPosition.y*sense);
		}
		else
		{
			delta = Vector2.zero;
		}
	}
}
