// Stand-in for Unity's Vector3 and Quaternion (UnityEngine): real math, handed on to
// System.Numerics. Angles are in degrees, as in Unity.
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		Vector3 (N.Vector3 v) : this (v.X, v.Y, v.Z)
		{
		}

		N.Vector3 n { get { return new N.Vector3 (x, y, z); } }

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public float magnitude { get { return n.Length (); } }

		// As in Unity, a vector too short to have a direction becomes zero.
		public Vector3 normalized { get { return magnitude > 1e-5f ? new Vector3 (N.Vector3.Normalize (n)) : zero; } }

		public void Normalize ()
		{
			this = normalized;
		}

		public static Vector3 Scale (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.n * b.n);
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 toTarget = target - current;
			float distance = toTarget.magnitude;
			return distance <= maxDistanceDelta ? target : current + toTarget * (maxDistanceDelta / distance);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.n + b.n); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.n - b.n); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.n * d); }
		public static Vector3 operator * (float d, Vector3 a) { return new Vector3 (a.n * d); }

		// As in Unity, vectors closer than 1e-5 count as equal.
		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		/// <summary>
		/// Equals here uses the tolerant ==, unlike Unity, whose Vector3.Equals compares the three
		/// components exactly.
		/// </summary>
		public override bool Equals (object other) { return other is Vector3 && this == (Vector3)other; }
		public override int GetHashCode () { return n.GetHashCode (); }

		public override string ToString ()
		{
			return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion
	{
		N.Quaternion q;

		Quaternion (N.Quaternion q)
		{
			this.q = q;
		}

		public static Quaternion identity { get { return new Quaternion (N.Quaternion.Identity); } }

		// Unity turns about z, then x, then y: the order of yaw, pitch and roll.
		public static Quaternion Euler (float x, float y, float z)
		{
			const float rad = (float)System.Math.PI / 180f;
			return new Quaternion (N.Quaternion.CreateFromYawPitchRoll (y * rad, x * rad, z * rad));
		}

		public static Quaternion Inverse (Quaternion rotation)
		{
			return new Quaternion (N.Quaternion.Inverse (rotation.q));
		}

		public static float Angle (Quaternion a, Quaternion b)
		{
			// Unlike Unity, which returns 0 once the dot product is within 1e-6 of one, this
			// always takes the arccosine, so nearly equal rotations give a small angle rather than
			// 0.
			float dot = System.Math.Min (System.Math.Abs (N.Quaternion.Dot (a.q, b.q)), 1f);
			return (float)(System.Math.Acos (dot) * 2 * 180 / System.Math.PI);
		}

		public static Quaternion RotateTowards (Quaternion from, Quaternion to, float maxDegreesDelta)
		{
			float angle = Angle (from, to);
			return angle <= maxDegreesDelta ? to : new Quaternion (N.Quaternion.Slerp (from.q, to.q, maxDegreesDelta / angle));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) { return new Quaternion (a.q * b.q); }
		public static Vector3 operator * (Quaternion rotation, Vector3 point)
		{
			N.Vector3 v = N.Vector3.Transform (new N.Vector3 (point.x, point.y, point.z), rotation.q);
			return new Vector3 (v.X, v.Y, v.Z);
		}
	}
}
