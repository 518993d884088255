// Stand-in for Unity's scene objects (Object, GameObject, Component, Transform, Collider, Rigidbody,
// UI.Text, Resources, SerializeField): not Unity, only what src/ calls, so the scripts run outside it.
// There is no physics: Rigidbody holds what the scripts set, and a host fires the triggers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        int id = ++lastId;
        bool destroyed;
        public string name;

        public int GetInstanceID() => id;

        // As in Unity, a destroyed object reads as null and false.
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => id;

        internal Object Copy()
        {
            var copy = (Object)MemberwiseClone();
            copy.id = ++lastId;
            return copy;
        }

        // Puts into the scene a copy named "<name>(Clone)", with copies of the original's components.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var c in source.components.Where(c => !(c is Transform)))
                copy.Attach((Component)c.Copy());
            return copy as T;
        }

        public static void Destroy(Object obj)
        {
            if (!obj) return;
            obj.destroyed = true;
            if (obj is GameObject g)
            {
                foreach (var child in g.transform.children.ToArray()) Destroy(child.gameObject);
                g.transform.SetParent(null);
                foreach (var c in g.components) c.destroyed = true;
                PlayerLoop.scene.Remove(g);
            }
            else if (obj is Component c) c.gameObject.components.Remove(c);
        }

        // The live components of the scene.
        public static T[] FindObjectsOfType<T>() where T : Object =>
            PlayerLoop.scene.SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = (Transform)Attach(new Transform());
            if (inScene) PlayerLoop.scene.Add(this);
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // A path such as "/OVRCameraRig/TrackingSpace": a root by name, then its children by name.
        public static GameObject Find(string path)
        {
            var names = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
            var t = PlayerLoop.scene.FirstOrDefault(g => g.transform.parent == null && g.name == names[0])?.transform;
            foreach (var n in names.Skip(1))
                t = t?.children.FirstOrDefault(c => c.gameObject.name == n);
            return t?.gameObject;
        }

        // Calls the method of that name, public or not, on every behaviour of this object.
        public void SendMessage(string methodName, object value)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToArray())
                PlayerLoop.Call(b, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    // Position and rotation are kept in world space; a parent is only recorded.
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent { get; private set; }

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }
    }

    public class Collider : Component { }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity = true;
        public Vector3 velocity;
        public Vector3 angularVelocity;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    // The prefabs are engine assets, not written here: each is a blank placeholder of that name,
    // not itself in the scene.
    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            if (!assets.TryGetValue(path, out var asset)) assets[path] = asset = new GameObject(path, false);
            return asset as T;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}
