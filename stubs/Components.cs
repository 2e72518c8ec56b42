// Stand-in for the Unity engine's built-in components and assets (UnityEngine.Camera,
// SpriteRenderer, AudioSource, AudioClip, ParticleSystem, BoxCollider2D, Texture2D): they keep
// their state; nothing is drawn or heard.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float aspect;
        /// <summary>The scene's first active camera.</summary>
        public static Camera main => Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
        /// <summary>Screen coordinates are world units here.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);
        public int sortingOrder;
    }

    public class AudioClip : Object { }

    /// <summary>No sound device: a played source keeps isPlaying until it is stopped.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, playOnAwake;
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class ParticleSystem : Component
    {
        public void Play() { }
    }

    public class Collider2D : Behaviour { }

    /// <summary>A box of size x scale around the object's position.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(BoxCollider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            float halfWidth = (size.x * transform.localScale.x + other.size.x * other.transform.localScale.x) / 2;
            float halfHeight = (size.y * transform.localScale.y + other.size.y * other.transform.localScale.y) / 2;
            return Math.Abs(a.x - b.x) < halfWidth && Math.Abs(a.y - b.y) < halfHeight;
        }
    }

    public class Texture2D : Object { }
}
