/*
 * Colours a charger by its charge name and hands that charge to the player on contact. Start tints
 * the sibling Cylinder texture and Particle System colours from MasterScript and caches the Player
 * object. FixedUpdate measures the player's distance on every step and plays the CHARGE sound when
 * the charge changes.
 */
using UnityEngine;

public class ChargerScript : MonoBehaviour {
	public string theCharge;
	private GameObject thePlayer;
	private PlayerScript playerScript;
	private float xx;
	private float yy;
	private float zz;
	private float theDistance;
	// Use this for initialization
	private void Start () {
		Transform colorCyl = transform.parent.Find ("Cylinder");
		Transform colorParticle = transform.parent.Find ("Particle System");
		ParticleAnimator colorAnimator = colorParticle.gameObject.GetComponent ("ParticleAnimator") as ParticleAnimator;
		GameObject master = GameObject.Find ("_masterController");
		MasterScript masterScript = master.GetComponent ("MasterScript") as MasterScript;
		// Only "GREEN" and "RED" are handled; any other value keeps the default look.
		if (theCharge=="GREEN") {
			colorCyl.gameObject.GetComponent<Renderer>().material.mainTexture = masterScript.greenTex;
			// Each colour slot is overwritten, and the whole array is assigned back through the
			// property afterwards.
			Color[] newColorArray = colorAnimator.colorAnimation;
			for (int i=0; i<newColorArray.Length; i++) {
				newColorArray[i] = masterScript.greenColor;
			}
			colorAnimator.colorAnimation = newColorArray;
		}
		if (theCharge=="RED") {
			colorCyl.gameObject.GetComponent<Renderer>().material.mainTexture = masterScript.redTex;
			Color[] newColorArray = colorAnimator.colorAnimation;
			for (int i=0; i<newColorArray.Length; i++) {
				newColorArray[i] = masterScript.redColor;
			}
			colorAnimator.colorAnimation = newColorArray;
		}
		thePlayer = GameObject.Find ("Player");
		playerScript = thePlayer.GetComponent ("PlayerScript") as PlayerScript;
	}
	
	private void FixedUpdate () {
		xx = thePlayer.transform.position.x-transform.position.x;
		yy = thePlayer.transform.position.y-transform.position.y;
		zz = thePlayer.transform.position.z-transform.position.z;
		theDistance = Mathf.Sqrt (xx*xx+yy*yy+zz*zz);
		// Contact means the player's centre is within 1 unit of this object.
		if (theDistance<1){
			// Assigning only on change means the sound plays once per switch, not on every step
			// the player stays inside.
			if (playerScript.charge!=theCharge){
				playerScript.charge = theCharge;
				GameObject master = GameObject.Find ("_masterController");
				MasterScript masterScript = master.GetComponent ("MasterScript") as MasterScript;
				masterScript.playSound ("CHARGE");
			}
		}
	}
}
