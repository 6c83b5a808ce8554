// Stand-in for the Unity engine's value types, physics, animation, audio and rendering components
// that the game touches (Vector3, Quaternion, Color, Mathf, Rigidbody, Collider, Animation,
// Animator, AudioClip, AudioSource, AudioListener, Material, Texture, RenderSettings): plain data
// that prints what a player would see or hear.
using System;
using System.Globalization;

namespace UnityEngine
{
    /// <summary>
    /// Defines no == and no tolerance, unlike Unity's Vector3, which compares approximately;
    /// Assert.Equal in the tests compares the fields exactly.
    /// </summary>
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }

        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    /// <summary>Held as Euler angles in degrees, which is all the game reads back.</summary>
    public struct Quaternion
    {
        public static readonly Quaternion identity = new Quaternion();

        public Vector3 eulerAngles { get; private set; }

        /// <summary>
        /// The angles are kept as given, unlike Unity, which returns eulerAngles wrapped into 0 to
        /// 360 degrees.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
    }

    public struct Color
    {
        public static readonly Color black = new Color(0, 0, 0, 1), red = new Color(1, 0, 0, 1), white = new Color(1, 1, 1, 1);

        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a); }
    }

    public static class Mathf
    {
        public static float Floor(float f) { return (float)Math.Floor(f); }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class Rigidbody : Component
    {
        bool kinematic;

        public bool isKinematic
        {
            get { return kinematic; }
            set
            {
                if (kinematic != value)
                    Engine.Say(name + (value ? " frozen" : " free"));
                kinematic = value;
            }
        }
    }

    public class Collider : Behaviour
    {
    }

    public class BoxCollider : Collider
    {
    }

    public class Animation : Behaviour
    {
    }

    public class Animator : Behaviour
    {
        public float speed = 1;

        /// <summary>
        /// Only logs the call, unlike Unity, which stores the parameter for the animator's state
        /// machine.
        /// </summary>
        public void SetBool(string name, bool value) { Engine.Say(gameObject.name + " animator " + name + " = " + value); }
    }

    public class Texture : Object
    {
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public static class RenderSettings
    {
        static Material sky;

        public static Material skybox
        {
            get { return sky; }
            set
            {
                sky = value;
                if (value)
                    Engine.Say("skybox " + value.name);
            }
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        float level = 1;

        public AudioClip clip;

        public float volume
        {
            get { return level; }
            set
            {
                // Stored without clamping, unlike Unity, which keeps volume within 0 to 1.
                level = value;
                Engine.Say(name + " volume " + value.ToString(CultureInfo.InvariantCulture));
            }
        }

        public void Play() { Engine.Say("sound " + clip + " plays on " + name); }

        public void Stop() { Engine.Say("sound " + clip + " stops on " + name); }
    }

    public class AudioListener : Behaviour
    {
        static float level = 1;

        public static float volume
        {
            get { return level; }
            set
            {
                level = value;
                Engine.Say("listener volume " + value.ToString(CultureInfo.InvariantCulture));
            }
        }
    }
}
