/*
 * After a collision ends, waits more than three whole seconds, makes the rigidbody kinematic, then
 * frees it after more than one more second.
 */
using UnityEngine;

public class Lanrorex_CameraCollision : MonoBehaviour {

	private int startTime;
	private bool bSwithON;

	void OnCollisionExit(Collision collision) {		
		// Time is cut to whole seconds, so both waits are counted in integer steps.
		startTime = (int)Time.time;
		bSwithON = true;
	}
	
	void FixedUpdate(){
		if(bSwithON){
			
			if((int)Time.time-startTime > 3){
				bSwithON = false;
				startTime = (int)Time.time;
				rigidbody.isKinematic =true;
			}
		}
		
		if(rigidbody.isKinematic && (int)Time.time-startTime > 1){
			rigidbody.isKinematic = false;
		}
	}
}
