// Stand-in for the Unity engine: objects, components and scripts.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        internal bool destroyed;

        // An object tests true while it exists.
        public static implicit operator bool(Object obj)
        {
            return obj != null && !obj.destroyed;
        }

        // Removes the object now, or after t seconds, with its scripts and their pending Invokes.
        public static void Destroy(Object obj, float t = 0f)
        {
            // Only a GameObject can be destroyed here, since a component fails this cast, and
            // without a delay it goes at once; Unity also destroys components, and it defers the
            // removal to the end of the frame.
            GameObject gameObject = (GameObject)obj;
            if (t > 0f)
            {
                Host.Schedule(gameObject, t, () => Host.Remove(gameObject));
            }
            else
            {
                Host.Remove(gameObject);
            }
        }

        // Copies the object and its components into the running scene, there.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            copy.SetActive(original.activeSelf);
            foreach (Component component in original.components)
            {
                if (!(component is Transform))
                {
                    copy.Attach(component.Copy());
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Any string is taken as a tag, unlike Unity, which throws when the tag is not defined in
        /// the project.
        /// </summary>
        public string tag = "Untagged";

        public readonly Transform transform;

        internal readonly List<Component> components = new List<Component>();

        public bool activeSelf { get; private set; } = true;

        // A new object joins the running scene.
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            // Only sets the flag; Unity also sends OnEnable or OnDisable to the object's scripts.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Attach(new T());
        }

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            component.started = false;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        // Finds an active object only, else null.
        public static GameObject FindWithTag(string tag)
        {
            foreach (GameObject obj in Host.objects)
            {
                if (obj.activeSelf && obj.tag == tag)
                {
                    return obj;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : Component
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
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        // Calls the named method once, that many seconds later.
        public void Invoke(string methodName, float time)
        {
            Host.Schedule(gameObject, time, () => Send(methodName));
        }

        // Calls the script's method of that name, if it has one.
        internal void Send(string methodName, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                method.Invoke(this, args);
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;

        public Quaternion rotation = Quaternion.identity;

        public Vector3 forward => rotation * Vector3.forward;

        public void LookAt(Transform target)
        {
            rotation = Quaternion.LookRotation(target.position - position);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
