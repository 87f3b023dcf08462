// Stand-in for Unity's assets and the components with no engine behind them here (Texture2D,
// Sprite, Font, AudioSource, Rigidbody, Collision, Animator). They hold values only. Not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture2D : Object
    {
        public readonly int width, height;

        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        // Nothing is drawn, so the area and pivot are not kept.
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, name = texture.name };
        }
    }

    public class Font : Object { }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
    }

    public class Rigidbody : Component
    {
        public float drag;
    }

    // The host makes one for the object that hit and sends it with OnCollisionEnter.
    public class Collision
    {
        public GameObject gameObject;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { bools[name] = value; }

        public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
    }
}
