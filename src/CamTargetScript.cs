/*
 * Hides its marker and adds its start position to the camera's follow targets; later movement
 * isn't tracked.
 */
using UnityEngine;

public class CamTargetScript : MonoBehaviour {

	// Use this for initialization
	private void Start () {
		GetComponent<Renderer>().enabled = false;
		GameObject camera = GameObject.Find ("Main Camera");
		CamScript camScript = camera.GetComponent ("CamScript") as CamScript;
		camScript.camTargets.Add (transform.position);
	}
}
