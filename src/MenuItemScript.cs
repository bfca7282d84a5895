/*
 * Drives one numbered level box in the menu: on start it writes menuNumber into seven child text
 * meshes, finds the MasterScript on "_masterController" and picks the box material and the box or
 * teddy mesh from levelDone and teddyDone. Each fixed step it compares
 * MasterScript.currentLevelInt with menuNumber to select or deselect itself, raising a selected
 * box 0.5 above its start position. While unselected and enlarged, a held left mouse makes it the
 * current level. Boxes coordinate only through MasterScript's currentLevelInt, currentLevelItem,
 * lastLevelItem, menuChangeDelay and playing fields.
 */
using UnityEngine;
using UnityEngine.UI;


public class MenuItemScript : MonoBehaviour 
{
	private MasterScript masterScript;
	/// <summary>
	/// True while this box is the current level; a selected box is held 0.5 above startPos.
	/// </summary>
	public bool selected;	//	Highlighted
	
	public Material boxMatDone;
	public Material boxMat;
	public bool levelDone;
	public bool teddyDone;
	
	/// <summary>
	/// Child "TeddyMesh" object, whose renderer is shown instead of the box's when teddyDone is
	/// set.
	/// </summary>
	private GameObject teddy;
	


	
	// Initialises number display on box & finds master controller

	void Start ()
	{
		// Each of these children must exist; if one is missing, Find returns null and the next
		// line throws.
		Transform numberAdisplay = transform.Find("TextA");
		TextMesh numberTextA = (TextMesh)numberAdisplay.gameObject.GetComponent("TextMesh");
		numberTextA.text = menuNumber.ToString();
		
		Transform numberBdisplay = transform.Find("TextB");
		TextMesh numberTextB = (TextMesh)numberBdisplay.gameObject.GetComponent("TextMesh");
		numberTextB.text = menuNumber.ToString();
		
		Transform numberCdisplay = transform.Find("TextC");
		TextMesh numberTextC = (TextMesh)numberCdisplay.gameObject.GetComponent("TextMesh");
		numberTextC.text = menuNumber.ToString();
		
		Transform numberBBdisplay = transform.Find("TextBB");
		TextMesh numberTextBB = (TextMesh)numberBBdisplay.gameObject.GetComponent("TextMesh");
		numberTextBB.text = menuNumber.ToString();
		
		Transform numberCCdisplay = transform.Find("TextCC");
		TextMesh numberTextCC = (TextMesh)numberCCdisplay.gameObject.GetComponent("TextMesh");
		numberTextCC.text = menuNumber.ToString();
		
		Transform numberBBBdisplay = transform.Find("TextBBB");
		TextMesh numberTextBBB = (TextMesh)numberBBBdisplay.gameObject.GetComponent("TextMesh");
		numberTextBBB.text = menuNumber.ToString();
		
		Transform numberCCCdisplay = transform.Find("TextCCC");
		TextMesh numberTextCCC = (TextMesh)numberCCCdisplay.gameObject.GetComponent("TextMesh");
		numberTextCCC.text = menuNumber.ToString();

		
		
		GameObject masterControllerObject = GameObject.Find("_masterController");
		masterScript = (MasterScript) masterControllerObject.GetComponent("MasterScript");
		
		Transform teddyChild = transform.Find("TeddyMesh");
		teddy = teddyChild.gameObject;
		
		
		if(levelDone)
		{
			GetComponent<Renderer>().material = boxMatDone;
		}
		else
		{
			GetComponent<Renderer>().material = boxMat;
		}
		
		// A finished teddy hides the box renderer and leaves the teddy visible; otherwise the
		// teddy is hidden.
		if(teddyDone)
		{
			GetComponent<Renderer>().enabled = false;
		}
		else
		{
			teddy.GetComponent<Renderer>().enabled = false;
		}
		
		
		
		
		// Later positions are set as absolute offsets from this, so repeated selection never
		// stacks the 0.5 raise.
		startPos = transform.position;
		
		if(menuNumber == 1)
		{
			selected = true;
		}
		
		
	}
	
	
	/// <summary>
	/// Edge flags so renderers are hidden once on entering play and shown once on leaving;
	/// dissapearTime starts true so the first playing step hides.
	/// </summary>
	private bool reappearTime;
	private Vector3 startPos;
	private bool dissapearTime = true;
	public int menuNumber;
	
	
	
	// Keeps track of renderer during game play & plays highlight effect
	
	void FixedUpdate ()
	{
		
		
		
		
		
		if(selected)	
		{
			
			// Another item changed the current level, so this one drops back.
			if(masterScript.currentLevelInt != menuNumber)
			{
				selected = false;
			}
			else
			{
				transform.position = new Vector3(startPos.x,startPos.y+0.5f,startPos.z);
			}
			
			

			
			
		}
		else
		{			
			// Something else set currentLevelInt to this number, so this item takes over as
			// currentLevelItem and resets lastLevelItem's scale to 1.
			if(masterScript.currentLevelInt == menuNumber)
			{
				selected = true;
				
				masterScript.currentLevelItem = this;
				
				masterScript.lastLevelItem.selected = false;
				masterScript.lastLevelItem.gameObject.transform.localScale = new Vector3(1f,1f,1f);
			}
			else
			{
				transform.position = new Vector3(startPos.x,startPos.y,startPos.z);
			}
		}

		if(!selected)
		{
			// An enlarged box shrinks by 0.05 per fixed step, e.g. 1.2, 1.15, 1.1, 1.05, until it
			// is no longer above 1; a click counts only while it is at least 1.1.
			if(transform.localScale.x > 1)
			{
				if(transform.localScale.x >= 1.1f && Sinput.LeftMouseHeld() && masterScript.menuChangeDelay < 2)
				{
					
					// Setting the delay to 5 makes this same test fail for other items until the
					// value drops below 2.
					masterScript.menuChangeDelay = 5;
					
					selected = true;
					transform.Translate(0,0.5f,0);
					
					
					// Other items see the mismatch at their next step and deselect themselves.
					masterScript.currentLevelInt = menuNumber;
					masterScript.currentLevelItem = this;
				}
				transform.localScale = new Vector3(transform.localScale.x-0.05f,transform.localScale.y-0.05f,transform.localScale.z-0.05f);
			}
		}
		
		
		// Defines dynamics when gameplay beginns
		
		if(masterScript.playing)
		{
			reappearTime = true;
			if(dissapearTime)
			{
				dissapearTime = false;
				
				GetComponent<Renderer>().enabled = false;
				
				// Only direct children are hidden; deeper descendants keep their renderers.
				foreach (Transform child in transform)
				{
					child.gameObject.GetComponent<Renderer>().enabled = false;
				}
				
			}
			
		}
		else
		{
			dissapearTime = true;
			if(reappearTime)
			{
				reappearTime = false;
				
				GetComponent<Renderer>().enabled = true;
				
				foreach (Transform child in transform)
				{
					child.gameObject.GetComponent<Renderer>().enabled = true;
				}
				
				
				
				
				
				// Materials and visibility are reapplied so changes to levelDone or teddyDone made
				// while playing show on return; this overrides the blanket enabling just above.
				if(levelDone)
				{
					GetComponent<Renderer>().material = boxMatDone;
				}
				else
				{
					GetComponent<Renderer>().material = boxMat;
				}
				if(teddyDone)
				{
					GetComponent<Renderer>().enabled = false;
					teddy.GetComponent<Renderer>().enabled = true;
				}
				else
				{
					GetComponent<Renderer>().enabled = true;
					teddy.GetComponent<Renderer>().enabled = false;
				}
				
			}
			
		}
		

	}
}
