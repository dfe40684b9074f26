/*
 * Maps abstract codes such as "A", "LX" or "DPU" onto Unity input names held in static fields.
 * SetPad fills those fields, first with a per-platform layout and then with a layout picked from
 * the first connected joystick's name. GetAxis, GetButton, GetButtonDown and GetButtonUp then read
 * the current layout on every call. For layouts whose d-pad or triggers report as axes, the query
 * methods turn axis values into button states by threshold, and the Down and Up queries track
 * per-code edges through AnalogEdge in shared static dictionaries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class InputManager : MonoBehaviour
{
	/// <summary>
	/// The strings hold Unity input names, and the flags choose how the d-pad and lower shoulder
	/// buttons are read. They stay null or false until a layout setter runs, so SetPad has to run
	/// before any query.
	/// </summary>
	[NonSerialized]
	public static string butX;

	[NonSerialized]
	public static string butY;

	[NonSerialized]
	public static string butA;

	[NonSerialized]
	public static string butB;

	[NonSerialized]
	public static string leftStickX;

	[NonSerialized]
	public static string leftStickY;

	[NonSerialized]
	public static string leftStickPush;

	[NonSerialized]
	public static string rightStickX;

	[NonSerialized]
	public static string rightStickY;

	[NonSerialized]
	public static string rightStickPush;

	[NonSerialized]
	public static string dPadX;

	[NonSerialized]
	public static string dPadY;

	[NonSerialized]
	public static string Dleft;

	[NonSerialized]
	public static string Dright;

	[NonSerialized]
	public static string Dup;

	[NonSerialized]
	public static string Ddown;

	[NonSerialized]
	public static string leftTop;

	[NonSerialized]
	public static string rightTop;

	[NonSerialized]
	public static string leftTrigger;

	[NonSerialized]
	public static string rightTrigger;

	[NonSerialized]
	public static string leftBottom;

	[NonSerialized]
	public static string rightBottom;

	[NonSerialized]
	public static string extraButt1;

	[NonSerialized]
	public static string extraButt2;

	[NonSerialized]
	public static bool analogDpad;

	[NonSerialized]
	public static bool analogTriggers;

	[NonSerialized]
	public static string gamePadName;

	[NonSerialized]
	public static bool invertedYPad;

	public static bool SetPad()
	{
		// This is cleared first, so a layout that sets no name, as the iPhone one does, leaves it
		// empty.
		gamePadName = string.Empty;
		string[] joystickNames = Input.GetJoystickNames();
		// Application.platform has one value, so at most one of these checks matches. They give a
		// default layout even when no controller is attached.
		if (Application.platform == RuntimePlatform.OSXEditor)
		{
			SetPS3Pad();
		}
		if (Application.platform == RuntimePlatform.OSXPlayer)
		{
			SetPS3Pad();
		}
		if (Application.platform == RuntimePlatform.WindowsPlayer)
		{
			SetXBoxPad();
		}
		if (Application.platform == RuntimePlatform.Android)
		{
			SetSamsungPAD();
		}
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			SetMocaPad();
		}
		// Only the first joystick name is examined, and Contains is case-sensitive. A match
		// replaces the platform default because every setter writes the same fields. True is
		// returned for any listed joystick, even one that matches none of the substrings and so
		// keeps the platform layout.
		if (joystickNames.Length > 0)
		{
			UnityEngine.Debug.Log("Connected Controller: " + joystickNames[0]);
			if (joystickNames[0].Contains("PLAYSTATION"))
			{
				SetPS3Pad();
			}
			if (joystickNames[0].Contains("XBOX"))
			{
				SetXBoxPad();
			}
			if (joystickNames[0].Contains("Samsung"))
			{
				SetSamsungPAD();
			}
			return true;
		}
		UnityEngine.Debug.Log("Controller not Connected");
		return false;
	}

	public static float GetAxis(string axisName, int playerNumber)
	{
		// The Y axes are negated, so a raw -1 on leftStickY comes back as 1. LT and RT read
		// whatever axis the layout named, and an unknown code returns 0.
		if (axisName == "LX")
		{
			return Input.GetAxis(leftStickX);
		}
		if (axisName == "LY")
		{
			return -Input.GetAxis(leftStickY);
		}
		if (axisName == "RX")
		{
			return Input.GetAxis(rightStickX);
		}
		if (axisName == "RY")
		{
			return -Input.GetAxis(rightStickY);
		}
		if (axisName == "LT")
		{
			return Input.GetAxis(leftTrigger);
		}
		if (axisName == "RT")
		{
			return Input.GetAxis(rightTrigger);
		}
		return 0f;
	}

	public static bool GetButton(string buttonName, int playerNumber)
	{
		// The d-pad codes are tested first. In analog mode the d-pad is two axes, and a value past
		// 0.5 either way counts as a press. invertedYPad swaps the sign for up, so an axis value
		// of 0.6 is DPU when inverted and DPD otherwise. Any other code falls through to the
		// checks below, and an unknown one ends as false.
		if (analogDpad)
		{
			float axis = Input.GetAxis(dPadX);
			if (buttonName == "DPL")
			{
				return axis < -0.5f;
			}
			if (buttonName == "DPR")
			{
				return axis > 0.5f;
			}
			axis = Input.GetAxis(dPadY);
			if (invertedYPad)
			{
				if (buttonName == "DPU")
				{
					return axis > 0.5f;
				}
				if (buttonName == "DPD")
				{
					return axis < -0.5f;
				}
			}
			else
			{
				if (buttonName == "DPU")
				{
					return axis < -0.5f;
				}
				if (buttonName == "DPD")
				{
					return axis > 0.5f;
				}
			}
		}
		else
		{
			if (buttonName == "DPL")
			{
				return Input.GetButton(Dleft);
			}
			if (buttonName == "DPR")
			{
				return Input.GetButton(Dright);
			}
			if (buttonName == "DPU")
			{
				return Input.GetButton(Dup);
			}
			if (buttonName == "DPD")
			{
				return Input.GetButton(Ddown);
			}
		}
		if (buttonName == "A")
		{
			return Input.GetButton(butA);
		}
		if (buttonName == "X")
		{
			return Input.GetButton(butX);
		}
		if (buttonName == "Y")
		{
			return Input.GetButton(butY);
		}
		if (buttonName == "B")
		{
			return Input.GetButton(butB);
		}
		if (buttonName == "SLT")
		{
			return Input.GetButton(leftTop);
		}
		if (buttonName == "SRT")
		{
			return Input.GetButton(rightTop);
		}
		// In analog-trigger mode both lower shoulder codes read the single leftTrigger axis, SLB
		// past +0.7 and SRB past -0.7; an axis value of 0.8 gives SLB true and SRB false.
		// rightTrigger is not read here.
		if (analogTriggers)
		{
			float trigger = Input.GetAxis(leftTrigger);
			if (buttonName == "SLB")
			{
				return trigger > 0.7f;
			}
			if (buttonName == "SRB")
			{
				return trigger < -0.7f;
			}
		}
		else
		{
			if (buttonName == "SLB")
			{
				return Input.GetButton(leftBottom);
			}
			if (buttonName == "SRB")
			{
				return Input.GetButton(rightBottom);
			}
		}
		if (buttonName == "L3")
		{
			return Input.GetButton(leftStickPush);
		}
		if (buttonName == "R3")
		{
			return Input.GetButton(rightStickPush);
		}
		if (buttonName == "X1")
		{
			return Input.GetButton(extraButt1);
		}
		if (buttonName == "X2")
		{
			return Input.GetButton(extraButt2);
		}
		return false;
	}

	/// <summary>
	/// In the analog modes, Down is true on the frame the axis passes the threshold, as Up is on
	/// the frame it falls back, since an axis has no press or release of its own.
	/// </summary>
	public static bool GetButtonDown(string buttonName, int playerNumber)
	{
		// Uses the same code order and thresholds as GetButton. Axis-based codes go through
		// AnalogEdge with down set to true, and button-based ones use Input.GetButtonDown.
		if (analogDpad)
		{
			float axis = Input.GetAxis(dPadX);
			if (buttonName == "DPL")
			{
				return AnalogEdge(buttonName, axis < -0.5f, true);
			}
			if (buttonName == "DPR")
			{
				return AnalogEdge(buttonName, axis > 0.5f, true);
			}
			axis = Input.GetAxis(dPadY);
			if (invertedYPad)
			{
				if (buttonName == "DPU")
				{
					return AnalogEdge(buttonName, axis > 0.5f, true);
				}
				if (buttonName == "DPD")
				{
					return AnalogEdge(buttonName, axis < -0.5f, true);
				}
			}
			else
			{
				if (buttonName == "DPU")
				{
					return AnalogEdge(buttonName, axis < -0.5f, true);
				}
				if (buttonName == "DPD")
				{
					return AnalogEdge(buttonName, axis > 0.5f, true);
				}
			}
		}
		else
		{
			if (buttonName == "DPL")
			{
				return Input.GetButtonDown(Dleft);
			}
			if (buttonName == "DPR")
			{
				return Input.GetButtonDown(Dright);
			}
			if (buttonName == "DPU")
			{
				return Input.GetButtonDown(Dup);
			}
			if (buttonName == "DPD")
			{
				return Input.GetButtonDown(Ddown);
			}
		}
		if (buttonName == "A")
		{
			return Input.GetButtonDown(butA);
		}
		if (buttonName == "X")
		{
			return Input.GetButtonDown(butX);
		}
		if (buttonName == "Y")
		{
			return Input.GetButtonDown(butY);
		}
		if (buttonName == "B")
		{
			return Input.GetButtonDown(butB);
		}
		if (buttonName == "SLT")
		{
			return Input.GetButtonDown(leftTop);
		}
		if (buttonName == "SRT")
		{
			return Input.GetButtonDown(rightTop);
		}
		if (analogTriggers)
		{
			float trigger = Input.GetAxis(leftTrigger);
			if (buttonName == "SLB")
			{
				return AnalogEdge(buttonName, trigger > 0.7f, true);
			}
			if (buttonName == "SRB")
			{
				return AnalogEdge(buttonName, trigger < -0.7f, true);
			}
		}
		else
		{
			if (buttonName == "SLB")
			{
				return Input.GetButtonDown(leftBottom);
			}
			if (buttonName == "SRB")
			{
				return Input.GetButtonDown(rightBottom);
			}
		}
		if (buttonName == "L3")
		{
			return Input.GetButtonDown(leftStickPush);
		}
		if (buttonName == "R3")
		{
			return Input.GetButtonDown(rightStickPush);
		}
		if (buttonName == "X1")
		{
			return Input.GetButtonDown(extraButt1);
		}
		if (buttonName == "X2")
		{
			return Input.GetButtonDown(extraButt2);
		}
		return false;
	}

	public static bool GetButtonUp(string buttonName, int playerNumber)
	{
		// Mirrors GetButtonDown with down set to false. It shares AnalogEdge's state for each
		// code, so a Down and an Up query for the same code in one frame see one recorded change
		// and cannot both be true.
		if (analogDpad)
		{
			float axis = Input.GetAxis(dPadX);
			if (buttonName == "DPL")
			{
				return AnalogEdge(buttonName, axis < -0.5f, false);
			}
			if (buttonName == "DPR")
			{
				return AnalogEdge(buttonName, axis > 0.5f, false);
			}
			axis = Input.GetAxis(dPadY);
			if (invertedYPad)
			{
				if (buttonName == "DPU")
				{
					return AnalogEdge(buttonName, axis > 0.5f, false);
				}
				if (buttonName == "DPD")
				{
					return AnalogEdge(buttonName, axis < -0.5f, false);
				}
			}
			else
			{
				if (buttonName == "DPU")
				{
					return AnalogEdge(buttonName, axis < -0.5f, false);
				}
				if (buttonName == "DPD")
				{
					return AnalogEdge(buttonName, axis > 0.5f, false);
				}
			}
		}
		else
		{
			if (buttonName == "DPL")
			{
				return Input.GetButtonUp(Dleft);
			}
			if (buttonName == "DPR")
			{
				return Input.GetButtonUp(Dright);
			}
			if (buttonName == "DPU")
			{
				return Input.GetButtonUp(Dup);
			}
			if (buttonName == "DPD")
			{
				return Input.GetButtonUp(Ddown);
			}
		}
		if (buttonName == "A")
		{
			return Input.GetButtonUp(butA);
		}
		if (buttonName == "X")
		{
			return Input.GetButtonUp(butX);
		}
		if (buttonName == "Y")
		{
			return Input.GetButtonUp(butY);
		}
		if (buttonName == "B")
		{
			return Input.GetButtonUp(butB);
		}
		if (buttonName == "SLT")
		{
			return Input.GetButtonUp(leftTop);
		}
		if (buttonName == "SRT")
		{
			return Input.GetButtonUp(rightTop);
		}
		if (analogTriggers)
		{
			float trigger = Input.GetAxis(leftTrigger);
			if (buttonName == "SLB")
			{
				return AnalogEdge(buttonName, trigger > 0.7f, false);
			}
			if (buttonName == "SRB")
			{
				return AnalogEdge(buttonName, trigger < -0.7f, false);
			}
		}
		else
		{
			if (buttonName == "SLB")
			{
				return Input.GetButtonUp(leftBottom);
			}
			if (buttonName == "SRB")
			{
				return Input.GetButtonUp(rightBottom);
			}
		}
		if (buttonName == "L3")
		{
			return Input.GetButtonUp(leftStickPush);
		}
		if (buttonName == "R3")
		{
			return Input.GetButtonUp(rightStickPush);
		}
		if (buttonName == "X1")
		{
			return Input.GetButtonUp(extraButt1);
		}
		if (buttonName == "X2")
		{
			return Input.GetButtonUp(extraButt2);
		}
		return false;
	}

	// The held state of each analog button and the frame it last changed.
	private static Dictionary<string, bool> analogHeld = new Dictionary<string, bool>();
	private static Dictionary<string, int> analogChanged = new Dictionary<string, int>();

	// True on the frame the button is pressed, when down is true, or released, when it is false.
	private static bool AnalogEdge(string buttonName, bool held, bool down)
	{
		bool before;
		// A name that has not been seen yet reads as false, so an axis resting unpressed records
		// nothing and returns false.
		analogHeld.TryGetValue(buttonName, out before);
		// Only a change of state stores the new value and frame. Later calls in the same frame see
		// no change but a matching frame, so every call in one frame gives the same answer.
		if (held != before)
		{
			analogHeld[buttonName] = held;
			analogChanged[buttonName] = Time.frameCount;
		}
		int changed;
		// Suppose the DPL axis reaches -0.6 on frame 10: GetButtonDown stores true with frame 10
		// and returns true. On frame 11 nothing changes and 10 is not 11, so it returns false. A
		// change made while nobody polls that code is reported on the first later poll, and a
		// press and release that both fall between polls are missed.
		return held == down && analogChanged.TryGetValue(buttonName, out changed) && changed == Time.frameCount;
	}

	/// <summary>
	/// Uses an analog d-pad on the 5th and 6th axes with Y not inverted, and button-based lower
	/// shoulders. leftTop, rightTop and the trigger axes are not set here, so they keep their
	/// earlier values.
	/// </summary>
	public static void SetSamsungPAD()
	{
		gamePadName = "Amazon";
		butX = "joystick button 2";
		butY = "joystick button 3";
		butA = "joystick button 0";
		butB = "joystick button 1";
		leftStickX = "X axis";
		leftStickY = "Y axis";
		leftStickPush = "joystick button 8";
		rightStickX = "3rd axis";
		rightStickY = "4th axis";
		rightStickPush = "joystick button 9";
		analogDpad = true;
		invertedYPad = false;
		dPadX = "5th axis";
		dPadY = "6th axis";
		analogTriggers = false;
		leftBottom = "joystick button 4";
		rightBottom = "joystick button 5";
		extraButt1 = "joystick button 10";
		extraButt2 = "joystick button 11";
	}

	/// <summary>
	/// A fully button-based layout: the d-pad and both pairs of shoulders each have their own
	/// joystick button, so neither analog mode is used.
	/// </summary>
	public static void SetPS3Pad()
	{
		gamePadName = "PlayStation";
		butX = "joystick button 15";
		butY = "joystick button 12";
		butA = "joystick button 14";
		butB = "joystick button 13";
		leftStickX = "X axis";
		leftStickY = "Y axis";
		leftStickPush = "joystick button 1";
		rightStickX = "3rd axis";
		rightStickY = "4th axis";
		rightStickPush = "joystick button 2";
		analogDpad = false;
		invertedYPad = false;
		Dleft = "joystick button 7";
		Dright = "joystick button 5";
		Dup = "joystick button 4";
		Ddown = "joystick button 6";
		leftTop = "joystick button 10";
		rightTop = "joystick button 11";
		analogTriggers = false;
		leftBottom = "joystick button 8";
		rightBottom = "joystick button 9";
		extraButt1 = "joystick button 0";
		extraButt2 = "joystick button 3";
	}

	/// <summary>
	/// Uses an analog d-pad with inverted Y on the 6th and 7th axes. The analog triggers share the
	/// 3rd axis, which the button queries split by sign into SLB and SRB.
	/// </summary>
	public static void SetXBoxPad()
	{
		gamePadName = "XBox";
		butX = "joystick button 2";
		butY = "joystick button 3";
		butA = "joystick button 0";
		butB = "joystick button 1";
		leftStickX = "X axis";
		leftStickY = "Y axis";
		leftStickPush = "joystick button 8";
		rightStickX = "4th axis";
		rightStickY = "5th axis";
		rightStickPush = "joystick button 9";
		analogDpad = true;
		invertedYPad = true;
		dPadX = "6th axis";
		dPadY = "7th axis";
		leftTop = "joystick button 4";
		rightTop = "joystick button 5";
		analogTriggers = true;
		leftTrigger = "3rd axis";
		rightTrigger = "3rd axis";
		extraButt1 = "joystick button 6";
		extraButt2 = "joystick button 7";
	}

	/// <summary>
	/// Sets no gamePadName, invertedYPad, analogTriggers, trigger axes or extra buttons, so those
	/// keep the values SetPad or an earlier setter left. With analogDpad false, the invert flag is
	/// not read.
	/// </summary>
	public static void SetMocaPad()
	{
		butX = "joystick button 15";
		butY = "joystick button 12";
		butA = "joystick button 14";
		butB = "joystick button 13";
		leftStickX = "X axis";
		leftStickY = "Y axis";
		leftStickPush = "joystick button 1";
		rightStickX = "3rd axis";
		rightStickY = "4th axis";
		rightStickPush = "joystick button 2";
		analogDpad = false;
		Dleft = "joystick button 7";
		Dright = "joystick button 5";
		Dup = "joystick button 4";
		Ddown = "joystick button 6";
		leftTop = "joystick button 8";
		rightTop = "joystick button 9";
		leftBottom = "joystick button 10";
		rightBottom = "joystick button 11";
	}

	public virtual void Main()
	{
	}
}
