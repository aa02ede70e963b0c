using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu ("Image Effects/Sepia Tone")]
public class SepiaToneEffect : ImageEffectBase
{
	// Called by camera to apply image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination) {
		// Runs every frame through the material from ImageEffectBase; ExecuteInEditMode makes it
		// run in the editor too.
		Graphics.Blit (source, destination, material);
	}
}
