// Stand-in for the Unity engine (not Unity's code): objects, components, the transform tree and
// the MonoBehaviour lifecycle calls, with Unity's names and shapes, run by PlayerLoop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static void DontDestroyOnLoad(Object target)
        {
            // A component counts as its GameObject; the object's children stay with it.
            GameObject gameObject = target as GameObject ?? (target as Component)?.gameObject;
            if (gameObject != null)
            {
                gameObject.keepOnLoad = true;
            }
        }

        public static implicit operator bool(Object exists) => !ReferenceEquals(exists, null);
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !ReferenceEquals(a, b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keepOnLoad;

        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Joins the scene being built; with typeof(RectTransform) it is a UI object.
        /// </summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(transform);
            PlayerLoop.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
            {
                return;
            }
            activeSelf = value;
            if (value && !PlayerLoop.building && activeInHierarchy)
            {
                PlayerLoop.Enable(this);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            if (!PlayerLoop.building && activeInHierarchy && component is MonoBehaviour behaviour)
            {
                PlayerLoop.Enable(behaviour);
            }
            return component;
        }

        void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        /// <summary>
        /// This object's components, then those of its active descendants.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            IEnumerable<T> found = GetComponents<T>();
            foreach (Transform child in transform.children.Where(child => child.gameObject.activeSelf))
            {
                found = found.Concat(child.gameObject.GetComponentsInChildren<T>());
            }
            return found.ToArray();
        }

        /// <summary>
        /// Calls the method, public or not, on every MonoBehaviour of this object that has it.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            object[] args = value == null ? new object[0] : new[] { value };
            foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
            {
                PlayerLoop.Call(behaviour, methodName, args);
            }
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return PlayerLoop.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();

        /// <summary>
        /// The text view's line for this component: its type, and the state a stand-in keeps.
        /// </summary>
        public override string ToString() => GetType().Name;
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);
        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        internal bool destroyed;
        int coroutineGeneration;

        public void Invoke(string methodName, float time)
        {
            PlayerLoop.Schedule(this, Time.time + time, () => PlayerLoop.Call(this, methodName, new object[0]));
        }

        /// <summary>
        /// Runs to the first yield at once; WaitForSeconds resumes that much later, anything else
        /// the next frame.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Resume(routine, coroutineGeneration);
        }

        /// <summary>
        /// Drops every coroutine of this behaviour at its next step; its Invokes still run.
        /// </summary>
        public void StopAllCoroutines()
        {
            coroutineGeneration++;
        }

        void Resume(IEnumerator routine, int generation)
        {
            if (generation == coroutineGeneration && routine.MoveNext())
            {
                float wait = routine.Current is WaitForSeconds seconds ? seconds.seconds : PlayerLoop.FrameTime;
                PlayerLoop.Schedule(this, Time.time + wait, () => Resume(routine, generation));
            }
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
