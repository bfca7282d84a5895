/*
 * Shows one level prefab on the menu while not playing and not on the top menu. A select press
 * picks the menu position nearest the camera. If that level is already shown, play starts;
 * otherwise the current instance is destroyed and the chosen one is created on the next step. The
 * level is also swapped when MasterScript.currentLevelInt changes somewhere else.
 */
using UnityEngine;
using System.Collections;

public class LevelManagerScript : MonoBehaviour {

    /// <summary>
    /// Indexed 1 to 15 by currentLoadedLevel; any other number falls back to level1.
    /// </summary>
    public GameObject level1,level2,level3,level4,level5,level6,level7,level8,level9,level10,level11,level12,level13,level14,level15;

    GameObject theLevel;
    MasterScript masterScript;
    int currentLoadedLevel;

    CamScript camScript;
    GameObject theCam;

    bool loadNextLevel;
    
    bool selectionMade;
    bool allowSelection=true;


    void Start () {


        // Level 1 is shown at start regardless of currentLevelInt; a differing value causes a swap
        // on the first level-select step.
        theLevel = (GameObject)Instantiate(level1);

        GameObject theMasterController = GameObject.Find("_masterController");
        masterScript = (MasterScript)theMasterController.GetComponent("MasterScript");

        theCam = GameObject.Find("Main Camera");
        camScript = (CamScript)theCam.GetComponent("CamScript");

        currentLoadedLevel = 1;
	}


    void FixedUpdate()
    {

        // Edge detection: a held select button sets selectionMade only on its first step, and
        // releasing it arms the next press.
        if (allowSelection) 
        {
            if (Sinput.SelectPressed())
            {
                selectionMade = true;
                allowSelection = false;
            }
        }

        if (!Sinput.SelectPressed())
        {
            selectionMade = false;
            allowSelection = true;
        }

        if (masterScript.playing == false)
        {

            if (masterScript.topMenu == false)
            {


                // Runs one step after the Destroy below, because this block comes before the
                // checks that set loadNextLevel. The camera targets are cleared so it stops
                // following the old level.
                if (loadNextLevel == true)
                {
                    camScript.camTargets = new ArrayList();
                    loadNextLevel = false;

                    switch (currentLoadedLevel)
                    {
                        case 1:
                            theLevel = (GameObject)Instantiate(level1);
                            break;
                        case 2:
                            theLevel = (GameObject)Instantiate(level2);
                            break;
                        case 3:
                            theLevel = (GameObject)Instantiate(level3);
                            break;
                        case 4:
                            theLevel = (GameObject)Instantiate(level4);
                            break;
                        case 5:
                            theLevel = (GameObject)Instantiate(level5);
                            break;
                        case 6:
                            theLevel = (GameObject)Instantiate(level6);
                            break;
                        case 7:
                            theLevel = (GameObject)Instantiate(level7);
                            break;
                        case 8:
                            theLevel = (GameObject)Instantiate(level8);
                            break;
                        case 9:
                            theLevel = (GameObject)Instantiate(level9);
                            break;
                        case 10:
                            theLevel = (GameObject)Instantiate(level10);
                            break;
                        case 11:
                            theLevel = (GameObject)Instantiate(level11);
                            break;
                        case 12:
                            theLevel = (GameObject)Instantiate(level12);
                            break;
                        case 13:
                            theLevel = (GameObject)Instantiate(level13);
                            break;
                        case 14:
                            theLevel = (GameObject)Instantiate(level14);
                            break;
                        case 15:
                            theLevel = (GameObject)Instantiate(level15);
                            break;
                        default:
                            theLevel = (GameObject)Instantiate(level1);
                            break;
                    }

                }

                // Handles currentLevelInt changed from outside, for example after a level ends.
                if (masterScript.currentLevelInt != currentLoadedLevel)
                {
                    currentLoadedLevel = masterScript.currentLevelInt;
                    loadNextLevel = true;
                    Destroy(theLevel);
                }

                if (selectionMade == true)
                {
                    selectionMade = false;
                    int closestNumber = 0;
                    // Nearest-position search starting from 1000, so positions farther away are
                    // ignored. Ties keep the earlier index because of the strict less-than. With
                    // distances 4, 2 and 7, closestNumber is 2. If no position is within 1000, it
                    // stays 0 and the default case loads level1.
                    float closestDistance = 1000;
                    for (int i = 0; i < masterScript.menuPositions.Count; i++)
                    {
                        Vector3 theDistance = (Vector3)masterScript.menuPositions[i];
                        theDistance -= theCam.transform.position;
                        if (theDistance.magnitude < closestDistance)
                        {
                            closestDistance = theDistance.magnitude;
                            closestNumber = i + 1;
                        }
                    }

                    // Choosing the level already shown starts play instead of reloading it.
                    if (masterScript.currentLevelInt != closestNumber)
                    {
                        masterScript.currentLevelInt = closestNumber;
                        currentLoadedLevel = masterScript.currentLevelInt;
                        loadNextLevel = true;
                        Destroy(theLevel);
                    }
                    else
                    {
                        masterScript.playing = true;
                    }
                }

                
               
            }
        }
    }	
}
