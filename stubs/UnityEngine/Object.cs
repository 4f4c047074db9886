// Stand-in for the Unity engine, a host that isn't rebuilt: only the members the car scripts and
// the example call. Objects, components and the message calls the engine makes on them.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // As in Unity, an object reference tests false when it is null.
        public static implicit operator bool(Object o)
        {
            return o is not null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Collider : Component
    {
    }

    public class Texture2D : Object
    {
    }

    public class GameObject : Object
    {
        public readonly Transform transform;
        public int layer;
        public string tag = "Untagged";
        public bool activeSelf = true;
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
                if (component is T found)
                    return found;
            return null;
        }

        // Calls the named method, whatever its visibility, on each MonoBehaviour in the order
        // they were added, as the engine does for OnEnable, Start, Update and OnCollisionEnter.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components)
            {
                MethodInfo method = component is MonoBehaviour ? component.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
                if (method != null)
                    method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        private readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        // Follows an "a/b/c" path through the children's names; null when a step is missing.
        public Transform FindChild(string path)
        {
            Transform current = this;
            foreach (string step in path.Split('/'))
            {
                current = current.children.Find(child => child.gameObject.name == step);
                if (current == null)
                    return null;
            }
            return current;
        }
    }
}

namespace UnityEngine.UI
{
}
