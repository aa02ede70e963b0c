// Stands in for Unity's image-effect base (ImageEffectBase, ImageEffects), which is not had here.
// No pixels are drawn: the material carries the values and the blit records it.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
    Material made;

    public Shader shader;

    // Made from the shader the first time it is asked for.
    protected Material material => made ?? (made = new Material(shader));
}

public static class ImageEffects
{
    public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
    {
        material.SetFloat("_Angle", angle);
        material.SetVector("_Center", center);
        material.SetVector("_Radius", radius);
        Graphics.Blit(source, destination, material);
    }
}
