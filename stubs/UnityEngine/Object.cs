// Part of the Unity engine stand-in (not Unity): the object model that src/ calls, GameObject with
// its components, and the lifecycle messages that the frame loop in EngineHost sends.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Deep copy of a GameObject: its children and its components' field values, references
        /// inside the copied hierarchy pointing at the copies. Awakened at once when active.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject copy = GameObject.Copy((GameObject)(Object)original, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            EngineHost.Awaken(copy);
            return (T)(Object)copy;
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject copy = GameObject.Copy((GameObject)(Object)original, parent);
            EngineHost.Awaken(copy);
            return (T)(Object)copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        bool active = true;

        public string tag = "Untagged";

        /// <summary>
        /// Joins the loaded scene, with a Transform as its first component.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            EngineHost.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        internal bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            active = value;
            if (value)
            {
                EngineHost.Awaken(this);
            }
            else
            {
                EngineHost.routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
                if (wasActive)
                {
                    EngineHost.Disable(this);
                }
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = Attach(new T());
            EngineHost.Awaken(this);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return null;
        }

        /// <summary>
        /// Find and FindWithTag see active objects only, in the order they were made.
        /// </summary>
        public static GameObject Find(string name)
        {
            return EngineHost.objects.Find(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject FindWithTag(string tag)
        {
            return EngineHost.objects.Find(o => o.tag == tag && o.activeInHierarchy);
        }

        /// <summary>
        /// Calls every method of that name, public or not, taking no parameter or one, on this
        /// object's MonoBehaviours.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour b in components.FindAll(c => c is MonoBehaviour))
            {
                foreach (MethodInfo m in b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (m.Name == methodName && m.GetParameters().Length < 2)
                    {
                        EngineHost.Call(b, m, m.GetParameters().Length == 0 ? null : new[] { value });
                    }
                }
            }
        }

        public void SendMessageUpwards(string methodName, object value)
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                t.gameObject.SendMessage(methodName, value);
            }
        }

        T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Copies the hierarchy first, then the field values, so references can be mapped.
        /// </summary>
        internal static GameObject Copy(GameObject original, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, parent, map);
            copy.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }
            return copy;
        }

        static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag, active = original.active };
            copy.transform.Link(parent);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component c in original.components)
            {
                if (!(c is Transform))
                {
                    map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType()));
                }
            }
            foreach (Transform child in original.transform.children)
            {
                CopyTree(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                // MonoBehaviour holds only the lifecycle state, which starts afresh.
                if (t == typeof(MonoBehaviour))
                {
                    continue;
                }
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(from);
                    f.SetValue(to, value is Object o && map.TryGetValue(o, out Object mapped) ? mapped : value);
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awakeCalled;
        internal bool startCalled;

        /// <summary>
        /// Runs to the first yield at once; EngineHost resumes it after null on the next frame and
        /// after WaitForSeconds once that much scaled time has passed.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var r = new EngineHost.Routine { owner = this, body = routine };
            if (EngineHost.Advance(r))
            {
                EngineHost.routines.Add(r);
            }
        }
    }
}
