// Stands in for the Unity engine: Vector3, Vector2, Quaternion, Mathf, Random and Color.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float m = d.magnitude;
			return m <= maxDistanceDelta || m == 0 ? target : current + d / m * maxDistanceDelta;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// Unity's order: around z, then x, then y.
		public static Quaternion Euler(float x, float y, float z)
		{
			return Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);
		}

		public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

		static Quaternion Axis(float ax, float ay, float az, float degrees)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color red { get { return new Color(1, 0, 0, 1); } }
	}

	public static class Mathf
	{
		public const float Rad2Deg = (float)(180 / Math.PI);

		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Asin(float f) { return (float)Math.Asin(f); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
		public static float Clamp(float value, float min, float max) { return Math.Max(min, Math.Min(max, value)); }

		// A critically damped spring toward target that settles in about smoothTime.
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
		{
			float dt = Time.deltaTime;
			float omega = 2f / Math.Max(0.0001f, smoothTime);
			float change = current - target;
			float k = currentVelocity + omega * change;
			float decay = (float)Math.Exp(-omega * dt);
			currentVelocity = (currentVelocity - omega * k * dt) * decay;
			return target + (change + k * dt) * decay;
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
	}
}
