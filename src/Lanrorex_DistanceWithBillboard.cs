/*
 * Each LateUpdate, copies the camera rotation onto the object and hides its renderer beyond the
 * global maximum visible distance.
 */
using UnityEngine;

public class Lanrorex_DistanceWithBillboard : MonoBehaviour { 
	void LateUpdate(){
		transform.rotation = Lanrorex_Input.GetCameraRotation();
		if(Vector3.Distance(Lanrorex_Input.GetCameraPos(),transform.position) > Lanrorex_GlobalScript.VISIBLE_MAX_DISTANCE){
			renderer.enabled = false;
		}else{
			renderer.enabled = true;
		}
	}
}
