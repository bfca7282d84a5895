/*
 * Play button that hides its children's and grandchildren's renderers once when
 * MasterScript.playing turns true and shows them once when it turns false; while not playing, a
 * held left mouse at scale 1.4 or above starts play.
 */
using UnityEngine;

public class PlayButtonScript : MonoBehaviour 
{
	private MasterScript masterScript;
	private bool reappearTime;
	/// <summary>
	/// Starts false, so if play is already on at the first step nothing is hidden until a
	/// non-playing step sets it true.
	/// </summary>
	private bool dissapearTime;




        // Initialises play button and finds master controller

	void Start () 
	{
		GameObject masterControllerObject = GameObject.Find("_masterController");
		masterScript = (MasterScript) masterControllerObject.GetComponent("MasterScript");
	}
	
	
	
       // Controls behaviour when gameplay begins (disappear) and when it returns to menu highlights (appear).
	
	void FixedUpdate () 
	{
		if(masterScript.playing)
		{
			reappearTime = true;
			if(dissapearTime)
			{
				dissapearTime = false;
				
				foreach (Transform child in transform)
				{
					child.gameObject.GetComponent<Renderer>().enabled = false;
					foreach (Transform child2 in child)
					{
					child2.gameObject.GetComponent<Renderer>().enabled = false;
					}
				}
				
			}
			
		}
		else
		{
			
			// Scale above 1.3 shrinks by 0.05 per fixed step, e.g. 1.5, 1.45, 1.4, so a click only
			// counts during the early steps while the scale is still at least 1.4.
			if(transform.localScale.x > 1.3)
			{
				if(transform.localScale.x >= 1.4f && Input.GetButton("LeftMouse"))
				{
					
				masterScript.playing = true;
					
				}
				transform.localScale = new Vector3(transform.localScale.x-0.05f,transform.localScale.y-0.05f,transform.localScale.z-0.05f);
			}
			dissapearTime = true;
			if(reappearTime)
			{
				reappearTime = false;
				
				foreach (Transform child in transform)
				{
					child.gameObject.GetComponent<Renderer>().enabled = true;
					foreach (Transform child2 in child)
					{
						child2.gameObject.GetComponent<Renderer>().enabled = true;
					}
				}

				
			}
			
		}
	}
}
