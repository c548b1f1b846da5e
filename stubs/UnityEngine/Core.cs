// Stand-in for the Unity engine, a host that is not rebuilt here: objects and components, messages,
// coroutines on game time, deferred Destroy and the frame loop that runs the scripts. No rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        // Takes effect at the end of the frame, as in the engine.
        public static void Destroy(Object obj) => Engine.destroyed.Add((GameObject)obj);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new();
        internal bool alive = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Calls the named method on each script of the object, as the engine's input and physics do.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(script, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new();

        public Vector3 position { get; set; }
        public Transform parent { get; private set; }
        public int childCount => children.Count;

        public void SetParent(Transform parent)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }
    }

    public class Behaviour : Component
    {
        internal bool started;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);

        // Runs the routine to its first yield; the frames resume it once its wait is over.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            coroutine.Resume();
            return coroutine;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;

        internal void Resume()
        {
            Engine.coroutines.Remove(this);
            if (!routine.MoveNext()) return;
            resumeAt = Engine.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            Engine.coroutines.Add(this);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class TextAreaAttribute : Attribute { }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // The host's side: the loaded scene's objects and the call that runs frames.
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new();
        internal static readonly List<Coroutine> coroutines = new();
        internal static readonly List<GameObject> destroyed = new();
        internal static double time;

        // Each frame: Start once before a script's first Update, Update, the coroutines whose wait
        // is over, LateUpdate; then the objects destroyed during the frame go and leave their parent.
        public static void Frames(int count = 1, float seconds = 0.1f)
        {
            for (var i = 0; i < count; i++)
            {
                time += seconds;
                var scripts = objects.SelectMany(o => o.components.OfType<Behaviour>()).ToList();
                foreach (var script in scripts.Where(s => !s.started && Live(s)))
                {
                    script.started = true;
                    Call(script, "Start");
                }
                foreach (var script in scripts.Where(s => s.started)) Call(script, "Update");
                foreach (var coroutine in coroutines.ToList())
                {
                    if (!Live(coroutine.owner)) coroutines.Remove(coroutine);
                    else if (coroutine.resumeAt <= time) coroutine.Resume();
                }
                foreach (var script in scripts.Where(s => s.started)) Call(script, "LateUpdate");
                foreach (var gameObject in destroyed)
                {
                    gameObject.alive = false;
                    gameObject.transform.SetParent(null);
                    objects.Remove(gameObject);
                }
                destroyed.Clear();
            }
        }

        internal static void Unload()
        {
            objects.ForEach(o => o.alive = false);
            objects.Clear();
            coroutines.Clear();
            destroyed.Clear();
        }

        static bool Live(Behaviour script) => script.gameObject.alive && script.gameObject.activeInHierarchy;

        // The message methods are private in the scripts, so they are found by name.
        internal static void Call(Behaviour script, string methodName, object value = null)
        {
            var method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null && Live(script))
                method.Invoke(script, BindingFlags.DoNotWrapExceptions, null,
                    method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }
}
