// Stand-in for the Unity engine's object model (Object, GameObject, Component, MonoBehaviour,
// Transform, RectTransform, ScriptableObject): only what the game's scripts and the player call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return Instantiate(original, parent, false);
        }

        /// <summary>
        /// Clones a GameObject with its children and its components' fields, then calls Awake on
        /// the clone's scripts.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            // A component original casts to null here and Clone throws, unlike Unity, which clones
            // the component's object and returns the copied component.
            GameObject clone = GameObject.Clone(original as GameObject, parent, worldPositionStays);
            clone.name = original.name + "(Clone)";
            return clone as T;
        }

        /// <summary>
        /// The object goes at the end of the frame, as in Unity.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Only GameObjects go in this stub: a component becomes a null entry that Frame skips,
            // unlike Unity, which removes the component.
            Engine.doomed.Add(obj as GameObject);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((target as GameObject) ?? ((Component)target).gameObject).kept = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in GameObject.all)
            {
                foreach (Component c in go.components)
                {
                    if (go.activeInHierarchy && type.IsInstanceOfType(c))
                    {
                        return c;
                    }
                }
            }
            return null;
        }

        internal Object Copy()
        {
            return (Object)MemberwiseClone();
        }

        // A destroyed object equals null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = a is null || a.destroyed;
            bool bGone = b is null || b.destroyed;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public sealed class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool kept;

        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; private set; }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = (Transform)Add(Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform());
            all.Add(this);
            foreach (Type t in components)
            {
                if (t != typeof(RectTransform))
                {
                    AddComponent(t);
                }
            }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes in this stub; no OnEnable or OnDisable is sent, unlike Unity.
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        Component AddComponent(Type type)
        {
            // Awake runs at once here, even on an inactive object; Unity waits until the object
            // first becomes active.
            Component c = Add((Component)Activator.CreateInstance(type));
            (c as MonoBehaviour)?.Send("Awake");
            return c;
        }

        Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        /// <summary>
        /// Finds an active object by name, or by a path such as "Parent/Child".
        /// </summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            foreach (GameObject go in all)
            {
                int i = path.Length - 1;
                for (Transform t = go.transform; i >= 0 && t != null && t.gameObject.name == path[i]; t = t.parent)
                {
                    i--;
                }
                if (i < 0 && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

        internal static GameObject Clone(GameObject original, Transform parent, bool worldPositionStays)
        {
            GameObject go = (GameObject)original.Copy();
            go.kept = false;
            go.components = new List<Component>();
            foreach (Component c in original.components)
            {
                Component copy = go.Add((Component)c.Copy());
                if (c == original.transform)
                {
                    go.transform = (Transform)copy;
                }
            }
            go.transform.parentTransform = null;
            go.transform.children = new List<Transform>();
            go.transform.SetParent(parent, worldPositionStays);
            all.Add(go);
            foreach (Transform child in original.transform.children)
            {
                Clone(child.gameObject, go.transform, false);
            }
            // Clones' scripts get Awake here even when the clone is inactive, which Unity would
            // defer.
            foreach (Component c in go.components)
            {
                (c as MonoBehaviour)?.Send("Awake");
            }
            return go;
        }

        /// <summary>
        /// Removes the object and its children from the scene at once.
        /// </summary>
        internal void DestroyNow()
        {
            foreach (Transform child in transform)
            {
                child.gameObject.DestroyNow();
            }
            transform.parent?.children.Remove(transform);
            all.Remove(this);
            destroyed = true;
            foreach (Component c in components)
            {
                c.destroyed = true;
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field here, so changing it sends no OnEnable or OnDisable, unlike
        /// Unity's property.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Runs the coroutine to its first yield at once; the frames resume it.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(new Engine.Routine { owner = this, steps = routine });
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Send(methodName));
        }

        /// <summary>
        /// Calls the script's own method of that name, private or public, if it has one.
        /// </summary>
        internal object Send(string methodName)
        {
            MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            // Parent positions are only added together in this stub; Unity also applies each
            // parent's rotation and scale.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays)
            {
                position = world;
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public int GetChildCount()
        {
            return children.Count;
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public int GetSiblingIndex()
        {
            return parent == null ? 0 : parent.children.IndexOf(this);
        }

        public void SetSiblingIndex(int index)
        {
            // On a root object this throws here, as it has no parent, while Unity orders roots
            // within the scene.
            parent.children.Remove(this);
            parent.children.Insert(index, this);
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        /// <summary>
        /// The position relative to the parent's anchor; here the local x and y.
        /// </summary>
        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Rect rect
        {
            // Unity offsets the rect by the pivot and sizes it from the anchors too; here it
            // starts at 0, 0 and equals sizeDelta.
            get { return new Rect(0, 0, sizeDelta.x, sizeDelta.y); }
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            return new T();
        }
    }
}
