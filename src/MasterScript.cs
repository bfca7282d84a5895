/*
 * Runs the title menu, the ring-shaped level select, the options screen and in-level help hints,
 * and holds the player's saved settings. Start reads PlayerPrefs through loadSettings, builds two
 * solid colour swatches and spawns one menu item per level around a ring, counting finished levels
 * from the LEVELSTATS keys. FixedUpdate advances timed state: ring rotation from mouse edges or
 * gamepad, the help toggle, the fade alpha, and swatch rebuilds when a colour changes. Update then
 * shows that state through UI objects. SetOptionDisplay copies stored settings into the option
 * widgets and SetColours copies the widgets back and saves, with settingColours keeping the first
 * from feeding the second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MasterScript : MonoBehaviour {
	public Texture2D conceptImg;
	/// <summary>
	/// Toggled by the help button while playing; Update shows helpObj and helpControls while it is
	/// true.
	/// </summary>
	private bool helpShown = false;
	/// <summary>
	/// Y rotation given to the last ring item in Start; currentMenuRot may not go below this value
	/// minus 90.5.
	/// </summary>
	private float maxMenuRot=0;
	public bool invertX;
	public bool invertY;

	public Color redColor;
	public Color greenColor;
	/// <summary>
	/// Colours last written into the swatch textures; FixedUpdate compares against these so it
	/// refills the 2500 pixels only when a colour has changed.
	/// </summary>
	private Color redColorLast;
	private Color greenColorLast;

	public Texture2D redTex;
	public Texture2D greenTex;

	/// <summary>
	/// Quality flags. Start and SetColours test them in order Q1 to Q5, so when several are true
	/// the highest one sets the quality level. Q2 is the default.
	/// </summary>
	private bool Q1;
	private bool Q2 = true;
	private bool Q3;
	private bool Q4;
	private bool Q5;

	/// <summary>
	/// Stored teddy colour components, read back by SetOptionDisplay and saved under the SLIDER_R,
	/// SLIDER_G and SLIDER_B keys.
	/// </summary>
	private float sliderR = 0.8f;
	private float sliderG = 0.4f;
	private float sliderB = 0.4f;

	/// <summary>
	/// Stored present colour components, saved under the SLIDER_BR, SLIDER_BG and SLIDER_BB keys.
	/// </summary>
	private float sliderBR = 0.4f;
	private float sliderBG = 0.8f;
	private float sliderBB = 0.4f;

	public bool topMenu;

	public bool testing;
	public GUISkin theSkin;
	public GUISkin theSkinB;
	public GameObject menuPrefab;
	public Texture2D theTex, logoTex;

	/// <summary>
	/// Latch so a held help button flips helpShown once; it reopens only after the button is
	/// released.
	/// </summary>
	private bool allowHelp = true;

	public Texture2D fadeTex;
	/// <summary>
	/// Opacity of the full-screen fade image, kept between 0 and 1 by FixedUpdate.
	/// </summary>
	private float fadeAlpha;
	public bool fading;

	/// <summary>
	/// Update reacts only to "PLAY"; the other values are recorded but not read here.
	/// </summary>
	private string currentTopMenu = "TOP";

	public bool allowMenuRotate=true;

	public PlayerScript playerScript;
	public bool playing;
	/// <summary>
	/// Ring rotation in degrees. During level select it is clamped every step, so the starting 90
	/// snaps to -90 on the first step.
	/// </summary>
	public float currentMenuRot=90;
	public MenuItemScript currentLevelItem;
	public MenuItemScript lastLevelItem;
	/// <summary>
	/// Countdown in fixed steps between gamepad ring steps.
	/// </summary>
	private float scrollBuffer=0;
	public int menuChangeDelay=0;
	public int currentLevelInt=1;
	/// <summary>
	/// Decaying sum of mouse movement, used to decide when edge scrolling may resume.
	/// </summary>
	private float mouseActivity=0.5f;
	public int levelsDone = 0;
	public int teddiesDone = 0;
	public Texture2D controlSheet;
	public float mouseSensitivity = 1f;
	public float gamePadSensitivity = 1f;
	/// <summary>
	/// World positions of the ring items in level order, index 0 being level 1.
	/// </summary>
	public ArrayList menuPositions = new ArrayList();
	public int totalLevels =12;
	private float conceptAlpha = 0.6f;
	private bool newLevels = false;
	public GameObject topMenuObj;
	public GameObject levelSelectObj;
	public GameObject aboutObj;
	public GameObject optionsObj;
	public GameObject clearDataObj;
	public GameObject reviewControlsObj;

	private bool settingColours = false;

	public Slider red_R;
	public Slider red_G;
	public Slider red_B;
	public Image redImage;

	public Slider green_R;
	public Slider green_G;
	public Slider green_B;
	public Image greenImage;

	public Slider volumeSlider;
	public Slider mouseSlider;
	public Slider gamepadSlider;
	public Toggle toggleX;
	public Toggle toggleY;
	public Toggle toggleQ1;
	public Toggle toggleQ2;
	public Toggle toggleQ3;
	public Toggle toggleQ4;
	public Toggle toggleQ5;


	public float gameVolume =1f;

	public Text progressText;
	public GameObject helpObj;
	public Text helpText;
	public GameObject helpControls;

	void Start () {

		// The fallback equals totalLevels, so a missing key counts as unchanged; newLevels becomes
		// true only when a stored count differs, and both branches rewrite the key.
		if (PlayerPrefs.GetInt("LEVELCOUNT", totalLevels) != totalLevels){
				newLevels = true;
				PlayerPrefs.SetInt("LEVELCOUNT", totalLevels);
		}else{
				PlayerPrefs.SetInt("LEVELCOUNT", totalLevels);
			}

		loadSettings();

		// Starting at full opacity, the first FixedUpdate lifts alpha to 1.02, which ends fading
		// at once, so the scene clears from white at 0.01 per step, about 100 steps.
		fading = true;
		fadeAlpha = 1f;
		redColor = new Color(sliderR, sliderG, sliderB);
		greenColor = new Color(sliderBR, sliderBG, sliderBB);
		redColorLast = redColor;
		greenColorLast = greenColor;

		redTex = new Texture2D(50,50);
		greenTex = new Texture2D(50, 50);

		// Fills every pixel of both 50x50 swatches; Apply uploads the change.
		for (int i=0;i<50;i++){
			for(int j=0;j<50;j++){
				redTex.SetPixel(i,j, redColor);
				greenTex.SetPixel(i, j, greenColor);
			}
		}
		redTex.Apply();
		greenTex.Apply();

		if (testing){
			GameObject tempPlayer = GameObject.Find("Player");
			playerScript = (PlayerScript) tempPlayer.GetComponent("PlayerScript");
		}
		// Quality is applied from the saved flags here, because loadSettings only reads them.
		if (Q1){
			QualitySettings.currentLevel = QualityLevel.Fast;
		}
		if (Q2){
			QualitySettings.currentLevel = QualityLevel.Simple;
		}
		if (Q3){
			QualitySettings.currentLevel = QualityLevel.Good;
		}
		if (Q4){
			QualitySettings.currentLevel = QualityLevel.Beautiful;
		}
		if (Q5){
			QualitySettings.currentLevel = QualityLevel.Fantastic;
		}

		// Items sit on a radius-40 circle, level i at i*PI/50 radians, 3.6 degrees apart, so 100
		// levels would close the ring. The Y rotation uses integer division: for i=11, -3960/100
		// gives -39, not -39.6, and maxMenuRot keeps the last item's value.
		if (!playing){
			for (int i=0;i<totalLevels;i++){
				GameObject newMenuLevel = (GameObject) Instantiate(menuPrefab);
				Vector3 tempPos = new Vector3(0,0,0);
				tempPos.x = 40f*Mathf.Cos(i*Mathf.PI/(100/2));
				tempPos.z = 40f*Mathf.Sin(i*Mathf.PI/(100/2));

				newMenuLevel.transform.eulerAngles = new Vector3(0,i*-360/100,0);
				newMenuLevel.transform.position = tempPos;
				maxMenuRot = i*-360/100;

				MenuItemScript tempMenuItem = (MenuItemScript) newMenuLevel.GetComponent("MenuItemScript");
				tempMenuItem.menuNumber = i+1;

				// Stored level state: 1 means finished, 2 finished with the teddy; 0, a missing
				// key or any other value counts as neither.
				int levelState = PlayerPrefs.GetInt("LEVELSTATS" + (i+1).ToString(), 0);
				if (levelState == 1){
					tempMenuItem.levelDone = true;
					levelsDone++;
				}else if (levelState == 2){
					tempMenuItem.levelDone = true;
					tempMenuItem.teddyDone = true;
					levelsDone++;
					teddiesDone++;
				}
				// Vector3 is a struct, so this stores a copy that later item moves do not change.
				menuPositions.Add(new Vector3(newMenuLevel.transform.position.x,newMenuLevel.transform.position.y,newMenuLevel.transform.position.z));
				// Level 1 starts selected.
				if (i==0){
					currentLevelItem = tempMenuItem;
				}
			}
		}

	}

	void FixedUpdate () {
		// The concept image alpha rises 0.01 per step up to 0.4 on the top menu and falls 0.03 per
		// step to 0 elsewhere.
		if (topMenu){
			conceptAlpha = conceptAlpha+0.01f;
			if (conceptAlpha > 0.4f){
				conceptAlpha = 0.4f;
			}
		}else{
			conceptAlpha = conceptAlpha-0.03f;
			if (conceptAlpha < 0){
				conceptAlpha = 0;
			}
		}
		if (greenColorLast != greenColor){
			for (int i=0;i<50;i++){
				for(int j=0;j<50;j++){
					greenTex.SetPixel(i, j, greenColor);
				}
			}
			greenTex.Apply();
			greenColorLast = greenColor;
		}
		if (redColorLast != redColor){
			for (int i=0;i<50;i++){
				for(int j=0;j<50;j++){
					redTex.SetPixel(i,j, redColor);
				}
			}
			redTex.Apply();
			redColorLast = redColor;
		}
		if(!playing){
			if (!topMenu){
				if (menuChangeDelay > 0){
					menuChangeDelay--;
				}

				if (allowMenuRotate){
					// Mouse edge scrolling over the outer quarters. With width 800 the quarter is
					// 200: x=50 adds 1-50/200 = 0.75 per step, and x=750 gives t=0.75, then 1-t =
					// 0.25, minus 1 = -0.75, so the ring turns faster nearer either edge.
					if (Input.mousePosition.x > 0){
						if (Input.mousePosition.x < Screen.width){
							if (Input.mousePosition.x < Screen.width/4){
								float tempScroll = Input.mousePosition.x/(Screen.width/4);
								tempScroll = (tempScroll-1)*-1;
								currentMenuRot = currentMenuRot+tempScroll;
							}
							if (Input.mousePosition.x > Screen.width-(Screen.width/4)){
								float tempScroll = Input.mousePosition.x-((Screen.width/4)*3);
								tempScroll = tempScroll/(Screen.width/4);
								tempScroll = (tempScroll-1)*-1;
								currentMenuRot = currentMenuRot+tempScroll;
								currentMenuRot = currentMenuRot-1;
							}
						}
					}
				}

				// Adds the absolute X and Y mouse deltas, then decays by 0.75 each step. Starting
				// from 0, a combined delta above about 0.67 in one step re-enables edge scrolling.
				if (Input.GetAxis("Mouse X") > 0f){
					mouseActivity = mouseActivity + Input.GetAxis("Mouse X");
				}else{
					mouseActivity = mouseActivity - Input.GetAxis("Mouse X");
				}
				if (Input.GetAxis("Mouse Y") > 0f){
					mouseActivity = mouseActivity + Input.GetAxis("Mouse Y");
				}else{
					mouseActivity = mouseActivity - Input.GetAxis("Mouse Y");
				}
				mouseActivity = mouseActivity*0.75f;

				if (mouseActivity > 0.5f){
					allowMenuRotate = true;
				}

				// One gamepad push moves the ring one item (3.6 degrees) and snaps it to a
				// multiple of 3.6, so a half-scrolled ring lands on an item. Pushing right lowers
				// the rotation.
				if (scrollBuffer <= 0f){
					if (Sinput.GetAxis("Horizontal") > 0.05f){
						currentMenuRot = currentMenuRot-(360f/100);
						scrollBuffer = 10f;
						currentMenuRot = currentMenuRot/(360f/100);
						currentMenuRot = Mathf.Round(currentMenuRot);
						currentMenuRot = currentMenuRot*(360f/100);
					}else if (Sinput.GetAxis("Horizontal") < -0.05f){
						currentMenuRot = currentMenuRot+(360f/100);
						scrollBuffer = 10f;
						currentMenuRot = currentMenuRot/(360f/100);
						currentMenuRot = Mathf.Round(currentMenuRot);
						currentMenuRot = currentMenuRot*(360f/100);
					}
				}else{
					// Releasing the stick clears the wait so the next push acts at once; a held
					// stick repeats every 11 steps, since the buffer counts 10 down to 0 before
					// moving again.
					if (Sinput.GetAxis("Horizontal") == 0){
						scrollBuffer = 0f;
					}
					scrollBuffer-=1;
				}
				// With 12 levels maxMenuRot is -39, so the rotation stays within -129.5 to -90.
				if (currentMenuRot < maxMenuRot-90-0.5f){
					currentMenuRot = maxMenuRot-90-0.5f;
				}else if (currentMenuRot > -90){
					currentMenuRot = -90;
				}

				// When the selection changes, the previous item is deselected and returned to
				// scale 1 before it is replaced.
				if (currentLevelItem != null){
					if (lastLevelItem != null){
						if (lastLevelItem != currentLevelItem){
							lastLevelItem.selected = false;
							lastLevelItem.gameObject.transform.localScale = new Vector3(1,1,1);
							lastLevelItem = currentLevelItem;
						}
					}else{
						lastLevelItem = currentLevelItem;
					}
				}
			}else{
				allowMenuRotate = false;
			}
		}else{
			allowMenuRotate = false;
			// Quitting hands over to the player: it is marked dying with a reset countdown of 10,
			// and finishedDying is set once a fade-in completes.
			if (Sinput.QuitLevelHeld()){
				playing = false;
				playerScript.dying = true;
				playerScript.levelSelectReset = 10;
			}
		}
		// Edge-triggered toggle: flips once per press, and the latch reopens only while the button
		// is up.
		if (allowHelp){
			if (Sinput.HelpHeld()){
				if (helpShown){
					helpShown = false;
				}else{
					helpShown = true;
				}
				allowHelp = false;
			}
		}
		if (!Sinput.HelpHeld()){
			allowHelp = true;
		}
		// Runs after the latch reset above, so outside a level help is forced off and can't be
		// toggled.
		if (!playing){
			helpShown = false;
			allowHelp = false;
		}
		// The fade-in rises 0.02 per step, about 50 steps. When it passes 1, a dying player is
		// told its death has finished. Otherwise alpha falls 0.01 per step.
		if (fading){
			fadeAlpha = fadeAlpha+0.02f;
			if (fadeAlpha > 1){
				if (playerScript != null){
					if(playerScript.dying){
						playerScript.finishedDying= true;
					}
				}
				fading = false;
			}
		}else{
			if (fadeAlpha >= 0){
				fadeAlpha = fadeAlpha-0.01f;
			}
		}
		if (fadeAlpha < 0){
			fadeAlpha = 0;
		}
		if (fadeAlpha > 1){
			fadeAlpha = 1;
		}
	}

	public void Topmenu_GamepadSetup(){
		Application.LoadLevel("GamepadSetup");
	}

	public void Topmenu_Play(){
		currentTopMenu = "PLAY";
		topMenu = false;
		newLevels = false;

		topMenuObj.SetActive(false);
		levelSelectObj.SetActive(true);
	}

	public void Topmenu_About(){
		currentTopMenu = "ABOUT";
		topMenuObj.SetActive(false);
		aboutObj.SetActive(true);
	}

	public void Topmenu_Options(){
		currentTopMenu = "OPTIONS";
		// The widgets are filled before the panel is shown, and the sub-panels are closed so
		// options always opens on its main view.
		SetOptionDisplay ();
		clearDataObj.SetActive(false);
		topMenuObj.SetActive(false);
		reviewControlsObj.SetActive (false);
		optionsObj.SetActive(true);
	}

	public void Topmenu_Quit(){
		Application.Quit();
	}

	public void TopMenu_ClearAllData(){
		clearDataObj.SetActive(true);
		optionsObj.SetActive(false);
	}

	public void TopMenu_ReviewControls(){
		reviewControlsObj.SetActive (true);
		optionsObj.SetActive (false);
	}

	public void Menu_GoToTop(){
		currentTopMenu = "TOP";
		topMenu = true;

		topMenuObj.SetActive(true);
		levelSelectObj.SetActive(false);
		aboutObj.SetActive(false);
		optionsObj.SetActive(false);
	}

	public void SetColours()
	{
		// If we're setting the colours because of loading data
		// Then don't call sliders
		if (settingColours == true) {
			return;
		}

		// Set colours of teddies
		redColor = new Color (red_R.value,red_G.value,red_B.value);
		redImage.color = redColor; 

		// Set colours of presents
		greenColor = new Color (green_R.value,green_G.value,green_B.value);
		greenImage.color = greenColor; 

		gameVolume = volumeSlider.value; //////////////////// volume
		mouseSensitivity = mouseSlider.value;//////////////////// mouseSlider
		gamePadSensitivity = gamepadSlider.value; //////////////////// gamepadSlider

		invertX = toggleX.isOn;
		invertY = toggleY.isOn;
		Q1 = toggleQ1.isOn;
		Q2 = toggleQ2.isOn;
		Q3 = toggleQ3.isOn;
		Q4 = toggleQ4.isOn;
		Q5 = toggleQ5.isOn;

		// Same ordering as Start: the highest ticked flag decides the quality level.
		if (Q1){
			QualitySettings.currentLevel = QualityLevel.Fast;
		}
		if (Q2){
			QualitySettings.currentLevel = QualityLevel.Simple;
		}
		if (Q3){
			QualitySettings.currentLevel = QualityLevel.Good;
		}
		if (Q4){
			QualitySettings.currentLevel = QualityLevel.Beautiful;
		}
		if (Q5){
			QualitySettings.currentLevel = QualityLevel.Fantastic;
		}

		// Copied into the stored fields so saveSettings writes what the sliders show.
		sliderR = redColor.r;
		sliderG = redColor.g;
		sliderB = redColor.b;

		sliderBR = greenColor.r;
		sliderBG = greenColor.g;
		sliderBB = greenColor.b;

		saveSettings ();
	}

	/// <summary>
	/// Reloads PlayerPrefs first, so the widgets show saved values and discard any unsaved field
	/// changes.
	/// </summary>
	void SetOptionDisplay()
	{
		// Load the colour for teddies
		loadSettings ();
		// Set only after loading and cleared at the end; any SetColours call while widgets are
		// being written returns early instead of saving half-updated values.
		settingColours = true;

		red_R.value = sliderR;
		red_G.value = sliderG;
		red_B.value = sliderB;

		// Load the colour for presents
		green_R.value = sliderBR;
		green_G.value = sliderBG;
		green_B.value = sliderBB;

		volumeSlider.value = gameVolume;
		mouseSlider.value = mouseSensitivity;
		gamepadSlider.value = gamePadSensitivity;

		toggleX.isOn = invertX;
		toggleY.isOn = invertY;
		toggleQ1.isOn = Q1;
		toggleQ2.isOn = Q2;
		toggleQ3.isOn = Q3;
		toggleQ4.isOn = Q4;
		toggleQ5.isOn = Q5;

		// The colours and preview images are rebuilt from the widgets after they have been filled.
		redColor = new Color (red_R.value,red_G.value,red_B.value);
		greenColor = new Color (green_R.value,green_G.value,green_B.value);
		redImage.color = redColor; 
		greenImage.color = greenColor;  
		settingColours = false; // Turn sliders back ON
	}

	public void ClearAllData(){
		// Deletes every key, including LEVELSTATS and LEVELCOUNT. Defaults are written back, then
		// the scene reloads and reruns Start, so the ring shows no finished levels.
		PlayerPrefs.DeleteAll();
		ResetSettings ();
		Application.LoadLevel (Application.loadedLevel); // Reload the level

}

	/// <summary>
	/// Restores the defaults that match the field initialisers and loadSettings fallbacks. Only Q2 is
	/// on.
	/// </summary>
	public void ResetSettings(){
		Q1 = false;
		Q2 = true;
		Q3 = false;
		Q4 = false;
		Q5 = false;
		invertX = false;
		invertY = false;

		gameVolume = 1;
		mouseSensitivity = 1;
		gamePadSensitivity = 1;

		sliderR = 0.8f;
		sliderG = 0.4f;
		sliderB = 0.4f;

		sliderBR = 0.4f;
		sliderBG = 0.8f;
		sliderBB = 0.4f;

		// Save must come first: SetOptionDisplay reloads from PlayerPrefs and would otherwise put
		// the old values back.
		saveSettings ();
		SetOptionDisplay ();
	}

	public void ToggleLanguage()
	{
		Polyglot.ToggleLanguage();
	}

	void Update(){

		if (Input.GetKeyDown ("l")) {
			ToggleLanguage ();
		}

		// The fade image is white, with alpha taken from fadeAlpha, and is hidden once alpha
		// reaches 0.
		if (fadeAlpha > 0){
			fadeImage.enabled = true;
			fadeImage.color = new Color(1,1,1, fadeAlpha);
		}else{
			fadeImage.enabled = false;
		}

		// Both help objects are hidden every frame and reshown only by the rules below, so a hint
		// disappears as soon as its condition stops holding.
		helpObj.SetActive(false);
		helpControls.SetActive(false);

		if (currentTopMenu == "PLAY"){
			if (playing == true){
				levelSelectObj.SetActive(false);
				helpText.text = string.Empty;
				// Hints for levels 1 to 6 depend on the player's fixed axis, position and local
				// rotation. Hint text is cleared each frame and appended to, so two matching rules
				// show both terms.
				if (currentLevelInt == 1){
					if (playerScript.fixedAxis == new Vector3(0,0,-1)){
						if (playerScript.transform.position.y > 0){
							helpObj.SetActive(true);
							helpText.text = helpText.text + Polyglot.GetTerm("HELP_1");
						}
					}
					if (playerScript.fixedAxis == new Vector3(-1,0,0)){
						if (playerScript.transform.position.y < 0){
							helpObj.SetActive(true);
							helpText.text = helpText.text + Polyglot.GetTerm("HELP_2");
						}
					}
					if (playerScript.fixedAxis == new Vector3(1,0,0)){
						if (playerScript.transform.position.y < 0){
							helpObj.SetActive(true);
							helpText.text = helpText.text + Polyglot.GetTerm("HELP_3");
						}
					}
					if (playerScript.fixedAxis == new Vector3(0,0,1)){
						if (playerScript.transform.position.x < 0){
							helpObj.SetActive(true);
							helpText.text = helpText.text + Polyglot.GetTerm("HELP_4");
						}
					}
				}
				if (currentLevelInt == 2){
					if (playerScript.fixedAxis == new Vector3(0,0,-1)){
						helpObj.SetActive(true);
						helpText.text = helpText.text + Polyglot.GetTerm("HELP_5");
					}
				}
				if (currentLevelInt == 3){
					if (playerScript.fixedAxis == new Vector3(0,0,-1)){
						if (playerScript.localRot == 0){
							helpObj.SetActive(true);
							helpText.text = helpText.text + Polyglot.GetTerm("HELP_6");
						}else{
							helpObj.SetActive(true);
							helpText.text = helpText.text + Polyglot.GetTerm("HELP_7");
						}
					}
				}
				if (currentLevelInt == 4){
					if (playerScript.fixedAxis == new Vector3(0,0,-1)){
						if (playerScript.localRot != 0){
							if (playerScript.localRot != 180){
								if (playerScript.transform.position.y > 0){
									helpObj.SetActive(true);
									helpText.text = helpText.text + Polyglot.GetTerm("HELP_8");
								}
							}
						}
					}else{
						helpObj.SetActive(true);
						helpText.text = helpText.text + Polyglot.GetTerm("HELP_9");
					}
				}
				if (currentLevelInt == 5){
					if (playerScript.fixedAxis == new Vector3(0,0,-1)){
						helpObj.SetActive(true);
						helpText.text = helpText.text + Polyglot.GetTerm("HELP_10");
					}else{
						helpObj.SetActive(true);
						helpText.text = helpText.text + Polyglot.GetTerm("HELP_11");
					}
				}
				if (currentLevelInt == 6){
					if (playerScript.fixedAxis == new Vector3(0,0,-1)){
						helpObj.SetActive(true);
						helpText.text = helpText.text + Polyglot.GetTerm("HELP_12");
					}
				}
				if (helpShown){
					helpObj.SetActive(true);
					helpControls.SetActive(true);
				}
			}else{
				// Outside a level the progress line is rebuilt every frame; a teddy line is added
				// only when at least one teddy is done.
				levelSelectObj.SetActive(true);
				progressText.text = levelsDone.ToString() + " " + Polyglot.GetTerm("LEVELS_COMPLETED");
				if (teddiesDone > 0) {
					progressText.text = progressText.text + "\n" + teddiesDone.ToString() + " " + Polyglot.GetTerm("LEVELS_TEDDIES");
				}
			}
		}
	}

	/// <summary>
	/// Does nothing in testing mode, and an unknown name plays nothing. Each call first resets this
	/// object's AudioSource to volume 1 and pitch 1. KEY, DIE, ARROW and CHARGE go through the Main
	/// Camera's CamScript and are not scaled by gameVolume here.
	/// </summary>
	public void playSound(string whichSound){
		if (!testing){
			GetComponent<AudioSource>().volume = 1f;
			GetComponent<AudioSource>().pitch = 1;
			if (whichSound == "KEY"){
				GameObject camera = GameObject.Find("Main Camera");
				CamScript camScript = (CamScript) camera.GetComponent("CamScript");
				camScript.playLongSound(keysound,0.5f, GetComponent<AudioSource>().pitch);
			}
			if (whichSound == "DIE"){
				GameObject camera = GameObject.Find("Main Camera");
				CamScript camScript = (CamScript) camera.GetComponent("CamScript");
				camScript.playLongSound(diesound,0.4f, 2f);
			}
			if (whichSound == "ARROW"){
				GameObject camera = GameObject.Find("Main Camera");
				CamScript camScript = (CamScript) camera.GetComponent("CamScript");
				camScript.playLongSound(arrowsound,0.6f, Random.Range(0.9f,1.1f));
			}
			if (whichSound == "CHARGE"){
				GameObject camera = GameObject.Find("Main Camera");
				CamScript camScript = (CamScript) camera.GetComponent("CamScript");
				camScript.playLongSound(chargesound,0.3f, 1);
			}
			// Sounds on the local source set their own volume and scale it by gameVolume, e.g.
			// STEP at 0.2 with gameVolume 0.5 plays at 0.1. TEDDY and OPEN scale the reset volume
			// of 1.
			if (whichSound == "LAND"){
				GetComponent<AudioSource>().pitch = 0.35f;
				GetComponent<AudioSource>().volume = 0.4f;
				GetComponent<AudioSource>().volume = GetComponent<AudioSource>().volume*gameVolume;
				GetComponent<AudioSource>().clip = footstepsound;
				GetComponent<AudioSource>().Play();
			}
			if (whichSound == "STEP"){
				GetComponent<AudioSource>().pitch = Random.Range(0.9f, 1.1f);
				GetComponent<AudioSource>().volume = 0.2f;
				GetComponent<AudioSource>().volume = GetComponent<AudioSource>().volume*gameVolume;
				GetComponent<AudioSource>().clip = footstepsound;
				GetComponent<AudioSource>().Play();
			}
			if (whichSound == "TEDDY"){
				GetComponent<AudioSource>().clip = teddysound;
				GetComponent<AudioSource>().volume = GetComponent<AudioSource>().volume*gameVolume;
				GetComponent<AudioSource>().Play();
			}
			if (whichSound == "DELIVER"){
				GetComponent<AudioSource>().pitch = 0.35f;
				GetComponent<AudioSource>().volume = 0.4f;
				GetComponent<AudioSource>().clip = teddysound;
				GetComponent<AudioSource>().volume = GetComponent<AudioSource>().volume*gameVolume;
				GetComponent<AudioSource>().Play();
			}
			if (whichSound == "JUMP"){
				GetComponent<AudioSource>().pitch = 0.5f;
				GetComponent<AudioSource>().volume = 0.2f;
				GetComponent<AudioSource>().clip = teddysound;
				GetComponent<AudioSource>().volume = GetComponent<AudioSource>().volume*gameVolume;
				GetComponent<AudioSource>().Play();
			}
			if (whichSound == "OPEN"){
				GetComponent<AudioSource>().clip = landsound;
				GetComponent<AudioSource>().pitch = 2f;
				GetComponent<AudioSource>().volume = GetComponent<AudioSource>().volume*gameVolume;
				GetComponent<AudioSource>().Play();
			}
		}
	}
	public AudioClip footstepsound;
	public AudioClip landsound;
	public AudioClip teddysound;
	public AudioClip teddydeliversound;
	public AudioClip keysound;
	public AudioClip diesound;
	public AudioClip chargesound;
	public AudioClip arrowsound;

	public Image fadeImage;

	/// <summary>
	/// Fallbacks match the field initialisers, with QUAL2 defaulting to 1. Nothing here applies the
	/// quality level.
	/// </summary>
	private void loadSettings(){
		if (PlayerPrefs.GetInt("INVERTX",0) == 0){
			invertX = false;
		}else{
			invertX = true;
		}
		if (PlayerPrefs.GetInt("INVERTY",0) == 0){
			invertY = false;
		}else{
			invertY = true;
		}
		mouseSensitivity = PlayerPrefs.GetFloat("MOUSESENSE",1);
		gamePadSensitivity = PlayerPrefs.GetFloat("PADSENSE",1);

		sliderR = PlayerPrefs.GetFloat("SLIDER_R",0.8f);
		sliderG = PlayerPrefs.GetFloat("SLIDER_G",0.4f);
		sliderB = PlayerPrefs.GetFloat("SLIDER_B",0.4f);

		sliderBR = PlayerPrefs.GetFloat("SLIDER_BR",0.4f);
		sliderBG = PlayerPrefs.GetFloat("SLIDER_BG",0.8f);
		sliderBB = PlayerPrefs.GetFloat("SLIDER_BB",0.4f);
		gameVolume = PlayerPrefs.GetFloat("GAMEVOL",1);

		if (PlayerPrefs.GetInt("QUAL1",0) == 0){
			Q1 = false;
		}else{
			Q1 = true;
		}
		if (PlayerPrefs.GetInt("QUAL2",1) == 0){
			Q2 = false;
		}else{
			Q2 = true;
		}
		if (PlayerPrefs.GetInt("QUAL3",0) == 0){
			Q3 = false;
		}else{
			Q3 = true;
		}
		if (PlayerPrefs.GetInt("QUAL4",0) == 0){
			Q4 = false;
		}else{
			Q4 = true;
		}
		if (PlayerPrefs.GetInt("QUAL5",0) == 0){
			Q5 = false;
		}else{
			Q5 = true;
		}

	}

	/// <summary>
	/// Booleans are stored as 1 or 0, matching the != 0 tests in loadSettings.
	/// </summary>
	private void saveSettings(){
		if (invertX){
			PlayerPrefs.SetInt("INVERTX",1);
		}else{
			PlayerPrefs.SetInt("INVERTX",0);
		}
		if (invertY){
			PlayerPrefs.SetInt("INVERTY",1);
		}else{
			PlayerPrefs.SetInt("INVERTY",0);
		}
		PlayerPrefs.SetFloat("MOUSESENSE", mouseSensitivity);
		PlayerPrefs.SetFloat("PADSENSE", gamePadSensitivity);

		PlayerPrefs.SetFloat("SLIDER_R", sliderR);
		PlayerPrefs.SetFloat("SLIDER_G", sliderG);
		PlayerPrefs.SetFloat("SLIDER_B", sliderB);

		PlayerPrefs.SetFloat("SLIDER_BR", sliderBR);
		PlayerPrefs.SetFloat("SLIDER_BG", sliderBG);
		PlayerPrefs.SetFloat("SLIDER_BB", sliderBB);
		PlayerPrefs.SetFloat("GAMEVOL",gameVolume);

		if (Q1){
			PlayerPrefs.SetInt("QUAL1",1);
		}else{
			PlayerPrefs.SetInt("QUAL1",0);
		}
		if (Q2){
			PlayerPrefs.SetInt("QUAL2",1);
		}else{
			PlayerPrefs.SetInt("QUAL2",0);
		}
		if (Q3){
			PlayerPrefs.SetInt("QUAL3",1);
		}else{
			PlayerPrefs.SetInt("QUAL3",0);
		}
		if (Q4){
			PlayerPrefs.SetInt("QUAL4",1);
		}else{
			PlayerPrefs.SetInt("QUAL4",0);
		}
		if (Q5){
			PlayerPrefs.SetInt("QUAL5",1);
		}else{
			PlayerPrefs.SetInt("QUAL5",0);
		}
	}
}
