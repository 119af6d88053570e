// Stand-in for the Unity engine: objects, game objects and the messages between their scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        internal bool destroyed;
        string objectName = string.Empty;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        /// <summary>Copies a game object with its children and components; fields that point into
        /// the copied tree point at the copies.</summary>
        public static Object Instantiate(Object original)
        {
            var copies = new Dictionary<Object, Object>();
            GameObject copy = copyTree((GameObject)original, null, copies);
            copy.transform.localPosition = ((GameObject)original).transform.position;
            foreach (Object o in copies.Values)
            {
                for (Type t = o.GetType(); t != typeof(Object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        Object value = f.GetValue(o) as Object;
                        if ((object)value != null && copies.ContainsKey(value))
                        {
                            f.SetValue(o, copies[value]);
                        }
                    }
                }
                Renderer r = o as Renderer;
                if (r != null && r.sharedMaterial != null)
                {
                    r.sharedMaterial = (Material)r.sharedMaterial.MemberwiseClone();
                }
            }
            copy.awakeTree();
            return copy;
        }

        static GameObject copyTree(GameObject original, Transform parent, Dictionary<Object, Object> copies)
        {
            var copy = (GameObject)original.MemberwiseClone();
            copies[original] = copy;
            copy.components = new List<Component>();
            foreach (Component c in original.components)
            {
                // MemberwiseClone copies shallowly, so a list or array held in a component field
                // is shared by the original and the copy, where Unity gives the copy its own
                // serialized lists and arrays.
                var cc = (Component)c.MemberwiseClone();
                cc.gameObject = copy;
                cc.awoken = false;
                cc.started = false;
                copies[c] = cc;
                copy.components.Add(cc);
            }
            copy.transform = (Transform)copies[original.transform];
            copy.transform.children = new List<Transform>();
            copy.transform.parentTransform = parent;
            if (parent != null)
            {
                parent.children.Add(copy.transform);
            }
            Player.scene.Add(copy);
            foreach (Transform child in original.transform.children)
            {
                copyTree(child.gameObject, copy.transform, copies);
            }
            return copy;
        }

        /// <summary>Removes a game object with its children.</summary>
        public static void Destroy(Object obj)
        {
            // Unlike Unity, which destroys at the end of the current frame and also accepts
            // components, this stub casts to GameObject, so passing a component throws. It also
            // marks the whole tree destroyed at once, so the object compares equal to null
            // straight after the call.
            GameObject g = (GameObject)obj;
            g.transform.parent = null;
            g.destroyTree();
        }

        /// <summary>
        /// Empty body: Unity keeps the target alive when a new scene loads, while this stub does
        /// nothing with it.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        bool isActive = true;

        public Transform transform;
        /// <summary>
        /// Any string is accepted here; Unity throws when the tag is not defined in the project.
        /// </summary>
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Player.scene.Add(this);
        }

        public bool active
        {
            get { return isActive; }
            set
            {
                isActive = value;
                if (value)
                {
                    foreach (Component c in components.ToArray())
                    {
                        c.awake();
                    }
                }
            }
        }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            if (active)
            {
                c.awake();
            }
            return c;
        }

        public Component GetComponent(Type type)
        {
            return components.Find(c => type.IsInstanceOfType(c));
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            SendMessage(methodName, null, options);
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!receive(methodName, value) && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
            }
        }

        public void BroadcastMessage(string methodName, SendMessageOptions options)
        {
            BroadcastMessage(methodName, null, options);
        }

        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!broadcast(methodName, value) && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver on " + name);
            }
        }

        bool broadcast(string methodName, object value)
        {
            if (!active || destroyed)
            {
                return false;
            }
            bool received = receive(methodName, value);
            foreach (Transform child in transform.children.ToArray())
            {
                received |= child.gameObject.broadcast(methodName, value);
            }
            return received;
        }

        bool receive(string methodName, object value)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour && !c.destroyed)
                {
                    received |= ((MonoBehaviour)c).call(methodName, value);
                }
            }
            return received;
        }

        public void SetActiveRecursively(bool state)
        {
            active = state;
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.SetActiveRecursively(state);
            }
        }

        public static GameObject FindWithTag(string tag)
        {
            // Gives null for a tag that matches no active object, even a tag never defined, where
            // Unity throws for an undefined tag; the first match in Player.scene order is
            // returned.
            return Player.scene.Find(g => g.active && g.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Player.scene.FindAll(g => g.active && g.tag == tag).ToArray();
        }

        /// <summary>Setting active again calls Awake on what has not had it.</summary>
        internal void awakeTree()
        {
            active = isActive;
            foreach (Transform child in transform.children)
            {
                child.gameObject.awakeTree();
            }
        }

        internal void destroyTree()
        {
            destroyed = true;
            Player.scene.Remove(this);
            foreach (Component c in components)
            {
                c.destroyed = true;
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.destroyTree();
            }
        }
    }

    public class Component : Object
    {
        internal bool awoken;
        internal bool started;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public Camera camera { get { return gameObject.camera; } }
        public Collider collider { get { return gameObject.collider; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObject.SendMessage(methodName, value, options); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { gameObject.BroadcastMessage(methodName, options); }
        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObject.BroadcastMessage(methodName, value, options); }

        internal void awake()
        {
            if (!awoken && !destroyed)
            {
                awoken = true;
                Player.message(this as MonoBehaviour, "Awake");
            }
        }
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 eulerAngles;

        /// <summary>The parent's position plus localPosition: no rotation or scale is passed down.</summary>
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        /// <summary>As in Unity, a new parent keeps the world position.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
                position = world;
            }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public void Translate(Vector3 translation) { localPosition = localPosition + translation; }
        /// <summary>
        /// Angles are added as they are, so they can pass 360; Unity composes the rotation and
        /// reads eulerAngles back between 0 and 360.
        /// </summary>
        public void Rotate(Vector3 angles) { eulerAngles = eulerAngles + angles; }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message)
        {
            Debug.Log(message);
        }

        public void Invoke(string methodName, float time)
        {
            Player.schedule(this, Time.time + time, () => call(methodName, null));
        }

        /// <summary>Runs the routine to its first yield at once; the frame loop resumes it.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // Returns nothing, where Unity returns a Coroutine that can be handed to
            // StopCoroutine.
            Player.resume(this, routine);
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)findMethod(methodName, null).Invoke(this, null));
        }

        internal bool call(string methodName, object value)
        {
            MethodInfo m = findMethod(methodName, value);
            if (m == null)
            {
                return false;
            }
            try
            {
                m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[] { value });
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }

        MethodInfo findMethod(string methodName, object value)
        {
            MethodInfo found = null;
            for (Type t = GetType(); found == null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    ParameterInfo[] p = m.GetParameters();
                    if (m.Name == methodName && (p.Length == 0 || (p.Length == 1 && (value == null || p[0].ParameterType.IsInstanceOfType(value)))))
                    {
                        found = m;
                        if (p.Length == (value == null ? 0 : 1))
                        {
                            break;
                        }
                    }
                }
            }
            return found;
        }
    }
}
