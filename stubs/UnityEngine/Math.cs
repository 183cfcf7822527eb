// Stand-in for the Unity engine (Unity 4 API): vectors, quaternions, rects and Mathf, with the
// engine's conventions (degrees, Euler order z, x, y); System.Numerics does the rotations.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero { get { return new Vector2(0, 0); } }
        /// <summary>
        /// Shows at most two decimals and drops trailing zeros, as Vector3 below does, where Unity
        /// prints each component with one fixed decimal.
        /// </summary>
        public override string ToString() { return string.Format("({0:0.##}, {1:0.##})", x, y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp01(t);
            return a + (b - a) * t;
        }

        public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

        internal N.Vector3 N { get { return new N.Vector3(x, y, z); } }
        public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
    }

    public struct Quaternion
    {
        internal N.Quaternion q;
        Quaternion(N.Quaternion q) { this.q = q; }

        public static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            return new Quaternion(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis.N), angle * Mathf.Deg2Rad));
        }

        /// <summary>Rotates z degrees about z, then x about x, then y about y.</summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
        }

        public static Quaternion Inverse(Quaternion r) { return new Quaternion(N.Quaternion.Inverse(r.q)); }
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t) { return new Quaternion(N.Quaternion.Lerp(a.q, b.q, Mathf.Clamp01(t))); }

        public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.q * b.q); }

        public static Vector3 operator *(Quaternion r, Vector3 v)
        {
            N.Vector3 p = N.Vector3.Transform(v.N, r.q);
            return new Vector3(p.X, p.Y, p.Z);
        }

        /// <summary>The angles that Euler turns back into this rotation, each in 0..360.</summary>
        public Vector3 eulerAngles
        {
            get
            {
                N.Quaternion n = N.Quaternion.Normalize(q);
                float sx = 2 * (n.W * n.X - n.Y * n.Z);
                float x = (float)Math.Asin(Math.Max(-1, Math.Min(1, sx)));
                float y = (float)Math.Atan2(2 * (n.W * n.Y + n.X * n.Z), 1 - 2 * (n.X * n.X + n.Y * n.Y));
                float z = (float)Math.Atan2(2 * (n.W * n.Z + n.X * n.Y), 1 - 2 * (n.X * n.X + n.Z * n.Z));
                if (Math.Abs(sx) > 0.9999f)
                {
                    // Straight up or down, y and z turn about the same axis: z is taken as 0.
                    y = (float)Math.Atan2(2 * (n.W * n.Y - n.X * n.Z), 1 - 2 * (n.Y * n.Y + n.Z * n.Z));
                    z = 0;
                }
                return new Vector3(Degrees(x), Degrees(y), Degrees(z));
            }
        }

        static float Degrees(float radians)
        {
            // Rounds to three decimals, which Unity's eulerAngles does not: 359.9996 rounds to 360
            // and the modulo then makes it 0.
            float d = (float)Math.Round(radians * Mathf.Rad2Deg, 3) % 360;
            return (d < 0 ? d + 360 : d) + 0f;
        }

        /// <summary>
        /// Prints the Euler angles, where Unity's Quaternion.ToString prints the x, y, z and w
        /// components.
        /// </summary>
        public override string ToString() { return eulerAngles.ToString(); }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180);
        public const float Rad2Deg = (float)(180 / Math.PI);
        public static float Abs(float f) { return Math.Abs(f); }
        public static int Min(int a, int b) { return Math.Min(a, b); }
        public static float Clamp01(float t) { return Math.Max(0, Math.Min(1, t)); }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public float yMin { get { return y; } }
        public float yMax { get { return y + height; } }
        public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
        public override string ToString() { return string.Format("({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height); }
    }

    public class RectOffset
    {
        public int top;
    }
}
