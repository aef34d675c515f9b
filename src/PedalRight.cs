/*
 * A taller on-screen pedal that registers with the touch dispatcher, sits flush with the bottom
 * edge near the right side, and each frame turns mouse or finger input into a ButtonState for
 * other code to poll. A mouse press over the rect takes precedence; fingers are consulted only
 * while the mouse is out or hovering.
 */
using UnityEngine;

public class PedalRight : Control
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
    public float ButtonSize;
    public float OffSet;
    public float BottomPadding;

    //State of th ebutton
    public ButtonState buttonState;

    // Hides or shows the button
    public bool show = true;

    protected override void Start()
    {
        base.Start();
        float px; float py;
        // Width is 1.25 and height 1.75 times the screen-height fraction. Example: height 1080 and
        // ButtonSize 0.2 give sx=270 and sy=378, so py=1080-378=702 and the rect touches the
        // bottom edge.
        float sx = Screen.height * ButtonSize * 1.25f;
        float sy = Screen.height * ButtonSize * 1.75f;

        px = Screen.width - (Screen.height * OffSet) - sx;
        py = Screen.height - sy;
        this.ControlRect = new Rect(px, py, sx, sy);

    }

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
                buttonState = PedalRight.ButtonState.Down;
                break;
            case MouseState.Up:
                buttonState = PedalRight.ButtonState.Up;
                break;
            case MouseState.Stay:
                buttonState = PedalRight.ButtonState.Stay;
                break;
        }

    }

    /// <summary>
    /// Fingers arrive from TouchController through base.Update. With multi-touch the last touch
    /// wins, and no touches sets Up.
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
                        buttonState = PedalRight.ButtonState.Down;
                    else
                        buttonState = PedalRight.ButtonState.Stay;
                }
            }
            else
            {
                if (GetTouch(0).phase == TouchPhase.Began)
                    buttonState = PedalRight.ButtonState.Down;
                else
                    buttonState = PedalRight.ButtonState.Stay;


            }

        }
        else
            buttonState = PedalRight.ButtonState.Up;
    }

    void OnGUI()
    {
        // Hidden whenever the time scale is anything but exactly 1.
        if (Time.timeScale == 1)
            GUI.DrawTexture(ControlRect, buttonTexture, ScaleMode.StretchToFill);
    }
}
