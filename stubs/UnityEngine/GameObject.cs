// Stand-in for Unity's GameObject: a live object of the scene, its components and its messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal static List<GameObject> live = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";
        bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            live.Add(this);
        }
        public Transform transform { get; }
        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        public bool active
        {
            set { activeSelf = value; }
        }
        public void SetActive(bool value)
        {
            activeSelf = value;
        }
        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake runs here, while Unity calls it at once when a component is added to an
            // active object.
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }
        public static GameObject Find(string name)
        {
            return live.FirstOrDefault(g => g.activeInHierarchy && ("/" + g.Path()).EndsWith("/" + name));
        }
        string Path()
        {
            return transform.parent == null ? name : transform.parent.gameObject.Path() + "/" + name;
        }
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                behaviour.Call(methodName, value);
            }
        }
        internal GameObject Clone(Transform parent)
        {
            GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.eulerAngles = transform.eulerAngles;
            foreach (Component component in components)
            {
                // MemberwiseClone keeps every field pointing where the original's did; Unity's
                // Instantiate redirects references into the copied hierarchy to the copy.
                Component clone = component.Copy();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour)
                {
                    behaviour.started = false;
                }
                copy.components.Add(clone);
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Clone(copy.transform);
            }
            return copy;
        }
        internal void Remove()
        {
            destroyed = true;
            live.Remove(this);
            components.ForEach(c => c.destroyed = true);
            transform.parent?.children.Remove(transform);
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Remove();
            }
        }
    }
}
