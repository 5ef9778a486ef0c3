// A stand-in for the Unity engine: the vector, rotation and rectangle types that the game's
// scripts use, with only the members they call.
using System;
using System.Globalization;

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
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero
		{
			get { return new Vector3(0f, 0f, 0f); }
		}

		public static Vector3 up
		{
			get { return new Vector3(0f, 1f, 0f); }
		}

		public static Vector3 forward
		{
			get { return new Vector3(0f, 0f, 1f); }
		}

		internal float magnitude
		{
			get { return (float)Math.Sqrt(Dot(this, this)); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator -(Vector3 a)
		{
			return new Vector3(-a.x, -a.y, -a.z);
		}

		public static float Dot(Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		internal static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		internal Quaternion(float x, float y, float z, float w)
		{
			float length = (float)Math.Sqrt(x * x + y * y + z * z + w * w);
			this.x = x / length;
			this.y = y / length;
			this.z = z / length;
			this.w = w / length;
		}

		internal static Quaternion identity
		{
			get { return new Quaternion(0f, 0f, 0f, 1f); }
		}

		/// <summary>
		/// The shortest turn that takes the direction of fromDirection to that of toDirection.
		/// </summary>
		public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
		{
			Vector3 axis = Vector3.Cross(fromDirection, toDirection);
			float w = fromDirection.magnitude * toDirection.magnitude + Vector3.Dot(fromDirection, toDirection);
			if (w < 1e-6f)
			{
				// Opposite directions (or a zero one): half a turn about any axis across fromDirection.
				axis = Math.Abs(fromDirection.x) > Math.Abs(fromDirection.z) ? new Vector3(-fromDirection.y, fromDirection.x, 0f) : new Vector3(0f, -fromDirection.z, fromDirection.y);
				w = 0f;
			}
			return new Quaternion(axis.x, axis.y, axis.z, w);
		}

		/// <summary>
		/// Degrees about z, then x, then y, as Unity turns.
		/// </summary>
		internal static Quaternion Euler(Vector3 euler)
		{
			return About(0f, 1f, 0f, euler.y) * About(1f, 0f, 0f, euler.x) * About(0f, 0f, 1f, euler.z);
		}

		static Quaternion About(float x, float y, float z, float degrees)
		{
			double half = degrees * Math.PI / 360.0;
			float s = (float)Math.Sin(half);
			return new Quaternion(x * s, y * s, z * s, (float)Math.Cos(half));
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
			// v + 2w(u x v) + 2u x (u x v), with u the vector part of q.
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2f;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}
}
