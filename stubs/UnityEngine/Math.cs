// A plain stand-in for the Unity engine, which can't be had here: the value types and maths that
// src/ calls.
namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public static readonly Vector3 zero = new Vector3(0, 0, 0);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float k)
        {
            return new Vector3(a.x * k, a.y * k, a.z * k);
        }

        /// <summary>
        /// Moves current toward target over one frame as a critically damped spring whose time
        /// constant is smoothTime / 2: the exact solution x(t) = (c + (v + w c) t) e^(-w t), with c
        /// the distance left, v the velocity carried in currentVelocity and w = 2 / smoothTime.
        /// </summary>
        public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
        {
            float w = 2f / smoothTime;
            float t = Time.deltaTime;
            float decay = (float)System.Math.Exp(-w * t);
            Vector3 left = current - target;
            Vector3 rate = currentVelocity + left * w;
            currentVelocity = (currentVelocity - rate * (w * t)) * decay;
            return target + (left + rate * t) * decay;
        }
    }

    public struct Quaternion
    {
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public static readonly Color gray = new Color(0.5f, 0.5f, 0.5f, 1);
        public static readonly Color green = new Color(0, 1, 0, 1);
        public static readonly Color white = new Color(1, 1, 1, 1);

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Mathf
    {
        public static float Abs(float f)
        {
            return System.Math.Abs(f);
        }

        public static float Max(float a, float b)
        {
            return System.Math.Max(a, b);
        }

        public static float Round(float f)
        {
            return (float)System.Math.Round(f);
        }
    }

    /// <summary>
    /// A set of layers, one bit a layer.
    /// </summary>
    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask)
        {
            return mask.value;
        }

        public static implicit operator LayerMask(int value)
        {
            return new LayerMask { value = value };
        }
    }
}
