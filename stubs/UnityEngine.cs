// Stands in for the Unity engine, with only the members called here: no physics, no rendering;
// the caller plays the engine's part.
global using Vector3 = System.Numerics.Vector3;
global using Mathf = System.MathF;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Vector3Extensions
    {
        extension(Vector3 v)
        {
            public Vector3 normalized => v.Length() < 1e-5f ? Vector3.Zero : Vector3.Normalize(v);
            public static Vector3 up => Vector3.UnitY;
        }
    }

    public enum KeyCode { A, D }

    public enum ForceMode { Impulse }

    public class Transform
    {
        public Vector3 position;
    }

    public class Collider { }

    public static class Time
    {
        public static float time;
    }

    public static class Input
    {
        public static float vertical;
        public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static float GetAxis(string axisName) => axisName == "Vertical" ? vertical : 0;

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    public class MonoBehaviour
    {
        public Transform transform = new Transform();
        public List<object> components = new List<object>();

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Unlike Unity, which reaches a matching method of any access on every component, this
        /// calls only a non-public method on this one object.
        /// </summary>
        public void SendMessage(string methodName, params object[] args) =>
            GetType().GetMethod(methodName, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, args);
    }

    public class Rigidbody
    {
        public Vector3 force;
        public Vector3 torque;

        public void AddForce(Vector3 force) => this.force += force;

        public void AddRelativeTorque(Vector3 torque) => this.torque += torque;

        /// <summary>
        /// This ignores the mode and takes torque about the world origin, whereas Unity takes it
        /// about the center of mass.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode)
        {
            this.force += force;
            torque += Vector3.Cross(position, force);
        }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        public int invocations;

        public void Invoke() => invocations++;
    }
}
