using System;

namespace RalraNor.Gear.SpiralBevelGear.Lib
{
	/// <summary>
	/// Vector Class
	/// </summary>
	/// <remarks>Used as normal direction of a surface to be measured</remarks>
	[Serializable()]
	public class Vector
	{
		/// <summary>
		/// Direction components. They are unit length only after Normalize, ConvertTo2D or Cross.
		/// </summary>
		private double i,j,k;
		public Vector()
		{
		}
		public Vector(double ii,double jj,double kk)
		{
			i = ii;
			j = jj;
			k = kk;
		}
		/// <summary>
		/// Scales the vector to unit length in place. A zero vector divides by zero and every
		/// component becomes NaN, so callers must pass a non-zero vector.
		/// </summary>
		public void Normalize()
		{
			double length = Math.Sqrt((i * i)+(j * j)+(k * k));
			i /= length;
			j /= length;
			k /= length;
		}

		public double Length
		{
			get
			{
				return  Math.Sqrt((i * i)+(j * j)+(k * k));
			}
		}

		//Calculate dot product of vec1 and vec2
		public static double Dot(Vector vec1,Vector vec2)
		{
			return vec1.I * vec2.I + vec1.J * vec2.J + vec1.K * vec2.K;
		}
		//Calculate cross product of vec1 and vec2
		public static Vector Cross(Vector vec1,Vector vec2)
		{
			// The result is normalized, so parallel inputs give a zero cross product and NaN
			// components.
			Vector result=new Vector();
			result.I = vec1.J*vec2.K-vec1.K*vec2.J;
			result.J = vec1.K*vec2.I-vec1.I*vec2.K;
			result.K = vec1.I*vec2.J-vec1.J*vec2.I;
			result.Normalize();
			return result;
		}
		//Project vector defined by [i,j,k] onto XY plane
		public void ConvertTo2D()
		{
			// A direction almost along Z has no usable XY part, so it stays along Z. Otherwise K
			// is dropped, e.g. (3,4,5) becomes (0.6,0.8,0).
			if(Math.Abs(i)<0.0001 &&  Math.Abs(j) <0.0001 )
			{
				k = 1;
			}
			else
			{
				k = 0;
			}
			Normalize();
		}
		//Calculate the projection of angle between this vector and vec
		public double AngleBetween2D( Vector vec)
		{
			// Works on a copy so this vector keeps its Z component. The argument vec is projected
			// in place and comes back changed.
			Vector tempThis = new Vector(this.I,this.J,this.K);
			tempThis.ConvertTo2D();
			vec.ConvertTo2D();

			double ii = vec.I;
			double jj = vec.J;
			double iii = tempThis.I;
			double jjj = tempThis.J;
			// Both vectors are unit length here, so the dot product is the cosine of the angle
			// between them.
			double temp = Math.Max(-1.0, Math.Min(1.0, ii*iii+jj*jjj));
			double temp2 = Math.Acos(temp);
			// The sign of the Z component of vec x this sets the turning direction. The result
			// lies between -180 and 180 degrees.
			if((ii*jjj-iii*jj) <0)
			{
				return -temp2*180/Math.PI;
			}
			else
			{
				return temp2*180/Math.PI;
			}
		}
		//XYZ cosine
		public double I
		{
			get{return i;}
			set{i = value;}
		}
		public double J
		{
			get{return j;}
			set{j = value;}
		}
		public double K
		{
			get{return k;}
			set{k = value;}
		}
	}
}
