/*
 * Each fixed step copies cScoreText from the Score object's Lanrorex_Score into this GUIText, with
 * no change check, unlike the main score label.
 */
using UnityEngine;

public class Lanrorex_ScoreShadow : MonoBehaviour {
	
	GameObject iScoreShadow;
	Lanrorex_Score lanrorex_score;
	
	void Start(){
		iScoreShadow = GameObject.Find("ScoreShadow");
		iScoreShadow.guiText.enabled = true;
		Lanrorex_Input.SetScreenRatio(iScoreShadow);
		lanrorex_score = GameObject.Find("Score").GetComponent<Lanrorex_Score>();
	}
	
	
	void FixedUpdate () {
		guiText.text = lanrorex_score.cScoreText;
	}
}
