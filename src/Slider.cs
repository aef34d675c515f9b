///
/// A horizontal or vertical slider form
///
using UnityEngine;

public class Slider : Control
{
    public enum Orientation
    {
        Vertical,
        Horizontal
    }

    public float value;
    public float minValue;
    public float maxValue;
    public Orientation orientation;

    public GUIStyle sliderStyle;
    public GUIStyle thumbStyle;

    /// <summary>
    /// IMGUI handles the drag itself and returns the updated value on each pass, so writing it back
    /// keeps it between frames; the touch lists inherited from Control are not read here.
    /// </summary>
    void OnGUI()
    {
        if (orientation == Orientation.Horizontal)
            value = GUI.HorizontalSlider(ControlRect, value, minValue, maxValue, sliderStyle, thumbStyle);
        else if (orientation == Orientation.Vertical)
            value = GUI.VerticalSlider(ControlRect, value, minValue, maxValue, sliderStyle, thumbStyle);
    }
}
