using UnityEngine;
using System.Collections.Generic;

public class TouchController : MonoBehaviour
{
    // Touch controller singleton reference
    public static TouchController Instance;

    // Controls registered on this touch input manager
    private List<Control> controls;

    // We use a light cached version of the screep hegiht for proc
    // issues
    private int screenHeight;

    #region MonoBehaviour callbacks

    private void Awake()
    {
        // We asignt his instance as the singleton instance which
        // will be related to the rest of the controls
        TouchController.Instance = this;

        this.screenHeight = Screen.height;
        this.controls = new List<Control>();
    }


    private void Update()
    {
        // We process the touches via the update callack we may do this
        // for processing tho
        for (int i = 0; i < Input.touchCount; i++)
        {
            switch (Input.touches[i].phase)
            {
                case TouchPhase.Began:
                    AddTouch(Input.touches[i]);
                    break;
                case TouchPhase.Canceled:
                    RemoveTouch(Input.touches[i]);
                    break;
                case TouchPhase.Ended:
                    RemoveTouch(Input.touches[i]);
                    break;
            
            }
        }
    }

    #endregion

    /// <summary>
    /// Registers a new control into this dispatcher
    /// </summary>
    /// <param name="control"></param>
    public void AddControl(Control control)
    {
        this.controls.Add(control);
        this.controls.Sort(new Control.ControlComparer());
    }

    /// Processes the addition of a new touch finger component, this
    /// is equivalent to mouse down
    private void AddTouch(Touch touch)
    {
        Vector2 v = new Vector2(touch.position.x, this.screenHeight - touch.position.y);
        // We iterate through all the controls checking for a conflict
        for (int i = 0; i < this.controls.Count; i++)
        {
            if (this.controls[i].ControlRect.Contains(v))
            {
                this.controls[i].AddFinger(touch.fingerId);
                break;
            }
        }
    }

    // Processes the finger remove, i could be necesary as an example 
    // when you get off the dragging controls
    private void RemoveTouch(Touch touch)
    {
        for (int i = 0; i < this.controls.Count; i++)
        {
            this.controls[i].RemoveFinger(touch.fingerId);
        }
    }
}
