/*
 * Gives the field the green or red texture from MasterScript to match fieldCharge, then switches
 * its layer each fixed step. It uses layer 10 while the player's charge equals fieldCharge and
 * layer 8 otherwise.
 */
using UnityEngine;

public class ForcefieldScript : MonoBehaviour {

    public string fieldCharge = "GREEN";

    private PlayerScript playerScript;

    void Start()
    {
        GameObject theMasterController = GameObject.Find("_masterController");
        MasterScript masterScript = (MasterScript)theMasterController.GetComponent("MasterScript");

        if (fieldCharge == "GREEN")
        {
            GetComponent<Renderer>().material.mainTexture = masterScript.greenTex;
        }
        if (fieldCharge == "RED")
        {
            GetComponent<Renderer>().material.mainTexture = masterScript.redTex;
        }

        GameObject thePlayer = GameObject.Find("Player");
        playerScript = (PlayerScript)thePlayer.GetComponent("PlayerScript");
    }

    void FixedUpdate()
    {

        // Case-sensitive string match. A charge other than "GREEN" or "RED" keeps the default
        // texture but still switches layers the same way.
        if (playerScript.charge == fieldCharge)
        {
            gameObject.layer = 10;
        }
        else
        {
            gameObject.layer = 8;
        }

    }

}
