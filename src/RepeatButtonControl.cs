/*
 * Draws a button texture; isPressed follows hasTouches every frame, so it stays true while held.
 */
using UnityEngine;

public class RepeatButtonControl : Control {
	public Texture2D buttonTexture;
	public bool isPressed = false;

	protected override void Update() {
		base.Update();

		isPressed = hasTouches;
	}

	void OnGUI() {
		GUI.DrawTexture(ControlRect, buttonTexture, ScaleMode.ScaleToFit);
	}
}
