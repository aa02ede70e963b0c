/*
 * Every frame that CarVisuals reports a nonzero impact velocity, spawns the effect prefab at the
 * impact point, converted to world space and given a random roll around Z.
 */
using UnityEngine;

public class Lanrorex_CollisionEffect : MonoBehaviour {
	
	public GameObject CollisonEffect;
	private CarVisuals m_CarVisuals; 

	void Awake(){
		m_CarVisuals = GetComponent<CarVisuals>();
	}

	void Update () {		
		if(m_CarVisuals.localImpactVelocity.magnitude > 0){			
			Quaternion quat = Quaternion.Euler(0,0,Random.Range(0f,360f));
			Instantiate(CollisonEffect,transform.TransformPoint(m_CarVisuals.localImpactPosition),quat);
		}	
	}
}
