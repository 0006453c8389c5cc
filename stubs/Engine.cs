// Stand-in for the Unity engine's scene and frame loop: objects, components, messages, coroutines and scene
// loading, run by a host that builds the scene and calls Engine.Step. No renderer, audio output or scene files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>A new object at that place with a copy of each of the original's components.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component component in source.components)
                component.CopyTo(copy);
            return copy;
        }

        /// <summary>Takes a GameObject out of the scene: no more calls, its coroutines stop, its collider is gone.</summary>
        public static void Destroy(Object obj)
        {
            GameObject gone = (GameObject)obj;
            gone.destroyed = true;
            Engine.objects.Remove(gone);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        public bool destroyed { get; internal set; }
        internal readonly List<Component> components = new List<Component>();

        /// <summary>Joins the running scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        /// <summary>Adds first each component that [RequireComponent] names and this object lacks.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            foreach (RequireComponent required in typeof(T).GetCustomAttributes<RequireComponent>())
                if (!components.Any(required.type.IsInstanceOfType))
                    Add((Component)Activator.CreateInstance(required.type));
            return (T)Add(new T());
        }

        internal Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>Calls the method of that name on every MonoBehaviour of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                received |= behaviour.Receive(methodName, value);
            if (!received)
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal virtual void CopyTo(GameObject copy) => copy.Add((Component)MemberwiseClone());
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 forward => rotation * new Vector3(0, 0, 1);
        public Vector3 right => rotation * new Vector3(1, 0, 0);
        public Vector3 up => rotation * new Vector3(0, 1, 0);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Runs the body to its first yield at once; a WaitForSeconds resumes it after that much scene time.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);

        internal override void CopyTo(GameObject copy) => ((MonoBehaviour)copy.Add((Component)MemberwiseClone())).started = false;

        /// <summary>Calls this behaviour's method of that name, public or private; false where it has none.</summary>
        internal bool Receive(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                return false;
            object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
            method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
            return true;
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type type) { this.type = type; }
    }

    public static class Time
    {
        public static float deltaTime => 0.02f;
        public static float time => Engine.frame * deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>The host's side of the stand-in: loads a scene and steps it frame by frame.</summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static int frame { get; private set; }
        internal static string pending;
        static readonly List<(MonoBehaviour owner, IEnumerator body, int frame)> routines = new List<(MonoBehaviour, IEnumerator, int)>();

        /// <summary>Every object goes, and the builder registered under that name builds the scene again.</summary>
        public static void Load(string sceneName)
        {
            foreach (GameObject gone in objects.ToList())
                Object.Destroy(gone);
            routines.Clear();
            Physics.contacts.Clear();
            SceneManagement.SceneManager.builders[sceneName]();
        }

        /// <summary>Each frame: Start for new behaviours, FixedUpdate, physics, Update, coroutines, then a pending load.</summary>
        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++)
            {
                frame++;
                Input.NextFrame();
                Call("Start", once: true);
                Call("FixedUpdate");
                Physics.Step();
                Call("Update");
                foreach (AudioSource source in Components<AudioSource>().Where(s => s.isPlaying))
                    source.time += Time.deltaTime;
                foreach (var routine in routines.Where(r => r.frame <= frame).ToList())
                {
                    routines.Remove(routine);
                    if (!routine.owner.gameObject.destroyed)
                        Resume(routine.owner, routine.body);
                }
                if (pending != null)
                {
                    string sceneName = pending;
                    pending = null;
                    Load(sceneName);
                }
            }
        }

        internal static List<T> Components<T>() => objects.SelectMany(o => o.components.OfType<T>()).ToList();

        static void Call(string methodName, bool once = false)
        {
            foreach (MonoBehaviour behaviour in Components<MonoBehaviour>())
            {
                if (!behaviour.enabled || behaviour.gameObject.destroyed || once && behaviour.started)
                    continue;
                behaviour.started |= once;
                behaviour.Receive(methodName);
            }
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator body)
        {
            if (body.MoveNext())
            {
                float seconds = body.Current is WaitForSeconds wait ? wait.seconds : 0;
                routines.Add((owner, body, frame + Math.Max(1, (int)Math.Round(seconds / Time.deltaTime))));
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The host registers here what builds each scene.</summary>
        public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();

        /// <summary>At the end of the frame every object goes and the scene is built again.</summary>
        public static void LoadScene(string sceneName) => Engine.pending = sceneName;
    }
}
