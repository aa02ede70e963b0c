/*
 * Turns a light sprite toward the camera in Update and grows it as the camera and the root face
 * opposite ways.
 */
using UnityEngine;

public class Lanrorex_BillboardFrontLightsDot : MonoBehaviour {

	float xDot;
	float xSize = 1;
	float ySize = 1;
	
	void Awake(){
		xSize = this.transform.localScale.x;
		ySize = this.transform.localScale.y;
	}
	// Update is called once per frame
	void Update () {
		transform.rotation = Lanrorex_Input.GetCameraRotation();
		
		xDot = (1-Vector3.Dot(Lanrorex_Input.GetCameraForward(),transform.root.forward))/2;
		
		// A dot product of -1 gives xDot 1 and full size, and 1 gives zero size.
		transform.localScale = new Vector3(xDot*xSize,xDot*ySize,1);
	}
}
