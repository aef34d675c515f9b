/*
 * Turns the Control base's mouse state and touch data into a button state each frame, for the
 * steering button nearest the right screen edge. Start sizes and places ControlRect from screen
 * height. Update copies Down, Up and Stay directly and, on Out or Hover, falls back to the touch
 * list. OnGUI draws the button only while timeScale is above 0.
 */
using UnityEngine;

public class PRight : Control {
	public enum ButtonState{
		Normal,
		Down,
		Stay,
		Up
		
	}
	public Texture2D buttonTexture;
	public bool enableMultiTouch = false;
	public float ButtonSize;
	public float OffSet;
	public float BottomPadding;
	public ButtonState buttonState;
	public bool show = true;
	protected override void Start(){
		base.Start();
		
		float x, y;
		float width = Screen.height*ButtonSize;
		float height = Screen.height*ButtonSize;
		// Uses one width plus a margin of 0.1 screen heights from the right edge; at height 1080
		// and ButtonSize 0.2, x = Screen.width - 216 - 108.
		x = Screen.width-width-Screen.height*0.1f;
		y = Screen.height-height-Screen.height*BottomPadding;
		ControlRect = new Rect(x, y, width, height);
	}
	protected override void Update() {
		base.Update();
		switch(mouseState) {
		case MouseState.Out:
			CheckTouches();
			break;

		case MouseState.Hover:
			CheckTouches();
			break;
		
		case MouseState.Down:
			buttonState = ButtonState.Down;
			break;

		case MouseState.Up:
			buttonState = ButtonState.Up;
			break;
		
		case MouseState.Stay:
			buttonState = ButtonState.Stay;
			break;
		}
	}
	void CheckTouches() {
		if(hasTouches) {
			if(enableMultiTouch) {
				
				// With multitouch, the last touch in the list decides the state.
				for(int i=0; i<touches.Count; i++) {
					if(touches[i].phase == TouchPhase.Began) {
						buttonState = ButtonState.Down;
					}
					else {
						buttonState = ButtonState.Stay;
					}
				}
			}
			else {
				
				if(GetTouch(0).phase == TouchPhase.Began) {
					buttonState = ButtonState.Down;
				}
				else {
					buttonState = ButtonState.Stay;
				}
			}
		}
		else {
			// With no touches, Up is set on every frame, not just once.
			buttonState = ButtonState.Up;
		}
	}
		
	void OnGUI() {
		if(Time.timeScale > 0){
			
			GUI.DrawTexture(ControlRect, buttonTexture, ScaleMode.StretchToFill);
			
		}	
	}
}
