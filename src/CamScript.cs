/*
 * Positions the camera on every physics step from shared MasterScript state. While playing, held
 * inputs choose a mode in a fixed order: left mouse, middle mouse, the two camera-modifier inputs,
 * precise mode, then target following. Each mode sets a raw pose, and that pose is blended toward
 * from the previous one with a factor that grows over time, so changes ease in. Outside play it
 * glides to an overview pose or orbits a menu point, where mouse rays highlight and start menu
 * items.
 */
using UnityEngine;
using System.Collections;

public class CamScript : MonoBehaviour {
	private Vector3 lastPos = new Vector3 (0, 0, 0);
	private Quaternion playerRot;
	/// <summary>
	/// World positions added by CamTargetScript at their start; every element must be a boxed
	/// Vector3, because the follow loop casts each one.
	/// </summary>
	public ArrayList camTargets = new ArrayList ();
	private Vector3 targetPos = new Vector3 (0, 0, 0);
	public Vector3 levelCenter;
	public GameObject thePlayer;
	private MasterScript masterScript;
	private bool preciseCam;
	/// <summary>
	/// Accumulated look angles in degrees, with x as yaw and y as pitch, shared by the four
	/// free-look modes and zeroed by the follow modes.
	/// </summary>
	private Vector3 mouseScale = new Vector3 (0, 0, 0);
	/// <summary>
	/// Blend factor while playing; it rises from 0.01 and is reset to 0.01 whenever the menu orbit
	/// runs.
	/// </summary>
	private float gameSlerp = 0.01f;
	/// <summary>
	/// Blend factor for the menu orbit; it rises to 0.1 and is reset to 0.01 by play and by the top
	/// menu.
	/// </summary>
	private float exitSlerp = 0.1f;
	/// <summary>
	/// Needs an object named _masterController, because FixedUpdate reads masterScript on every
	/// step.
	/// </summary>
	private void Start () {
		GameObject master = GameObject.Find ("_masterController");
		masterScript = master.GetComponent ("MasterScript") as MasterScript;
	}
	
	private void Update () {
		// Toggled in Update, so the press is checked once per rendered frame.
		if (Sinput.ToggleCamPressed()) {
			preciseCam = !preciseCam;
		}
	}
	
	private void FixedUpdate () {
		if (masterScript.playing) {
			exitSlerp = 0.01f;
			// The previous pose is kept before the mode code overwrites the transform, for the
			// blend at the end.
			lastPos = transform.position;
			Quaternion lastRot = transform.rotation;
			
			//Free look if holding down left click
			if  (Sinput.LeftMouseHeld ()) {
				// playerRot is saved here, so the level-centre orbits keep the player orientation
				// from before they began.
				playerRot = thePlayer.transform.rotation;
				transform.position = thePlayer.transform.position;
				if (masterScript.invertX) {
					mouseScale.x -= Input.GetAxis ("Mouse X") * masterScript.mouseSensitivity;
					// Mouse and stick deltas add together, with the stick scaled by 5; for Y the
					// two have opposite signs.
					mouseScale.x -= Sinput.GetAxis("LookX")*5 * masterScript.gamePadSensitivity;
				} else {
					mouseScale.x += Input.GetAxis ("Mouse X")  * masterScript.mouseSensitivity;
					mouseScale.x += Sinput.GetAxis("LookX")*5 * masterScript.gamePadSensitivity;
				}
				if (masterScript.invertY) {
					mouseScale.y += Input.GetAxis ("Mouse Y") * masterScript.mouseSensitivity;
					mouseScale.y -= Sinput.GetAxis("LookY")*5 * masterScript.gamePadSensitivity;
				} else {
					mouseScale.y -= Input.GetAxis ("Mouse Y")  * masterScript.mouseSensitivity;
					mouseScale.y += Sinput.GetAxis("LookY")*5 * masterScript.gamePadSensitivity;
				}
				// Pitch is clamped to ±90 degrees so the view can't tip over the top.
				if (mouseScale.y>90) { mouseScale.y = 90; }
				if (mouseScale.y<-90) { mouseScale.y = -90; }
				transform.rotation = thePlayer.transform.rotation;
				// Pitch and yaw are applied on top of the player's rotation, and the camera then
				// backs 10 units along its new view axis, orbiting the player.
				transform.Rotate (mouseScale.y, mouseScale.x, 0);
				transform.Translate (0, 0, -10);
			//free look if midholding down click
			} else if (Sinput.MidMouseHeld ()) {
				// Same free look, but it orbits the level centre at 35 units.
				transform.position = levelCenter;
				if (masterScript.invertX) {
					mouseScale.x -= Input.GetAxis ("Mouse X") * masterScript.mouseSensitivity;
					mouseScale.x -= Sinput.GetAxis("LookX")*5 * masterScript.gamePadSensitivity;
				} else {
					mouseScale.x += Input.GetAxis ("Mouse X")  * masterScript.mouseSensitivity;
					mouseScale.x += Sinput.GetAxis("LookX")*5 * masterScript.gamePadSensitivity;
				}
				if (masterScript.invertY) {
					mouseScale.y += Input.GetAxis ("Mouse Y") * masterScript.mouseSensitivity;
					mouseScale.y -= Sinput.GetAxis("LookY")*5 * masterScript.gamePadSensitivity;
				} else {
					mouseScale.y -= Input.GetAxis ("Mouse Y")  * masterScript.mouseSensitivity;
					mouseScale.y += Sinput.GetAxis("LookY")*5 * masterScript.gamePadSensitivity;
				}
				if (mouseScale.y>90) { mouseScale.y = 90; }
				if (mouseScale.y<-90) { mouseScale.y = -90; }
				transform.rotation = playerRot;
				transform.Rotate (mouseScale.y, mouseScale.x, 0);
				transform.Translate (0, 0, -35);
			} else if (Sinput.CamModHeld()) {
				playerRot = thePlayer.transform.rotation;
				transform.position = thePlayer.transform.position;
				
				if (masterScript.invertX) {
					// The movement axes steer the camera here at 2 degrees per unit of input per
					// step.
					mouseScale.x -= Sinput.GetAxis ("Horizontal") * 2;
				} else {
					mouseScale.x += Sinput.GetAxis ("Horizontal") * 2;
				}
				if (masterScript.invertY) {
					mouseScale.y += Sinput.GetAxis ("Vertical") * 2;
				} else {
					mouseScale.y -= Sinput.GetAxis ("Vertical") * 2;
				}
				if (mouseScale.y>90) { mouseScale.y = 90; }
				if (mouseScale.y<-90) { mouseScale.y = -90; }
				transform.rotation = thePlayer.transform.rotation;
				transform.Rotate (mouseScale.y, mouseScale.x, 0);
				transform.Translate (0, 0, -10);
			} else if (Sinput.CamModBHeld()) {
				transform.position = levelCenter;
				
				if (masterScript.invertX) {
					mouseScale.x -= Sinput.GetAxis ("Horizontal") * 2;
				} else {
					mouseScale.x += Sinput.GetAxis ("Horizontal") * 2;
				}
				if (masterScript.invertY) {
					mouseScale.y += Sinput.GetAxis ("Vertical") * 2;
				} else {
					mouseScale.y -= Sinput.GetAxis ("Vertical") * 2;
				}
				if (mouseScale.y>90) { mouseScale.y = 90; }
				if (mouseScale.y<-90) { mouseScale.y = -90; }
				transform.rotation = playerRot;
				transform.Rotate (mouseScale.y, mouseScale.x, 0);
				transform.Translate (0, 0, -35);
		    } else if (preciseCam) {
				// Sits straight behind the player and forgets any free-look angles.
				mouseScale = new Vector3(0, 0, 0);
				transform.position = thePlayer.transform.position;
				transform.rotation = thePlayer.transform.rotation;
				transform.Translate (0, 0, -10);
			} else {
				//mouse follow
				playerRot = thePlayer.transform.rotation;
				mouseScale = new Vector3(0, 0, 0);
				// Collects the targets within 10 units of the player, together with their
				// distances.
				ArrayList camTargetsInRange = new ArrayList ();
				ArrayList camTargetRanges = new ArrayList ();
				for (int i=0; i<camTargets.Count; i++) {
					float xx = thePlayer.transform.position.x-((Vector3)camTargets[i]).x;
					float yy = thePlayer.transform.position.y-((Vector3)camTargets[i]).y;
					float zz = thePlayer.transform.position.z-((Vector3)camTargets[i]).z;
					float theDistance = Mathf.Sqrt(xx*xx+yy*yy+zz*zz);
					if (theDistance < 10){
						camTargetsInRange.Add ((Vector3)camTargets[i]);
						camTargetRanges.Add (theDistance);
					}
				}
				Vector3 theCameraTarget = new Vector3(0,0,0);
				float collectiveRange = 0;
				for (int i=0; i<camTargetsInRange.Count; i++) {
					// The weight is (10 - d) * 0.1, falling from 1 at the player to 0 at 10 units;
					// targets at d=2 and d=6 weigh 0.8 and 0.4, so the aim lands two-thirds of the
					// way toward the nearer one.
					float theRange = ((float)camTargetRanges[i]-10)*-0.1f;
					theCameraTarget += (Vector3)camTargetsInRange[i]*theRange;
					collectiveRange += theRange;
				}
				// With no target in range collectiveRange stays 0; the last target is kept then.
				if (collectiveRange > 0) {
					theCameraTarget /= collectiveRange;
					targetPos = theCameraTarget;
				}
				Debug.DrawLine (thePlayer.transform.position, targetPos);
				transform.position = thePlayer.transform.position;
				// The player's up vector is passed, so camera roll follows the player.
				transform.LookAt(targetPos, thePlayer.transform.up);
				transform.Translate (0, 0, -10);
			}
			Quaternion curRot = transform.rotation;
			// Rising by 0.001 per step from 0.01, the factor tightens over about 140 steps; each
			// step moves that fraction of the way from the old pose.
			if (gameSlerp < 0.15f) { gameSlerp += 0.001f; }
			transform.rotation = Quaternion.Slerp (lastRot, curRot, gameSlerp);
			transform.position = Vector3.Slerp (lastPos, transform.position, gameSlerp);
		} else {
			if (masterScript.topMenu) {
				Quaternion lastRot = transform.rotation;
				Vector3 lastPos = transform.position;
				// The top menu view is a fixed pose, approached by 1% per step.
				transform.position = new Vector3 (-70, 100, -70);
				transform.eulerAngles = new Vector3(45, 45, 0);
				Quaternion curRot = transform.rotation;
				Vector3 curPos = transform.position;
				
				
				transform.rotation = Quaternion.Slerp (lastRot, curRot, 0.01f);
				transform.position = Vector3.Slerp (lastPos, curPos, 0.01f);
				exitSlerp = 0.01f;
			} else {
				// The menu orbit eases in while exitSlerp grows, and gameSlerp is reset so the
				// next play start is loose again.
				if (exitSlerp<0.1f){exitSlerp += 0.001f; }
				gameSlerp = 0.01f;
				Quaternion lastRot = transform.rotation;
				Vector3 lastPos = transform.position;
				transform.position = new Vector3 (0, 0, 0);
				transform.eulerAngles = new Vector3(2, masterScript.currentMenuRot, 0);
				Quaternion curRot = transform.rotation;
				transform.rotation = Quaternion.Slerp (lastRot, curRot, exitSlerp);
				// The 45-unit back-off uses the already blended rotation; position is blended only
				// until exitSlerp reaches 0.1, after which it follows the orbit exactly.
				transform.Translate (0, 0, -45);
				Vector3 curPos = transform.position;
				if (exitSlerp<0.1f){
					transform.position = Vector3.Slerp (lastPos, curPos, exitSlerp);
				}
				Ray ray = GetComponent<Camera>().ScreenPointToRay (new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
				RaycastHit hit = new RaycastHit();
				// Layer 11 items grow to 1.3 while hovered without a click, and clicking one
				// already at 1.3 starts play, so only an item hovered beforehand can be chosen.
				int layerMask = 1 << 11;
				if (Physics.Raycast (ray, out hit, 50, layerMask)) {
					if (!Sinput.LeftMouseHeld()) {
						hit.collider.gameObject.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
					} else {
						if (hit.collider.gameObject.transform.localScale.x == 1.3f) {
							masterScript.playing = true;
						}
					}
				}
				// Layer 12 items are only highlighted, at 1.5, and trigger nothing here.
				layerMask = 1 << 12;
				if (Physics.Raycast (ray, out hit, 50, layerMask) && !Sinput.LeftMouseHeld()) {
					hit.collider.gameObject.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
				}
				Debug.DrawRay (ray.origin, ray.direction*10, Color.yellow);
			}
		}
	}
	/// <summary>
	/// Uses the camera's single AudioSource, so each call replaces the clip it holds; the final
	/// volume is xvolume times gameVolume.
	/// </summary>
	public void playLongSound(AudioClip soundClip, float xvolume, float xpitch) {
		GetComponent<AudioSource>().volume = xvolume;
		GetComponent<AudioSource>().pitch = xpitch;
		GetComponent<AudioSource>().clip = soundClip;
		GetComponent<AudioSource>().volume *= masterScript.gameVolume;
		GetComponent<AudioSource>().Play ();
	}
}
