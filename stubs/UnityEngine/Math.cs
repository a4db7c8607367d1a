// Stand-ins for Unity's Vector2, Vector3, Quaternion, Color, Mathf and Random.
namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
        public static Vector2 zero
        {
            get { return new Vector2(0, 0); }
        }
        /// <summary>
        /// Unity's Normalize sets a vector that is too short to zero; this stub divides by its
        /// length, so the zero vector becomes NaN.
        /// </summary>
        public void Normalize()
        {
            this *= 1 / Distance(zero, this);
        }
        public static float Distance(Vector2 a, Vector2 b)
        {
            return Vector3.Distance(a, b);
        }
        public static Vector2 operator *(Vector2 v, float d)
        {
            return new Vector2(v.x * d, v.y * d);
        }
        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }
        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
        public static Vector3 zero
        {
            get { return new Vector3(0, 0); }
        }
        public float magnitude
        {
            get { return Mathf.Sqrt(x * x + y * y + z * z); }
        }
        /// <summary>
        /// Unity returns zero for a vector that is too short; here a zero magnitude gives NaN or
        /// infinity.
        /// </summary>
        public Vector3 normalized
        {
            get { return this * (1 / magnitude); }
        }
        public static float Distance(Vector3 a, Vector3 b)
        {
            return (a - b).magnitude;
        }
        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }
        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
        public static Vector3 operator *(Vector3 v, float d)
        {
            return new Vector3(v.x * d, v.y * d, v.z * d);
        }
        public static Vector3 operator *(float d, Vector3 v)
        {
            return v * d;
        }
        // Unity's approximate equality.
        public static bool operator ==(Vector3 a, Vector3 b)
        {
            return (a - b).magnitude < 1e-5f;
        }
        public static bool operator !=(Vector3 a, Vector3 b)
        {
            return !(a == b);
        }
        public override string ToString()
        {
            return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + z.ToString("F2") + ")";
        }
    }

    // Holds the angles in degrees.
    public struct Quaternion
    {
        public Vector3 eulerAngles;
    }

    /// <summary>
    /// The == that a record struct gives compares fields exactly, while Unity's Color == is
    /// approximate.
    /// </summary>
    public record struct Color(float r, float g, float b, float a)
    {
        public static Color white
        {
            get { return new Color(1, 1, 1, 1); }
        }
        public static Color red
        {
            get { return new Color(1, 0, 0, 1); }
        }
        public static Color clear
        {
            get { return new Color(0, 0, 0, 0); }
        }
    }

    public static class Mathf
    {
        public const float Rad2Deg = (float)(180 / System.Math.PI);

        public static float Sqrt(float f)
        {
            return (float)System.Math.Sqrt(f);
        }
        public static float Pow(float f, float p)
        {
            return (float)System.Math.Pow(f, p);
        }
        public static float Atan2(float y, float x)
        {
            return (float)System.Math.Atan2(y, x);
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }
}
