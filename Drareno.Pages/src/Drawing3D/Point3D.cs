using System;
using Drareno.Drawing;

namespace Drareno.Drawing3D
{
	/// <summary>
	/// A mutable point (or vector) in 3D space.
	/// </summary>
	public class Point3D : IPoint3D
	{
		float _x;
		float _y;
		float _z;

		public Point3D()
		{
		}
		public Point3D(float x, float y, float z)
		{
			Set(x, y, z);
		}
		public Point3D(IPoint3D p)
		{
			Set(p);
		}

		public float X
		{
			get { return _x; }
			set { _x = value; }
		}
		public float Y
		{
			get { return _y; }
			set { _y = value; }
		}
		public float Z
		{
			get { return _z; }
			set { _z = value; }
		}

		/// <summary>
		/// The distance to (0,0,0).
		/// </summary>
		public float Length
		{
			get { return (float)System.Math.Sqrt(_x * _x + _y * _y + _z * _z); }
		}

		public void Set(float x, float y, float z)
		{
			_x = x; _y = y; _z = z;
		}
		/// <summary>
		/// Copies the coordinates; null gives (0,0,0).
		/// </summary>
		public void Set(IPoint3D p)
		{
			if (p != null) Set(p.X, p.Y, p.Z);
			else Set(0, 0, 0);
		}

		/// <summary>
		/// Scales the vector to length 1; a zero vector stays as it is.
		/// </summary>
		public void Normalize()
		{
			float l = Length;
			if (l > 0)
			{
				_x /= l; _y /= l; _z /= l;
			}
		}

		/// <summary>
		/// The scalar (dot) product.
		/// </summary>
		public static float SProduct(IPoint3D a, IPoint3D b)
		{
			return a.X * b.X + a.Y * b.Y + a.Z * b.Z;
		}

		public static Point3D operator -(Point3D a, Point3D b)
		{
			return new Point3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
		}
		public static Point3D operator +(Point3D a, Point3D b)
		{
			return new Point3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
		}
		/// <summary>
		/// The vector (cross) product.
		/// </summary>
		public static Point3D operator *(Point3D a, Point3D b)
		{
			return new Point3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
		}

		public override bool Equals(object obj)
		{
			IPoint3D p = obj as IPoint3D;
			return p != null && p.X == _x && p.Y == _y && p.Z == _z;
		}
		public override int GetHashCode()
		{
			return _x.GetHashCode() ^ (_y.GetHashCode() << 7) ^ (_z.GetHashCode() << 14);
		}
		public override string ToString()
		{
			return "(" + _x + ", " + _y + ", " + _z + ")";
		}
	}
}
