/*
 * Hides the renderer whenever the camera is farther than the global maximum visible distance.
 */
using UnityEngine;

public class Lanrorex_Distance : MonoBehaviour {
	void LateUpdate(){
		if(Vector3.Distance(Lanrorex_Input.GetCameraPos(),transform.position) > Lanrorex_GlobalScript.VISIBLE_MAX_DISTANCE){
			renderer.enabled = false;
		}else{
			renderer.enabled = true;
		}
	}
}
