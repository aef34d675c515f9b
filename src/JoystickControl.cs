/*
 * Turns the first touch's offset from an on-screen pad centre into a position clamped to −1..1 per
 * axis.
 */
using UnityEngine;

public class JoystickControl : Control {
	public Texture2D joyTexture;
	public Vector2 joyCenter;
	public float radius;

	public Vector2 joyPosition;

	Vector2 jCenter;
	float rad;

	protected override void Start() {
		base.Start();

		float scw = Screen.width;
		float sch = Screen.height;

		// joyCenter is a screen fraction with y from the top, converted to bottom-up pixels; rad
		// uses the shorter screen side.
		jCenter = new Vector2(scw*joyCenter.x, sch - sch*joyCenter.y);
		rad = (sch < scw) ? sch*radius : scw*radius;
		ControlRect = new Rect(jCenter.x-rad, sch - jCenter.y - rad, 2*rad, 2*rad);
	}

	protected override void Update() {
		base.Update();
	
		if (Application.isEditor)
		{
			joyPosition = new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
			return;
		}
		if (touchCount > 0)
		{
			Touch touch = GetTouch(0);

			// Offset in units of rad, e.g. 50 pixels right with rad 100 gives 0.5.
			float x = (touch.position.x - jCenter.x)/(rad*0.01f)*0.01f;
			float y = (touch.position.y - jCenter.y)/(rad*0.01f)*0.01f;

			x = Mathf.Clamp(x, -1f, 1f);
			y = Mathf.Clamp(y, -1f, 1f);

			joyPosition = new Vector2(x, y);
		}
		else joyPosition = Vector2.zero;
	}

	void OnGUI() {
		GUI.DrawTexture(ControlRect, joyTexture);
	}
}
