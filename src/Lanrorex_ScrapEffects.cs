/*
 * Plays scrape particles at each skidding wheel while CarVisuals reports a terrain surface, and
 * forces skidmarks on there, reading static CarVisuals state every frame.
 */
using UnityEngine;

public class Lanrorex_ScrapEffects : MonoBehaviour {

	private ParticleSystem scrapFX_RL;
	private ParticleSystem scrapFX_RR;
	private ParticleSystem scrapFX_FL;
	private ParticleSystem scrapFX_FR;
	
	/// <summary>
	/// Each named particle object must exist in the scene, or Start throws on the null result.
	/// </summary>
	void Start () {
		scrapFX_RL = GameObject.Find("scrapParticleRL").GetComponent<ParticleSystem>();
		scrapFX_RR = GameObject.Find("scrapParticleRR").GetComponent<ParticleSystem>();
		scrapFX_FL = GameObject.Find("scrapParticleFL").GetComponent<ParticleSystem>();
		scrapFX_FR = GameObject.Find("scrapParticleFR").GetComponent<ParticleSystem>();
	}
	
	
	void Update () {
		
		//play particles on rough terrain
		if(!CarVisuals.isNotTerrainSurface)
		{
			//override skidmarks
			CarVisuals.alwaysDrawSkidmarks = true;
			
			//RL
			if(CarVisuals.skidValueRL > 0.0f)
			{
				// Each wheel is tested on its own, so any mix of the four emitters can start in
				// the same frame.
				scrapFX_RL.Play();
			}
			//RR
			if(CarVisuals.skidValueRR > 0.0f)
			{
				scrapFX_RR.Play();
			}

			//FL
			if(CarVisuals.skidValueFL > 0.0f)
			{
				scrapFX_FL.Play();
			}

			//FR
			if(CarVisuals.skidValueFR > 0.0f)
			{
				scrapFX_FR.Play();
			}

		} else 
		{
			// Leaving terrain only clears the override; particles already playing are not stopped
			// here.
			CarVisuals.alwaysDrawSkidmarks = false;
		}
	}
}
