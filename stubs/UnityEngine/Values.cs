// Stand-in for the Unity engine: the value types that the game's scripts use.
namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2 (float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y);
        public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3 (float x, float y, float z = 0f)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public Vector3 normalized
        {
            get
            {
                float length = (float)System.Math.Sqrt (x * x + y * y + z * z);
                return length > 1e-5f ? this * (1f / length) : new Vector3 ();
            }
        }

        public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);

        /// <summary>
        /// Prints only x and y, leaving out z, unlike Unity, whose Vector3 string shows all three
        /// components.
        /// </summary>
        public override string ToString () => $"({x:0.00}, {y:0.00})";
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion ();
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color (float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color green => new Color (0f, 1f, 0f);
        public static Color red => new Color (1f, 0f, 0f);
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect (float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    /// <summary>
    /// Holds only these keys, numbered 0 to 11, unlike Unity, whose key codes carry their own
    /// values (Space is 32).
    /// </summary>
    public enum KeyCode
    {
        Space, Return, Escape, W, A, S, D, UpArrow, DownArrow, LeftArrow, RightArrow, Mouse0
    }
}
