// Stand-in for Unity's objects, components and transforms: plain C# objects that the stand-in player loop drives.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;

        // Like the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || !a && !b;

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object obj && this == obj;

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Destroy takes effect at once here, so the object compares equal to null as soon as this
        /// returns, unlike Unity, which defers destruction to the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (!obj)
                return;
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                foreach (Component component in gameObject.components.ToList())
                    Destroy(component);
                foreach (Transform child in gameObject.transform)
                    Destroy(child.gameObject);
            }
            else
            {
                PlayerLoop.Call(obj, "OnDestroy");
            }
        }

        /// <summary>
        /// Does nothing here, unlike Unity, which keeps the object alive across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; private set; }

        public bool activeSelf { get; private set; } = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            if (component is Transform transform)
            {
                components.Remove(this.transform);
                this.transform = transform;
            }
            components.Add(component);
            PlayerLoop.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Only sets the flag here, unlike Unity, which also calls OnEnable or OnDisable on the
        /// components.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => PlayerLoop.Start(this, routine);
    }

    public class ScriptableObject : Object
    {
    }

    public class Transform : Component, IEnumerable
    {
        private readonly List<Transform> children = new List<Transform>();

        /// <summary>World position; the stand-in keeps no local position.</summary>
        public Vector3 position;

        public Transform parent { get; private set; }

        public void SetParent(Transform parent) => SetParent(parent, true);

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class RectTransform : Transform
    {
    }

    public class Sprite : Object
    {
    }

    public class RuntimeAnimatorController : Object
    {
    }
}
