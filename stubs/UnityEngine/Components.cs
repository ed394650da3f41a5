// Stand-in for Unity's value types and built-in components, with only the members the game uses.
namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
    }

    /// <summary>Holds its Euler angles; no quaternion arithmetic is needed by the game.</summary>
    public struct Quaternion
    {
        internal Vector3 euler;
        internal Quaternion(Vector3 euler) { this.euler = euler; }
    }

    public struct Color { }

    public class Material : Object
    {
        public Material(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        Material[] shared = new Material[0];
        /// <summary>A copy on get; set replaces them all.</summary>
        public Material[] materials
        {
            get => (Material[])shared.Clone();
            set => shared = (Material[])value.Clone();
        }
    }

    public class Collider : Component { }

    public class WheelCollider : Collider
    {
        public float rpm;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class AudioListener : Behaviour { }

    /// <summary>Writes what it plays; a clip that does not loop is over at once.</summary>
    public class AudioSource : Behaviour
    {
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            Debug.Log("[sound] " + name);
            isPlaying = loop;
        }

        public void Stop() => isPlaying = false;
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Camera : Behaviour
    {
        public float farClipPlane = 1000;
    }

    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; } = true;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        float fill = 1;
        public float fillAmount
        {
            get => fill;
            set => fill = Mathf.Clamp01(value);
        }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
