// Stand-in for the Unity engine's vector and math types, with only the members that are called.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        /// <summary>The unit vector, or zero for a vector too short to have a direction.</summary>
        public Vector2 normalized
        {
            get
            {
                float length = (float)Math.Sqrt(x * x + y * y);
                return length > 1E-05f ? new Vector2(x / length, y / length) : new Vector2(0, 0);
            }
        }

        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }

        public static float Clamp(float value, float min, float max) { return Math.Min(Math.Max(value, min), max); }
    }
}
