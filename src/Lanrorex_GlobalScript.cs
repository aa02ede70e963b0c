/*
 * Holds game-wide state as static fields that any script can read or write, so the values stay for
 * the life of the process rather than the scene. Start clears the per-run flags, loads the input
 * and quality modes from PlayerPrefs (writing the defaults on first run), applies the quality
 * level, and resets the upgrade and skin values. LoadLevelTimes reads the saved time for each of
 * the nine levels and adds them up, and other scripts can call it again to refresh the totals.
 */
using UnityEngine;

public class Lanrorex_GlobalScript : MonoBehaviour {
	
	//this class used to store all gloval variables each place to use.
	//glabal script
	
	//Samsung App Store
	public const bool SAMSUNG_APPSTORE = false;
	
	public const bool ALL_LEVEL_AVAILABLE = false;
	
	//input mode
	public const int INPUT_MODE_BUTTONS = 1;
	public const int INPUT_MODE_GYROSCOPE = 2;
	//quality mode
	public const int QUALITY_MODE_1 = 1;
	public const int QUALITY_MODE_2 = 2;
	public const int QUALITY_MODE_3 = 3;
	public const int QUALITY_MODE_4 = 4;
	//camera modes
	public const float VISIBLE_MIN_DISTANCE = 60f;
	public const float VISIBLE_MAX_DISTANCE = 96f;
	/// <summary>
	/// Worked out at compile time from the two limits: 96 - 60 = 36.
	/// </summary>
	public const float VISIBLE_DIF_DISTANCE = (VISIBLE_MAX_DISTANCE - VISIBLE_MIN_DISTANCE);
	

	public static bool bGameStarted = false;
	public static bool bGamePaused = false;
	public static bool bGameOver = false;
	public static int iGameOverTime = 0;
	public static bool bGameComplete = false;
	public static bool bShowTable = false;
	public static bool bGameExit = false;
	
	/// <summary>
	/// Only the starting value; Start replaces it with the saved "iInputMode" when that key exists.
	/// </summary>
	public static int iInputMode = INPUT_MODE_GYROSCOPE;
	/// <summary>
	/// The value 3 is later passed straight to QualitySettings.SetQualityLevel as an index, so it
	/// depends on the order of the project's quality levels.
	/// </summary>
	public static int iQualityMode = QUALITY_MODE_3;
	public static bool bFirstChange = true;
	public static int iHighScore = 0;
	public static int iHSData100 = 0;
	public static int iHSData200 = 0;
	public static int iHSData300 = 0;
	
	
	public static int iEngineLevel = 1;
	public static int iEngineLevel100 = 0;
	public static int iEngineLevel200 = 0;
	public static int iEngineLevel300 = 0;
	
	public static int iSuspensionLevel = 1;
	public static int iSuspensionLevel100 = 0;
	public static int iSuspensionLevel200 = 0;
	public static int iSuspensionLevel300 = 0;
	
	public static int iTiresLevel = 1;
	public static int iTiresLevel100 = 0;
	public static int iTiresLevel200 = 0;
	public static int iTiresLevel300 = 0;
	
	public static int iCurrentCarSprite = 1;
	public static bool bChangeCarSkin = false;
	public static int iCurrentWheelSprite = 1;
	public static bool bChangeCarLastSkin = false;
	public static float fScrollX = 10;
	public static int iLevel = 1;
	public static int iLevelReadyCheckpoints = 0;
	public static int iLevelMaxCheckpoints = 10;
	public static int iCurrentCameraMode = 1;

	public static bool bAllwaysShowFPS = false;
	public static bool bThisDeviceIsPhone = true;
	
	//admob
	public static bool bAdMobPluginScriptStarted = false;
	public static bool bInternetConnection = false;
	
	//time table
	public static float fLevelStartTime = 0.0f;
	public static int iCurrentLevel = 1;
	public static bool bNewBestTime = false;
	
	/// <summary>
	/// C# runs static initializers in textual order, so this field is set before the nine level
	/// times below copy it, and all of them start at 0.
	/// </summary>
	private static float fTime_Setup = 0.00f;
	public static float fTimeLevel_1 = fTime_Setup;
	public static float fTimeLevel_2 = fTime_Setup;
	public static float fTimeLevel_3 = fTime_Setup;
	public static float fTimeLevel_4 = fTime_Setup;
	public static float fTimeLevel_5 = fTime_Setup;
	public static float fTimeLevel_6 = fTime_Setup;
	public static float fTimeLevel_7 = fTime_Setup;
	public static float fTimeLevel_8 = fTime_Setup;
	public static float fTimeLevel_9 = fTime_Setup;
	
	public static float fTotalTimes = 0.0f;
	public static int iTotalLevels = 0;
	/// <summary>
	/// Text copy of iTotalLevels, rebuilt at the end of LoadLevelTimes.
	/// </summary>
	public static string sTotalLevels = "1";
	

	public static bool bAdMobInterstitialAtStart = false;
	public static bool bShowAdMobInterstitialAtMainMenu = false;
	public static int iAdMobInterstitialCounter = 0;
	public static int iAdMobInterstitialModulus = 3;
	
	public static string sAdmobAndroidAdID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
	public static string sAdmobAndroidInterstitialID = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";
	
	public static string sAdmobIOSAdID = "ca-app-pub-XXXXXXXXXXXXXXXX/ZZZZZZZZZZ";
	public static string sAdmobIOSInterstitialID = "ca-app-pub-XXXXXXXXXXXXXXXX/WWWWWWWWWW";
	
	public static bool bAdMobIOSAdVisible = false;

	/// <summary>
	/// Unity calls this once when the component first starts, so the static state is reset each
	/// time a scene containing it starts.
	/// </summary>
	void Start () {
		bGameStarted = false;
		bGamePaused = false;
		bGameOver = false;
		iGameOverTime = 0;
		bGameComplete = false;
		bShowTable = false;
		bGameExit = false;
		bNewBestTime = false;
		// Loaded before anything else so the totals are ready once the flags are cleared.
		LoadLevelTimes();
		
		// On first run the default is saved, so the key exists and is read back on later runs.
		if ( PlayerPrefs.HasKey("iInputMode") ){
			iInputMode = PlayerPrefs.GetInt("iInputMode");
		}
		else{
			PlayerPrefs.SetInt("iInputMode", iInputMode);
		}
		
		
		if ( PlayerPrefs.HasKey("iQualityMode") ){
			iQualityMode = PlayerPrefs.GetInt("iQualityMode");
		}
		else{
			PlayerPrefs.SetInt("iQualityMode", iQualityMode);
		}
		
		// Runs after the saved value is loaded, so a stored choice takes effect and not the
		// field's default.
		QualitySettings.SetQualityLevel( iQualityMode );
		
		// The score, upgrade and skin values are never loaded here; they go back to these defaults
		// on every Start.
		iHighScore = 0;
		iHSData100 = 0;
		iHSData200 = 0;
		iHSData300 = 0;
		
		iEngineLevel = 1;
		iEngineLevel100 = 0;
		iEngineLevel200 = 0;
		iEngineLevel300 = 0;
		
		iSuspensionLevel = 1;
		iSuspensionLevel100 = 0;
		iSuspensionLevel200 = 0;
		iSuspensionLevel300 = 0;
		
		iTiresLevel = 1;
		iTiresLevel100 = 0;
		iTiresLevel200 = 0;
		iTiresLevel300 = 0;
		
		iCurrentCarSprite = 1;
		bChangeCarSkin = false;
		
		iCurrentWheelSprite = 1;
		bChangeCarLastSkin = false;
		
	}
	
	/// <summary>
	/// Each key that is present sets its field, adds to fTotalTimes and counts one level, while
	/// absent keys are skipped. For example, if only levels 1 and 3 are saved, as 40.5 and 52, the
	/// result is fTotalTimes 92.5, iTotalLevels 2 and sTotalLevels "2".
	/// </summary>
	public static void LoadLevelTimes(){
		// The sums are cleared first so that repeated calls don't add up twice, but the per-level
		// fields are not cleared, so a missing key leaves its old value in place.
		fTotalTimes = 0;
		iTotalLevels = 0;
		if ( PlayerPrefs.HasKey("fTimeLevel_1") ){
			fTimeLevel_1 = PlayerPrefs.GetFloat("fTimeLevel_1");
			fTotalTimes += fTimeLevel_1;
			iTotalLevels++;
		}
		if ( PlayerPrefs.HasKey("fTimeLevel_2") ){
			fTimeLevel_2 = PlayerPrefs.GetFloat("fTimeLevel_2");
			fTotalTimes += fTimeLevel_2;
			iTotalLevels++;
		}
		if ( PlayerPrefs.HasKey("fTimeLevel_3") ){
			fTimeLevel_3 = PlayerPrefs.GetFloat("fTimeLevel_3");
			fTotalTimes += fTimeLevel_3;
			iTotalLevels++;
		}
		if ( PlayerPrefs.HasKey("fTimeLevel_4") ){
			fTimeLevel_4 = PlayerPrefs.GetFloat("fTimeLevel_4");
			fTotalTimes += fTimeLevel_4;
			iTotalLevels++;
		}
		if ( PlayerPrefs.HasKey("fTimeLevel_5") ){
			fTimeLevel_5 = PlayerPrefs.GetFloat("fTimeLevel_5");
			fTotalTimes += fTimeLevel_5;
			iTotalLevels++;
		}
		if ( PlayerPrefs.HasKey("fTimeLevel_6") ){
			fTimeLevel_6 = PlayerPrefs.GetFloat("fTimeLevel_6");
			fTotalTimes += fTimeLevel_6;
			iTotalLevels++;
		}
		if ( PlayerPrefs.HasKey("fTimeLevel_7") ){
			fTimeLevel_7 = PlayerPrefs.GetFloat("fTimeLevel_7");
			fTotalTimes += fTimeLevel_7;
			iTotalLevels++;
		}
		if ( PlayerPrefs.HasKey("fTimeLevel_8") ){
			fTimeLevel_8 = PlayerPrefs.GetFloat("fTimeLevel_8");
			fTotalTimes += fTimeLevel_8;
			iTotalLevels++;
		}
		if ( PlayerPrefs.HasKey("fTimeLevel_9") ){
			fTimeLevel_9 = PlayerPrefs.GetFloat("fTimeLevel_9");
			fTotalTimes += fTimeLevel_9;
			iTotalLevels++;
		}
		
		// Kept in step with the count after every load.
		sTotalLevels = iTotalLevels.ToString();
	}
	
}
