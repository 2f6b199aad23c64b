/*
 * Stand-in for the engine's cameras, animation, sound and rendering components. Nothing is drawn
 * or heard: each keeps the values that the scripts set, for the host to read.
 */
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float depth;

        public static Camera main => Engine.Live.Where(o => o.tag == "MainCamera")
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c is not null && c.enabled);
    }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, bool> Bools = new Dictionary<string, bool>();
        public readonly List<string> Triggers = new List<string>();

        public void SetBool(string name, bool value) => Bools[name] = value;
        public bool GetBool(string name) => Bools.TryGetValue(name, out var value) && value;
        public void SetTrigger(string name) => Triggers.Add(name);
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public readonly List<AudioClip> Played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip) => Played.Add(clip);
    }

    public class Material : Object
    {
        public Material(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        public Material material;
        /// <summary>
        /// Unity's material gives each renderer its own copy of the shared material, while this
        /// stub keeps one field, so material and sharedMaterial read and write the same object.
        /// </summary>
        public Material sharedMaterial { get => material; set => material = value; }
    }

    public class Font : Object
    {
        public Material material;
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class TextMesh : Component
    {
        public string text;
        public Font font;
        public TextAnchor anchor;
        public int fontSize;
        public Color32 color;
    }
}
