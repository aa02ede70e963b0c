/*
 * Runs the level-select menu. Nine level buttons, with their stars, shadows and padlocks, are
 * gathered into one array, scrolled sideways by finger drags with inertia and a spring-back range
 * of 0 to -30, and launched by a tap. Start finds the scene objects, hides padlocks that a saved
 * PlayerPrefs key unlocks, and shifts everything by the scroll offset kept in
 * Lanrorex_GlobalScript. Update handles each touch's began, moved and ended phases. While no
 * finger is down, it restores sizes, shrinks padlocks, pulls the row back into range and applies
 * leftover speed, then shows AdMob interstitials.
 */
using UnityEngine;

public class Lanrorex_MainGUITouchAndMoveStart : MonoBehaviour {
	
	//Level 01
	private GameObject iLevel_01;
	private GameObject iLevel_01_stars;
	private GameObject iLevel_01_shadow;
	
	//Level 02
	private GameObject iLevel_02;
	private GameObject iLevel_02_padlock;
	private GameObject iLevel_02_stars;
	private GameObject iLevel_02_shadow;
	
	//Level 03
	private GameObject iLevel_03;
	private GameObject iLevel_03_padlock;
	private GameObject iLevel_03_stars;
	private GameObject iLevel_03_shadow;
	
	//Level 04
	private GameObject iLevel_04;
	private GameObject iLevel_04_padlock;
	private GameObject iLevel_04_stars;
	private GameObject iLevel_04_shadow;
	
	//Level 05
	private GameObject iLevel_05;
	private GameObject iLevel_05_padlock;
	private GameObject iLevel_05_stars;
	private GameObject iLevel_05_shadow;
	
	//Level 06
	private GameObject iLevel_06;
	private GameObject iLevel_06_padlock;
	private GameObject iLevel_06_stars;
	private GameObject iLevel_06_shadow;
	
	//Level 07
	private GameObject iLevel_07;
	private GameObject iLevel_07_padlock;
	private GameObject iLevel_07_stars;
	private GameObject iLevel_07_shadow;
	
	//Level 08
	private GameObject iLevel_08;
	private GameObject iLevel_08_padlock;
	private GameObject iLevel_08_stars;
	private GameObject iLevel_08_shadow;
	
	//Level 09
	private GameObject iLevel_09;
	private GameObject iLevel_09_padlock;
	private GameObject iLevel_09_stars;
	private GameObject iLevel_09_shadow;
	
	private GameObject iMoreButton;
	private GameObject iMoreButton_shadow;
	private GameObject iExitButton;
	private GameObject iExitButton_shadow;
	
	//Moveable objects
	public GameObject[] iMoveableGameObjets;
	/// <summary>
	/// Must equal the number of SetValue calls in Start: 3 objects for level 1, which has no
	/// padlock, plus 4 for each of levels 2 to 9, gives 3 + 8 × 4 = 35. A larger value leaves null
	/// slots that the foreach loops dereference, and a smaller one makes SetValue throw.
	/// </summary>
	private int iNumOfMoveables = 35;
	
	//Moveables vector3
	private Vector3 vButtonOriginalSize = new Vector3(2.0F, 2.0F, 1.0F);
	/// <summary>
	/// A pressed unlocked level button shrinks from its resting 2.0 to 1.9 and its shadow to 1.8;
	/// while no finger is down, both are set back to vButtonOriginalSize.
	/// </summary>
	private Vector3 vButtonPressedSize = new Vector3(1.9F, 1.9F, 1.0F);
	private Vector3 vShadowPressedSize = new Vector3(1.8F, 1.8F, 1.0F);
	private Vector3 vPadlockOriginalSize = new Vector3(0.3F, 0.25F, 1.0F);
	/// <summary>
	/// A tap released on a locked level pops its padlock to this size, and Update then lerps it
	/// back to vPadlockOriginalSize while no finger is down.
	/// </summary>
	private Vector3 vPadlockBigSize = new Vector3(1.3F, 1.25F, 1.0F);
	
	//--------------------------------
	private int i; //searching for for touch
	
	/// <summary>
	/// Set only when a touch begins on a level button, locked or not, so drags that start on empty
	/// space or on More or Exit never scroll the row.
	/// </summary>
	private bool bCanMove;
	/// <summary>
	/// Marks the touch as a drag once it strays more than 50 pixels sideways from where it began;
	/// releasing a drag opens nothing.
	/// </summary>
	private bool bMoved;
	/// <summary>
	/// True while a finger is down; Update runs the size reset, padlock shrink, range spring and
	/// inertia only when it is false.
	/// </summary>
	private bool bTouching;
	
	/// <summary>
	/// Screen x where the latest touch began, the reference for the 50-pixel drag test.
	/// </summary>
	private float PositionX;
	private float scrollPositionX;
	private float scrollPositionY;
	/// <summary>
	/// Lower scroll limit: the row may rest anywhere from fScrollX 0 down to -30, and it is sprung
	/// back when left outside that range.
	/// </summary>
	private float fScrollMinX = -30.0F;
	
	/// <summary>
	/// Total sideways offset applied to every moveable object, kept equal to
	/// Lanrorex_GlobalScript.fScrollX so the next load of this menu reopens at the same place.
	/// </summary>
	private float fScrollX;
	private float fScrollY;
	
	private Vector3 vPos;
	
	Ray iRay;
	RaycastHit iRaycastHit;
	
	// slow down speed and velocity
	private float fSpeedX;
	
	//-------------------------------

	//Loading, exiting, plugin, sound and timing...
	
	private float fLerp;
	
	/// <summary>
	/// Whole seconds of Time.time when Start ran; the start-up interstitial waits until the
	/// truncated clock is more than 3 past it. For example, Start at 2.7 s stores 2, so the ad can
	/// show from 6.0 s on.
	/// </summary>
	private int startTime;
	
	/// <summary>
	/// Loading indicator, hidden in Start and enabled right before each level load.
	/// </summary>
	private GameObject iButton_Loading;
	
	/// <summary>
	/// Ad placeholder texture, hidden in Start when the global internet flag is set.
	/// </summary>
	private GameObject iAdMobPlugin_AdPlace;
	
	/// <summary>
	/// Clips assigned in the Inspector; playClickSound picks one at random for each click.
	/// </summary>
	public AudioClip[] clickSounds;
	
	
	
	void Awake () {	
	
		// Allocated here so Start can fill it by index; its length comes from iNumOfMoveables.
		iMoveableGameObjets = new GameObject[iNumOfMoveables];
		
		bCanMove = false;
		bMoved = false;
		bTouching = false;
		
		// Resumes the scroll offset left by the previous visit, so fScrollX and the objects
		// shifted in Start agree from the first frame.
		fScrollX = Lanrorex_GlobalScript.fScrollX;
		
		fScrollY = 0.0F;
		
		fSpeedX = 0.0F;
		
	}

	
	
	void Start () {
	
		// NeverSleep keeps the screen from dimming while the menu is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		// Truncated to whole seconds for the delay check of the start-up interstitial in Update.
		startTime = (int) Time.time;
		
		// This local counter hides the field i and gives each found object the next array slot, in
		// the order level, padlock, stars, shadow.
		int i = 0;
		
		//Moveable objects for the touch&move menu:
		
		iLevel_01 = GameObject.Find("Level_01");
		iMoveableGameObjets.SetValue(iLevel_01, i++);
		iLevel_01_stars = GameObject.Find("Level_01_stars");
		iMoveableGameObjets.SetValue(iLevel_01_stars, i++);
		iLevel_01_shadow = GameObject.Find("Level_01_shadow");
		iMoveableGameObjets.SetValue(iLevel_01_shadow, i++);
		
		iLevel_02 = GameObject.Find("Level_02");
		iMoveableGameObjets.SetValue(iLevel_02, i++);
		iLevel_02_padlock = GameObject.Find("Level_02_padlock");
		iMoveableGameObjets.SetValue(iLevel_02_padlock, i++);
		iLevel_02_stars = GameObject.Find("Level_02_stars");
		iMoveableGameObjets.SetValue(iLevel_02_stars, i++);
		// A level's padlock is hidden when PlayerPrefs holds the key of the level before it, here
		// iLevel1 for level 2. From then on, Update reads the padlock's renderer state to decide
		// whether the level is locked. Each Find must succeed, or these lines throw.
		if(PlayerPrefs.HasKey("iLevel1")) iLevel_02_padlock.gameObject.renderer.enabled = false;
		iLevel_02_shadow = GameObject.Find("Level_02_shadow");
		iMoveableGameObjets.SetValue(iLevel_02_shadow, i++);
		
		iLevel_03 = GameObject.Find("Level_03");
		iMoveableGameObjets.SetValue(iLevel_03, i++);
		iLevel_03_padlock = GameObject.Find("Level_03_padlock");
		iMoveableGameObjets.SetValue(iLevel_03_padlock, i++);
		if(PlayerPrefs.HasKey("iLevel2")) iLevel_03_padlock.gameObject.renderer.enabled = false;
		iLevel_03_stars = GameObject.Find("Level_03_stars");
		iMoveableGameObjets.SetValue(iLevel_03_stars, i++);
		iLevel_03_shadow = GameObject.Find("Level_03_shadow");
		iMoveableGameObjets.SetValue(iLevel_03_shadow, i++);
		
		iLevel_04 = GameObject.Find("Level_04");
		iMoveableGameObjets.SetValue(iLevel_04, i++);
		iLevel_04_padlock = GameObject.Find("Level_04_padlock");
		iMoveableGameObjets.SetValue(iLevel_04_padlock, i++);
		if(PlayerPrefs.HasKey("iLevel3")) iLevel_04_padlock.gameObject.renderer.enabled = false;
		iLevel_04_stars = GameObject.Find("Level_04_stars");
		iMoveableGameObjets.SetValue(iLevel_04_stars, i++);
		iLevel_04_shadow = GameObject.Find("Level_04_shadow");
		iMoveableGameObjets.SetValue(iLevel_04_shadow, i++);
		
		iLevel_05 = GameObject.Find("Level_05");
		iMoveableGameObjets.SetValue(iLevel_05, i++);
		iLevel_05_padlock = GameObject.Find("Level_05_padlock");
		iMoveableGameObjets.SetValue(iLevel_05_padlock, i++);
		if(PlayerPrefs.HasKey("iLevel4")) iLevel_05_padlock.gameObject.renderer.enabled = false;
		iLevel_05_stars = GameObject.Find("Level_05_stars");
		iMoveableGameObjets.SetValue(iLevel_05_stars, i++);
		iLevel_05_shadow = GameObject.Find("Level_05_shadow");
		iMoveableGameObjets.SetValue(iLevel_05_shadow, i++);
		
		iLevel_06 = GameObject.Find("Level_06");
		iMoveableGameObjets.SetValue(iLevel_06, i++);
		iLevel_06_padlock = GameObject.Find("Level_06_padlock");
		iMoveableGameObjets.SetValue(iLevel_06_padlock, i++);
		if(PlayerPrefs.HasKey("iLevel5")) iLevel_06_padlock.gameObject.renderer.enabled = false;
		iLevel_06_stars = GameObject.Find("Level_06_stars");
		iMoveableGameObjets.SetValue(iLevel_06_stars, i++);
		iLevel_06_shadow= GameObject.Find("Level_06_shadow");
		iMoveableGameObjets.SetValue(iLevel_06_shadow, i++);

		iLevel_07 = GameObject.Find("Level_07");
		iMoveableGameObjets.SetValue(iLevel_07, i++);
		iLevel_07_padlock = GameObject.Find("Level_07_padlock");
		iMoveableGameObjets.SetValue(iLevel_07_padlock, i++);
		if(PlayerPrefs.HasKey("iLevel6")) iLevel_07_padlock.gameObject.renderer.enabled = false;
		iLevel_07_stars = GameObject.Find("Level_07_stars");
		iMoveableGameObjets.SetValue(iLevel_07_stars, i++);
		iLevel_07_shadow = GameObject.Find("Level_07_shadow");
		iMoveableGameObjets.SetValue(iLevel_07_shadow, i++);
		
		iLevel_08 = GameObject.Find("Level_08");
		iMoveableGameObjets.SetValue(iLevel_08, i++);
		iLevel_08_padlock = GameObject.Find("Level_08_padlock");
		iMoveableGameObjets.SetValue(iLevel_08_padlock, i++);
		if(PlayerPrefs.HasKey("iLevel7")) iLevel_08_padlock.gameObject.renderer.enabled = false;
		iLevel_08_stars = GameObject.Find("Level_08_stars");
		iMoveableGameObjets.SetValue(iLevel_08_stars, i++);
		iLevel_08_shadow = GameObject.Find("Level_08_shadow");
		iMoveableGameObjets.SetValue(iLevel_08_shadow, i++);
		
		iLevel_09 = GameObject.Find("Level_09");
		iMoveableGameObjets.SetValue(iLevel_09, i++);
		iLevel_09_padlock = GameObject.Find("Level_09_padlock");
		iMoveableGameObjets.SetValue(iLevel_09_padlock, i++);
		if(PlayerPrefs.HasKey("iLevel8")) iLevel_09_padlock.gameObject.renderer.enabled = false;
		iLevel_09_stars = GameObject.Find("Level_09_stars");
		iMoveableGameObjets.SetValue(iLevel_09_stars, i++);
		iLevel_09_shadow = GameObject.Find("Level_09_shadow");
		iMoveableGameObjets.SetValue(iLevel_09_shadow, i++);

		// The scene places the buttons for offset zero, so each object is moved once by the saved
		// offset. For example, a saved -12 puts a button placed at x = 5 at x = -7.
		foreach(GameObject gameObj in iMoveableGameObjets) {
			vPos = new Vector3(gameObj.transform.localPosition.x + Lanrorex_GlobalScript.fScrollX, 
				gameObj.transform.localPosition.y, gameObj.transform.localPosition.z);
			gameObj.transform.localPosition = vPos;
		}
		
		iMoreButton = GameObject.Find("MoreButton");
		iMoreButton_shadow = GameObject.Find("MoreButton_shadow");
		// The More and Exit shadows stay hidden until a touch begins on their button.
		iMoreButton_shadow.gameObject.renderer.enabled = false;
		iExitButton = GameObject.Find("ExitButton");
		iExitButton_shadow = GameObject.Find("ExitButton_shadow");
		iExitButton_shadow.gameObject.renderer.enabled = false;
		
		// Asks AdMob for an interstitial only if none is ready yet, so the isInterstitalReady
		// checks in Update can later succeed.
		RefreshInterstitialAd();
		
		iButton_Loading = GameObject.Find("xLoading");
		iButton_Loading.guiTexture.enabled = false;		
		
		iAdMobPlugin_AdPlace = GameObject.Find("AdMobPlugin_AdPlace");
		// The placeholder is hidden only when the internet flag is true; otherwise it keeps its
		// scene state.
		if(Lanrorex_GlobalScript.bInternetConnection) iAdMobPlugin_AdPlace.guiTexture.enabled = false;
		
	}
	
	
	
	/// <summary>
	/// Runs every frame: touches are handled first, then the idle animations run only if no finger
	/// is down, and the interstitial checks come last.
	/// </summary>
	void Update () {
	
		// Each active touch is processed in turn against the same shared flags and PositionX, and
		// its three phases are tested with separate ifs.
		for(i = 0; i < Input.touchCount; i++ ) {
			
			Touch iTouch = Input.GetTouch(i);
						
			//----------------------------------------------
			//Touch beginning
			
			if (iTouch.phase == TouchPhase.Began) {
					
					GameObject iGameObject;
				
					// A new touch stops any inertia left from the previous fling.
					fSpeedX = 0.0F;
				
					bTouching = true;
					
					// Start x for the 50-pixel drag test in the Moved and Ended phases.
					PositionX = Input.GetTouch(i).position.x;
				
					iRay = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
					// Only a collider hit can press a button or enable scrolling; a touch on empty
					// space leaves bCanMove false.
					if (Physics.Raycast(iRay, out iRaycastHit)) {
					
					iGameObject = iRaycastHit.transform.gameObject;
						
						if(iGameObject == iLevel_01) {
					
							iLevel_01.transform.localScale = vButtonPressedSize;
							iLevel_01_shadow.transform.localScale = vShadowPressedSize;
					
							bCanMove = true;
					
							}
					
						if(iGameObject == iLevel_02) {
							
							// The padlock's renderer stands for the lock: a locked level does not
							// shrink, but a drag can still start from it.
							if(!iLevel_02_padlock.gameObject.renderer.enabled) {
								
								iLevel_02.transform.localScale = vButtonPressedSize;
								iLevel_02_shadow.transform.localScale = vShadowPressedSize;
							}
							
							bCanMove = true;
					
							}
					
						if(iGameObject == iLevel_03) {
							
							if(!iLevel_03_padlock.gameObject.renderer.enabled) {
								
								iLevel_03.transform.localScale = vButtonPressedSize;
								iLevel_03_shadow.transform.localScale = vShadowPressedSize;
							
							}
							
							bCanMove = true;
					
							}
					
						if(iGameObject == iLevel_04) {
							
							if(!iLevel_04_padlock.gameObject.renderer.enabled) {
							
								iLevel_04.transform.localScale = vButtonPressedSize;
								iLevel_04_shadow.transform.localScale = vShadowPressedSize;
							
							}
							
							bCanMove = true;
					
							}
					
						if(iGameObject == iLevel_05) {
							
							if(!iLevel_05_padlock.gameObject.renderer.enabled) {
								
								iLevel_05.transform.localScale = vButtonPressedSize;
								iLevel_05_shadow.transform.localScale = vShadowPressedSize;
							
							}
							
							bCanMove = true;
					
							}
					
						if(iGameObject == iLevel_06) {
							
							if(!iLevel_06_padlock.gameObject.renderer.enabled) {
							
								iLevel_06.transform.localScale = vButtonPressedSize;
								iLevel_06_shadow.transform.localScale = vShadowPressedSize;
							
							}
							
							bCanMove = true;
					
							}
					
						if(iGameObject == iLevel_07) {
							
							if(!iLevel_07_padlock.gameObject.renderer.enabled) {
								
								iLevel_07.transform.localScale = vButtonPressedSize;
								iLevel_07_shadow.transform.localScale = vShadowPressedSize;	
							
							}
							
							bCanMove = true;
					
							}
					
						if(iGameObject == iLevel_08) {
							
							if(!iLevel_08_padlock.gameObject.renderer.enabled) {
							
								iLevel_08.transform.localScale = vButtonPressedSize;
								iLevel_08_shadow.transform.localScale = vShadowPressedSize;
							
							}
							
							bCanMove = true;
					
							}
					
						if(iGameObject == iLevel_09) {
							
							if(!iLevel_09_padlock.gameObject.renderer.enabled) {
								
								iLevel_09.transform.localScale = vButtonPressedSize;
								iLevel_09_shadow.transform.localScale = vShadowPressedSize;			
							
							}
							
							bCanMove = true;
					
							}
					
						// More and Exit only show their shadow here; they neither shrink nor
						// enable scrolling.
						if(iGameObject == iMoreButton) {
							iMoreButton_shadow.gameObject.renderer.enabled = true;
							}
					
						if(iGameObject == iExitButton) {
							iExitButton_shadow.gameObject.renderer.enabled = true;
							}

					}					
				}
			
			//Touch ongoing...	
			//Change original sizes
			
			if (Input.GetTouch(i).phase == TouchPhase.Moved) {
				
				// Only touches that began on a level button scroll. The row and the offset move by
				// the finger's x delta divided by 40, so a 60-pixel frame delta moves everything
				// by 1.5 units.
				if(bCanMove) {
		
					//finger movement by x axis
					scrollPositionX = Input.GetTouch(i).deltaPosition.x / 40.0F;
					
					//finger movement by y axis
					scrollPositionY = Input.GetTouch(i).deltaPosition.y / 40.0F;
					
					fScrollX += scrollPositionX;
					fScrollY += scrollPositionY;
					
					// Written each frame so the global offset always matches the row's position.
					Lanrorex_GlobalScript.fScrollX = fScrollX;

					//if the finger moves more than 50 pixels on the x axis
					//the touch counts as a drag
					if(Mathf.Abs(Input.GetTouch(i).position.x - PositionX) > 50.0F) {
						
						// Once set, bMoved stays true until release, so coming back within 50
						// pixels still counts as a drag.
						bMoved = true;
						
						// The last frame's x delta in pixels becomes the fling speed used after
						// release; it is captured only once the 50-pixel threshold is crossed.
						fSpeedX = Input.GetTouch(i).deltaPosition.x;
						
					}	
					
					// Every moveable object is shifted by the same amount, so levels, padlocks,
					// stars and shadows stay aligned.
					foreach(GameObject gameObj in iMoveableGameObjets) {
						vPos = new Vector3(gameObj.transform.localPosition.x + scrollPositionX, 
							gameObj.transform.localPosition.y, gameObj.transform.localPosition.z);
						gameObj.transform.localPosition = vPos;
					}
					
				} //if can move
				
				else { //can`t move
		
					// Touches that began elsewhere still become drags past 50 pixels, which keeps
					// a More or Exit tap from firing on release.
					if(Mathf.Abs(Input.GetTouch(i).position.x - PositionX) > 50.0F) {
						bMoved = true;
					}
		
				}
					
				bTouching = true;
			
			}
			
			
			//Touch end
			
			if (Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled) {
				
				GameObject iGameObject;
				
				bTouching = false;
				// Release ends scrolling, and because bTouching is now false, the idle branch
				// below runs in the same frame.
				bCanMove = false;
				
				// Restarts the padlock shrink from the big size for whatever padlock this release
				// may enlarge.
				fLerp = 0.0F;			

				// A released drag or a cancelled touch only resets the flag; no button under the finger
				// is activated.
				if(bMoved || Input.GetTouch(i).phase == TouchPhase.Canceled) {
					
					bMoved = false;
					
					iExitButton_shadow.gameObject.renderer.enabled = false;
					
				}
				
				else {

					// A tap acts on what lies under the release point, which can differ from where
					// the touch began.
					iRay = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
					if (Physics.Raycast(iRay, out iRaycastHit)) {

					iGameObject = iRaycastHit.transform.gameObject;

					if(iGameObject == iLevel_01) {
						playClickSound();
						GUI_Loading_Text();
						// Each unlocked level is loaded by its scene name after the click sound
						// starts and the loading texture is enabled.
						Application.LoadLevel("Level_01");
						}		
					
					if(iGameObject == iLevel_02) {						
				
						if(!iLevel_02_padlock.gameObject.renderer.enabled) {
							
							playClickSound();
							GUI_Loading_Text();
							Application.LoadLevel("Level_02");
							
						}
						
						else { 				
							// A tap on a locked level opens nothing; its padlock grows here and
							// shrinks back in the idle branch.
							iLevel_02_padlock.transform.localScale = vPadlockBigSize;
							}	

						}
					
					if(iGameObject == iLevel_03) {						
					
						if(!iLevel_03_padlock.gameObject.renderer.enabled) {

							playClickSound();
							GUI_Loading_Text();
							Application.LoadLevel("Level_03");							
							
						}
					
						else { 				
							iLevel_03_padlock.transform.localScale = vPadlockBigSize;
							}	

						}					
					
					if(iGameObject == iLevel_04) {						
					
						if(!iLevel_04_padlock.gameObject.renderer.enabled) {

							playClickSound();
							GUI_Loading_Text();
							Application.LoadLevel("Level_04");							
							
						}
					
						else { 				
							iLevel_04_padlock.transform.localScale = vPadlockBigSize;
							}	

						}
						
					if(iGameObject == iLevel_05) {						
					
						if(!iLevel_05_padlock.gameObject.renderer.enabled) {
							
							playClickSound();
							GUI_Loading_Text();
							Application.LoadLevel("Level_05");							
							
						}
					
						else { 				
							iLevel_05_padlock.transform.localScale = vPadlockBigSize;
							}	

						}
						
					if(iGameObject == iLevel_06) {						
					
						if(!iLevel_06_padlock.gameObject.renderer.enabled) {

							playClickSound();
							GUI_Loading_Text();
							Application.LoadLevel("Level_06");							
						}
					
						else { 				
							iLevel_06_padlock.transform.localScale = vPadlockBigSize;
							}	

						}
					
					if(iGameObject == iLevel_07) {						
					
						if(!iLevel_07_padlock.gameObject.renderer.enabled) {
							
							playClickSound();
							GUI_Loading_Text();
							Application.LoadLevel("Level_07");							
							
						}
					
						else { 				
							iLevel_07_padlock.transform.localScale = vPadlockBigSize;
							}	

						}
						
					if(iGameObject == iLevel_08) {						
					
						if(!iLevel_08_padlock.gameObject.renderer.enabled) {
							
							playClickSound();
							GUI_Loading_Text();
							Application.LoadLevel("Level_08");							
							
						}
					
						else { 				
							iLevel_08_padlock.transform.localScale = vPadlockBigSize;
							}	

						}
						
					if(iGameObject == iLevel_09) {						
					
						if(!iLevel_09_padlock.gameObject.renderer.enabled) {

							playClickSound();
							GUI_Loading_Text();
							Application.LoadLevel("Level_09");							
							
						}
					
						else { 				
							iLevel_09_padlock.transform.localScale = vPadlockBigSize;
							}	

						}
					
					if(iGameObject == iMoreButton) {
						playClickSound();
						// Opens a store search through the platform's URL handler.
						Application.OpenURL("market://search?q=pub:Sample Games Studio");
						}
					
					if(iGameObject == iExitButton)	{	
						playClickSound();
						
						// Sets the global exit flag, which makes OnGUI return at once, before
						// asking the application to quit.
						Lanrorex_GlobalScript.bGameExit = true;
						
						Application.Quit();
						
					}

				
				}
				}
			
			}
		
		}//end of touch
		
	
		// Idle branch, run each frame with no finger down: it resets sizes, shrinks padlocks,
		// pulls the row back into range, then applies inertia.
		if(!bTouching) {
			
			//Menu buttons back to normal
			
			iLevel_01.transform.localScale = vButtonOriginalSize;
			iLevel_01_shadow.transform.localScale = vButtonOriginalSize;
		
			iLevel_02.transform.localScale = vButtonOriginalSize;
			iLevel_02_shadow.transform.localScale = vButtonOriginalSize;
			if(iLevel_02_padlock.transform.localScale.x != vPadlockOriginalSize.x) {
				// fLerp is shared by all padlocks and grows by 0.1 for each one still off its
				// original width. A single enlarged padlock therefore reaches normal size after
				// about 10 frames (0.1 up to 1.0), where Lerp clamps and this test stops matching.
				fLerp += 0.1F;
				iLevel_02_padlock.transform.localScale = Vector3.Lerp(vPadlockBigSize, vPadlockOriginalSize, fLerp);
			}

			iLevel_03.transform.localScale = vButtonOriginalSize;
			iLevel_03_shadow.transform.localScale = vButtonOriginalSize;
			if(iLevel_03_padlock.transform.localScale.x != vPadlockOriginalSize.x) {
				fLerp += 0.1F;
				iLevel_03_padlock.transform.localScale = Vector3.Lerp(vPadlockBigSize, vPadlockOriginalSize, fLerp);
			}
			
			iLevel_04.transform.localScale = vButtonOriginalSize;
			iLevel_04_shadow.transform.localScale = vButtonOriginalSize;
			if(iLevel_04_padlock.transform.localScale.x != vPadlockOriginalSize.x) {
				fLerp += 0.1F;
				iLevel_04_padlock.transform.localScale = Vector3.Lerp(vPadlockBigSize, vPadlockOriginalSize, fLerp);
			}
			
			iLevel_05.transform.localScale = vButtonOriginalSize;
			iLevel_05_shadow.transform.localScale = vButtonOriginalSize;
			if(iLevel_05_padlock.transform.localScale.x != vPadlockOriginalSize.x) {
				fLerp += 0.1F;
				iLevel_05_padlock.transform.localScale = Vector3.Lerp(vPadlockBigSize, vPadlockOriginalSize, fLerp);
			}
			
			iLevel_06.transform.localScale = vButtonOriginalSize;
			iLevel_06_shadow.transform.localScale = vButtonOriginalSize;
			if(iLevel_06_padlock.transform.localScale.x != vPadlockOriginalSize.x) {
				fLerp += 0.1F;
				iLevel_06_padlock.transform.localScale = Vector3.Lerp(vPadlockBigSize, vPadlockOriginalSize, fLerp);
			}
			
			iLevel_07.transform.localScale = vButtonOriginalSize;
			iLevel_07_shadow.transform.localScale = vButtonOriginalSize;
			if(iLevel_07_padlock.transform.localScale.x != vPadlockOriginalSize.x) {
				fLerp += 0.1F;
				iLevel_07_padlock.transform.localScale = Vector3.Lerp(vPadlockBigSize, vPadlockOriginalSize, fLerp);
			}

			iLevel_08.transform.localScale = vButtonOriginalSize;
			iLevel_08_shadow.transform.localScale = vButtonOriginalSize;
			if(iLevel_08_padlock.transform.localScale.x != vPadlockOriginalSize.x) {
				fLerp += 0.1F;
				iLevel_08_padlock.transform.localScale = Vector3.Lerp(vPadlockBigSize, vPadlockOriginalSize, fLerp);
			}
			
			iLevel_09.transform.localScale = vButtonOriginalSize;
			iLevel_09_shadow.transform.localScale = vButtonOriginalSize;
			if(iLevel_09_padlock.transform.localScale.x != vPadlockOriginalSize.x) {
				fLerp += 0.1F;
				iLevel_09_padlock.transform.localScale = Vector3.Lerp(vPadlockBigSize, vPadlockOriginalSize, fLerp);
			}

			// Button shadows are hidden whenever no finger is down.
			iMoreButton_shadow.gameObject.renderer.enabled = false;
			iExitButton_shadow.gameObject.renderer.enabled = false;
			
			//Touch/move buttons left
			if(fScrollX > 0.0F) {
				
				// On a right overshoot, the row moves back 8% of its distance past 0 each frame;
				// for example, fScrollX 5 gives a step of -0.4, leaving 4.6.
				scrollPositionX = -fScrollX*0.08F;
					
				fScrollX += scrollPositionX;
			
				//slowing down		
				fSpeedX *= 0.9F;
				
				foreach(GameObject gameObj in iMoveableGameObjets) {
					vPos = new Vector3(gameObj.transform.localPosition.x + scrollPositionX, 
						gameObj.transform.localPosition.y, gameObj.transform.localPosition.z);
					gameObj.transform.localPosition = vPos;
				}					

				}	
				
			//Touch/move buttons right
			if(fScrollX < fScrollMinX) {
					
					// A left overshoot past -30 is pulled back the same way: at -35 the step is
					// +0.4. Both springs also damp fSpeedX by an extra 0.9 per frame.
					scrollPositionX = (fScrollMinX - fScrollX)*0.08F;
					
					fScrollX += scrollPositionX;
					
					//slowing down		
					fSpeedX *= 0.9F;

					foreach(GameObject gameObj in iMoveableGameObjets) {
						vPos = new Vector3(gameObj.transform.localPosition.x + scrollPositionX, 
							gameObj.transform.localPosition.y, gameObj.transform.localPosition.z);
						gameObj.transform.localPosition = vPos;
					}
				}
			
			//-----------------------
			//additional side speed...
			//-----------------------
			
			scrollPositionX = fSpeedX / 40.0F;
			
			// Inertia divides the fling speed by 40 to get units, and the speed decays by 0.9 per
			// frame. For example, 20 pixels gives 0.5, 0.45, 0.405 and so on, about 5 units in
			// total; this also applies while in range.
			fSpeedX *= 0.9F;
			
			fScrollX += scrollPositionX;
			
			// Keeps the global offset matched after the spring and inertia steps.
			Lanrorex_GlobalScript.fScrollX = fScrollX;
			
			foreach(GameObject gameObj in iMoveableGameObjets) {
				vPos = new Vector3(gameObj.transform.localPosition.x + scrollPositionX, 
					gameObj.transform.localPosition.y, gameObj.transform.localPosition.z);
				gameObj.transform.localPosition = vPos;
			}
		
		}
		
		//AdMob interstitial at start
		if(!Lanrorex_GlobalScript.bAdMobInterstitialAtStart && AdMobAndroid.isInterstitalReady() && ((int)Time.time - startTime > 3)) {	
			// Once the global flag is set, this start-up branch is skipped.
			AdMobAndroid.displayInterstital();
			Lanrorex_GlobalScript.bAdMobInterstitialAtStart = true;
		}
		
		//AdMob interstitial after game finished...
		if(Lanrorex_GlobalScript.bAdMobInterstitialAtStart && Lanrorex_GlobalScript.bShowAdMobInterstitialAtMainMenu && AdMobAndroid.isInterstitalReady()) {
			// Later interstitials are shown only after the start-up one and only while the global
			// request flag is set; clearing it here limits each request to one showing.
			AdMobAndroid.displayInterstital();
			
			Lanrorex_GlobalScript.bShowAdMobInterstitialAtMainMenu = false;
		}
		
	}
	
	
	void OnGUI() {
		
		//Exiting
		if(Lanrorex_GlobalScript.bGameExit) return;
		
	}
	
	
	private void RefreshInterstitialAd() {
		// Requests are skipped while an ad is already loaded.
		if(!AdMobAndroid.isInterstitalReady()) AdMobAndroid.requestInterstital(Lanrorex_GlobalScript.sAdmobAndroidInterstitialID);	
	}
	
	
	public void playClickSound() {
		
		// An empty clip array only prints a message, and no sound plays.
		if (clickSounds.Length < 1) {
			
			print ("There is no click sound...");
			
			return;
		}
	
		// Range with int arguments excludes the upper bound, so with 3 clips the index is 0, 1 or
		// 2; the clip plays at the world origin.
		int index = UnityEngine.Random.Range (0, clickSounds.Length);
		AudioSource.PlayClipAtPoint(clickSounds[index], new Vector3(0,0,0));		
		
	}
		
	
	void OnApplicationQuit() {
		
		// Writes PlayerPrefs to storage so the keys that Start reads survive the exit.
		PlayerPrefs.Save();
	}
	
	
	void GUI_Loading_Text() {
		
		// Called right before each level load.
		iButton_Loading.guiTexture.enabled = true;
	}
	
	void GUI_Exiting_Text() {
		
	}

}
