// Stand-in for the Unity engine's objects and scripts: GameObject, Component, Behaviour, MonoBehaviour with their life cycle, Invoke and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = original.Clone(null);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Debug.Show(clone.name + " on");
            SceneManager.Wake(clone);
            return clone;
        }

        public static void Destroy(Object obj)
        {
            // Removes the object at once, so it is gone for the rest of the current frame, whereas
            // Unity's Destroy waits until after the current Update loop; a component is taken out
            // at once in the same way.
            if (obj is GameObject go) go.Remove(true);
            else if (obj is Component c) c.gameObject.components.Remove(c);
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool destroyed;
        public string name;
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            Debug.Show(name + (value ? " on" : " off"));
            if (value) SceneManager.Wake(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            if (transform != null) SceneManager.Wake(this);
            return c;
        }

        public static GameObject FindGameObjectWithTag(string tag) => all.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

        /// <summary>(host) The scene's object of that name, active ones first.</summary>
        public static GameObject Find(string name) =>
            all.Where(g => g.name == name).OrderBy(g => g.activeInHierarchy ? 0 : 1).FirstOrDefault();

        /// <summary>
        /// A method name that no script has is ignored silently here, whereas Unity's SendMessage
        /// with default options logs an error when nothing receives the message.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
                script.Call(methodName, value == null ? new object[0] : new[] { value });
        }

        internal GameObject Clone(Transform parent)
        {
            GameObject copy = new GameObject(name + (parent == null ? "(Clone)" : ""));
            copy.tag = tag;
            copy.activeSelf = activeSelf;
            copy.transform.parent = parent;
            copy.transform.position = transform.position;
            copy.transform.eulerAngles = transform.eulerAngles;
            foreach (Component c in components.Skip(1))
                copy.components.Add(c.CopyFor(copy));
            foreach (Transform child in transform.children.ToList())
                child.gameObject.Clone(copy.transform);
            return copy;
        }

        internal void Remove(bool show)
        {
            if (destroyed) return;
            destroyed = true;
            all.Remove(this);
            transform.parent = null;
            foreach (Transform child in transform.children.ToList()) child.gameObject.Remove(false);
            if (show) Debug.Show(name + " destroyed");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual Component CopyFor(GameObject owner)
        {
            // Fields are copied as they are, so a reference to another object inside the cloned
            // hierarchy still points at the original; Unity's Instantiate points such references
            // at the matching clone.
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal bool Live => enabled && !gameObject.destroyed && gameObject.activeInHierarchy;

        internal override Component CopyFor(GameObject owner)
        {
            MonoBehaviour copy = (MonoBehaviour)base.CopyFor(owner);
            copy.awoken = copy.started = false;
            return copy;
        }

        /// <summary>Calls a method of this script by name, public or not, as the engine does; an error in it is printed, not thrown.</summary>
        internal object Call(string methodName, params object[] args)
        {
            MethodInfo method = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
            if (method == null) return null;
            try
            {
                return method.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Error(GetType().Name + "." + methodName, e.InnerException);
                return null;
            }
        }

        public void Invoke(string methodName, float time)
        {
            SceneManager.invokes.Add(new SceneManager.Pending { owner = this, method = methodName, at = Time.now + time });
        }

        /// <summary>
        /// Returns nothing, unlike Unity, whose StartCoroutine returns a Coroutine.
        /// </summary>
        public void StartCoroutine(string methodName)
        {
            if (Call(methodName) is IEnumerator routine)
                SceneManager.Advance(new SceneManager.Pending { owner = this, routine = routine });
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }
}
