// Stand-in for the Unity engine (UnityEngine.dll), not the engine: its object model as the scripts
// under src/ call it. Objects, components, messages and coroutines; Host.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Object does not overload == here, unlike Unity, where a destroyed object compares equal to
    /// null; a destroyed GameObject here stays non-null.
    /// </summary>
    public class Object
    {
        public virtual string name { get; set; }

        public static T Instantiate<T>(T original) where T : Object
        {
            if (original == null)
                throw new ArgumentException("Instantiate: the original is null");
            // Only a GameObject can be copied here: passing a component throws
            // InvalidCastException, while Unity clones the component's GameObject and returns the
            // matching component.
            return (T)(Object)((GameObject)(Object)original).Clone();
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copy = (GameObject)Instantiate(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>
        /// Only a GameObject can be destroyed here; passing a component throws
        /// InvalidCastException, unlike Unity, which removes just that component.
        /// </summary>
        public static void Destroy(Object obj) => Host.toDestroy.Add((GameObject)obj);

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).keep = true;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, destroyed, keep;
        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, which throws for a tag that is not
        /// defined.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name) : this(name, true)
        {
            AddComponent<Transform>();
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            if (inScene)
                Host.objects.Add(this);
        }

        public GameObject gameObject => this;

        public Transform transform => (Transform)components[0];

        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                var method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method == null)
                    continue;
                received = true;
                behaviour.Run(method, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            if (!received)
                Console.WriteLine("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();

        internal GameObject Clone()
        {
            var copy = new GameObject(name + "(Clone)", true) { tag = tag, layer = layer };
            foreach (var component in components)
            {
                var part = component.Copy();
                part.gameObject = copy;
                copy.components.Add(part);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public Component GetComponent(Type type) => gameObject.GetComponent(type);

        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);

        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent;

        public void Translate(float x, float y, float z) => position = position + new Vector3(x, y, z);

        public void Translate(Vector3 translation) => position = position + translation;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message) => Console.WriteLine(message);

        public Coroutine StartCoroutine(IEnumerator routine) => Host.Advance(new Coroutine { owner = this, routine = routine });

        internal void Run(MethodInfo method, object[] args)
        {
            if (method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
                StartCoroutine(routine);
        }

        internal override Component Copy()
        {
            var copy = (MonoBehaviour)base.Copy();
            copy.started = false;
            return copy;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double due;
        internal int frame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
