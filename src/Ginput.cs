using UnityEngine;

/// <summary>
/// The gamepad's buttons and sticks, by the names Sinput uses.
/// </summary>
public enum GamepadButton
{
	A, B, X, Y, LB, RB, BACK, START, LSTICK_X, LSTICK_Y, RSTICK_X, RSTICK_Y
}

/// <summary>
/// Reads the gamepad through the engine's Input: buttons as "joystick button N" in the common pad order
/// (A 0, B 1, X 2, Y 3, LB 4, RB 5, BACK 6, START 7), sticks as the axis of the same name, up and right
/// positive.
/// </summary>
public class Ginput
{
	public static bool GetButton(GamepadButton button){
	return Input.GetKey("joystick button " + (int)button);
	}
	
	public static bool GetButtonDown(GamepadButton button){
	return Input.GetKeyDown("joystick button " + (int)button);
	}
	
	public static float GetAxis(GamepadButton stick){
	return Input.GetAxis(stick.ToString());
	}
}
