// Stand-in for the engine's object model, written from what the scripts in src/ call: not the engine's code.
// No hierarchy: every object stands in the one room, and localPosition is position.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        bool destroyed;

        /// <summary>
        /// Gone at once: a destroyed GameObject leaves the room, and every reference to it compares
        /// equal to null and tests false from then on.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            Room.objects.Remove(obj as GameObject);
        }

        public static implicit operator bool(Object obj) => !(obj is null) && !obj.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object obj && this == obj;
        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Room.objects.Add(this);
        }

        /// <summary>
        /// As in the engine, a destroyed object can't be shown or hidden: the call throws.
        /// </summary>
        public void SetActive(bool value)
        {
            if (!this)
            {
                throw new InvalidOperationException("The object " + name + " has been destroyed.");
            }
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name) => Room.objects.Find(obj => obj.name == name);

        /// <summary>
        /// Only an object still in the room and not hidden takes part in frames, rays and triggers.
        /// </summary>
        internal bool InPlay => this && activeSelf;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        /// <summary>
        /// Degrees; x turns the forward direction down, y turns it to the right, z rolls around it.
        /// </summary>
        public Vector3 eulerAngles;

        public Vector3 localPosition
        {
            get { return position; }
            set { position = value; }
        }

        public Vector3 forward
        {
            get
            {
                double pitch = eulerAngles.x * Math.PI / 180, yaw = eulerAngles.y * Math.PI / 180;
                return new Vector3((float)(Math.Sin(yaw) * Math.Cos(pitch)), (float)-Math.Sin(pitch), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
            }
        }
    }

    /// <summary>
    /// The camera made last is the main one; it sees from its object's position along its forward.
    /// </summary>
    public class Camera : Component
    {
        public static Camera main { get; private set; }

        public Camera()
        {
            main = this;
        }
    }
}
