// Stand-in for the Unity engine (UnityEngine.dll), not the engine: the value types and maths that the
// scripts call (vectors, rotation, colours, Mathf, Random).
using System;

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

        public static Vector2 down => new Vector2(0, -1);

        public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);

        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 Reflect(Vector3 inDirection, Vector3 inNormal)
        {
            float dot = 2 * (inDirection.x * inNormal.x + inDirection.y * inNormal.y + inDirection.z * inNormal.z);
            return inDirection + inNormal * -dot;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1, 1);
        public static Color red => new Color(1, 0, 0, 1);
        public static Color green => new Color(0, 1, 0, 1);
        public static Color blue => new Color(0, 0, 1, 1);
        public static Color magenta => new Color(1, 0, 1, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f, 1);
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);

        public static float Sqrt(float f) => (float)Math.Sqrt(f);

        public static float Sign(float f) => f >= 0 ? 1 : -1;
    }

    public static class Random
    {
        private static System.Random generator = new System.Random();

        /// <summary>
        /// Reseeds System.Random, so a given seed yields other numbers than Unity's own generator
        /// would for the same seed.
        /// </summary>
        public static void InitState(int seed) => generator = new System.Random(seed);

        public static int Range(int min, int max) => min < max ? generator.Next(min, max) : min;

        /// <summary>
        /// NextDouble stays below 1, so this never returns max, whereas Unity's float Range can
        /// return max itself.
        /// </summary>
        public static float Range(float min, float max) => min + (max - min) * (float)generator.NextDouble();
    }
}
