/*
 * Drives a player character that moves on one of six axis-aligned planes, chosen by fixedAxis and
 * turned within that plane by localRot. Start registers the object with the MasterScript and the
 * camera and records the spawn state. Each FixedUpdate, while the master reports playing, reads
 * Sinput, orients the body and model holder, snaps to ground with raycasts, animates, applies
 * gravity and jumps, checks a kill layer, blocks moves into terrain and pins the position to
 * planarPos. A death sets dying and starts the master's fade; once finishedDying is set, the spawn
 * state is restored.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {
/// <summary>
/// Normal of the current plane; only the six unit vectors tested in FixedUpdate and FindGround
/// rotate, snap or clamp the body, any other value leaves it unrotated and unclamped.
/// </summary>
public Vector3 fixedAxis = new Vector3(0,0,-1);
/// <summary>
/// Tick countdown; FixedUpdate lowers it whether or not the game is playing, and the step from 1 to
/// 0 sets finishedDying.
/// </summary>
public int levelSelectReset = 0;
/// <summary>
/// Consecutive grounded ticks without movement; after 250 the idle2 clip plays through once and the
/// count restarts.
/// </summary>
private int idleTime = 0;
 public  Texture2D blackTex;
public Texture2D  greenTex;
public Texture2D  redTex;
	/// <summary>
	/// Compared against "NONE", "GREEN" and "RED" to pick the mesh texture; other strings change
	/// nothing visible.
	/// </summary>
	public string charge = "NONE";
	public bool hasKey;
	public bool hasTeddy;
private GameObject playerKey;
private GameObject playerTeddy;
	public float localRot = 0;
	public float planarPos  = 0;
/// <summary>
/// Spawn values copied in Start and written back when a death finishes.
/// </summary>
private float startPlane; private float startRot; private Vector3 startAxis;
    Vector3 startPos = new Vector3(0,0,0);
    Vector3 moveDirection = Vector3.zero;
    /// <summary>
    /// These are units per tick before the 0.05 scale in FixedUpdate: a jump starts yMove at 10 and
    /// gravity removes 0.5 per tick, so a rise lasts about 20 ticks, and falling is capped at -4.5,
    /// which is 0.225 units per tick.
    /// </summary>
    float jumpSpeed = 10.0f;
    float gravity = 0.5f;
    float speed = 7.0f;
    float terminalVelocity = -4.5f;
     /// <summary>
     /// Shared with FindGround, which raycasts against whatever mask is set when it runs, so each
     /// probe assigns it first; 256 is bit 8, and 512, used for the kill check, is bit 9.
     /// </summary>
     int layerMask = 256; //Just the ground layer
    /// <summary>
    /// Ticks spent off the ground, read on the landing tick: after a fall longer than 5 ticks a
    /// held jump is refused for that one tick.
    /// </summary>
    int fallTicker = 0;
	public float yMove = 0;
    public bool grounded;
	public bool dying;
	public bool finishedDying;
	
	public Vector3 lastPos;
	
	private GameObject playerModel;
	private GameObject playerModelHolder;
	private MasterScript masterScript;
	private GameObject playerMesh;
	
	/// <summary>
	/// lastCharge is the charge whose texture was last applied; firstCharge is restored on reset
	/// and is always "NONE", since Start sets charge just before copying it.
	/// </summary>
	private string lastCharge; private string firstCharge;
	
	private float startPlanarPos;
	
	/// <summary>
	/// True yaws the model holder +90, false -90; it keeps its last value while there is no
	/// horizontal input.
	/// </summary>
	private bool facingDir = true;
	
	private bool footTicktock = false;

    /// <summary>
    /// Every object below is looked up by name and used at once, so each must exist in the scene.
    /// The player's own renderer is hidden and the separate model is what shows.
    /// </summary>
    void Start ()
	{
		charge = "NONE";
		lastCharge = charge; firstCharge = charge;
		
		GameObject masterObject = GameObject.Find("_masterController");
		masterScript = (MasterScript)masterObject.GetComponent(typeof(MasterScript));
		masterScript.playerScript = this;
		
		startAxis = fixedAxis;
		startPlane = planarPos;
		startRot = localRot;
        startPos = transform.position;
		GameObject masterCameraObject = GameObject.Find("Main Camera");
		CamScript camScriptT = (CamScript)masterCameraObject.GetComponent(typeof(CamScript));
		camScriptT.thePlayer = gameObject;
		
		GetComponent<Renderer>().enabled = false;
		
		playerModel = GameObject.Find("PlayerModel");
		playerModelHolder = GameObject.Find("PlayerModelHolder");
		playerModelHolder.transform.eulerAngles = new Vector3(0,90,0);
		
		
		lastPos = transform.position;
		
		playerKey = GameObject.Find("PlayerKey");
        playerTeddy = GameObject.Find("Teddy");
		playerMesh = GameObject.Find("Cube.001");
		
		playerKey.GetComponent<Renderer>().enabled = false;
		playerTeddy.GetComponent<Renderer>().enabled = false;
		playerModel.GetComponent<Animation>().Play("idle");
	}
	void FixedUpdate ()
	{
		if(levelSelectReset>0)
		{
			levelSelectReset--;
			if(levelSelectReset==0){finishedDying = true;}
		}
		if(masterScript.playing){
			if(dying==false){
        // A held reset kills the player like the kill floor does; the rest of this tick still
        // runs, and the dying check blocks input from the next tick on.
        if(Sinput.ResetHeld())
		{
			masterScript.fading = true;//die and fade
			masterScript.playSound("DIE");
			yMove = 0;
			dying = true;
		}
		lastPos = transform.position;
		
		//Facing direction
		Quaternion q = playerModelHolder.transform.rotation;
		// The holder copies the body's orientation from the previous tick, because the body is
		// rebuilt only further down, then yaws toward the facing side.
		playerModelHolder.transform.eulerAngles = transform.eulerAngles;//player rotation
		 if(Sinput.CamModHeld()==false&&Sinput.CamModBHeld()==false)
		 	{
			    if ((Sinput.GetAxis ("Horizontal") > 0)){
			    facingDir = true;
			    }
			    if ((Sinput.GetAxis ("Horizontal") < 0)){
			    facingDir = false;	    	
				}
		 	}
		if(facingDir==true){playerModelHolder.transform.Rotate(0,90,0);}
		if(facingDir==false){playerModelHolder.transform.Rotate(0,-90,0);}
		// The body rotation is rebuilt from zero every tick from fixedAxis and localRot; localRot
		// values other than 0, 90, -90 and 180 leave it at identity.
		transform.eulerAngles = new Vector3(0,0,0);
			if(fixedAxis == new Vector3(0,0,-1)){
				if(localRot==0){transform.Rotate(0,0,0);}
				if(localRot==90){transform.Rotate(0,0,90);}
				if(localRot==-90){transform.Rotate(0,0,-90);}
				if(localRot==180){transform.Rotate(0,0,180);}
			}
			if(fixedAxis == new Vector3(0,0,1)){
				if(localRot==0){transform.Rotate(0,-180,0);}
				if(localRot==180){transform.Rotate(0,-180,180);}
				if(localRot==90){transform.Rotate(0,-180,90);}
				if(localRot==-90){transform.Rotate(0,-180,-90);}
			}
			if(fixedAxis == new Vector3(-1,0,0)){
				if(localRot==0){transform.Rotate(0,90,0);}
				if(localRot==90){transform.Rotate(0,90,90);}
				if(localRot==-90){transform.Rotate(0,90,-90);}
				if(localRot==180){transform.Rotate(0,90,180);}
			}
			if(fixedAxis == new Vector3(1,0,0)){
				if(localRot==0){transform.Rotate(0,-90,0);}
				if(localRot==90){transform.Rotate(0,-90,90);}
				if(localRot==-90){transform.Rotate(0,-90,-90);}
				if(localRot==180){transform.Rotate(0,-90,180);}
			}
			if(fixedAxis == new Vector3(0,1,0)){
				if(localRot==0){transform.Rotate(90,0,0);}
				if(localRot==90){transform.Rotate(90,-90,0);}
				if(localRot==180){transform.Rotate(90,180,0);}
				if(localRot==-90){transform.Rotate(90,90,0);}
			}
			if(fixedAxis == new Vector3(0,-1,0)){
				if(localRot==0){transform.Rotate(-90,0,0);}
				if(localRot==90){transform.Rotate(-90,90,0);}
				if(localRot==180){transform.Rotate(-90,-180,0);}
				if(localRot==-90){transform.Rotate(-90,-90,0);}
			}
			Quaternion q2 = playerModelHolder.transform.rotation;
			// Moves the holder only 20% of the way from where it started this tick, so a facing
			// flip becomes a turn over several ticks.
			playerModelHolder.transform.rotation = Quaternion.Slerp(q,q2, 0.2f);
			
			//Place the player object on the ground:
            Ray findGroundRay = new Ray(transform.position, transform.TransformDirection(-Vector3.up));
            RaycastHit findGroundHit;
			 findGroundHit = new RaycastHit();
            float rayLength = 1.0f;
			
			layerMask = 256;
			// Probes 1 unit along local down; a hit while not rising snaps the body and sets
			// grounded, a miss clears it. grounded holds only until the terrain probes below,
			// since a miss there clears it too.
			FindGround(findGroundRay, out findGroundHit, rayLength);
			//*ANIMATIONS AND WALKING FORCE PER RUN/WALK
			float walkForce = 0.0f;
			// walkForce is the absolute horizontal input (0, or 0.3 to 1 after Sinput's dead
			// zone), halved when walking, and 0 while either camera modifier is held.
			if(Sinput.CamModHeld()==false&&Sinput.CamModBHeld()==false)
		 	{
			    if ((Sinput.GetAxis ("Horizontal") > 0)){
			    walkForce += Sinput.GetAxis ("Horizontal");
			    }
			    else{walkForce += (Sinput.GetAxis ("Horizontal") * -1);}
		 	}
			//Walk or run input:
			if (Sinput.WalkHeld()){
            walkForce *= 0.5f;}
			if(grounded){//Ground animations
					playerModel.GetComponent<Animation>().wrapMode = WrapMode.Loop;
				// A fall clip still playing on a grounded tick marks the landing, so the land
				// sound and clip fire once per landing.
				if(playerModel.GetComponent<Animation>().IsPlaying("fall")){
					
					masterScript.playSound("LAND");
					playerModel.GetComponent<Animation>().Play("land");
				}
				// Clip speed is 1.4 times walkForce with a floor of 0.4: full input gives 1.4 and
				// the run clip; walking at full input gives 0.5, speed 0.7 and the walk clip; 0.3
				// halved to 0.15 gives 0.21, raised to 0.4.
				if(walkForce>0.005){idleTime = 0;
					playerModel.GetComponent<Animation>()["run"].speed = walkForce*1.4f;
					playerModel.GetComponent<Animation>()["walk"].speed = walkForce*1.4f;
				
				if(	playerModel.GetComponent<Animation>()["run"].speed<0.4f)
				{playerModel.GetComponent<Animation>()["run"].speed = 0.4f;
				playerModel.GetComponent<Animation>()["walk"].speed = 0.4f;
				}					
					
					if(walkForce>0.6){
						playerModel.GetComponent<Animation>().CrossFade("run");
					}else{
						playerModel.GetComponent<Animation>().CrossFade("walk");
					}
					
					
					
					//Footstep sounds:
					if(walkForce>0.6){
						if(footTicktock){
							if((playerModel.GetComponent<Animation>()["run"].normalizedTime%1)>0.05f&(playerModel.GetComponent<Animation>()["run"].normalizedTime%1)<0.55f){
							masterScript.playSound("STEP");
							footTicktock = !footTicktock;
							
							}
						}else{
							if((playerModel.GetComponent<Animation>()["run"].normalizedTime%1)>0.55f){
							masterScript.playSound("STEP");
							footTicktock = !footTicktock;
							}
						}
					}
					if(walkForce<=0.6){
						if(footTicktock){
							if((playerModel.GetComponent<Animation>()["walk"].normalizedTime%1)>0.05f&(playerModel.GetComponent<Animation>()["walk"].normalizedTime%1)<0.55f){
							masterScript.playSound("STEP");
							footTicktock = !footTicktock;
							
							}
						}else{
							if((playerModel.GetComponent<Animation>()["walk"].normalizedTime%1)>0.55f){
							masterScript.playSound("STEP");
							footTicktock = !footTicktock;
							}
						}
					}
					
				}else{
					// Plays idle for 250 still ticks, then idle2 until its normalizedTime reaches
					// 1, which resets the count and returns to idle.
					if(idleTime<250){idleTime+=1;
						playerModel.GetComponent<Animation>().CrossFade("idle");
						playerModel.GetComponent<Animation>()["idle"].speed = 0.8f;
					}else{
						playerModel.GetComponent<Animation>().CrossFade("idle2");playerModel.GetComponent<Animation>()["idle2"].speed = 0.7f;
						if(playerModel.GetComponent<Animation>()["idle2"].normalizedTime>=1.0f)
						{idleTime = 0;}
						}
					
				}
			}else{//Air animations
				
				idleTime = 0;
				
				// Rising sets the default wrap mode to ClampForever; the first falling tick still
				// sees that mode and plays riseB, then Loop sends later falling ticks to the fall
				// crossfade.
				if(yMove>0){
					playerModel.GetComponent<Animation>().wrapMode = WrapMode.ClampForever;
					playerModel.GetComponent<Animation>().CrossFade("rise");
					
				}else{
					
					playerModel.GetComponent<Animation>()["fall"].speed = 0.9f;
					
					if(playerModel.GetComponent<Animation>().wrapMode==WrapMode.ClampForever){
							
						playerModel.GetComponent<Animation>().Play("riseB");
						
					}else{
						playerModel.GetComponent<Animation>().CrossFade("fall",0.5f);
					}
					playerModel.GetComponent<Animation>().wrapMode = WrapMode.Loop;
				}
				
			}
		
		
			
			//													Moving:
            moveDirection = new Vector3(0,0,0);
			// Full horizontal input gives 0.4 × 7 × 0.05 = 0.14 units per tick along local x, or
			// 0.07 when walking.
			if(Sinput.CamModHeld()==false && Sinput.CamModBHeld()==false){
			moveDirection.x = Sinput.GetAxis ("Horizontal")*0.4f;
			
			
			//Walk or run input:
			if (Sinput.WalkHeld()){
            moveDirection.x *= 0.5f;}
			}
			moveDirection *= speed;
            // Jump!
            if (grounded) {
				yMove = 0;
				if(Sinput.CamModHeld()==false&&Sinput.CamModBHeld()==false)
				{
				// A jump needs a grounded tick, no camera modifier and a short enough preceding
				// fall; it clears grounded at once.
				if (Sinput.JumpHeld()&&fallTicker<=5){
					masterScript.playSound("JUMP");
					grounded = false;
					yMove = jumpSpeed;
				}
				}
				
				fallTicker = 0;
			}else{
				fallTicker++;
			}
            // Gravity comes after the grounded reset, so yMove sits at -0.5 while standing and the
            // next tick's snap condition yMove <= 0 holds.
            yMove -= gravity;
            if (yMove < terminalVelocity) {
                yMove = terminalVelocity;
			}
			moveDirection.y = yMove;
			
			
            moveDirection *= 0.05f;
			Vector3 movementDirection = moveDirection;
			moveDirection = transform.TransformDirection(moveDirection);
			
			
			
			
			//Check kill floor:
			Ray killGroundRay = new Ray(transform.position, moveDirection);
            RaycastHit killGroundHit;
			killGroundHit = new RaycastHit();
			layerMask = 512;
			Debug.DrawRay(killGroundRay.origin, killGroundRay.direction, Color.green);
            if (Physics.Raycast(killGroundRay, out killGroundHit, rayLength, layerMask))
			{
				masterScript.fading = true;//die and fade
				masterScript.playSound("DIE");
				yMove = 0;
				dying = true;
			}

			//Check solid terrain to prohibit moving into walls and floors:
			layerMask = 256;//Back to this layer for terrain checking
			Ray terrainRay = new Ray(transform.position, moveDirection);
            RaycastHit terrainHit;
			terrainHit = new RaycastHit();
			// The probe spans exactly this tick's step, so only terrain the step would reach
			// blocks it.
			rayLength = moveDirection.magnitude;
			Debug.DrawLine(terrainRay.origin,terrainRay.origin+moveDirection);
			if(FindGround(terrainRay, out terrainHit, rayLength, false))
			{
				// First retry keeps the vertical step and reverses the horizontal part at 1%,
				// nudging off a wall while still rising or falling.
				moveDirection = movementDirection;
				moveDirection.x = moveDirection.x * -0.01f;
				moveDirection = transform.TransformDirection(moveDirection);
				terrainRay = new Ray(transform.position, moveDirection);
				rayLength = moveDirection.magnitude;
				if(FindGround(terrainRay, out terrainHit, rayLength, false))
				{
					//If no open direction is found then
					movementDirection.y = movementDirection.y * -0.01f;
					moveDirection = transform.TransformDirection(movementDirection);
					terrainRay = new Ray(transform.position, moveDirection);
					rayLength = moveDirection.magnitude;
					if(FindGround(terrainRay, out terrainHit, rayLength, false))
					{
						
					}else{
					yMove = 0;
					moveDirection = moveDirection+ transform.position;
					transform.position = moveDirection;
					}
					
				}else{
					
					moveDirection = moveDirection+ transform.position;
					transform.position = moveDirection;
				}
				
			}else{
				moveDirection = moveDirection+ transform.position;
				transform.position = moveDirection;
			}
			
			// Pins the coordinate along the plane normal to planarPos, removing any drift off the
			// plane from snapping or movement.
			if(fixedAxis == new Vector3(0,0,-1) || fixedAxis == new Vector3(0,0,1)){transform.position = new Vector3(transform.position.x,transform.position.y,planarPos);}
			if(fixedAxis == new Vector3(-1,0,0) || fixedAxis == new Vector3(1,0,0)){transform.position = new Vector3(planarPos,transform.position.y,transform.position.z);}
			if(fixedAxis == new Vector3(0,-1,0) || fixedAxis == new Vector3(0,1,0)){transform.position = new Vector3(transform.position.x,planarPos,transform.position.z);}
			}
			else{//IF dead
							playerModel.GetComponent<Animation>().Stop();
				// Until finishedDying is set the body stays where it died with its animation
				// stopped; then the spawn snapshot is restored and held items cleared.
				if(finishedDying==true){//When its time to reset player (after the fade ends)
					yMove = 0;
			        transform.position = startPos;
					localRot = startRot;
					planarPos = startPlane;
			        lastPos = startPos;
					fixedAxis = startAxis;
					charge = firstCharge;
					hasKey = false;
					hasTeddy = false;
					dying = false;
					finishedDying = false;
				}
				
				}
			// Visibility mirrors the flags on every playing tick, dying included.
			if(hasKey==true){
				playerKey.GetComponent<Renderer>().enabled = true;
			}else{
				playerKey.GetComponent<Renderer>().enabled = false;
			}
			if(hasTeddy==true){
									playerTeddy.GetComponent<Renderer>().enabled = true;
			}else{
									playerTeddy.GetComponent<Renderer>().enabled = false;
				
			}
			
			
			// The texture changes only when charge differs from the last applied value; NONE uses
			// this component's blackTex, GREEN and RED the MasterScript's textures.
			if(lastCharge!=charge){print("CHARGE!!?");lastCharge=charge;
				if(charge=="NONE"){
					playerMesh.GetComponent<Renderer>().material.mainTexture = blackTex;
				}
				if(charge=="GREEN"){
					playerMesh.GetComponent<Renderer>().material.mainTexture = masterScript.greenTex;
				}
				if(charge=="RED"){
					playerMesh.GetComponent<Renderer>().material.mainTexture = masterScript.redTex;
				}
			
			}
		
    }
	}
	
	/// <summary>
	/// Ground probe that may reposition the body.
	/// </summary>
	bool FindGround(Ray findGroundRay, out RaycastHit findGroundHit, float rayLength){
		return FindGround(findGroundRay, out findGroundHit, rayLength, true);
	}
	
	/// <summary>
	/// Raycasts with the shared layerMask and returns whether anything was hit; without reposition
	/// it only reports, but a miss clears grounded in both modes.
	/// </summary>
	bool FindGround(Ray findGroundRay, out RaycastHit findGroundHit, float rayLength, bool reposition){
		bool result = false;
		Debug.DrawLine(findGroundRay.origin,findGroundRay.origin+findGroundRay.direction);
		if (Physics.Raycast (findGroundRay,out findGroundHit, rayLength, layerMask)) {
			// Snapping is skipped while rising so a jump can leave the ground, though the hit
			// still returns true. The body goes 1 unit from the hit point along local up for this
			// fixedAxis and localRot, e.g. (0,0,-1) with localRot 0 gives hit.y + 1.
			if((reposition==true)&&(yMove<=0))
			{
				if(fixedAxis == new Vector3(-1,0,0)){
					if(localRot==0){transform.position = new Vector3(findGroundHit.point.x,findGroundHit.point.y+1,findGroundHit.point.z);}
					if(localRot==-90){transform.position = new Vector3(findGroundHit.point.x,findGroundHit.point.y,findGroundHit.point.z-1);}
					if(localRot==90){transform.position = new Vector3(findGroundHit.point.x,findGroundHit.point.y,findGroundHit.point.z+1);}
					if(localRot==180){transform.position = new Vector3(findGroundHit.point.x,findGroundHit.point.y-1,findGroundHit.point.z);}
				}
				if(fixedAxis == new Vector3(0,0,-1)){
					if(localRot==0){transform.position = new Vector3(findGroundHit.point.x,findGroundHit.point.y+1,findGroundHit.point.z);}
					if(localRot==180){transform.position = new Vector3(findGroundHit.point.x,findGroundHit.point.y-1,findGroundHit.point.z);}
					if(localRot==-90){transform.position = new Vector3(findGroundHit.point.x+1,findGroundHit.point.y,findGroundHit.point.z);}
					if(localRot==90){transform.position = new Vector3(findGroundHit.point.x-1,findGroundHit.point.y,findGroundHit.point.z);}
				}
				if(fixedAxis == new Vector3(1,0,0)){
					if(localRot==0){transform.position = new Vector3(findGroundHit.point.x,findGroundHit.point.y+1,findGroundHit.point.z);}
					if(localRot==90){transform.position = new Vector3(findGroundHit.point.x,findGroundHit.point.y,findGroundHit.point.z-1);}
					if(localRot==-90){transform.position = new Vector3(findGroundHit.point.x,findGroundHit.point.y,findGroundHit.point.z+1);}
					if(localRot==180){transform.position = new Vector3(findGroundHit.point.x,findGroundHit.point.y-1,findGroundHit.point.z);}
				}
				if(fixedAxis == new Vector3(0,0,1)){
					if(localRot==0){transform.position = new Vector3(findGroundHit.point.x,findGroundHit.point.y+1,findGroundHit.point.z);}
					if(localRot==90){transform.position = new Vector3(findGroundHit.point.x+1,findGroundHit.point.y,findGroundHit.point.z);}
					if(localRot==-90){transform.position = new Vector3(findGroundHit.point.x-1,findGroundHit.point.y,findGroundHit.point.z);}
					if(localRot==180){transform.position = new Vector3(findGroundHit.point.x,findGroundHit.point.y-1,findGroundHit.point.z);}
				}
				if(fixedAxis == new Vector3(0,1,0)){
					if(localRot==0){transform.position = new Vector3(findGroundHit.point.x,findGroundHit.point.y,findGroundHit.point.z+1);}
					if(localRot==90){transform.position = new Vector3(findGroundHit.point.x-1,findGroundHit.point.y,findGroundHit.point.z);}
					if(localRot==-90){transform.position = new Vector3(findGroundHit.point.x+1,findGroundHit.point.y,findGroundHit.point.z);}
					if(localRot==180){transform.position = new Vector3(findGroundHit.point.x,findGroundHit.point.y,findGroundHit.point.z-1);}
				}
				if(fixedAxis == new Vector3(0,-1,0)){
					if(localRot==0){transform.position = new Vector3(findGroundHit.point.x,findGroundHit.point.y,findGroundHit.point.z-1);}
					if(localRot==90){transform.position = new Vector3(findGroundHit.point.x-1,findGroundHit.point.y,findGroundHit.point.z);}
					if(localRot==-90){transform.position = new Vector3(findGroundHit.point.x+1,findGroundHit.point.y,findGroundHit.point.z);}
					if(localRot==180){transform.position = new Vector3(findGroundHit.point.x,findGroundHit.point.y,findGroundHit.point.z+1);}
				}
				
				// Set whenever snapping applies, even for a fixedAxis outside the six handled
				// above.
				grounded = true;
				yMove = 0;
			}
			result = true;
		}else{
			grounded = false;
			result = false;
		}
		return result;
	}
}
