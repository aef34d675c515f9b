/*
 * A generic textured button that registers with the touch dispatcher and each frame turns mouse or
 * finger input into a ButtonState for other code to poll. It never sets ControlRect, so hit
 * testing and drawing use whatever rect is assigned from outside. A mouse press over the rect
 * takes precedence; assigned fingers decide only while the mouse is out or hovering.
 */
using UnityEngine;

public class SmartButton : Control
{
    public enum ButtonState
    {
        Normal,
        Down,
        Stay,
        Up,
    }

    public Texture2D buttonTexture;
    public bool enableMultiTouch;

    //State of th ebutton
    public ButtonState buttonState;

    protected override void Update()
    {
        base.Update();
        switch (mouseState)
        {
            case MouseState.Out:
                CheckTouches();
                break;
            case MouseState.Hover:
                CheckTouches();
                break;
            case MouseState.Down:
                buttonState = SmartButton.ButtonState.Down;
                break;
            case MouseState.Up:
                buttonState = SmartButton.ButtonState.Up;
                break;
            case MouseState.Stay:
                buttonState = SmartButton.ButtonState.Stay;
                break;
        }

    }

    /// <summary>
    /// With multi-touch the last listed touch sets the state; without it only the first counts. No
    /// fingers yields Up.
    /// </summary>
    private void CheckTouches()
    {
        if (hasTouches)
        {
            if (enableMultiTouch)
            {
                for (int i = 0; i < this.touches.Count; i++)
                {
                    if (touches[i].phase == TouchPhase.Began)
                        buttonState = SmartButton.ButtonState.Down;
                    else
                        buttonState = SmartButton.ButtonState.Stay;
                }
            }
            else
            {
                if (GetTouch(0).phase == TouchPhase.Began)
                    buttonState = SmartButton.ButtonState.Down;
                else
                    buttonState = SmartButton.ButtonState.Stay;
                
                
            }

        }
        else
            buttonState = SmartButton.ButtonState.Up;
    }

    /// <summary>
    /// Unlike the pedals, drawn at any time scale.
    /// </summary>
    void OnGUI()
    {
        GUI.DrawTexture(ControlRect, buttonTexture, ScaleMode.StretchToFill);
    }
}
