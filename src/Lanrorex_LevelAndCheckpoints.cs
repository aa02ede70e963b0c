/*
 * Copies this level's number and checkpoint count into the shared Lanrorex_GlobalScript state when
 * the scene starts, resets the count of reached checkpoints to zero, and sets the Score object's
 * text to the progress fraction, for example 0/10.
 */
using UnityEngine;

public class Lanrorex_LevelAndCheckpoints : MonoBehaviour {
	
	private Lanrorex_Score lanrorex_score;
	
	public int iCurrentLevel = 1; 
	
	public int iCurrentLevelMaxCheckpoints = 10;
	
	public float fCurrentLevelMaxRankTime = 120.0F;
	
	void Start() {		
		Lanrorex_GlobalScript.iLevel = iCurrentLevel;
		Lanrorex_GlobalScript.iCurrentLevel = iCurrentLevel;		
		Lanrorex_GlobalScript.iLevelReadyCheckpoints = 0;
        Lanrorex_GlobalScript.iLevelMaxCheckpoints = iCurrentLevelMaxCheckpoints;
		// This needs a scene object named Score with Lanrorex_Score; otherwise the text assignment
		// below throws.
		lanrorex_score = GameObject.Find("Score").GetComponent<Lanrorex_Score>();
		lanrorex_score.cScoreText = Lanrorex_GlobalScript.iLevelReadyCheckpoints.ToString() + "/" + Lanrorex_GlobalScript.iLevelMaxCheckpoints.ToString();		
	}
}
