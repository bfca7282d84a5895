/*
 * Applies the green or red texture to each child's renderer to match charge, then hides its own
 * renderer. Each fixed step it uses layer 10 while the player's charge matches and layer 9
 * otherwise.
 */
using UnityEngine;

public class FryerScript : MonoBehaviour {

    public string charge;

    private PlayerScript playerScript;


	// Use this for initialization
	void Start () {
        GameObject theMasterController = GameObject.Find("_masterController");
        MasterScript masterScript = (MasterScript)theMasterController.GetComponent("MasterScript");

        if (charge == "GREEN")
        {
            // Covers direct children only, and each child needs a Renderer for the texture to be
            // set.
            foreach (Transform child in transform)
            {
                child.gameObject.GetComponent<Renderer>().material.mainTexture = masterScript.greenTex;
            }
        }
        if (charge == "RED")
        {
            foreach(Transform child in transform)
            {
                child.gameObject.GetComponent<Renderer>().material.mainTexture = masterScript.redTex;
            }     
        }

        GameObject thePlayer = GameObject.Find("Player");
        playerScript = (PlayerScript)thePlayer.GetComponent("PlayerScript");

        GetComponent<Renderer>().enabled = false;
	}
	
	void FixedUpdate () {
        if(playerScript.charge == charge)
        {
            gameObject.layer = 10;
        }
        else
        {
            gameObject.layer = 9;
        }
	}
}
