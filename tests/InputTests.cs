/*
 * Checks how InputManager maps logical button and axis names to the raw joystick buttons and
 * numbered axes of the detected pad. SetPad picks a mapping from the platform and the joystick
 * names the input reports. The tests set raw buttons and axes and read them back by logical name.
 * Analog d-pad and trigger axes act as buttons, with pressed and released edges tracked from one
 * frame to the next.
 */
using UnityEngine;
using Xunit;

public class InputTests : SceneTest
{
	[Fact]
	public void SetPadTakesThePlatformDefaultThenTheConnectedPad()
	{
		Application.platform = RuntimePlatform.WindowsPlayer;
		// With no joystick connected, SetPad returns false but still sets the platform's default
		// pad name; an unrecognised joystick returns true and keeps that name.
		Assert.False(InputManager.SetPad());
		Assert.Equal("XBox", InputManager.gamePadName);
		Input.joystickNames = new[] { "Generic USB Joystick" };
		Assert.True(InputManager.SetPad());
		Assert.Equal("XBox", InputManager.gamePadName);

		Input.joystickNames = new[] { "Sony PLAYSTATION(R)3 Controller" };
		Assert.True(InputManager.SetPad());
		Input.buttons.Add("joystick button 14");
		Input.buttonsDown.Add("joystick button 15");
		Input.buttonsUp.Add("joystick button 7");
		// The stick's Y is read inverted, so a raw 0.5 comes back as -0.5.
		Input.axes["Y axis"] = 0.5f;
		Assert.True(InputManager.GetButton("A", 0) && InputManager.GetButtonDown("X", 0) && InputManager.GetButtonUp("DPL", 0));
		// An unknown logical name reads as not pressed rather than failing.
		Assert.False(InputManager.GetButton("B", 0) || InputManager.GetButtonDown("A", 0) || InputManager.GetButton("Unknown", 0));
		Assert.Equal(-0.5f, InputManager.GetAxis("LY", 0));
		Input.buttons.Clear();
	}

	[Fact]
	public void XBoxRightStickXReadsTheFourthAxis()
	{
		Input.joystickNames = new[] { "Controller (XBOX 360 For Windows)" };
		InputManager.SetPad();
		Input.axes["4th axis"] = 0.7f;

		Assert.Equal(0.7f, InputManager.GetAxis("RX", 0));
	}

	[Fact]
	public void AnalogDPadAndTriggersPassTheirThresholdsOnceWithTheYInverted()
	{
		InputManager.SetXBoxPad();
		// A horizontal d-pad axis at -0.6 reads as left and a vertical one at 0.6 as up, since the
		// Y is inverted; the trigger axis at 0.8 passes its threshold as the left trigger.
		Input.axes["6th axis"] = -0.6f;
		Input.axes["7th axis"] = 0.6f;
		Input.axes["3rd axis"] = 0.8f;
		Assert.True(InputManager.GetButton("DPL", 0) && InputManager.GetButtonDown("DPU", 0) && InputManager.GetButtonDown("SLB", 0));
		Assert.False(InputManager.GetButton("DPR", 0) || InputManager.GetButtonUp("DPU", 0) || InputManager.GetButton("SRB", 0));
		// Moving the fourth axis leaves the trigger reading at 0.8.
		Input.axes["4th axis"] = 0.3f;
		Assert.Equal(0.8f, InputManager.GetAxis("LT", 0));

		// Held or idle on the next frame, nothing is pressed or released again.
		Engine.RunFrame(Frame);
		Assert.False(InputManager.GetButtonDown("DPU", 0) || InputManager.GetButtonDown("SLB", 0) || InputManager.GetButtonUp("DPD", 0));

		Engine.RunFrame(Frame);
		// At -0.4 the horizontal axis is back under its threshold, so left is no longer held; up
		// turns to down, and the trigger flipping to -0.8 moves the press from the left trigger to
		// the right.
		Input.axes["6th axis"] = -0.4f;
		Input.axes["7th axis"] = -0.6f;
		Input.axes["3rd axis"] = -0.8f;
		Assert.True(InputManager.GetButtonUp("DPU", 0) && InputManager.GetButton("DPD", 0) && InputManager.GetButtonDown("SRB", 0) && InputManager.GetButtonUp("SLB", 0));
		Assert.False(InputManager.GetButton("DPL", 0) || InputManager.GetButton("DPU", 0));
		// Releases, like presses, are reported only on the frame of the change.
		Engine.RunFrame(Frame);
		Assert.False(InputManager.GetButtonUp("DPU", 0) || InputManager.GetButtonUp("SLB", 0));
	}
}
