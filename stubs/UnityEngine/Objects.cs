// Stand-in for Unity's scene objects: GameObject, its components and their hierarchy.
// No renderer and no physics: positions and angles are plain values.
using System.Collections;
using System.Collections.Generic;
using static System.MathF;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only a null reference converts to false here. In Unity a destroyed object also tests
        /// false, so a check like if (obj) after destroying it gives a different answer.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;
        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly int scene;
        bool active = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene = Engine.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (var component in components)
                if (component is T found) return found;
            return null;
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) Engine.ActiveChanged(this, !was);
        }

        public static GameObject FindWithTag(string tag) => Engine.FindWithTag(tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Call(this, methodName));
        public void Invoke(string methodName, float time) => StartCoroutine(InvokeAfter(methodName, time));
        public static void print(object message) => Debug.Log(message);

        IEnumerator InvokeAfter(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Engine.Call(this, methodName);
        }
    }

    /// <summary>Local position and world angles only; a parent offsets position, not rotation.</summary>
    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        Vector3 angles;

        public Vector3 localPosition;
        public Transform parent
        {
            get => parentTransform;
            // Changing parent keeps localPosition, so the world position moves with the new
            // parent. Unity's parent setter keeps the world position and adjusts the local one
            // instead.
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.GetEnumerator();

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
        /// <summary>As the engine reads a rotation back: x stays within -90..90 (270..360 and 0..90), so
        /// an x past 90 reads as 180 - x with y and z turned by 180.</summary>
        public Vector3 eulerAngles
        {
            get => angles.x > 90 && angles.x < 270 ? new Vector3(Wrap(180 - angles.x), Wrap(angles.y + 180), Wrap(angles.z + 180)) : angles;
            set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }
        public Quaternion rotation
        {
            get => new Quaternion(angles);
            set => eulerAngles = value.euler;
        }

        public Vector3 up
        {
            get
            {
                float x = angles.x * PI / 180, y = angles.y * PI / 180, z = angles.z * PI / 180;
                return new Vector3(Cos(z) * Sin(x) * Sin(y) - Sin(z) * Cos(y), Cos(z) * Cos(x), Sin(z) * Sin(y) + Cos(z) * Sin(x) * Cos(y));
            }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) => eulerAngles = angles + new Vector3(xAngle, yAngle, zAngle);

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            float yaw = (float)(System.Math.Atan2(d.x, d.z) * 180 / System.Math.PI);
            float pitch = (float)(-System.Math.Atan2(d.y, System.Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / System.Math.PI);
            eulerAngles = new Vector3(pitch, yaw, 0);
        }

        static float Wrap(float angle) => ((angle % 360) + 360) % 360;
    }
}
