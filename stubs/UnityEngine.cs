// Stand-in for the Unity engine, its UI and TextMeshPro: only the members that the project calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    public class Object
    {
        public static T FindObjectOfType<T>() => GameObject.All.Where(g => g.activeSelf).Reverse().SelectMany(g => g.Components).OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.Components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// Includes inactive objects; Unity's overload without arguments skips them.
        /// </summary>
        public T[] GetComponentsInChildren<T>() => transform.Descendants().SelectMany(t => t.gameObject.Components).OfType<T>().ToArray();
    }

    public class Transform : Component
    {
        private readonly List<Transform> _children = new();
        /// <summary>
        /// A null parent throws here, where Unity moves the object to the root, and the old parent
        /// keeps the child.
        /// </summary>
        public void SetParent(Transform parent) => parent._children.Add(this);
        internal IEnumerable<Transform> Descendants() => _children.SelectMany(c => c.Descendants()).Prepend(this);
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour { }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> All = new();
        internal readonly List<Component> Components = new();
        public GameObject()
        {
            transform = AddComponent<Transform>();
            All.Add(this);
        }
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        /// <summary>
        /// Only sets the flag; Unity also runs OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            Components.Add(component);
            return component;
        }
        public void SendMessage(string methodName, params object[] args)
        {
            foreach(var component in Components.ToList()){
                // Missing receivers pass silently; Unity logs an error by default.
                component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, args);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime => 0.02f;
    }

    public static class Mathf
    {
        public static int Abs(int value) => Math.Abs(value);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private UnityAction _calls;
        public void AddListener(UnityAction call) => _calls += call;
        public void RemoveAllListeners() => _calls = null;
        public void Invoke() => _calls?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        public Events.UnityEvent onClick { get; } = new();
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.MonoBehaviour
    {
        public string text { get; set; }
    }
}
