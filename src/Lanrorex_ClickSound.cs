/*
 * Plays one randomly chosen click clip at the world origin, or logs a message when the array is
 * empty.
 */
using UnityEngine;

public class Lanrorex_ClickSound : MonoBehaviour {

	public AudioClip[] clickSounds;
	
	public void playClickSound () {
			if(clickSounds.Length<1){
				print("There is no click sound...");
			}else{
				int iClipIndex = Random.Range(0,clickSounds.Length);
				AudioSource.PlayClipAtPoint(clickSounds[iClipIndex],new Vector3(0,0,0));
			}
	}
}
