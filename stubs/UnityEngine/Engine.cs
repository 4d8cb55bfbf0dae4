// Stand-in for the Unity engine: the host's loop (load, frames, input, what was drawn and played)
// and the static services the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// The host's side: the start loads a scene, then runs frames and presses keys or clicks buttons.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject> ();
        /// <summary>
        /// What the last frame's OnGUI drew, a line each.
        /// </summary>
        public static readonly List<string> Drawn = new List<string> ();
        /// <summary>
        /// The clips played since the host last cleared this.
        /// </summary>
        public static readonly List<string> Sounds = new List<string> ();
        public static bool HasQuit;
        public static float Now;

        internal static readonly HashSet<KeyCode> Held = new HashSet<KeyCode> ();
        internal static readonly HashSet<KeyCode> Down = new HashSet<KeyCode> ();
        internal static string Click;
        private static readonly HashSet<KeyCode> _taps = new HashSet<KeyCode> ();
        private static readonly List<(GameObject obj, float time)> _destroys = new List<(GameObject, float)> ();
        private static HashSet<(BoxCollider2D, BoxCollider2D)> _contacts = new HashSet<(BoxCollider2D, BoxCollider2D)> ();

        /// <summary>
        /// Clears the world, builds the scene, then wakes every active object in creation order.
        /// </summary>
        public static void Load (Action in_build)
        {
            Objects.Clear ();
            Drawn.Clear ();
            Sounds.Clear ();
            Held.Clear ();
            Down.Clear ();
            _taps.Clear ();
            _destroys.Clear ();
            _contacts.Clear ();
            Click = null;
            HasQuit = false;
            Now = 0f;

            in_build ();

            foreach (GameObject obj in Objects.Where (o => o.transform.parent == null).ToList ())
                Wake (obj);
        }

        /// <summary>
        /// One frame: Starts, Updates, physics and triggers, OnGUI, then the frame's destroys.
        /// </summary>
        public static void Frame ()
        {
            foreach (MonoBehaviour script in Scripts ().Where (s => !s.started).ToList ())
            {
                if (IsLive (script))
                {
                    script.started = true;
                    script.Send ("Start");
                }
            }

            SendToStarted ("Update");
            Physics ();
            Drawn.Clear ();
            SendToStarted ("OnGUI");

            Click = null;
            Down.Clear ();
            Held.ExceptWith (_taps);
            _taps.Clear ();

            Now += Time.deltaTime;
            foreach ((GameObject obj, float time) in _destroys.Where (d => d.time <= Now + 1e-4f).ToList ())
            {
                _destroys.Remove ((obj, time));
                Remove (obj);
            }
        }

        /// <summary>
        /// The key goes down for the next frame only.
        /// </summary>
        public static void Press (KeyCode in_key)
        {
            Hold (in_key);
            _taps.Add (in_key);
        }

        public static void Hold (KeyCode in_key)
        {
            if (Held.Add (in_key))
                Down.Add (in_key);
        }

        public static void Release (KeyCode in_key)
        {
            Held.Remove (in_key);
        }

        /// <summary>
        /// The button that shows this text returns true in the next frame.
        /// </summary>
        public static void ClickButton (string in_text)
        {
            Click = in_text;
        }

        internal static void Wake (GameObject in_obj)
        {
            foreach (MonoBehaviour script in in_obj.components.OfType<MonoBehaviour> ().ToList ())
            {
                if (!in_obj.activeInHierarchy)
                    return;

                if (!script.awoken)
                {
                    script.awoken = true;
                    script.Send ("Awake");
                }
                if (script.enabled)
                    script.Send ("OnEnable");
            }

            if (!in_obj.activeInHierarchy)
                return;

            foreach (Transform child in in_obj.transform.children.ToList ())
            {
                if (child.gameObject.activeSelf)
                    Wake (child.gameObject);
            }
        }

        internal static void Destroy (GameObject in_obj, float in_seconds)
        {
            _destroys.Add ((in_obj, Now + in_seconds));
        }

        private static void Remove (GameObject in_obj)
        {
            if (in_obj.destroyed)
                return;

            in_obj.transform.parent = null;
            MarkDestroyed (in_obj);
            Objects.RemoveAll (o => o.destroyed);
        }

        private static void MarkDestroyed (GameObject in_obj)
        {
            in_obj.destroyed = true;
            foreach (Transform child in in_obj.transform.children)
                MarkDestroyed (child.gameObject);
        }

        /// <summary>
        /// Sends the message to each started script that is still live when its turn comes.
        /// </summary>
        private static void SendToStarted (string in_message)
        {
            foreach (MonoBehaviour script in Scripts ().Where (s => s.started).ToList ())
            {
                if (IsLive (script))
                    script.Send (in_message);
            }
        }

        private static IEnumerable<MonoBehaviour> Scripts () => Objects.SelectMany (o => o.components).OfType<MonoBehaviour> ();

        private static bool IsLive (Behaviour in_behaviour) =>
            in_behaviour.enabled && !in_behaviour.gameObject.destroyed && in_behaviour.gameObject.activeInHierarchy;

        /// <summary>
        /// Bodies move by their velocity; boxes that begin or stop overlapping send the trigger
        /// messages to the scripts of each other's object.
        /// </summary>
        private static void Physics ()
        {
            List<Component> active = Objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).ToList ();

            foreach (Rigidbody2D body in active.OfType<Rigidbody2D> ())
                body.transform.position += body.velocity * Time.deltaTime;

            List<BoxCollider2D> boxes = active.OfType<BoxCollider2D> ().Where (b => b.enabled).ToList ();
            HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)> ();
            for (int i = 0; i < boxes.Count; ++i)
            {
                for (int j = i + 1; j < boxes.Count; ++j)
                {
                    if (boxes[i].Overlaps (boxes[j]))
                        contacts.Add ((boxes[i], boxes[j]));
                }
            }

            foreach ((BoxCollider2D a, BoxCollider2D b) in _contacts.Except (contacts).ToList ())
            {
                Trigger (a, b, "OnTriggerExit2D");
                Trigger (b, a, "OnTriggerExit2D");
            }
            foreach ((BoxCollider2D a, BoxCollider2D b) in contacts.Except (_contacts).ToList ())
            {
                Trigger (a, b, "OnTriggerEnter2D");
                Trigger (b, a, "OnTriggerEnter2D");
            }
            _contacts = contacts;
        }

        /// <summary>
        /// Sends the message to the scripts of the first collider's object, unless it is destroyed.
        /// </summary>
        private static void Trigger (Collider2D in_to, Collider2D in_other, string in_message)
        {
            if (in_to.gameObject.destroyed)
                return;

            foreach (MonoBehaviour script in in_to.gameObject.components.OfType<MonoBehaviour> ().ToList ())
                script.Send (in_message, in_other);
        }
    }

    public static class Time
    {
        /// <summary>
        /// A fixed step of 50 frames a second.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public static class Random
    {
        private static readonly System.Random _random = new System.Random ();

        /// <summary>
        /// The maximum is included.
        /// </summary>
        public static float Range (float min, float max) => min + _random.Next (0x1000001) / (float)0x1000000 * (max - min);

        /// <summary>
        /// The maximum is excluded.
        /// </summary>
        public static int Range (int min, int max) => _random.Next (min, max);
    }

    /// <summary>
    /// WASD or the arrow keys move; the space bar or a mouse click fires.
    /// </summary>
    public static class Input
    {
        public static bool GetKeyDown (KeyCode key) => Engine.Down.Contains (key);

        public static bool GetButtonDown (string buttonName) =>
            buttonName == "Fire1" && (GetKeyDown (KeyCode.Space) || GetKeyDown (KeyCode.Mouse0));

        public static float GetAxis (string axisName) => axisName == "Horizontal"
            ? IsHeld (KeyCode.D, KeyCode.RightArrow) - IsHeld (KeyCode.A, KeyCode.LeftArrow)
            : IsHeld (KeyCode.W, KeyCode.UpArrow) - IsHeld (KeyCode.S, KeyCode.DownArrow);

        private static float IsHeld (KeyCode in_key, KeyCode in_other) =>
            Engine.Held.Contains (in_key) || Engine.Held.Contains (in_other) ? 1f : 0f;
    }

    public static class Screen
    {
        public static int width => 1280;
        public static int height => 720;
    }

    public static class Application
    {
        public static void Quit () => Engine.HasQuit = true;
    }
}
