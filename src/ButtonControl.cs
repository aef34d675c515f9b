/*
 * Draws a 200-pixel button texture; isPressed is true on frames where the first touch has just
 * begun.
 */
using UnityEngine;

public class ButtonControl : Control {
	public Texture2D buttonTexture;
	public bool isPressed = false;

	protected override void Start() {
		base.Start();
		ControlRect = new Rect(0, 0, 200f, 200f);
	}

	protected override void Update() {
		base.Update();

		if (hasTouches)
		{
			if (GetTouch(0).phase == TouchPhase.Began)
			{
				isPressed = true;
			}
			else isPressed = false;
		}
		else isPressed = false;
	}

	void OnGUI() {
		GUI.DrawTexture(ControlRect, buttonTexture, ScaleMode.ScaleToFit);
	}
}
