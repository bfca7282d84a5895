/*
 * Runs a spinning key pickup. When the player comes within 1 unit it spawns a particle effect,
 * gives the player the key and plays a sound. It shows again after the player's death ends.
 */
using UnityEngine;

public class KeyScript : MonoBehaviour {

    public GameObject particlePrefab;

    GameObject thePlayer;
    private PlayerScript playerScript;
    private float xx, yy, zz, theDistance;

    public bool collected;

    bool readyRespawn;



	void Start () 
    {
        thePlayer = GameObject.Find("Player");
        playerScript = (PlayerScript)thePlayer.GetComponent("PlayerScript");
	}
	
	void FixedUpdate () 
    {
        // Turns 1 degree about Y per fixed step, so at 50 steps per second it turns 50 degrees per
        // second.
        transform.Rotate(0, 1, 0);

        if (collected)
        {
            GetComponent<Renderer>().enabled = false;
        }
        else
        {
            GetComponent<Renderer>().enabled = true;
        }

        xx = thePlayer.transform.position.x - transform.position.x;
        yy = thePlayer.transform.position.y - transform.position.y;
        zz = thePlayer.transform.position.z - transform.position.z;

        theDistance = Mathf.Sqrt(xx * xx + yy * yy + zz * zz);

        // The collected check stops this from firing again each step while the player stays close.
        if (theDistance < 1f  && collected == false)
        {
            GameObject newParticle = (GameObject)Instantiate(particlePrefab);
            newParticle.transform.position = gameObject.transform.position;
            playerScript.hasKey = true;
            collected = true;
            GameObject theMasterController = GameObject.Find("_masterController");
            MasterScript masterScript = (MasterScript)theMasterController.GetComponent("MasterScript");
            masterScript.playSound("KEY");
        }

        // Only collected is restored on respawn. PlayerScript.hasKey is left unchanged here.
        if (playerScript.dying)
        {
            readyRespawn = true;
        }
        else
        {
            if (readyRespawn == true)
            {
                readyRespawn = false;
                collected = false;
            }
        }
	}
}
