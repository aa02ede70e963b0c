/*
 * Rebuilds the menu's total line each physics step from the global total time, formatted by
 * Lanrorex_Time.TimeToText, and the global level count, and shows it in this object's GUIText.
 */
using UnityEngine;

public class Lanrorex_MainScore : MonoBehaviour {

	private GameObject iMainScore;
	
	[HideInInspector]
	public string cMainScore = string.Empty;
	

	void Start () {				
		
		iMainScore = GameObject.Find("MainScore");		
		iMainScore.guiText.enabled = true;
		
	}

	
	void FixedUpdate () {
	
		cMainScore = "Total times: " + Lanrorex_Time.TimeToText(Lanrorex_GlobalScript.fTotalTimes) + 
			" (Level " + Lanrorex_GlobalScript.sTotalLevels + ")";
		
		guiText.text = cMainScore;
		
	}

}
