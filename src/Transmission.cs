/*
 * A gear-toggle button on the right screen edge that turns mouse or finger input into a
 * ButtonState, flips moveUp once per press and shows one of two textures to match. Input and
 * drawing are skipped while the time scale is zero, which freezes both the state and the frame
 * counter.
 */
using UnityEngine;

public class Transmission : Control
{
    public enum ButtonState
    {
        Normal,
        Down,
        Stay,
        Up,
    }

    public Texture2D buttonTexture1;
    public Texture2D buttonTexture2;
    public bool enableMultiTouch;
    public bool moveUp;
    public float ButtonSize;
    public float OffSet;
    public float BottomPadding;
    int releasedFrames;
    bool HovOff;

    //State of th ebutton
    public ButtonState buttonState;

    // Hides or shows the button
    public bool show = true;

    protected override void Start()
    {
        base.Start();

        float px; float py;
        float sx = Screen.height * ButtonSize;
        float sy = Screen.height * ButtonSize * 2.0f;

        // Flush right and vertically centred, twice as tall as wide. Example: height 1080 and
        // ButtonSize 0.15 give sx=162, sy=324 and py=(1080-324)/2=378.
        px = Screen.width - sx;
        py = (Screen.height - sy) / 2;
        this.ControlRect = new Rect(px, py, sx, sy);

        // Set here, so play starts on the first texture whatever the inspector holds.
        moveUp = true;
        releasedFrames = 0;
    }

    protected override void Update()
    {
        if (Time.timeScale > 0)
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
                    buttonState = Transmission.ButtonState.Down;
                    break;
                case MouseState.Up:
                    buttonState = Transmission.ButtonState.Up;
                    break;
                case MouseState.Stay:
                    buttonState = Transmission.ButtonState.Stay;
                    break;
            }

            // releasedFrames counts frames not in Stay, the Down frame included. The first Stay
            // frame after more than five such frames flips moveUp and zeroes the counter, which
            // then stays zero while held, so a long hold flips once. Example: a release lasting
            // two frames then a press gives Up, Up, Down, so the counter is 3 and that hold never
            // flips.
            if (buttonState == Transmission.ButtonState.Stay)
            {
                if (releasedFrames > 5)
                {
                    releasedFrames = 0;
                    moveUp = !moveUp;
                }
            }
            else
            {
                releasedFrames += 1;
            }
        }
    }

    private void CheckTouches()
    {
        if (hasTouches)
        {
            if (enableMultiTouch)
            {
                for (int i = 0; i < this.touches.Count; i++)
                {
                    if (touches[i].phase == TouchPhase.Began)
                        buttonState = Transmission.ButtonState.Down;
                    else
                        buttonState = Transmission.ButtonState.Stay;
                }
            }
            else
            {
                if (GetTouch(0).phase == TouchPhase.Began)
                    buttonState = Transmission.ButtonState.Down;
                else
                    buttonState = Transmission.ButtonState.Stay;


            }

        }
        else
            buttonState = Transmission.ButtonState.Up;
    }

    void OnGUI()
    {
        if (Time.timeScale > 0)
        {
            if (moveUp)
                GUI.DrawTexture(ControlRect, buttonTexture1);
            else
                GUI.DrawTexture(ControlRect, buttonTexture2);
        }

    }
}
