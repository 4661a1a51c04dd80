// Stand-in for the Unity engine: the host's side. The host hands in its scene and plays it frame
// by frame; time, input, Invokes and physics run here.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();

        static readonly List<(float due, GameObject owner, Action action)> pending = new();

        static HashSet<(Collider, Collider)> touching = new();

        static float time;

        // The objects of the running scene.
        public static IReadOnlyList<GameObject> Objects => objects;

        // An object kept out of the running scene, as a prefab is.
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        // Hands in the host's scene as build index 0 and loads it.
        public static void Play(string sceneName, Action build)
        {
            SceneManager.scene.name = sceneName;
            SceneManager.build = build;
            SceneManager.LoadScene(0);
        }

        // Runs one frame with these keys pressed: pending Starts, FixedUpdate, the physics step,
        // Update, then the Invokes that fall due.
        public static void Frame(params KeyCode[] keys)
        {
            Input.keys = new HashSet<KeyCode>(keys);
            SendAll("Start");
            SendAll("FixedUpdate");
            Step();
            SendAll("Update");
            for (int i = 0; i < pending.Count; i++)
            {
                if (pending[i].due <= time)
                {
                    Action action = pending[i].action;
                    pending.RemoveAt(i);
                    action();
                    i = -1;
                }
            }
            time += Time.deltaTime;
        }

        internal static void Schedule(GameObject owner, float delay, Action action)
        {
            pending.Add((time + delay, owner, action));
        }

        internal static void Remove(GameObject obj)
        {
            obj.destroyed = true;
            foreach (Component component in obj.components)
            {
                component.destroyed = true;
            }
            objects.Remove(obj);
            pending.RemoveAll(p => p.owner == obj);
        }

        internal static void Clear()
        {
            foreach (GameObject obj in objects.ToArray())
            {
                Remove(obj);
            }
            touching.Clear();
        }

        static bool Live(Component component)
        {
            return !component.destroyed && component.gameObject.activeSelf && (!(component is Behaviour behaviour) || behaviour.enabled);
        }

        static List<T> Live<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject obj in objects)
            {
                foreach (Component component in obj.components)
                {
                    if (component is T match && Live(component))
                    {
                        found.Add(match);
                    }
                }
            }
            return found;
        }

        // Start goes once to each script that has not had it; the rest go only to those that have.
        static void SendAll(string methodName)
        {
            foreach (MonoBehaviour script in Live<MonoBehaviour>())
            {
                if (Live(script) && script.started != (methodName == "Start"))
                {
                    script.started = true;
                    script.Send(methodName);
                }
            }
        }

        // Moves the rigidbodies, then tells both sides of each pair of colliders that came to overlap.
        static void Step()
        {
            foreach (Rigidbody body in Live<Rigidbody>())
            {
                body.transform.position += body.velocity * Time.deltaTime;
            }
            List<Collider> colliders = Live<Collider>();
            HashSet<(Collider, Collider)> now = new();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    if ((colliders[i].transform.position - colliders[j].transform.position).magnitude < colliders[i].radius + colliders[j].radius)
                    {
                        now.Add((colliders[i], colliders[j]));
                    }
                }
            }
            foreach ((Collider a, Collider b) in now)
            {
                if (!touching.Contains((a, b)))
                {
                    Touch(a, b);
                    Touch(b, a);
                }
            }
            touching = now;
        }

        static void Touch(Collider self, Collider other)
        {
            foreach (Component component in self.gameObject.components.ToArray())
            {
                if (component is MonoBehaviour script && script.started && Live(script))
                {
                    script.Send("OnTriggerEnter", other);
                }
            }
        }
    }

    public static class Time
    {
        // Time moves in fixed frames of 0.02 s.
        public static float deltaTime => 0.02f;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // Excludes max.
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Input
    {
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();

        // True in the one frame in which the host presses that key.
        public static bool GetKeyDown(KeyCode key)
        {
            return keys.Contains(key);
        }
    }

    public enum KeyCode
    {
        A,
        S,
        D,
        F,
        J,
        K,
        L,
        Semicolon
    }
}
