// Stand-in for Unity's Object: Instantiate, Destroy, FindObjectsOfType, and Unity's == that takes a destroyed object for null.
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null);
        }
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            if (original is GameObject gameObject)
            {
                // The copy keeps the original's name; Unity appends "(Clone)".
                return (T)(Object)gameObject.Clone(parent);
            }
            Component component = original as Component;
            GameObject copy = component.gameObject.Clone(parent);
            return (T)(Object)copy.components[component.gameObject.components.IndexOf(component)];
        }
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                // Removal happens at once here; Unity delays actual destruction until after the
                // current Update loop.
                gameObject.Remove();
            }
            else if (obj is Component component)
            {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
            }
        }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.live.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }
    }

    public class SerializeField : System.Attribute
    {
    }
}
