/*
 * Static input helpers that merge keyboard keys read through Input with gamepad buttons and sticks
 * read through Ginput, so callers ask for actions instead of devices. Queries built on GetKey or
 * GetButton stay true while the input is down; ToggleCamPressed and QuitLevelPressed use the Down
 * variants and are true only on the frame the input goes down.
 */
using UnityEngine;

public class Sinput
{
	
	
	
	public static bool LeftMouseHeld(){
	if(Input.GetKey("mouse 0")){return true;}
	return false;
	}
	
	public static bool MidMouseHeld(){
	if(Input.GetKey("mouse 2")){return true;}
	return false;
	}
	
	/// <summary>
	/// Up, w and gamepad A also satisfy SelectPressed.
	/// </summary>
	public static bool JumpHeld(){
	if(Input.GetKey("up")){return true;}
	if(Input.GetKey("w")){return true;}
	if(Ginput.GetButton(GamepadButton.A)){return true;}
	
	return false;
	}
	
	public static bool SelectPressed(){
	if(Input.GetKey("up")){return true;}
	if(Input.GetKey("w")){return true;}
	if(Input.GetKey("enter")){return true;}
	if(Input.GetKey("return")){return true;}
	if(Ginput.GetButton(GamepadButton.A)){return true;}
	
	return false;
	}
	
	public static bool ResetHeld(){
		if(Input.GetKey("r")){return true;}
	if(Ginput.GetButton(GamepadButton.X)){return true;}
	
	return false;
	}
	
	public static bool ToggleCamPressed(){
		if(Input.GetKeyDown("tab")){return true;}
	if(Ginput.GetButtonDown(GamepadButton.Y)){return true;}
	return false;
	}
	
	/// <summary>
	/// Checks exactly the inputs WalkHeld checks.
	/// </summary>
	public static bool WalkOrUseExitHeld(){
		if(Input.GetKey("down")){return true;}
		if(Input.GetKey("s")){return true;}
	if(Ginput.GetButton(GamepadButton.B)){return true;}
	
	return false;
	}
	
	public static bool QuitLevelPressed(){
		if(Input.GetKeyDown("escape")){return true;}
		if(Ginput.GetButtonDown(GamepadButton.START)){return true;}
		
		return false;
	}
	
	public static bool QuitLevelHeld(){
		if(Input.GetKey("escape")){return true;}
		if(Ginput.GetButton(GamepadButton.START)){return true;}
		
		return false;
	}
	
	public static bool HelpHeld(){
		if(Input.GetKey("enter")){return true;}
		if(Input.GetKey("return")){return true;}
		if(Ginput.GetButton(GamepadButton.BACK)){return true;}
		
		return false;
	}
	
	/// <summary>
	/// Each key adds -1 or +1, so opposite keys cancel, and the stick value is added; a sum inside
	/// (-0.3, 0.3) becomes 0, then the result is clamped to [-1, 1]. Example: right key with stick
	/// -0.8 sums to 0.2 and reads 0; right key with stick 0.5 reads 1. LookX and LookY read only
	/// the right stick, and unknown names return 0.
	/// </summary>
	public static float GetAxis(string axisName){
		float resultFloat = 0;
		if(axisName=="Horizontal"){
			if(Input.GetKey("left")||Input.GetKey("a")){resultFloat-=1;}
			if(Input.GetKey("right")||Input.GetKey("d")){resultFloat+=1;}
			resultFloat+=Ginput.GetAxis(GamepadButton.LSTICK_X);
			if(resultFloat<0.3 && resultFloat>-0.3){resultFloat=0;}
		}
		if(axisName=="Vertical"){
			if(Input.GetKey("up")||Input.GetKey("w")){resultFloat+=1;}
			if(Input.GetKey("down")||Input.GetKey("s")){resultFloat-=1;}
			resultFloat+=Ginput.GetAxis(GamepadButton.LSTICK_Y);
			if(resultFloat<0.3 && resultFloat>-0.3){resultFloat=0;}
		}
		if(axisName=="LookX"){
			resultFloat+=Ginput.GetAxis(GamepadButton.RSTICK_X);
			if(resultFloat<0.3 && resultFloat>-0.3){resultFloat=0;}
		}
		if(axisName=="LookY"){
			resultFloat+=Ginput.GetAxis(GamepadButton.RSTICK_Y);
			if(resultFloat<0.3 && resultFloat>-0.3){resultFloat=0;}
		}
		resultFloat=Mathf.Clamp(resultFloat,-1,1);
		return resultFloat;
	}
	
	public static bool CamModHeld(){
		if(Input.GetKey("left shift")){return true;}
		if(Input.GetKey("right shift")){return true;}
		if(Ginput.GetButton(GamepadButton.LB)){return true;}
		
		return false;
	}
	public static bool CamModBHeld(){
		if(Input.GetKey("space")){return true;}
		if(Ginput.GetButton(GamepadButton.RB)){return true;}
		
		return false;
	}
	
	public static bool WalkHeld(){
	if(Input.GetKey("down")){return true;}
	if(Input.GetKey("s")){return true;}
	if(Ginput.GetButton(GamepadButton.B)){return true;}
	
	return false;
	}
	
}
