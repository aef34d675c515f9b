// The touch and mouse controls.
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class ControlTests
{
	/// <summary>
	/// Reads the public buttonState field by reflection; a type without that field makes GetField
	/// return null and the call throw.
	/// </summary>
	static string State (Component c) { return c.GetType().GetField("buttonState").GetValue(c).ToString(); }

	[Fact]
	public void TouchGoesToTheFirstControlHoldingIt () {
		Drive();
		PedalRight pedal = Get<PedalRight>("Camera");
		DeltaView view = Get<DeltaView>("Controls");
		// (938, 100) lies in PedalRight's rect (848, 468, 180, 252), checked below, with y counted
		// from the screen bottom: 938 is between 848 and 1028, and 720 - 100 = 620 is between 468
		// and 720.
		Run("touch 938 100", "frames 1");
		Assert.True(pedal.hasTouches);
		Assert.False(view.hasTouches);
		Run("touch 640 400 1", "frames 1");
		Assert.True(view.hasTouches);
		Run("release", "release 1", "frames 1");
		Assert.False(pedal.hasTouches || view.hasTouches);
		PedalLeft left = Get<PedalLeft>("Camera");
		// (740, 72) lies in PedalLeft's rect (668, 576, 144, 144), as 720 - 72 = 648; moving away
		// to (10, 10) gives Out.
		string[] steps = { "mouse 740 72", "mouse 740 72 down", "mouse 740 72", "mouse 740 72 up", "mouse 10 10" };
		Control.MouseState[] states = { Control.MouseState.Hover, Control.MouseState.Down, Control.MouseState.Stay, Control.MouseState.Up, Control.MouseState.Out };
		for (int i = 0; i < steps.Length; i++) {
			Run(steps[i], "frames 1");
			Assert.Equal(states[i], left.mouseState);
		}
	}

	[Fact]
	public void ComparerPutsControlsBeforeWorldThenHigherPriority () {
		Start();
		Control.ControlComparer order = new Control.ControlComparer();
		System.Func<Control.ControlState, Control.Priority, Control> make = (state, priority) => {
			Control c = new GameObject("c").AddComponent<Control>();
			c.state = state;
			c.priority = priority;
			return c;
		};
		// State outranks priority: a Low Control sorts before a High World one, and within one
		// state the higher priority sorts first.
		Control low = make(Control.ControlState.Control, Control.Priority.Low), middle = make(Control.ControlState.Control, Control.Priority.Middle);
		Control high = make(Control.ControlState.Control, Control.Priority.High), world = make(Control.ControlState.World, Control.Priority.High);
		Control worldLow = make(Control.ControlState.World, Control.Priority.Low);
		Assert.Equal(-1, order.Compare(low, world));
		Assert.Equal(1, order.Compare(world, low));
		Assert.Equal(-1, order.Compare(high, middle));
		Assert.Equal(1, order.Compare(low, middle));
		Assert.Equal(0, order.Compare(middle, middle));
		Assert.Equal(-1, order.Compare(world, worldLow));
	}

	[Fact]
	public void ButtonsFollowTheirTouches () {
		Drive();
		ButtonControl button = Get<ButtonControl>("Controls");
		RepeatButtonControl repeat = Get<RepeatButtonControl>("Controls");
		SmartButton smart = Get<SmartButton>("Controls");
		Run("touch 100 620", "frames 1", "release", "frames 1");
		Assert.False(button.isPressed);
		// ButtonControl reports isPressed only on the frame the touch begins, while
		// RepeatButtonControl stays pressed for as long as it is held.
		Run("touch 100 620", "touch 295 645 1", "touch 465 645 2", "frames 1");
		Assert.True(button.isPressed && repeat.isPressed);
		Assert.Equal("Down", State(smart));
		Run("frames 1");
		Assert.False(button.isPressed);
		Assert.True(repeat.isPressed);
		Assert.Equal("Stay", State(smart));
		Run("release", "release 1", "release 2", "frames 1");
		Assert.False(repeat.isPressed);
		Assert.Equal("Up", State(smart));
		Component[] pedals = { Get<PLeft>("Camera"), Get<PRight>("Camera"), Get<PedalLeft>("Camera"), Get<PedalRight>("Camera") };
		Rect[] rects = { new Rect(1028, 648, 72, 72), new Rect(1136, 648, 72, 72), new Rect(668, 576, 144, 144), new Rect(848, 468, 180, 252) };
		for (int i = 0; i < 4; i++) {
			Rect r = ((Control)pedals[i]).ControlRect;
			Assert.Equal(rects[i], r);
			// The point is 10 pixels in from the rect's left and lower edges, with y counted from
			// the screen bottom: (1038, 10) for the first pedal, as 730 - 648 - 72 = 10.
			Run("touch " + (r.x + 10) + " " + (730 - r.y - r.height), "frames 1");
			Assert.Equal("Down", State(pedals[i]));
			Run("frames 1");
			Assert.Equal("Stay", State(pedals[i]));
			Run("release", "frames 1");
			Assert.Equal("Up", State(pedals[i]));
		}
	}

	[Fact]
	public void TransmissionTogglesOnEachPress () {
		Drive();
		Transmission gear = Get<Transmission>("Camera");
		Run("frames 6", "touch 1226 360", "frames 2");
		Assert.False(gear.moveUp);
		Assert.Contains(Host.drawn, d => d.content == "gearReverse");
		// Twenty more frames with the touch still held change nothing, so the gear toggles once
		// per press, not once per frame held.
		Run("frames 20");
		Assert.False(gear.moveUp);
		Run("release", "frames 8", "touch 1226 360", "frames 2");
		Assert.True(gear.moveUp);
		Assert.Contains(Host.drawn, d => d.content == "gearDrive");
	}

	[Fact]
	public void WheelTurnsWithinItsLimitAndComesBack () {
		Drive();
		WheelControl wheel = Get<WheelControl>("Camera");
		// A 20-pixel drag gives 20 degrees; dragging on to 220 pixels from the start stops at the
		// 90-degree limit.
		Run("touch 1172 680", "frames 1", "touch 1192 680", "frames 1");
		Assert.Equal(20, wheel.Angle);
		Run("touch 1392 680", "frames 1");
		Assert.Equal(90, wheel.Angle);
		Assert.Contains(Host.drawn, d => d.content == "wheel" && d.angle == 90);
		Run("release", "frames 2");
		Assert.InRange(wheel.Angle, 1, 85);
		Run("frames 200");
		Near(0, wheel.Angle);
		// A positive Mouse X turns the wheel opposite to a rightward touch drag, and with the axis
		// back at 0 and the button still down, the angle stays at -20.
		Run("mouse 1100 560 down", "axis Mouse X 2", "frames 3");
		Near(-20, wheel.Angle);
		Run("axis Mouse X 0", "frames 3");
		Near(-20, wheel.Angle);
	}

	[Fact]
	public void JoystickGivesTheClampedOffset () {
		Drive();
		JoystickControl joy = Get<JoystickControl>("Controls");
		Run("touch 164 360", "frames 1");
		Assert.Equal(new Vector2(0.5f, 0), joy.joyPosition);
		Run("touch 400 100", "frames 1");
		// Each axis saturates separately, so (1, -1) is not scaled back to unit length.
		Assert.Equal(new Vector2(1, -1), joy.joyPosition);
		Run("release", "frames 1");
		Assert.Equal(Vector2.zero, joy.joyPosition);
	}

	[Fact]
	public void DeltaViewGivesTheDragPerFrame () {
		Drive();
		DeltaView view = Get<DeltaView>("Controls");
		Run("touch 640 400", "frames 1", "touch 650 390", "frames 1");
		// A move of +10 in x and -10 in touch y gives (10, 10), so the vertical sign is reversed;
		// a frame without movement gives zero again.
		Assert.Equal(new Vector2(10, 10), view.delta);
		Run("frames 1");
		Assert.Equal(Vector2.zero, view.delta);
	}

	[Fact]
	public void OrbitViewTurnsRoundTheTaxiWithPitchClamped () {
		Drive();
		Run("click ViewCamera SetActive true", "frames 1", "touch 640 400", "frames 1", "touch 650 400", "frames 1");
		Transform view = Find("ViewCamera").transform, car = Find("car4").transform;
		// With ViewCamera active the drag goes to it, not to DeltaView; 10 pixels across turn it 2
		// degrees.
		Assert.False(Get<DeltaView>("Controls").hasTouches);
		Near(2, view.eulerAngles.y);
		Assert.Equal(view.rotation * new Vector3(0, 0, -10) + car.position, view.position);
		Run("touch 650 550", "frames 1");
		// eulerAngles runs from 0 to 360, so 340 is a pitch of -20; the drag to y = 0 stops at 80.
		Near(340, view.eulerAngles.x);
		Run("touch 650 0", "frames 1");
		Near(80, view.eulerAngles.x);
	}

	[Fact]
	public void SlidersTakeTheClampedValueUnderTheDraggingMouse () {
		Drive();
		Slider[] sliders = Host.Components(Find("Controls")).OfType<Slider>().ToArray();
		Run("mouse 710 680 down", "frames 1");
		Assert.Equal(5, sliders[0].value);
		Run("mouse 900 680", "frames 1");
		Assert.Equal(10, sliders[0].value);
		// A drag begun at (860, 600) and moved onto the first slider leaves that slider at 10: a
		// slider follows only a press that started on it.
		Run("mouse 900 680 up", "mouse 860 600 down", "frames 1", "mouse 710 680", "frames 1");
		Assert.Equal(10, sliders[0].value);
		Run("mouse 900 600 up", "mouse 900 600 down", "frames 1");
		Assert.Equal(5, sliders[1].value);
	}
}
