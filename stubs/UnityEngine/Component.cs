// Stand-ins for Unity's Component, Behaviour, MonoBehaviour and Transform.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform
        {
            get { return gameObject.transform; }
        }
        public string tag
        {
            get { return gameObject.tag; }
        }
        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
        internal Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal void Call(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // A message that no method matches is dropped silently here, whereas Unity's
            // SendMessage, by default, logs an error when no component receives it.
            method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    // Positions add up the parents' positions; rotations stay the object's own.
    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 eulerAngles;

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }
        public Vector3 localEulerAngles
        {
            get { return eulerAngles; }
        }
        public Quaternion rotation
        {
            set { eulerAngles = value.eulerAngles; }
        }
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }
        public Transform Find(string name)
        {
            return children.Find(t => t.gameObject.name == name);
        }
    }
}
