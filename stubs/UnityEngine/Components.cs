// Stand-in for the Unity engine: Animator, Rigidbody, Collider and LineRenderer.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value)
        {
            // Stores any name; Unity sets only parameters its controller defines.
            floats[name] = value;
        }

        // 0 when never set.
        public float GetFloat(string name)
        {
            return floats.TryGetValue(name, out float value) ? value : 0f;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        // A force over one physics step, on a mass of 1.
        public void AddForce(Vector3 force)
        {
            // Applies at once; Unity waits for the next physics step.
            velocity += force * Time.deltaTime;
        }
    }

    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public class LineRenderer : Component
    {
        Vector3[] positions = { Vector3.zero, Vector3.zero };

        public bool enabled { get; set; } = true;

        public void SetPositions(Vector3[] positions)
        {
            this.positions = (Vector3[])positions.Clone();
        }

        public Vector3 GetPosition(int index)
        {
            return positions[index];
        }
    }
}
