// Stand-in for the Unity engine's math types, holding only what the scripts and the example call.
using System;

namespace UnityEngine
{
    public record struct Vector2(float x, float y)
    {
        public static Vector2 zero => default;

        public static float Distance(Vector2 a, Vector2 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));

        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            if (distance <= maxDistanceDelta) return target;
            float step = maxDistanceDelta / distance;
            return new Vector2(current.x + (target.x - current.x) * step, current.y + (target.y - current.y) * step);
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => $"({x:0.00}, {y:0.00})";
    }

    public record struct Vector3(float x, float y, float z)
    {
        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    public struct Quaternion
    {
        /// <summary>
        /// Identity here is the all-zero default, unlike Unity, whose identity has w equal to 1.
        /// </summary>
        public static Quaternion identity => default;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }
}
