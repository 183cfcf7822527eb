// Stand-in for the Unity engine (Unity 4 API): objects, components, the transform hierarchy and
// the messages that the engine sends to scripts. Only what the project's scripts call is here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

        /// <summary>
        /// Takes effect at once, unlike Unity, which destroys after the current frame's update
        /// loop. Here the component leaves its object's list, or the object leaves the scene and
        /// its parent, before the call returns.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (!o) return;
            o.destroyed = true;
            Component c = o as Component;
            if (c != null) { c.gameObject.components.Remove(c); Player.Print("destroyed " + c.GetType().Name + " of " + c.name); return; }
            GameObject g = (GameObject)o;
            foreach (Transform child in g.transform.children.ToArray()) Destroy(child.gameObject);
            foreach (Component comp in g.components) comp.destroyed = true;
            if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
            Player.objects.Remove(g);
            Player.Print("destroyed " + g.name);
        }

        /// <summary>Components of that type on the scene's active objects, in an array of that type.</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            // Searches only components, so asking for GameObject finds nothing here, while Unity's
            // FindObjectsOfType also finds game objects.
            List<Component> found = Player.objects.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components).Where(type.IsInstanceOfType).ToList();
            Array array = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) array.SetValue(found[i], i);
            return (Object[])array;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Player.objects.Add(this);
        }

        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            active = value;
            if (activeInHierarchy)
                foreach (Component c in GetComponentsInChildren<Component>()) Player.Awake(c);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.type) == null) AddComponent(r.type);
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy) Player.Awake(c);
            return c;
        }

        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }

        public T GetComponentInChildren<T>() where T : class { return GetComponentsInChildren<T>().FirstOrDefault(); }

        /// <summary>This object's components of that type and its descendants', active ones only unless asked.</summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class
        {
            List<T> found = new List<T>();
            if (includeInactive || activeInHierarchy)
            {
                found.AddRange(components.OfType<T>());
                foreach (Transform child in transform.children) found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
            }
            return found.ToArray();
        }

        /// <summary>Calls the method of that name on every script of this object, public or not.</summary>
        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                MethodInfo m = Player.Method(c.GetType(), methodName);
                if (m == null || m.GetParameters().Length != 0) continue;
                received = true;
                m.Invoke(c, null);
            }
            // With no receiver a line is printed and nothing more happens, where Unity, with its
            // default RequireReceiver option, logs an error.
            if (!received) Player.Print("SendMessage " + methodName + " has no receiver on " + name);
        }

        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Transform transform { get { return gameObject.transform; } }

        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class { return gameObject.GetComponentsInChildren<T>(includeInactive); }

        public AudioSource audio { get { return gameObject.audio; } }
        public Animation animation { get { return gameObject.animation; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public ParticleEmitter particleEmitter { get { return gameObject.particleEmitter; } }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Player.Coroutine> coroutines = new List<Player.Coroutine>();

        /// <summary>Runs the IEnumerator method of that name, public or not, up to its first yield.</summary>
        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Player.Method(GetType(), methodName).Invoke(this, null), methodName);
        }

        internal void StartCoroutine(IEnumerator routine, string methodName)
        {
            Player.Coroutine c = new Player.Coroutine { routine = routine, name = methodName };
            coroutines.Add(c);
            Player.Step(this, c);
        }

        public void StopCoroutine(string methodName) { coroutines.RemoveAll(c => c.name == methodName); }
    }

    /// <summary>Position and rotation relative to the parent; no scale.</summary>
    public sealed class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform mParent;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get { return mParent; }
            // Keeps localPosition and localRotation, so the world position changes with the new
            // parent; Unity's parent setter keeps the world position and rotation instead.
            set
            {
                if (mParent != null) mParent.children.Remove(this);
                mParent = value;
                if (value != null) value.children.Add(this);
            }
        }

        public Vector3 position
        {
            get { return mParent == null ? localPosition : mParent.TransformPoint(localPosition); }
            set { localPosition = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * (value - mParent.position); }
        }

        public Quaternion rotation
        {
            get { return mParent == null ? localRotation : mParent.rotation * localRotation; }
            set { localRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public Vector3 TransformPoint(Vector3 point) { return position + rotation * point; }

        /// <summary>
        /// Matches only direct children by exact name; Unity's FindChild also takes a path such as
        /// "a/b" down the hierarchy.
        /// </summary>
        public Transform FindChild(string childName) { return children.FirstOrDefault(c => c.name == childName); }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public sealed class ExecuteInEditMode : Attribute { }
}
