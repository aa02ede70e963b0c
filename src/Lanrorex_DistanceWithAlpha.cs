/*
 * Hides the renderer beyond the global maximum distance and fades its material alpha linearly
 * between the minimum and maximum distances.
 */
using UnityEngine;

public class Lanrorex_DistanceWithAlpha : MonoBehaviour {

	float fDist;
	Color xColor = new Color(1,1,1,1);

	void Awake(){
		xColor = renderer.material.color;
	}

	void LateUpdate(){

		fDist = Vector3.Distance(Lanrorex_Input.GetCameraPos(),transform.position);

		if(fDist > Lanrorex_GlobalScript.VISIBLE_MAX_DISTANCE){
			renderer.enabled = false;
		}else{

			if(fDist < Lanrorex_GlobalScript.VISIBLE_MAX_DISTANCE && fDist > Lanrorex_GlobalScript.VISIBLE_MIN_DISTANCE){
				// For example, with a minimum of 50 and a difference of 50, a distance of 75 gives
				// alpha 1 - 25/50 = 0.5.
				xColor.a = 1-((fDist-Lanrorex_GlobalScript.VISIBLE_MIN_DISTANCE)/Lanrorex_GlobalScript.VISIBLE_DIF_DISTANCE);
				renderer.material.color = xColor;
				renderer.enabled = true;
			}else{
				// At exactly the maximum distance no branch runs, so the renderer and its alpha
				// keep their previous state.
				if(fDist < Lanrorex_GlobalScript.VISIBLE_MAX_DISTANCE){
					xColor.a = 1;
					renderer.material.color = xColor;
					renderer.enabled = true;
				}
			}
		}
	}
}
