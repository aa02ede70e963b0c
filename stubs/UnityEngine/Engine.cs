// Stands in for the Unity player that runs the game: it holds the loaded scene's objects, steps
// the frames and sends the scripts their messages by reflection, loads scenes from the host's
// builders, and passes on the physics events and the quitting that the host reports.
// The engine has no such class; it is what the host drives.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static List<GameObject> objects = new List<GameObject>();
        static List<string> sceneNames = new List<string>();
        static List<Action> sceneBuilders = new List<Action>();
        static List<Object> toDestroy = new List<Object>();
        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        internal static int frame;
        internal static int levelToLoad = -1;
        internal static bool quitRequested;
        internal static string loadedLevelName = "";

        public static bool hasQuit { get; private set; }

        // The scene's objects, in the order they were made.
        public static GameObject[] Objects() => objects.ToArray();

        // Scene index follows the order of adding; 0 is the first.
        public static void AddScene(string name, Action build)
        {
            sceneNames.Add(name);
            sceneBuilders.Add(build);
        }

        internal static int SceneIndex(string name) => sceneNames.IndexOf(name);

        // The scene's objects go and the builder makes the new ones; they wake on the next step.
        public static void Load(int index)
        {
            objects.Clear();
            toDestroy.Clear();
            loadedLevelName = sceneNames[index];
            sceneBuilders[index]();
            Console.WriteLine(loadedLevelName + " loaded");
        }

        internal static void Add(GameObject gameObject) => objects.Add(gameObject);

        // An object that stands outside the scene, as a prefab does, to be copied by Instantiate.
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        internal static GameObject Find(string name) => objects.Find(o => o.name == name);

        internal static void Destroy(Object obj) => toDestroy.Add(obj);

        internal static Camera MainCamera()
        {
            foreach (GameObject gameObject in objects)
            {
                Camera camera = gameObject.GetComponent<Camera>();
                if (camera != null && camera.enabled && gameObject.tag == "MainCamera") return camera;
            }
            return null;
        }

        public static void Wait(float seconds)
        {
            for (int steps = (int)Math.Round(seconds / Time.deltaTime); steps > 0 && !hasQuit; steps--) Step();
        }

        // One frame: new components wake (Awake, then Start), then FixedUpdate, Update, LateUpdate,
        // OnGUI, and OnRenderImage on the enabled cameras; destroying, loading and quitting follow.
        public static void Step()
        {
            frame++;
            List<Component> waking = new List<Component>();
            foreach (GameObject gameObject in Objects()) waking.AddRange(gameObject.components.FindAll(c => !c.awake));
            foreach (Component component in waking)
            {
                component.awake = true;
                if (component is ParticleSystem particles && particles.playOnAwake) particles.Play();
                Send(component, "Awake");
            }
            foreach (Component component in waking) Send(component, "Start");

            List<Component> running = new List<Component>();
            foreach (GameObject gameObject in objects) running.AddRange(gameObject.components.FindAll(c => c.awake));
            foreach (string message in new[] { "FixedUpdate", "Update", "LateUpdate", "OnGUI" })
            {
                foreach (Component component in running)
                {
                    if (component is Behaviour behaviour && behaviour.enabled) Send(component, message);
                }
            }
            foreach (GameObject gameObject in Objects())
            {
                Camera camera = gameObject.GetComponent<Camera>();
                if (camera == null || !camera.enabled) continue;
                if (camera.targetTexture == null) camera.targetTexture = new RenderTexture();
                RenderTexture source = new RenderTexture();
                foreach (Component component in gameObject.components.ToArray())
                {
                    if (component.awake && component is Behaviour behaviour && behaviour.enabled) Send(component, "OnRenderImage", source, camera.targetTexture);
                }
            }

            foreach (Object gone in toDestroy)
            {
                if (gone is Component component) component.gameObject.components.Remove(component);
                else objects.RemoveAll(o => Within(o.transform, ((GameObject)gone).transform));
            }
            toDestroy.Clear();
            Input.EndFrame();
            if (quitRequested) Quit();
            else if (levelToLoad >= 0)
            {
                int index = levelToLoad;
                levelToLoad = -1;
                Load(index);
            }
        }

        static bool Within(Transform transform, Transform ancestor) => transform == ancestor || (transform.parent != null && Within(transform.parent, ancestor));

        // A physics event that the host reports: OnTriggerEnter, OnCollisionEnter or OnCollisionExit.
        public static void Send(GameObject target, string message, object argument)
        {
            foreach (Component component in target.components.ToArray()) Send(component, message, argument);
        }

        // The player leaves: every script hears OnApplicationQuit, and the saved values are written.
        public static void Quit()
        {
            foreach (GameObject gameObject in Objects())
            {
                foreach (Component component in gameObject.components.ToArray()) Send(component, "OnApplicationQuit");
            }
            PlayerPrefs.Save();
            hasQuit = true;
        }

        // Calls the script's method of that name, private ones included; an error in it is printed,
        // and the game goes on.
        static void Send(Component component, string message, params object[] arguments)
        {
            if (!(component is MonoBehaviour)) return;
            MethodInfo method = Method(component.GetType(), message, arguments.Length);
            if (method == null) return;
            try
            {
                method.Invoke(component, arguments);
            }
            catch (TargetInvocationException error)
            {
                Console.WriteLine(error.InnerException.GetType().Name + " in " + component.GetType().Name + "." + message + ": " + error.InnerException.Message);
            }
        }

        static MethodInfo Method(Type type, string name, int parameters)
        {
            string key = type.FullName + "." + name;
            if (methods.TryGetValue(key, out MethodInfo known)) return known;
            MethodInfo found = null;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (method.Name == name && method.GetParameters().Length == parameters) found = method;
                }
            }
            methods[key] = found;
            return found;
        }
    }
}
