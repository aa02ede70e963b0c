/*
 * Handles one checkpoint pickup. When a vehicle or wheel enters its trigger, it plays a random
 * clip and the shared explosion particle, raises the global checkpoint count shown in the score
 * text, then rises and destroys itself. Taking the last checkpoint ends the game, marks the level
 * as passed in PlayerPrefs, ranks the run time, stores any new best time with its rank, reloads
 * the times and asks for an ad. Start needs objects named explosionParticle, Score and
 * LevelAndCheckpoints.
 */
using UnityEngine;

public class Lanrorex_CheckpointEffect : MonoBehaviour {

	private ParticleSystem explosionFX; 

	public AudioClip[] collisionClips;
	
	private bool bUp; 
	
	private float fYPos;
	
	private Lanrorex_Score lanrorex_score;
	
	private Lanrorex_LevelAndCheckpoints lanrorex_levelandcheckpoints;
	
	private float fBestLevelTime; 
	private float fCurrentLevelTime;
	private int iCurrentLevelRank;

	void Start(){
		explosionFX = GameObject.Find("explosionParticle").GetComponent<ParticleSystem>();
		fYPos =  transform.position.y;
		
		lanrorex_score = GameObject.Find("Score").GetComponent<Lanrorex_Score>();
	
		lanrorex_levelandcheckpoints = GameObject.Find("LevelAndCheckpoints").GetComponent<Lanrorex_LevelAndCheckpoints>();
		
		fBestLevelTime = 0;
		fCurrentLevelTime = 0;
		// Cleared on every checkpoint's Start, so the flag only turns true after a finishing
		// pickup in this scene.
		Lanrorex_GlobalScript.bNewBestTime = false;
	}
	
	void Update(){
		if ( bUp ){
			// The object moves up 0.3 units per frame and is destroyed once it is more than 10
			// units above its start height.
			transform.position = new Vector3(transform.position.x, transform.position.y + 0.3f, transform.position.z);
			if(transform.position.y-fYPos > 10){
				Destroy(this.gameObject);
			}
		}
	}
	
	void OnTriggerEnter(Collider other){
		
		// bUp is set on the first hit, so each checkpoint counts only once, even if several wheel
		// colliders enter.
		if(!bUp){
		
			if(other.tag == "Vehicle" || other.tag == "Wheel"){
				
				// The integer Random.Range excludes its upper bound, so the index always falls
				// inside the array.
				int iClipIndex = Random.Range(0,collisionClips.Length);
				AudioSource.PlayClipAtPoint(collisionClips[iClipIndex],transform.position);
						
				
				explosionFX.transform.position = transform.position;
				explosionFX.Play();
				
				
				
				bUp = true;
				Lanrorex_GlobalScript.iLevelReadyCheckpoints++;
				// The text shows progress as "collected/total", for example 3/5.
				lanrorex_score.cScoreText = Lanrorex_GlobalScript.iLevelReadyCheckpoints.ToString() +"/"+Lanrorex_GlobalScript.iLevelMaxCheckpoints.ToString();
			
				if(Lanrorex_GlobalScript.iLevelReadyCheckpoints>=Lanrorex_GlobalScript.iLevelMaxCheckpoints){
					Lanrorex_GlobalScript.bGameOver = true;
					Lanrorex_GlobalScript.bGameComplete = true;
					
					// Only levels 1 to 9 get a completion key. Any other iLevel sets nothing, and
					// an existing key is left untouched.
					if(Lanrorex_GlobalScript.iLevel==1  && !PlayerPrefs.HasKey("iLevel1") ){
						PlayerPrefs.SetInt("iLevel1", 1);
					}
					
					if(Lanrorex_GlobalScript.iLevel==2  && !PlayerPrefs.HasKey("iLevel2") ){
						PlayerPrefs.SetInt("iLevel2", 1);
					}
					if(Lanrorex_GlobalScript.iLevel==3  && !PlayerPrefs.HasKey("iLevel3") ){
						PlayerPrefs.SetInt("iLevel3", 1);
					}
					if(Lanrorex_GlobalScript.iLevel==4  && !PlayerPrefs.HasKey("iLevel4") ){
						PlayerPrefs.SetInt("iLevel4", 1);
					}
					if(Lanrorex_GlobalScript.iLevel==5  && !PlayerPrefs.HasKey("iLevel5") ){
						PlayerPrefs.SetInt("iLevel5", 1);
					}
					if(Lanrorex_GlobalScript.iLevel==6  && !PlayerPrefs.HasKey("iLevel6") ){
						PlayerPrefs.SetInt("iLevel6", 1);
					}
					if(Lanrorex_GlobalScript.iLevel==7  && !PlayerPrefs.HasKey("iLevel7") ){
						PlayerPrefs.SetInt("iLevel7", 1);
					}
					if(Lanrorex_GlobalScript.iLevel==8  && !PlayerPrefs.HasKey("iLevel8") ){
						PlayerPrefs.SetInt("iLevel8", 1);
					}
					
					if(Lanrorex_GlobalScript.iLevel==9  && !PlayerPrefs.HasKey("iLevel9") ){
						PlayerPrefs.SetInt("iLevel9", 1);
					}
					
					
					fCurrentLevelTime = Time.time - Lanrorex_GlobalScript.fLevelStartTime;
					iCurrentLevelRank=0;
					
					// The checks run from loosest to strictest, so the last match wins. For
					// example, with a rank time of 60, a run of 70 passes the 180 and 84 limits
					// but not 60, giving rank 2. A run over 180 stays at rank 0.
					if(fCurrentLevelTime <= lanrorex_levelandcheckpoints.fCurrentLevelMaxRankTime*3){
						iCurrentLevelRank=1;
					}
					
					if(fCurrentLevelTime <= lanrorex_levelandcheckpoints.fCurrentLevelMaxRankTime*1.4f){
						iCurrentLevelRank=2;
					}
					
					if(fCurrentLevelTime <= lanrorex_levelandcheckpoints.fCurrentLevelMaxRankTime){
						iCurrentLevelRank=3;
					}
					
					// Records are keyed by iCurrentLevel, while the completion keys above use
					// iLevel.
					if(PlayerPrefs.HasKey("fTimeLevel_"+Lanrorex_GlobalScript.iCurrentLevel)){
						fBestLevelTime = PlayerPrefs.GetFloat("fTimeLevel_"+Lanrorex_GlobalScript.iCurrentLevel);
						if(fCurrentLevelTime < fBestLevelTime){
							PlayerPrefs.SetFloat("fTimeLevel_"+Lanrorex_GlobalScript.iCurrentLevel,fCurrentLevelTime);
							Lanrorex_GlobalScript.bNewBestTime = true;
							
							
							// The rank is stored only together with an improved or first time, so
							// a slower run keeps the old rank.
							PlayerPrefs.SetInt("fRankLevel_"+Lanrorex_GlobalScript.iCurrentLevel,iCurrentLevelRank);
							
						}
					}else{
						PlayerPrefs.SetFloat("fTimeLevel_"+Lanrorex_GlobalScript.iCurrentLevel,fCurrentLevelTime);
						Lanrorex_GlobalScript.bNewBestTime = true;
						
						PlayerPrefs.SetInt("fRankLevel_"+Lanrorex_GlobalScript.iCurrentLevel,iCurrentLevelRank);
					}
					
					PlayerPrefs.Save();
					
					// Runs after Save, so the reloaded times include the record just written.
					Lanrorex_GlobalScript.LoadLevelTimes();

					Lanrorex_Input.xShowAd();

				}

			}

		}

	}
		
}
