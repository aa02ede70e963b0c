/*
 * Each fixed step copies cMainScore from the MainScore object's Lanrorex_MainScore into this
 * GUIText, so the shadow label always matches the main score.
 */
using UnityEngine;

public class Lanrorex_MainScoreShadow : MonoBehaviour {
	
	GameObject iMainScoreShadow;
	Lanrorex_MainScore lanrorex_mainscore;
	
	void Start(){
		iMainScoreShadow = GameObject.Find("MainScoreShadow");
		iMainScoreShadow.guiText.enabled = true;
		lanrorex_mainscore = GameObject.Find("MainScore").GetComponent<Lanrorex_MainScore>();
	}
	
	
	void FixedUpdate () {
		guiText.text = lanrorex_mainscore.cMainScore;
	}
}
