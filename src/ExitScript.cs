/*
 * Runs the level's exit door. Each fixed step it measures the player's distance from the door.
 * When the player is within 1.5 units with a matching rotation and axis, it opens the door (at
 * once if unlocked, or by using up a key if locked) and takes any teddy the player carries. A walk
 * or use press with little horizontal input then ends the level: it updates the completion counts
 * in MasterScript, writes a PlayerPrefs stat and stops play. The door watches PlayerScript.dying,
 * and when dying ends it goes back to its starting state.
 */
using UnityEngine;

public class ExitScript : MonoBehaviour {

    public bool locked;
    /// <summary>
    /// Holds the inspector value of locked, copied in Start and restored on each respawn, so a door
    /// unlocked with a key is locked again.
    /// </summary>
    private bool startLocked;

    public bool hasTeddy;

    public Vector3 exitAxis;
    public float exitRot;

    private GameObject thePlayer;
    private PlayerScript playerScript;
    private float xx, yy, zz, theDistance;

    public bool open;

    private GameObject lockMesh;
    private GameObject lockplane;
    private GameObject teddyMesh;

    /// <summary>
    /// Set while the player is dying and cleared on the first step after dying ends, so the reset
    /// below runs once per death.
    /// </summary>
    bool readyRespawn;
    MasterScript masterScript;



    void Start()
    {
        startLocked = locked;

        GameObject theMasterController = GameObject.Find("_masterController");
        masterScript = (MasterScript)theMasterController.GetComponent("MasterScript");

        thePlayer = GameObject.Find("Player");
        lockMesh = GameObject.Find("DoorLock");
        lockplane = GameObject.Find("DoorLockPlane");
        teddyMesh = GameObject.Find("DoorTeddy");
        playerScript = (PlayerScript)thePlayer.GetComponent("PlayerScript");

        if (locked == false)
        {
            lockMesh.GetComponent<Renderer>().enabled = false;
            lockplane.GetComponent<Renderer>().enabled = false;
        }

        teddyMesh.GetComponent<Renderer>().enabled = false;
    }

    void FixedUpdate()
    {

        xx = thePlayer.transform.position.x - transform.position.x;
        yy = thePlayer.transform.position.y - transform.position.y;
        zz = thePlayer.transform.position.z - transform.position.z;

        // Straight-line distance to the player. For an offset of (1, 1, 0) it is about 1.41, which
        // is inside the 1.5 reach checked below.
        theDistance = Mathf.Sqrt(xx * xx + yy * yy + zz * zz);

        if (playerScript.dying)
        {
            readyRespawn = true;
        }
        else
        {
            if (readyRespawn == true)
            {
                readyRespawn = false;

                GetComponent<Animation>().Play("closed");
                open = false;
                hasTeddy = false;

                locked = startLocked;
                teddyMesh.GetComponent<Renderer>().enabled = false;
                if (locked == false)
                {
                    lockMesh.GetComponent<Renderer>().enabled = false;
                    lockplane.GetComponent<Renderer>().enabled = false;
                }
                else
                {
                    lockMesh.GetComponent<Renderer>().enabled = true;
                    lockplane.GetComponent<Renderer>().enabled = true;
                }

            }
        }

        if (theDistance < 1.5f)
        {

            // The player must face the door exactly. localRot uses plain float equality, and the
            // axes use Unity's Vector3 equality.
            if (playerScript.localRot == exitRot && playerScript.fixedAxis == exitAxis)
            {
               
                if (locked == true)
                {
                    // A locked door with no key stays shut. The open guard means the key is used
                    // up only on the step that opens the door.
                    if (playerScript.hasKey == true)
                    {
                        if (open == false)
                        {
                            masterScript.playSound("OPEN");
                            playerScript.hasKey = false;
                            GetComponent<Animation>().Play("open");
                            lockMesh.GetComponent<Renderer>().enabled = false;
                            lockplane.GetComponent<Renderer>().enabled = false;
                        }
                        open = true;
                    }
                }
                else
                {
                    if (open == false)
                    {
                        GetComponent<Animation>().Play("open");
                        masterScript.playSound("OPEN");
                    }
                        open = true;
                }

                // Delivery does not depend on the door being open, so a teddy is taken even at a
                // locked door.
                if (playerScript.hasTeddy == true)
                {
                    masterScript.playSound("DELIVER");
                    teddyMesh.GetComponent<Renderer>().enabled = true;
                    playerScript.hasTeddy = false;
                    hasTeddy = true;
                }



                if (open == true)
                {
                    // Exit needs the horizontal axis strictly between -0.5 and 0.5, so a value of
                    // 0.6 blocks it even with the button held.
                    if (Sinput.GetAxis("Horizontal") < 0.5f && Sinput.GetAxis("Horizontal") > -0.5f)
                    {
                        if (Sinput.WalkOrUseExitHeld())
                        {
                            // levelsDone grows only on a level's first completion; later exits
                            // just set the flag again.
                            if (masterScript.currentLevelItem.levelDone == false)
                            {
                                masterScript.levelsDone++;
                            }
                            // Setting dying also arms readyRespawn above, so this door resets
                            // itself once dying is cleared.
                            playerScript.dying = true;
                            playerScript.levelSelectReset = 10;
                            masterScript.currentLevelItem.levelDone = true;
                            if (hasTeddy == true)
                            {
                                if (masterScript.currentLevelItem.teddyDone == false)
                                {
                                    masterScript.teddiesDone++;
                                }
                                masterScript.currentLevelItem.teddyDone = true;
                                // Saved stat per menu slot follows the level's teddyDone: 2 once its
                                // teddy was ever delivered, else 1, so a later run without it keeps 2.
                                PlayerPrefs.SetInt("LEVELSTATS" + masterScript.currentLevelItem.menuNumber.ToString(), 2);
                            }
                            else
                            {
                                PlayerPrefs.SetInt("LEVELSTATS" + masterScript.currentLevelItem.menuNumber.ToString(), masterScript.currentLevelItem.teddyDone ? 2 : 1);
                            }
                            masterScript.playing = false;
                        }
                        
                    }
                }
            }

        }

    }
}
