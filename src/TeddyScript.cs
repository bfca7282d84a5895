/*
 * Shows a teddy pickup while the exit is open and neither the exit nor the player holds a teddy,
 * and gives it to the player once the player is within 1.2 units.
 */
using UnityEngine;

public class TeddyScript : MonoBehaviour
{	
	private ExitScript exitScript;
	private GameObject thePlayer;
	private PlayerScript playerScript;
	
	private float xx;
	private float yy;
    private float zz;
	private float theDistance;
	
	void Start()
	{
		GameObject theExit = GameObject.Find("Exit");
        exitScript = (ExitScript)theExit.GetComponent(typeof(ExitScript));
		thePlayer = GameObject.Find("Player");
        playerScript = (PlayerScript)thePlayer.GetComponent(typeof(PlayerScript));
	}
	
	void FixedUpdate()
	{
		if(exitScript.open){
		if(exitScript.hasTeddy == false){
			if(playerScript.hasTeddy == false){
				xx = thePlayer.transform.position.x - transform.position.x;
                yy = thePlayer.transform.position.y - transform.position.y;
                zz = thePlayer.transform.position.z - transform.position.z;
                theDistance = Mathf.Sqrt(xx * xx + yy * yy + zz * zz);
                if(theDistance<1.2f){
					playerScript.hasTeddy = true;
					GameObject masterObject = GameObject.Find("_masterController");
					MasterScript masterScript = (MasterScript)masterObject.GetComponent(typeof(MasterScript));
					masterScript.playSound("TEDDY");
				}
				// This also runs on the pickup tick; the next tick sees hasTeddy and hides the
				// teddy. While the exit holds a teddy neither branch runs and the renderer keeps
				// its last state.
				GetComponent<Renderer>().enabled = true;
			}else{
				GetComponent<Renderer>().enabled = false;
			}
		}
		}
		else{
			GetComponent<Renderer>().enabled = false;
		}
	}
	
}
