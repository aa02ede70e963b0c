/*
 * On the first Awake only, refreshes the shared internet flag, creates a top-centered Android
 * AdMob banner sized by device type, and requests an interstitial. A static flag in
 * Lanrorex_GlobalScript stops later instances from repeating this setup.
 */
using UnityEngine;
using Prime31;


public class AdmobPluginScript : MonoBehaviourGUI

{

	
	// Use this for initialization

	private void Awake(){

		if(!Lanrorex_GlobalScript.bAdMobPluginScriptStarted){



			CheckInternetConnection();

				if(Lanrorex_GlobalScript.bThisDeviceIsPhone){

					AdMobAndroid.createBanner(Lanrorex_GlobalScript.sAdmobAndroidAdID, AdMobAndroidAd.SMART_BANNER, AdMobAdPlacement.topCenter);

				}else{

					AdMobAndroid.createBanner(Lanrorex_GlobalScript.sAdmobAndroidAdID, AdMobAndroidAd.BANNER_468x60, AdMobAdPlacement.topCenter);

				}



				AdMobAndroid.requestInterstital(Lanrorex_GlobalScript.sAdmobAndroidInterstitialID);



			// Set after the ad calls, so any later Awake, in this or another instance, skips
			// banner creation.
			Lanrorex_GlobalScript.bAdMobPluginScriptStarted=true;



			print("AdmobPluginScript Started");

		}

	}

	


	private void CheckInternetConnection(){

		

		// Reset first, so the flag stays false unless one of the two reachable states below
		// matches.
		Lanrorex_GlobalScript.bInternetConnection=false;

		

		// First, check for any internet connection

		if(Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)

		{

			Lanrorex_GlobalScript.bInternetConnection = true;

		}



		// WWAN connection base method

		if(Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)

		{

			Lanrorex_GlobalScript.bInternetConnection = true;

		}

		}

}
