// Stands in for the Unity engine's drawing and sound: GUIElement, GUIText, GUITexture,
// Renderer, Material, Shader, Camera, RenderTexture, Graphics, ParticleSystem, AudioClip and
// AudioSource. Nothing is drawn or heard: they keep what was asked, and print what a player
// would notice.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIElement : Behaviour
    {
        // The element's rectangle on the screen: centred on transform.position (viewport units)
        // and sized by localScale. Like the engine's, it does not look at enabled.
        public bool HitTest(Vector3 screenPosition)
        {
            Vector3 centre = transform.position, size = transform.localScale;
            float x = screenPosition.x / Screen.width, y = screenPosition.y / Screen.height;
            return Math.Abs(x - centre.x) <= size.x / 2 && Math.Abs(y - centre.y) <= size.y / 2;
        }
    }

    public class GUIText : GUIElement
    {
        public string text { get; set; } = "";
    }

    public class GUITexture : GUIElement
    {
        public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    }

    public class Renderer : Component
    {
        Material own;

        public bool enabled { get; set; } = true;

        public Material material
        {
            get => own ?? (own = new Material(null));
            set => own = value;
        }
    }

    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        Dictionary<string, float> floats = new Dictionary<string, float>();
        Dictionary<string, Vector2> vectors = new Dictionary<string, Vector2>();

        public Material(Shader shader) { this.shader = shader; }

        public Shader shader { get; set; }
        public Color color { get; set; } = new Color(1, 1, 1, 1);

        public void SetFloat(string property, float value) => floats[property] = value;
        public float GetFloat(string property) => floats.TryGetValue(property, out float f) ? f : 0f;
        public void SetVector(string property, Vector2 value) => vectors[property] = value;
        public Vector2 GetVector(string property) => vectors.TryGetValue(property, out Vector2 v) ? v : new Vector2(0, 0);
    }

    // An image: it keeps the material it was last drawn through, and when.
    public class RenderTexture : Object
    {
        public Material lastMaterial { get; internal set; }
        public float lastDrawTime { get; internal set; }
    }

    public static class Graphics
    {
        public static void Blit(RenderTexture source, RenderTexture destination, Material material)
        {
            destination.lastMaterial = material;
            destination.lastDrawTime = Time.time;
        }
    }

    // One orthographic projection: a screen point maps to a ray along the camera's forward.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        // The image that this camera's effects draw each frame.
        public RenderTexture targetTexture { get; set; }

        public static Camera main => Engine.MainCamera();

        // World units a pixel covers.
        float unit => 2 * orthographicSize / Screen.height;

        public Ray ScreenPointToRay(Vector3 screenPoint)
        {
            Vector3 offset = new Vector3((screenPoint.x - Screen.width / 2f) * unit, (screenPoint.y - Screen.height / 2f) * unit, 0);
            return new Ray(transform.position + transform.rotation * offset, transform.forward);
        }

        public Vector3 WorldToScreenPoint(Vector3 point)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (point - transform.position);
            return new Vector3(local.x / unit + Screen.width / 2f, local.y / unit + Screen.height / 2f, local.z);
        }
    }

    // Plays for duration seconds after the last Play; a player notices it start.
    public class ParticleSystem : Component
    {
        float playingUntil = -1;

        public bool playOnAwake = true;
        public float duration = 1;

        public bool isPlaying => Time.time < playingUntil;

        public void Play()
        {
            if (!isPlaying) Console.WriteLine(name + " plays at " + transform.position);
            playingUntil = Time.time + duration;
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("Sound " + clip.name);
    }
}
