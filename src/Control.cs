using UnityEngine;
using System.Collections.Generic;

public class Control : MonoBehaviour
{
    //The available control state for a given control
    public enum ControlState
    {
        Control,
        World,
    }

    #region touch related properties

    //Mouse state related to this control we do not care for the rest
    public enum MouseState
    {
        Out,
        Hover,
        Down,
        Stay,
        Up,
    }

    #endregion

    #region Control Priority

    // We have three priorities for the 
    // control we do count on this values
    public enum Priority
    {
        Low,
        Middle,
        High,
    }
    #endregion
    public ControlState state;
    public Priority priority;
    public MouseState mouseState;

    // Finger ids assigned to this control by the touch dispatcher.
    // We will use these fingers as a reference to check the
    // finger we want to update right now
    private List<int> fingers;

    //Cached screne size
    private int screenHeight = Screen.height;

    // We create are rect as a property
    public Rect ControlRect
    {
        get;
        set;
    }



    #region MonoBehaviour callbacks
    protected virtual void Awake()
    {
        // In here we create the fingers list
        this.fingers = new List<int>();
        this.touches = new List<UnityEngine.Touch>();
    }

    protected virtual void Start()
    {
        // We also have to notify the dispatcher
        // about the instantiation of this control
        TouchController.Instance.AddControl(this);
    }

    protected virtual void Update()
    {
        this.UpdateTouches();
        this.UpdateMouse();
    }

    #endregion


    private void UpdateMouse()
    {
        Vector2 vc = new Vector2(Input.mousePosition.x, screenHeight - Input.mousePosition.y);
        if (this.ControlRect.Contains(vc))
        {
            if (Input.GetMouseButtonDown(0))
                mouseState = MouseState.Down;
            else
                if (Input.GetMouseButtonUp(0))
                    mouseState = MouseState.Up;
                else
                    if (Input.GetMouseButton(0))
                        mouseState = MouseState.Stay;
                    else
                        mouseState = MouseState.Hover;
        }
        else
        {
            mouseState = MouseState.Out;
        }
    }

    #region Touches related code

    // Are touches reference, more like an binding 
    protected List<Touch> touches
    {
        get;
        set;
    }

    // We update the touches by clearing the list
    // and instead retrieving new touches updates
    private void UpdateTouches()
    {
        this.touches.Clear();

        for (int i = 0; i < this.fingers.Count; i++)
        {
            Touch t;
            if (this.FindTouch(fingers[i], out t))
            {
                this.touches.Add(t);
            }
        }
    }

    // Checks whether there is an touch object 
    // active on the touch manager
    private bool FindTouch(int fingerId, out Touch touch)
    {

        for (int i = 0; i < Input.touchCount; i++)
        {
            if (Input.touches[i].fingerId == fingerId)
            {
                touch = Input.touches[i];

                //We do break here because we already have
                //out touch object
                return true;
            }
        }

        // we assing the touch even tho it is a blank one
        touch = new Touch();
        return false;
    }

    // Amount of touches for this control
    protected int touchCount
    {
        get
        {
            return this.touches.Count;
        }
    }

    // Does this control have active touches
    public bool hasTouches
    {
        get
        {
            return this.touchCount > 0;
        }
    }

    // Gets a touch from the list of active touches "It does not wraps the fingers list", fro the control
    protected Touch GetTouch(int i)
    {
        return this.touches[i];
    }



    // Configures the control relative position
    protected Vector2 GetTouchPosition(int i)
    {
        return new Vector2(this.touches[i].position.x, screenHeight - this.touches[i].position.y);
    }

    protected Vector2 GetRelativeTouchPosition(int i)
    {

        Vector2 result = this.GetTouchPosition(i);

        // We calculate left to right position
        float px = (result.x - (ControlRect.center.x - (ControlRect.width / 2))) / ControlRect.width;

        // We calculate top to bottom position
        float py = (result.y - (ControlRect.center.y - (ControlRect.height / 2))) / ControlRect.height;

        // We build our new relative position and assing it
        return new Vector2(px, py);

    }
    // Registers a new finger for this control , usually this comes from the touch manager
    public void AddFinger(int fingerId)
    {
        this.fingers.Add(fingerId);
    }

    public void RemoveFinger(int fingerId)
    {
        this.fingers.Remove(fingerId);
    }

    // This is an quick hax to get touch inputs to work properly
    // this does place controls in a given priorty in order 
    // to check if the touch should or not be executed for the given
    // controls 
    public class ControlComparer : IComparer<Control>
    {
        public int Compare(Control x, Control y)
        {
            if (x.state == ControlState.Control && y.state == ControlState.Control)
            {
                return CheckPriority(x.priority, y.priority);
            }
            else
            {
                if (x.state == ControlState.Control && y.state == ControlState.World)
                {
                    return -1;
                }
                else
                {
                    if (x.state == ControlState.World && y.state == ControlState.Control)
                    {
                        return 1;
                    }
                    else
                    {
                        if (x.state == ControlState.World && y.state == ControlState.World)
                        {
                            return CheckPriority(x.priority, y.priority);
                        }
                        else
                        {
                            return 1;
                        }
                    }
                }
            }
        }

        // This make a comparison between all the properties
        private int CheckPriority(Priority pr1, Priority pr2)
        {
            int v1;
            int v2;


            // We check and initialize the values
            if (pr1 == Priority.High)
            {
                v1 = 2;
            }
            else
            {
                if (pr1 == Priority.Middle)
                {
                    v1 = 1;
                }
                else
                {
                    v1 = 0;
                }
            }


            // We check and initialize the values
            if (pr2 == Priority.High)
            {
                v2 = 2;
            }
            else
            {
                if (pr2 == Priority.Middle)
                {
                    v2 = 1;
                }
                else
                {
                    v2 = 0;
                }
            }

            // We chect for the values 
            if (v1 < v2)
            {
                return 1;
            }
            else
            {
                if (v1 == v2)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
        }
    }

    #endregion
}
