using UnityEngine;

public class WheelControl : Control
{
    public float maxAngle;
    public float wheelSize;
    public float BottomPadding;
    private float angle;
    public Texture wheelTexture;

    // Hides or shows the button
    public bool show = true;
	
	protected override void Start () {
        base.Start();
        float px; float py;
        float sx = Screen.height * wheelSize;
        float sy = Screen.height * wheelSize;


        px = Screen.width - sx;      
        py = Screen.height - sy - (Screen.height * BottomPadding);
        this.ControlRect = new Rect(px, py, sx, sy);
	}

    public float Angle
    {
        get
        {
            return this.angle;
        }
        set
        {
            this.angle = Mathf.Clamp(value, -this.maxAngle, this.maxAngle);
        }
    }

    protected override void Update()
    {
        if (Time.timeScale > 0)
        {
            base.Update();
            Vector2 pos = Vector2.zero;
            Vector2 delta = Vector2.zero;

            if (mouseState == MouseState.Stay)
            {
                // We analyze the mouse position here
                pos = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);

                // We use the deltas here
                delta = new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"));
                delta *= 5;
                this.UpdateWheel(pos, delta);
            }
            else
            {
                if (hasTouches)
                {
                    Touch t = GetTouch(0);

                    // We analyze the touch informaiton here
                    pos = new Vector2(t.position.x, Screen.height - t.position.y);

                    // We use the deltas here
                    delta = new Vector2(t.deltaPosition.x, t.deltaPosition.y);
                    this.UpdateWheel(pos, delta);
                }
                else
                {
                    this.Angle = Mathf.Lerp(this.Angle, 0, Time.smoothDeltaTime * 3);
                }
            }
            
        }
    }

    private void UpdateWheel(Vector2 position, Vector2 delta)
    {
        // Check whether we are at the top or the bottom 
        // of the wheel
        if (position.y>this.ControlRect.center.y)
        {
			this.Angle -= delta.x;
        }
        else
        {
            this.Angle += delta.x;
        }
        

        // Check whether we are placed at the left 
        // or right side of the wheel
        if (position.x < this.ControlRect.center.x)
        {
			this.Angle += delta.y;
        }
        else
        {
            this.Angle -= delta.y;
        }
    }

    void OnGUI()
    {
        if (Time.timeScale > 0)
        {
            // We cache the current GUI matrix
            Matrix4x4 cache = GUI.matrix;

            // We rotate the texture based on the angle
            GUIUtility.RotateAroundPivot(this.Angle, this.ControlRect.center);

            // We draw the wheel texture
            GUI.DrawTexture(ControlRect, wheelTexture);

            // Restore the matrix once the wheel is drawn
            GUI.matrix = cache;
        }
    }
}
