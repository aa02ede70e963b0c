/*
 * Drives a car from touch input and manages the in-game overlay of buttons, texts and end-of-level
 * windows. Awake looks up every overlay object by name, rescales it for the screen's aspect and
 * shows the button set of the stored input mode. Each Update reads touches into the vertical,
 * horizontal and space latches, or reads accelerometer tilt in gyroscope mode, then writes them
 * into CarControl's motor, steer and handbrake inputs. Update also ends the game once the car has
 * stayed tilted past 60 degrees for three seconds. Quality and input mode live in
 * Lanrorex_GlobalScript and are saved to PlayerPrefs when changed from the settings overlay.
 */
using System;
using UnityEngine;

public class Lanrorex_Input : MonoBehaviour
{
		private CarControl m_CarControl;
		private CarDamage m_CarDamage;
		/// <summary>
		/// Static so the static camera getters can reach it; it holds whichever instance's
		/// CarCameras was assigned by the latest Awake.
		/// </summary>
		private static CarCameras m_CarCameras; 

		/// <summary>
		/// Overlay objects resolved by name in Awake; the G-suffixed buttons belong to gyroscope
		/// mode, the plain ones to button mode.
		/// </summary>
		private GameObject iButton_Forward;
		private GameObject iButton_Back;
		private GameObject iButton_HandBrake;
		private GameObject iButton_Left;
		private GameObject iButton_Right;
		private GameObject iButton_ExitSign;
		private GameObject iButton_Repair;
		private GameObject iButton_GyroResetG;
		private GameObject iButton_Camera;
		private GameObject iButton_Settings;
		
		/// <summary>
		/// Whether the settings overlay is open; each level's instance starts with it closed.
		/// </summary>
		public bool bSettings;
		
		private GameObject iButton_ChangeQuality;
		private GameObject iButton_ChangeControls;
		private GameObject iButton_ForwardG;
		private GameObject iButton_BackG;
		private GameObject iButton_HandBrakeG;

		private GameObject iRepairingText;
		private GameObject iGyroReset1Text;
		private GameObject iGyroReset2Text;
		private GameObject iSettingsText;
		private GameObject iShadowsText;
		private GameObject iLQText;
		private GameObject iMQText;
		private GameObject iHQText;
		private GameObject iOFFText;
		private GameObject iGyroscopeText;
		private GameObject iButtonsText;
		
		private GameObject iGameOver;
		private GameObject iCongratulations;
		private GameObject iLoading;
		private GameObject iExiting;

		private GameObject iCar_StopLightL;
		private GameObject iCar_StopLightR;	
		
		/// <summary>
		/// Whole seconds of Time.time at Start, compared in ShowAd to enforce the 15 second
		/// minimum.
		/// </summary>
		private int startTime;
		
		/// <summary>
		/// Alpha 0.25 marks an idle button, 0.39 a pressed one, and 0.5 the exit sign once tapped.
		/// </summary>
		private Color ButtonColor = new Color(1.0f, 1.0f, 1.0f, 0.25f);
		private Color TapColor = new Color(1.0f, 1.0f, 1.0f, 0.39f);
		private Color WhiteColor = new Color(1.0f, 1.0f, 1.0f, 0.50f);
		
		[HideInInspector]
		public bool Enabled = true;
		/// <summary>
		/// Touch latches kept across frames: vertical is -1, 0 or 1 for reverse, idle or forward,
		/// horizontal is -1, 0 or 1 for left, none or right, and space is 1 while the handbrake is
		/// held.
		/// </summary>
		private float vertical = 0.0f;
		private float horizontal = 0.0f;
		private float space = 0.0f;
		/// <summary>
		/// Target steer computed from tilt in gyroscope mode; steerInput moves toward it at a
		/// limited rate.
		/// </summary>
		private float fDesiredHorizontal = 0.0f;
		
		/// <summary>
		/// Set to 1 by a tap on the gyro reset button and consumed later in the same Update, which
		/// recalibrates fGyroNullPos.
		/// </summary>
		private float gyroreset = 0.0f;
		private float fGyroPos = 0.0f;
		/// <summary>
		/// Accelerometer x reading treated as straight ahead; tilt is measured relative to it.
		/// </summary>
		private float fGyroNullPos = 0.0f;
		/// <summary>
		/// Seconds left to show the recalibration texts; starts at 1 on each reset.
		/// </summary>
		private float fCountdown = 0.0f;

		/// <summary>
		/// Seconds the car has spent outside the upright window; reaching 3 can end the game.
		/// </summary>
		private float fGameWillBeEndTimer = 0.0f;
		/// <summary>
		/// Angular speed magnitude from the previous tilted frame, used to tell whether the car has
		/// come to rest.
		/// </summary>
		private float lastAngularVelocity = 0.0f;

		public AudioClip[] clickSounds;

		
		//Screen Ratio
		public  static  float screenRatio = 1.665665f;

	
		void Awake()
		{
			// All three components must sit on the same GameObject as this script; later code
			// dereferences them without checks.
			m_CarControl = GetComponent<CarControl>();
			m_CarDamage = GetComponent<CarDamage>();
			// Assigns the static field, so the static camera getters use this instance's cameras
			// after this runs.
			m_CarCameras = GetComponent<CarCameras>();
			
			
			//resize all gui textures for other devices
			screenRatio = 1.665665f/((float)Screen.width/Screen.height);
			
			//Input Objects
			iButton_Forward = GameObject.Find("xForward");
			// Each named object must exist in the scene, since GameObject.Find returns null and
			// the result is used at once.
			iButton_Forward.guiTexture.enabled = true;
			SetScreenRatio(iButton_Forward);
			
			iButton_Back = GameObject.Find("xBack");
			iButton_Back.guiTexture.enabled = true;
			SetScreenRatio(iButton_Back);
			
			iButton_HandBrake = GameObject.Find("xHandBrake");
			iButton_HandBrake.guiTexture.enabled = true;
			SetScreenRatio(iButton_HandBrake);
			
			iButton_Left = GameObject.Find("xLeft");
			iButton_Left.guiTexture.enabled = true;
			SetScreenRatio(iButton_Left);
			
			iButton_Right = GameObject.Find("xRight");
			iButton_Right.guiTexture.enabled = true;
			SetScreenRatio(iButton_Right);
			
			iButton_ExitSign = GameObject.Find("xExitSign");
			iButton_ExitSign.guiTexture.enabled = true;
			SetScreenRatio(iButton_ExitSign);
			
			iButton_Repair = GameObject.Find("xRepair");
			iButton_Repair.guiTexture.enabled = true;
			SetScreenRatio(iButton_Repair);
			
			iButton_GyroResetG = GameObject.Find("xGyroResetG");
			iButton_GyroResetG.guiTexture.enabled = true;
			SetScreenRatio(iButton_GyroResetG);
			
			iButton_Camera = GameObject.Find("xCamera");
			iButton_Camera.guiTexture.enabled = true;
			SetScreenRatio(iButton_Camera);
			
			iButton_Settings = GameObject.Find("xSettings");
			iButton_Settings.guiTexture.enabled = true;
			SetScreenRatio(iButton_Settings);
			
			iButton_ChangeQuality = GameObject.Find("xChangeQuality");
			// The settings controls start hidden and appear only through SetSettings when the
			// overlay opens.
			iButton_ChangeQuality.guiTexture.enabled = false;
			SetScreenRatio(iButton_ChangeQuality);
			
			iButton_ChangeControls = GameObject.Find("xChangeControls");
			iButton_ChangeControls.guiTexture.enabled = false;
			SetScreenRatio(iButton_ChangeControls);
			
			iButton_ForwardG = GameObject.Find("xForwardG");
			// Both button sets are enabled here, but SetInputMode at the end of Awake hides
			// whichever set the current mode does not use.
			iButton_ForwardG.guiTexture.enabled = true;
			SetScreenRatio(iButton_ForwardG);
			
			iButton_BackG = GameObject.Find("xBackG");
			iButton_BackG.guiTexture.enabled = true;
			SetScreenRatio(iButton_BackG);
			
			iButton_HandBrakeG = GameObject.Find("xHandBrakeG");
			iButton_HandBrakeG.guiTexture.enabled = true;
			SetScreenRatio(iButton_HandBrakeG);
			
			//Text Objects
			iRepairingText = GameObject.Find("xRepairingText");
			// All texts start hidden; Update, SetSettings and the gyro reset path turn them on as
			// needed.
			iRepairingText.guiText.enabled = false;
			SetScreenRatio(iRepairingText);
			
			iGyroReset1Text = GameObject.Find("xGyroReset1Text");
			iGyroReset1Text.guiText.enabled = false;
			SetScreenRatio(iGyroReset1Text);
			
			iGyroReset2Text = GameObject.Find("xGyroReset2Text");
			iGyroReset2Text.guiText.enabled = false;
			SetScreenRatio(iGyroReset2Text);
			
			iSettingsText = GameObject.Find("xSettingsText");
			iSettingsText.guiText.enabled = false;
			SetScreenRatio(iSettingsText);
			
			iShadowsText = GameObject.Find("xShadowsText");
			iShadowsText.guiText.enabled = false;
			SetScreenRatio(iShadowsText);
			
			iLQText = GameObject.Find("xLQText");
			iLQText.guiText.enabled = false;
			SetScreenRatio(iLQText);
			
			iMQText = GameObject.Find("xMQText");
			iMQText.guiText.enabled = false;
			SetScreenRatio(iMQText);
			
			iHQText = GameObject.Find("xHQText");
			iHQText.guiText.enabled = false;
			SetScreenRatio(iHQText);
			
			iOFFText = GameObject.Find("xOFFText");
			iOFFText.guiText.enabled = false;
			SetScreenRatio(iOFFText);
			
			iGyroscopeText = GameObject.Find("xGyroscopeText");
			iGyroscopeText.guiText.enabled = false;
			SetScreenRatio(iGyroscopeText);
			
			iButtonsText = GameObject.Find("xButtonsText");
			iButtonsText.guiText.enabled = false;
			SetScreenRatio(iButtonsText);
			
			
			//GameOver GUI Window
			iGameOver = GameObject.Find("xGameOver");
			// End-of-level windows start hidden; Update shows one of them after the game is over,
			// and GUI_Loading_Window or GUI_Exiting_Window replaces it.
			iGameOver.guiTexture.enabled = false;
			SetScreenRatio(iGameOver);		
			
			//Congratulations GUI Window
			iCongratulations = GameObject.Find("xCongratulations");
			iCongratulations.guiTexture.enabled = false;
			SetScreenRatio(iCongratulations);		
			
			//loading GUI Window
			iLoading = GameObject.Find("xLoading");
			iLoading.guiTexture.enabled = false;
			SetScreenRatio(iLoading);
			
			iExiting = GameObject.Find("xExiting");
			iExiting.guiTexture.enabled = false;
			SetScreenRatio(iExiting);
				
			iCar_StopLightL = GameObject.Find("BackStopLightL");
			// Stop lights stay off until Update sees the handbrake latch set.
			iCar_StopLightL.renderer.enabled = false;
			
			iCar_StopLightR = GameObject.Find("BackStopLightR");
			iCar_StopLightR.renderer.enabled = false;		
			
			// Must run after every button lookup above, because it toggles the visibility of both
			// button sets.
			SetInputMode();
				
							
		}
		
		
		void Start()
		{
			// Keeps the device screen from dimming while the level runs.
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
			
			Lanrorex_GlobalScript.fLevelStartTime = Time.time;
			
			startTime = (int)Time.time;
			// bGameStarted is cleared with the other level flags and then set true, so the level
			// counts as started by the end of Start.
			Lanrorex_GlobalScript.bGameStarted = false;
			Lanrorex_GlobalScript.bGamePaused = false;
			Lanrorex_GlobalScript.bGameOver = false;
			Lanrorex_GlobalScript.iGameOverTime = 0;
			Lanrorex_GlobalScript.bGameComplete = false;
			Lanrorex_GlobalScript.bShowTable = false;
			Lanrorex_GlobalScript.bGameExit = false;
			Lanrorex_GlobalScript.bNewBestTime = false;
			Lanrorex_GlobalScript.bGameStarted = true;
			
			if(Application.platform == RuntimePlatform.Android)
			{
				// On Android only, calls the ad plugin's hideBanner with true at level start; the
				// ad methods later pass false.
				AdMobAndroid.hideBanner(true);
			}
			
			// Applies the stored quality index so a change saved in an earlier level takes effect
			// here.
			QualitySettings.SetQualityLevel(Lanrorex_GlobalScript.iQualityMode);
			
		
		}
	
	
		/// <summary>
		/// Per frame: gyroscope steering, touch handling for each finger, a reset of all latches
		/// when no finger is down, then the game-over and repair overlays, recalibration, and
		/// finally writing the latches into CarControl and checking whether the car has tipped
		/// over.
		/// </summary>
		void Update()
		{
			//Steer with Gyroscope
			if(Lanrorex_GlobalScript.iInputMode == Lanrorex_GlobalScript.INPUT_MODE_GYROSCOPE)
			{
				
				if(!Lanrorex_GlobalScript.bGameOver)
				{
				// Tilt relative to the calibrated zero point; positive means tilted one way,
				// negative the other.
				fGyroPos = Input.acceleration.x - fGyroNullPos;
					
				if(fGyroPos < 0.0f)
				{
					// The fourth power loses the sign, so the negative branch restores it.
					// Example: fGyroPos 0.2 gives 0.0016 times 500, or 0.8; fGyroPos -0.2 gives
					// -0.8. Small tilts barely steer and tilts near 0.26 already ask for full
					// lock.
					fDesiredHorizontal = Mathf.Pow(fGyroPos,4)*-500.0f;
				}
				else
				{
					fDesiredHorizontal = Mathf.Pow(fGyroPos,4)*500.0f;
				}
					
				// steerInput moves toward the target at 3 units per second, roughly 0.05 per frame
				// at 60 fps, and is clamped to the range -1 to 1.
				if(fDesiredHorizontal > m_CarControl.steerInput)
				{
					m_CarControl.steerInput += (Time.deltaTime*3);
						
					if(m_CarControl.steerInput > 1)
					{
						m_CarControl.steerInput = 1;
					}
				}
				
				if(fDesiredHorizontal < m_CarControl.steerInput)
				{
					m_CarControl.steerInput -= (Time.deltaTime*3);
						
					if(m_CarControl.steerInput < -1)
					{
						m_CarControl.steerInput = -1;
					}
				}
					
				// Only an exact zero target triggers the 10 percent per frame decay, which happens
				// when the tilt equals the calibrated position.
				if(fDesiredHorizontal == 0.0f)
				{
					m_CarControl.steerInput = m_CarControl.steerInput *0.9f;
				}
					
				}
				else
				{
					// After game over the tilt is ignored and steering decays by 10 percent each
					// frame toward straight.
					m_CarControl.steerInput = m_CarControl.steerInput *0.9f;
				}
				
			}
			
			
			int i = 0;
			// Each finger is handled on its own; one finger can set vertical while another sets
			// horizontal. When several fingers touch buttons that write the same latch, the last
			// one processed in the frame decides its value.
			while(i < Input.touchCount)//Multi Touch
			{
				Touch myTouch = Input.GetTouch(i);
				
				//Onscreen touch - measured from last check
				if(myTouch.phase == TouchPhase.Began)
				{			
					
					
					// Driving and settings buttons react only while the game is running; the exit
					// sign and end-of-level windows are checked below regardless.
					if(!Lanrorex_GlobalScript.bGameOver)
					{
					
					//Buttons Input
					if(Lanrorex_GlobalScript.iInputMode == Lanrorex_GlobalScript.INPUT_MODE_BUTTONS)
					{
					
						if(iButton_Forward.guiTexture.HitTest(Input.GetTouch(i).position))
						{
							vertical = 1;
							iButton_Forward.guiTexture.color = TapColor;
						}
					
						if(iButton_Back.guiTexture.HitTest(Input.GetTouch(i).position))
						{
							vertical = -1;
							iButton_Back.guiTexture.color = TapColor;
						}
					
						if(iButton_Left.guiTexture.HitTest(Input.GetTouch(i).position))
						{
							horizontal = -1;
							iButton_Left.guiTexture.color = TapColor;
						}	
					
						if(iButton_Right.guiTexture.HitTest(Input.GetTouch(i).position))
						{
							horizontal = 1;
							iButton_Right.guiTexture.color = TapColor;
						}	
						
						if(iButton_HandBrake.guiTexture.HitTest(Input.GetTouch(i).position))
						{
							space = 1;
							// Pressing the handbrake also cancels throttle, so the car does not
							// drive against the brake.
							vertical = 0;
							iButton_HandBrake.guiTexture.color = TapColor;
						}	
						
						if(iButton_Repair.guiTexture.HitTest(Input.GetTouch(i).position))
						{
							playClickSound();
							// Repair starts on the press itself; the Repairing label is then shown
							// by Update while CarDamage reports the bounce active.
							m_CarDamage.DoBounce();
							iButton_Repair.guiTexture.color = TapColor;
						}
					
					}
					
					// Gyroscope mode has no left and right buttons; steering comes from the tilt
					// code at the top of Update.
					if(Lanrorex_GlobalScript.iInputMode == Lanrorex_GlobalScript.INPUT_MODE_GYROSCOPE)
					{
						if(iButton_ForwardG.guiTexture.HitTest(Input.GetTouch(i).position))
						{
							vertical = 1;
							iButton_ForwardG.guiTexture.color = TapColor;
						}
					
						if(iButton_BackG.guiTexture.HitTest(Input.GetTouch(i).position))
						{
							vertical = -1;
							iButton_BackG.guiTexture.color = TapColor;
						}
						
						if(iButton_HandBrakeG.guiTexture.HitTest(Input.GetTouch(i).position))
						{
							space = 1;
							vertical = 0;
							iButton_HandBrakeG.guiTexture.color = TapColor;
						}	
						
						if(iButton_GyroResetG.guiTexture.HitTest(Input.GetTouch(i).position))
						{
							playClickSound();
							// Only flags the recalibration; the actual capture of the zero point
							// happens later in this Update.
							gyroreset = 1.0f;
							iButton_GyroResetG.guiTexture.color = TapColor;
						}
					}
						
					
						//Buttons allways OnScreen
						
						if(iButton_Camera.guiTexture.HitTest(Input.GetTouch(i).position))
						{
							playClickSound();
							m_CarCameras.Next();
							iButton_Camera.guiTexture.color = TapColor;
						}	
						
						if(iButton_Settings.guiTexture.HitTest(Input.GetTouch(i).position))
						{	
							playClickSound();
							ChangeSettings();
							iButton_Settings.guiTexture.color = TapColor;
						}	
						
						// The quality and control buttons accept taps only while the settings
						// overlay is open, even though their hit areas exist at all times.
						if(bSettings)
						{		
							if(iButton_ChangeControls.guiTexture.HitTest(Input.GetTouch(i).position))
							{
								playClickSound();
								ChangeInputMode();
								iButton_ChangeControls.guiTexture.color = TapColor;
							}
							
							if(iButton_ChangeQuality.guiTexture.HitTest(Input.GetTouch(i).position))
							{
								playClickSound();
								ChangeQualityMode();
								iButton_ChangeQuality.guiTexture.color = TapColor;
							}						
						}
						
					
					}
					
					
					if(iButton_ExitSign.guiTexture.HitTest(Input.GetTouch(i).position))
					{
						playClickSound();
						iButton_ExitSign.guiTexture.color = WhiteColor;
						// A press on the exit sign only shows the Exiting window and sets
						// bGameExit; the level change waits for the touch to end.
						GUI_Exiting_Window();
					}	
					

					// After game over, a press on the visible result window swaps it for the
					// Loading window, and the touch's end loads the menu.
					if(Lanrorex_GlobalScript.bGameOver == true)
					{
			
						if(Lanrorex_GlobalScript.bGameComplete)
						{
							if(iCongratulations.guiTexture.HitTest(Input.GetTouch(i).position))
							{
								playClickSound();
								iButton_ExitSign.guiTexture.color = WhiteColor;
								GUI_Loading_Window();
							}						
						}
						else
						{
							if(iGameOver.guiTexture.HitTest(Input.GetTouch(i).position))
							{
								playClickSound();
								iButton_ExitSign.guiTexture.color = WhiteColor;
								GUI_Loading_Window();
							}	
						}
						
					}
				
				}
			
			
			
				// Move touch closer - get difference since last check
				if(myTouch.phase == TouchPhase.Moved)
				{
					if(!Lanrorex_GlobalScript.bGameOver)
					{
					
					//Buttons Input
					if(Lanrorex_GlobalScript.iInputMode == Lanrorex_GlobalScript.INPUT_MODE_BUTTONS)
					{
					
						if(iButton_Forward.guiTexture.HitTest(Input.GetTouch(i).position))
						{
							vertical = 1;
							iButton_Forward.guiTexture.color = TapColor;
						}
					
						if(iButton_Back.guiTexture.HitTest(Input.GetTouch(i).position))
						{
							vertical = -1;
							iButton_Back.guiTexture.color = TapColor;
						}
					
						if(iButton_Left.guiTexture.HitTest(Input.GetTouch(i).position))
						{
							horizontal = -1;
							iButton_Left.guiTexture.color = TapColor;
						}	
					
						if(iButton_Right.guiTexture.HitTest(Input.GetTouch(i).position))
						{
							horizontal = 1;
							iButton_Right.guiTexture.color = TapColor;
						}	
						
						if(iButton_HandBrake.guiTexture.HitTest(Input.GetTouch(i).position))
						{
							space = 1;
							iButton_HandBrake.guiTexture.color = TapColor;
						}	
						
						if(iButton_Repair.guiTexture.HitTest(Input.GetTouch(i).position))
						{
							iButton_Repair.guiTexture.color = ButtonColor;
						}
					
					}
					
					if(Lanrorex_GlobalScript.iInputMode == Lanrorex_GlobalScript.INPUT_MODE_GYROSCOPE)
					{
						if(iButton_ForwardG.guiTexture.HitTest(Input.GetTouch(i).position))
						{
							vertical = 1;
							iButton_ForwardG.guiTexture.color = TapColor;
						}
					
						if(iButton_BackG.guiTexture.HitTest(Input.GetTouch(i).position))
						{
							vertical = -1;
							iButton_BackG.guiTexture.color = TapColor;
						}
						
						if(iButton_HandBrakeG.guiTexture.HitTest(Input.GetTouch(i).position))
						{
							space = 1;
							iButton_HandBrakeG.guiTexture.color = TapColor;
						}
						
						if(iButton_GyroResetG.guiTexture.HitTest(Input.GetTouch(i).position))
						{
							iButton_GyroResetG.guiTexture.color = TapColor;
						}
					}

					}					
				
				
				}
				
				
			
				// Touch ends - on contact surface
				if(myTouch.phase == TouchPhase.Ended)
				{					
					if(!Lanrorex_GlobalScript.bGameOver)
					{
					
					//Buttons
					if(Lanrorex_GlobalScript.iInputMode == Lanrorex_GlobalScript.INPUT_MODE_BUTTONS)
					{
					
						if(iButton_Forward.guiTexture.HitTest(Input.GetTouch(i).position))
						{
							vertical = 0;
							iButton_Forward.guiTexture.color = ButtonColor;
						}
					
						if(iButton_Back.guiTexture.HitTest(Input.GetTouch(i).position))
						{
							vertical = 0;
							iButton_Back.guiTexture.color = ButtonColor;
						}
					
						if(iButton_Left.guiTexture.HitTest(Input.GetTouch(i).position))
						{
							horizontal = 0;
							iButton_Left.guiTexture.color = ButtonColor;
						}	
					
						if(iButton_Right.guiTexture.HitTest(Input.GetTouch(i).position))
						{
							horizontal = 0;
							iButton_Right.guiTexture.color = ButtonColor;
						}	
						
						if(iButton_HandBrake.guiTexture.HitTest(Input.GetTouch(i).position))
						{
							space = 0;
							iButton_HandBrake.guiTexture.color = ButtonColor;
						}	
						
						if(iButton_Repair.guiTexture.HitTest(Input.GetTouch(i).position))
						{
							iButton_Repair.guiTexture.color = ButtonColor;
						}
					
					}
					
					if(Lanrorex_GlobalScript.iInputMode == Lanrorex_GlobalScript.INPUT_MODE_GYROSCOPE)
					{
						if(iButton_ForwardG.guiTexture.HitTest(Input.GetTouch(i).position))
						{
							vertical = 0;
							iButton_ForwardG.guiTexture.color = ButtonColor;
						}
					
						if(iButton_BackG.guiTexture.HitTest(Input.GetTouch(i).position))
						{
							vertical = 0;
							iButton_BackG.guiTexture.color = ButtonColor;
						}
						
						if(iButton_HandBrakeG.guiTexture.HitTest(Input.GetTouch(i).position))
						{
							space = 0;
							iButton_HandBrakeG.guiTexture.color = ButtonColor;
						}
						
						if(iButton_GyroResetG.guiTexture.HitTest(Input.GetTouch(i).position))
						{
							iButton_GyroResetG.guiTexture.color = ButtonColor;
						}
					}
					
						//Buttons allways OnScreen
						if(iButton_Camera.guiTexture.HitTest(Input.GetTouch(i).position))
						{
							iButton_Camera.guiTexture.color = ButtonColor;
						}	
						
						// While settings are open the Settings button keeps its pressed colour, so
						// the release does not reset it.
						if(iButton_Settings.guiTexture.HitTest(Input.GetTouch(i).position) && !bSettings)
						{	
							iButton_Settings.guiTexture.color = ButtonColor;
						}					
					
						if(iButton_ChangeControls.guiTexture.HitTest(Input.GetTouch(i).position))
						{
							iButton_ChangeControls.guiTexture.color = ButtonColor;
						}
						
						if(iButton_ChangeQuality.guiTexture.HitTest(Input.GetTouch(i).position))
						{
							iButton_ChangeQuality.guiTexture.color = ButtonColor;
						}						

					}
					
					// Ending a touch on the exit sign leaves the level: during play it first runs
					// the ad step, then loads scene 0.
					if(iButton_ExitSign.guiTexture.HitTest(Input.GetTouch(i).position))
					{
						iButton_ExitSign.guiTexture.color = WhiteColor;
						GUI_Exiting_Window();
						if(!Lanrorex_GlobalScript.bGameOver)
						{
							ShowAd();
						}
						// LoadLevel is called from inside the touch loop, so the remaining touches
						// and code of this Update still run before the scene changes.
						Application.LoadLevel(0);
						
					}	

					if(Lanrorex_GlobalScript.bGameOver == true)
					{
			
						if(Lanrorex_GlobalScript.bGameComplete)
						{
							if(iCongratulations.guiTexture.HitTest(Input.GetTouch(i).position))
							{
								iButton_ExitSign.guiTexture.color = WhiteColor;
								GUI_Loading_Window();
								Application.LoadLevel(0);
							}						
						}
						else
						{
							if(iGameOver.guiTexture.HitTest(Input.GetTouch(i).position))
							{
								iButton_ExitSign.guiTexture.color = WhiteColor;
								GUI_Loading_Window();
								Application.LoadLevel(0);
							}	
						}						
					}					
					
				}
				
				
				++i;
			}
			

			//reset all values if all fingers are lifted up
			if(Input.touchCount == 0 || Lanrorex_GlobalScript.bGameOver)
			{
				vertical = 0;
				iButton_Forward.guiTexture.color = ButtonColor;
				iButton_Back.guiTexture.color = ButtonColor;
				iButton_ForwardG.guiTexture.color = ButtonColor;
				iButton_BackG.guiTexture.color = ButtonColor;
				
				horizontal = 0;
				iButton_Left.guiTexture.color = ButtonColor;
				iButton_Right.guiTexture.color = ButtonColor;
				
				space = 0;
				iButton_HandBrake.guiTexture.color = ButtonColor;
				iButton_HandBrakeG.guiTexture.color = ButtonColor;
				
				iButton_Repair.guiTexture.color = ButtonColor;

				iButton_Camera.guiTexture.color = ButtonColor;

				iButton_ChangeControls.guiTexture.color = ButtonColor;
				iButton_GyroResetG.guiTexture.color = ButtonColor;
		
			}
			
			if(Lanrorex_GlobalScript.bGameOver)
			{
				// The result window is shown every frame until an exit or loading window sets
				// bGameExit, which hides it for good.
				if(!Lanrorex_GlobalScript.bGameExit)
				{
					if(Lanrorex_GlobalScript.bGameComplete)
					{
						iCongratulations.guiTexture.enabled = true;
					}		

					if(!Lanrorex_GlobalScript.bGameComplete)
					{
						iGameOver.guiTexture.enabled = true;
					}					
				}			
			
			}
			
			//start Repairing label
			if(m_CarDamage.m_doBounce == true)
			{
				iRepairingText.guiText.enabled = true;
			}
			else
			{
				iRepairingText.guiText.enabled = false;
			}
			
			//Gyroscope Reset
			if(gyroreset == 1.0f)
			{
			gyroreset = 0.0f;
			// Captures the current sideways tilt as the new straight-ahead position and shows both
			// reset texts for about one second.
			fGyroNullPos = Input.acceleration.x;
			iGyroReset1Text.guiText.enabled = true;
			iGyroReset2Text.guiText.enabled = true;		
			fCountdown = 1.0f;
			}
			
			// The texts hide on the first frame the countdown falls below zero.
			if(fCountdown > 0)
			{
			fCountdown -= Time.deltaTime;
			
				if(fCountdown < 0)
				{
					iGyroReset1Text.guiText.enabled = false;
					iGyroReset2Text.guiText.enabled = false;	
				}
			}			
			
			//------------------ vertical ==> acceleration,full brake,reverse--------------
			if(!Lanrorex_GlobalScript.bGameStarted)
			{
				vertical = 0.0f;
			}
			
			// The touch code only writes -1, 0 or 1, so these branches keep those values; all
			// three turn off CamSmoothFollow velocity following, which the handbrake branch below
			// can turn back on.
			if(vertical>0)
			{
			vertical = 1;
			CamSmoothFollow.followVelocity = false;
			}	
			
			if(vertical<0)
			{
			vertical = -1;
			CamSmoothFollow.followVelocity = false;
			}		
			if(vertical==0)
			{
			vertical = 0;
			CamSmoothFollow.followVelocity = false;
			}
			
			//------------------ horizontal ==> left,right --------------
			if(Lanrorex_GlobalScript.iInputMode == Lanrorex_GlobalScript.INPUT_MODE_BUTTONS)
			{
				if(horizontal > 0)
				{
					m_CarControl.steerInput += (Time.deltaTime*2);
					if(m_CarControl.steerInput > 1)
					{
						m_CarControl.steerInput = 1;
					}
				}
								
				if(horizontal < 0)
				{	
					m_CarControl.steerInput -= (Time.deltaTime*2);
					if(m_CarControl.steerInput < -1)
					{
						m_CarControl.steerInput = -1;
					}				
				}	
				
				if(horizontal == 0)
				{
					m_CarControl.steerInput = m_CarControl.steerInput * 0.9f;
				}
			
			}

			//----------------------
			
			
			
			
			m_CarControl.gearInput = 1;

			m_CarControl.motorInput = vertical;
		
			
			
			//------------------ space ==> handbrake --------------
			if(space == 1)
			{
				// Holding the handbrake lights both stop lights and turns velocity following on
				// for the camera.
				CamSmoothFollow.followVelocity = true;
				iCar_StopLightL.renderer.enabled = true;
				iCar_StopLightR.renderer.enabled = true;
			}
			else
			{
				iCar_StopLightL.renderer.enabled = false;
				iCar_StopLightR.renderer.enabled = false;			
			}	
		
			m_CarControl.handbrakeInput = space;
			// The foot brake is always zeroed; the only braking this script applies is the
			// handbrake.
			m_CarControl.brakeInput = 0.0f;
			
			//---------------check if car 90° = lost == GameOver-------------
			
			if(((300.0f < transform.rotation.eulerAngles.z && transform.rotation.eulerAngles.z < 360.0f)||( 0.0f <= transform.rotation.eulerAngles.z && transform.rotation.eulerAngles.z  < 60.0f))
				&& ((300.0f < transform.rotation.eulerAngles.x && transform.rotation.eulerAngles.x < 360.0f)||( 0.0f <= transform.rotation.eulerAngles.x && transform.rotation.eulerAngles.x < 60.0f)))
			{	
				// Any upright frame resets the timer, so the three seconds must be continuous.
				fGameWillBeEndTimer = 0.0f;
			}
			else
			{
				fGameWillBeEndTimer += Time.deltaTime;
				
				if(fGameWillBeEndTimer >= 3.0f)//after 3 Seconds
				{
					//if this is true game will end after 3 seconds
					if(Mathf.Abs(rigidbody.angularVelocity.magnitude - lastAngularVelocity) < 1.0f && !Lanrorex_GlobalScript.bGameOver)
					{
						//game Over
						Lanrorex_GlobalScript.bGameOver = true;
						CamSmoothFollow.bGameOver = true;
						// Requests an interstitial ad and flags it for the main menu.
						xShowAd();
					}					
				}
				
				// Updated only while tilted, so after an upright spell it still holds the value
				// from the last tilted frame.
				lastAngularVelocity = Mathf.Abs(rigidbody.angularVelocity.magnitude);
			}
			
		}
		
		
		//ShowSettings
		private void ChangeSettings()
		{
			// Toggles the overlay; SetSettings then shows or hides every settings element to
			// match.
			bSettings = !bSettings;
			SetSettings();
		}
		
		//ShowSettings
		private void SetSettings()
		{
			// Shows the overlay with exactly one quality label: mode 1 shows OFF, mode 2 LQ, mode
			// 3 MQ, mode 4 HQ. A quality value outside those four shows none.
			if(bSettings)
			{
				iButton_ChangeQuality.guiTexture.enabled = true;
				iButton_ChangeControls.guiTexture.enabled = true;
				iSettingsText.guiText.enabled = true;
				iShadowsText.guiText.enabled = true;
				if(Lanrorex_GlobalScript.iQualityMode == Lanrorex_GlobalScript.QUALITY_MODE_1)
				{
					iLQText.guiText.enabled = false;
					iMQText.guiText.enabled = false;
					iHQText.guiText.enabled = false;
					iOFFText.guiText.enabled = true;
				}
				if(Lanrorex_GlobalScript.iQualityMode == Lanrorex_GlobalScript.QUALITY_MODE_2)
				{
					iLQText.guiText.enabled = true;
					iMQText.guiText.enabled = false;
					iHQText.guiText.enabled = false;
					iOFFText.guiText.enabled = false;
				}
				if(Lanrorex_GlobalScript.iQualityMode == Lanrorex_GlobalScript.QUALITY_MODE_3)
				{
					iLQText.guiText.enabled = false;
					iMQText.guiText.enabled = true;
					iHQText.guiText.enabled = false;
					iOFFText.guiText.enabled = false;
				}
				if(Lanrorex_GlobalScript.iQualityMode == Lanrorex_GlobalScript.QUALITY_MODE_4)
				{
					iLQText.guiText.enabled = false;
					iMQText.guiText.enabled = false;
					iHQText.guiText.enabled = true;
					iOFFText.guiText.enabled = false;
				}
				if(Lanrorex_GlobalScript.iInputMode == Lanrorex_GlobalScript.INPUT_MODE_BUTTONS)
				{
					iGyroscopeText.guiText.enabled = false;
					iButtonsText.guiText.enabled = true;
				}
				if(Lanrorex_GlobalScript.iInputMode == Lanrorex_GlobalScript.INPUT_MODE_GYROSCOPE)
				{
					iGyroscopeText.guiText.enabled = true;
					iButtonsText.guiText.enabled = false;
				}		
				// The Settings button keeps its pressed colour while the overlay is open.
				iButton_Settings.guiTexture.color = TapColor;
			}
			
			if(!bSettings)
			{
				iButton_ChangeQuality.guiTexture.enabled = false;
				iButton_ChangeControls.guiTexture.enabled = false;
				iSettingsText.guiText.enabled = false;
				iShadowsText.guiText.enabled = false;
				iLQText.guiText.enabled = false;
				iMQText.guiText.enabled = false;
				iHQText.guiText.enabled = false;
				iOFFText.guiText.enabled = false;
				iGyroscopeText.guiText.enabled = false;
				iButtonsText.guiText.enabled = false;
				iButton_Settings.guiTexture.color = ButtonColor;

			}			
		}
		
		/// <summary>
		/// Steps the quality one mode at a time and applies it immediately. Each step refreshes the
		/// overlay labels and saves the new value under iQualityMode.
		/// </summary>
		private void ChangeQualityMode()
		{
			if(Lanrorex_GlobalScript.iQualityMode == Lanrorex_GlobalScript.QUALITY_MODE_1)
			{
				Lanrorex_GlobalScript.iQualityMode = Lanrorex_GlobalScript.QUALITY_MODE_2;
				QualitySettings.SetQualityLevel(Lanrorex_GlobalScript.iQualityMode);
				SetSettings();
				PlayerPrefs.SetInt("iQualityMode",Lanrorex_GlobalScript.iQualityMode);
				PlayerPrefs.Save();
			}
			else if(Lanrorex_GlobalScript.iQualityMode == Lanrorex_GlobalScript.QUALITY_MODE_2)
			{
				Lanrorex_GlobalScript.iQualityMode = Lanrorex_GlobalScript.QUALITY_MODE_3;
				QualitySettings.SetQualityLevel(Lanrorex_GlobalScript.iQualityMode);
				SetSettings();	
				PlayerPrefs.SetInt("iQualityMode",Lanrorex_GlobalScript.iQualityMode);
				PlayerPrefs.Save();
			}
			else if(Lanrorex_GlobalScript.iQualityMode == Lanrorex_GlobalScript.QUALITY_MODE_3)
			{
				// From mode 3, the first change while bFirstChange is set jumps to mode 1 and
				// clears the flag; later changes go to mode 4. Example cycle: 1, 2, 3, 1, 2, 3, 4,
				// 1.
				if(Lanrorex_GlobalScript.bFirstChange)
				{
					Lanrorex_GlobalScript.iQualityMode = Lanrorex_GlobalScript.QUALITY_MODE_1;
					Lanrorex_GlobalScript.bFirstChange = false;
				}
				else
				{
					Lanrorex_GlobalScript.iQualityMode = Lanrorex_GlobalScript.QUALITY_MODE_4;
				}
				
				// The mode value itself is passed as the quality level index, so it must be a
				// valid index in the project's quality settings.
				QualitySettings.SetQualityLevel(Lanrorex_GlobalScript.iQualityMode);
				SetSettings();
				PlayerPrefs.SetInt("iQualityMode",Lanrorex_GlobalScript.iQualityMode);
				PlayerPrefs.Save();		
			}
			else if(Lanrorex_GlobalScript.iQualityMode == Lanrorex_GlobalScript.QUALITY_MODE_4)
			{
				Lanrorex_GlobalScript.iQualityMode = Lanrorex_GlobalScript.QUALITY_MODE_1;
				QualitySettings.SetQualityLevel(Lanrorex_GlobalScript.iQualityMode);
				SetSettings();
				PlayerPrefs.SetInt("iQualityMode",Lanrorex_GlobalScript.iQualityMode);
				PlayerPrefs.Save();
			}
				
		}		
		
		/// <summary>
		/// Switches between buttons and gyroscope, updates which button set is visible and the
		/// overlay labels, and saves the mode under iInputMode.
		/// </summary>
		private void ChangeInputMode()
		{
			if(Lanrorex_GlobalScript.iInputMode == Lanrorex_GlobalScript.INPUT_MODE_BUTTONS)
			{
				Lanrorex_GlobalScript.iInputMode = Lanrorex_GlobalScript.INPUT_MODE_GYROSCOPE;
				SetInputMode();
				SetSettings();
				PlayerPrefs.SetInt("iInputMode",Lanrorex_GlobalScript.iInputMode);
				PlayerPrefs.Save();
			}
			else if(Lanrorex_GlobalScript.iInputMode == Lanrorex_GlobalScript.INPUT_MODE_GYROSCOPE)
			{
				Lanrorex_GlobalScript.iInputMode = Lanrorex_GlobalScript.INPUT_MODE_BUTTONS;
				SetInputMode();
				SetSettings();	
				PlayerPrefs.SetInt("iInputMode",Lanrorex_GlobalScript.iInputMode);
				PlayerPrefs.Save();					
			}
		}
		
		/// <summary>
		/// Shows one button set and hides the other; an input mode matching neither constant leaves
		/// visibility unchanged.
		/// </summary>
		private void SetInputMode()
		{
			if(Lanrorex_GlobalScript.iInputMode == Lanrorex_GlobalScript.INPUT_MODE_BUTTONS)
			{
				iButton_Forward.guiTexture.enabled = true;
				iButton_Back.guiTexture.enabled = true;
				iButton_HandBrake.guiTexture.enabled = true;
				iButton_Left.guiTexture.enabled = true;
				iButton_Right.guiTexture.enabled = true;
				iButton_Repair.guiTexture.enabled = true;

				iButton_ForwardG.guiTexture.enabled = false;
				iButton_BackG.guiTexture.enabled = false;
				iButton_HandBrakeG.guiTexture.enabled = false;
				iButton_GyroResetG.guiTexture.enabled = false;
			}	
			
			if(Lanrorex_GlobalScript.iInputMode == Lanrorex_GlobalScript.INPUT_MODE_GYROSCOPE)
			{
				iButton_Forward.guiTexture.enabled = false;
				iButton_Back.guiTexture.enabled = false;
				iButton_HandBrake.guiTexture.enabled = false;
				iButton_Left.guiTexture.enabled = false;
				iButton_Right.guiTexture.enabled = false;
				iButton_Repair.guiTexture.enabled = false;
				
				iButton_ForwardG.guiTexture.enabled = true;
				iButton_BackG.guiTexture.enabled = true;
				iButton_HandBrakeG.guiTexture.enabled = true;
				iButton_GyroResetG.guiTexture.enabled = true;
			}				
		}
		
		/// <summary>
		/// Scales only x by screenRatio and forces z to 1; calling it twice on the same object
		/// applies the ratio twice, so Awake calls it once per object.
		/// </summary>
		public static void SetScreenRatio(GameObject iGameObject)
		{
			iGameObject.transform.localScale = new Vector3(iGameObject.transform.localScale.x*screenRatio,iGameObject.transform.localScale.y,1f);
		}
		
		//Camera Functions
		
		public static Quaternion GetCameraRotation ()
		{
			if (m_CarCameras.FixedCameras [0].enabled) {
				return m_CarCameras.FixedCameras [0].transform.rotation; }
			else if (m_CarCameras.FixedCameras [1].enabled) {
				return m_CarCameras.FixedCameras [1].transform.rotation; }
			else {return Camera.main.transform.rotation;}
			
		}
		
		public static Vector3 GetCameraForward ()
		{
			if (m_CarCameras.FixedCameras [0].enabled) {
				return m_CarCameras.FixedCameras [0].transform.forward; }
			else if (m_CarCameras.FixedCameras [1].enabled) {
				return m_CarCameras.FixedCameras [1].transform.forward; }
			else {return Camera.main.transform.forward;}
			
		}
		
		public static Vector3 GetCameraPos ()
		{
			if (m_CarCameras.FixedCameras [0].enabled) {
				return m_CarCameras.FixedCameras [0].transform.position; }
			else if (m_CarCameras.FixedCameras [1].enabled) {
				return m_CarCameras.FixedCameras [1].transform.position; }
			else {return Camera.main.transform.position;}
			
		}

		/// <summary>
		/// Runs only when leaving through the exit sign during play. Requests an interstitial for
		/// the main menu only after more than 15 whole seconds; Time.time is truncated, so 15.9
		/// seconds of play does not count.
		/// </summary>
		private void ShowAd()
		{
			if(Application.platform == RuntimePlatform.Android)
			{
				AdMobAndroid.hideBanner(false);
			}		
					
			if((int)Time.time - startTime > 15)//needs 15 seconds to see an ad ingame
			{
				RefreshInterstitialAd();
				Lanrorex_GlobalScript.bShowAdMobInterstitialAtMainMenu = true;
			}		
		}
		
		/// <summary>
		/// Static and called at game over. Unlike ShowAd it has no time limit and is not limited to
		/// Android for the ad request; it always sets the main menu flag.
		/// </summary>
		public static void xShowAd()
		{
			if(Application.platform == RuntimePlatform.Android)
			{
				AdMobAndroid.hideBanner(false);
			}
			
			// Requests a new interstitial only when none is ready, so repeated calls do not stack
			// requests.
			if(!AdMobAndroid.isInterstitalReady())
			{
				AdMobAndroid.requestInterstital(Lanrorex_GlobalScript.sAdmobAndroidInterstitialID);
			}			
			
			Lanrorex_GlobalScript.bShowAdMobInterstitialAtMainMenu = true;		
		}		
		
		private void RefreshInterstitialAd()
		{
			if(!AdMobAndroid.isInterstitalReady())
			{
				AdMobAndroid.requestInterstital(Lanrorex_GlobalScript.sAdmobAndroidInterstitialID);
			}			
		}

		
		/// <summary>
		/// Picks a clip at random with equal odds; the integer Range excludes its upper bound, so
		/// indices run from 0 to Length minus 1. The clip plays at the world origin.
		/// </summary>
		public void playClickSound() 
		{
			// An empty array only logs a message, so taps still work without sounds.
			if (clickSounds.Length < 1)
			{
				print("There is no click sound...");
			}
			else
			{
				int i = UnityEngine.Random.Range(0, clickSounds.Length);
				AudioSource.PlayClipAtPoint(clickSounds[i], new Vector3(0, 0, 0));
			}
		}
		
		//showing GUImenu while loading page - function
		private void GUI_Loading_Window()
		{
			// Replaces every other end-of-level window with Loading; setting bGameExit stops
			// Update from showing the result window again.
			iGameOver.guiTexture.enabled = false;
			iCongratulations.guiTexture.enabled = false;
			iExiting.guiTexture.enabled = false;
			iLoading.guiTexture.enabled = true;
			
			Lanrorex_GlobalScript.bGameExit = true;
		}
		
		private void GUI_Exiting_Window()
		{
			// Same as GUI_Loading_Window but shows the Exiting window, and it also sets bGameExit.
			iGameOver.guiTexture.enabled = false;
			iCongratulations.guiTexture.enabled = false;
			iLoading.guiTexture.enabled = false;
			iExiting.guiTexture.enabled = true;
			Lanrorex_GlobalScript.bGameExit = true;
		}	
			
}
