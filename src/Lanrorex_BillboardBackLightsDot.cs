/*
 * Turns a light sprite toward the camera every LateUpdate and scales it from its start size by how
 * the camera lines up with the root.
 */
using UnityEngine;

public class Lanrorex_BillboardBackLightsDot : MonoBehaviour {

	float xDot;
	float xSize = 1;
	float ySize = 1;

	void Awake(){
		xSize = this.transform.localScale.x;
		ySize = this.transform.localScale.y;
	}

	void LateUpdate(){
		transform.rotation = Lanrorex_Input.GetCameraRotation();
		
		xDot = (1-Vector3.Dot(Lanrorex_Input.GetCameraForward(),transform.root.forward))/2;
		
		// A dot product of 1 (same facing) gives xDot 0 and full size, and -1 (opposite facing)
		// gives zero size.
		transform.localScale = new Vector3((1-xDot)*xSize,(1-xDot)*ySize,1);
	}

}
