// Stand-in for the Unity engine: the built-in components and assets that the game's scripts use, as
// blank named placeholders where they are art or sound.
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public Color backgroundColor;

        /// <summary>
        /// The active camera on an object tagged "MainCamera".
        /// </summary>
        public static Camera main => Engine.Objects.Where (o => o.tag == "MainCamera" && o.activeInHierarchy)
            .Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null && c.enabled);
    }

    /// <summary>
    /// Records what it plays, by the clip's name, in Engine.Sounds.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;

        public void PlayOneShot (AudioClip clip) => Engine.Sounds.Add (clip.name);

        public void Play ()
        {
            Engine.Sounds.Add (clip.name);
            isPlaying = true;
        }

        public void Stop () => isPlaying = false;
    }

    public class AudioClip : Object
    {
        public AudioClip (string in_name) => name = in_name;
    }

    public class Texture2D : Object
    {
        public int width;
        public int height;

        public Texture2D (string in_name, int in_width, int in_height)
        {
            name = in_name;
            width = in_width;
            height = in_height;
        }
    }

    public struct Bounds
    {
        public Vector3 size;
    }

    public class Sprite : Object
    {
        public Bounds bounds;

        /// <summary>
        /// A blank sprite of that size in world units.
        /// </summary>
        public Sprite (string in_name, float in_width, float in_height)
        {
            name = in_name;
            bounds.size = new Vector3 (in_width, in_height);
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool enabled = true;
    }

    /// <summary>
    /// No gravity or mass: a force changes the velocity as if it acted over one step.
    /// </summary>
    public class Rigidbody2D : Component
    {
        internal Vector3 velocity;

        public void AddForce (Vector2 force) => velocity += (Vector3)force * Time.deltaTime;
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2 (1f, 1f);

        internal bool Overlaps (BoxCollider2D in_other)
        {
            Vector3 a = transform.position;
            Vector3 b = in_other.transform.position;
            return System.Math.Abs (a.x - b.x) * 2f < size.x + in_other.size.x
                && System.Math.Abs (a.y - b.y) * 2f < size.y + in_other.size.y;
        }
    }
}
