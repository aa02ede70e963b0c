/*
 * Shows checkpoint progress as "ready/max", built once in Awake from the Lanrorex_GlobalScript
 * counts, and rewrites the label only when cScoreText changes, a string that Lanrorex_ScoreShadow
 * also reads.
 */
using UnityEngine;

public class Lanrorex_Score : MonoBehaviour {
	
	[HideInInspector]
	public string cScoreText;
	[HideInInspector]
	public string cPreviousScoreText;
	
	GameObject iScore;
	
	void Awake(){
		cScoreText =  Lanrorex_GlobalScript.iLevelReadyCheckpoints.ToString()+"/"+Lanrorex_GlobalScript.iLevelMaxCheckpoints.ToString();
		cPreviousScoreText = "0/10";
		guiText.text = cScoreText;
	}	
		
	void Start(){
		iScore = GameObject.Find("Score");
		iScore.guiText.enabled = true;
		Lanrorex_Input.SetScreenRatio(iScore);
	}
	
	void FixedUpdate(){
		// Comparing with the last shown string skips redundant label writes on unchanged steps.
		if(cPreviousScoreText != cScoreText){
			guiText.text = cScoreText;
			cPreviousScoreText = cScoreText;
		}
	}

	/// <summary>
	/// Linear map, for example 10 gives 44.
	/// </summary>
	public static int iData100(int iData){
		return iData*3 + 14;
	}
}
