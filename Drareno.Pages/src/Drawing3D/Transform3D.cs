namespace Drareno.Drawing3D 
{
	using System;
	using System.ComponentModel;	// TypeConverter
	
	using Drareno.Util;
	using Math = Drareno.Util.Math;


	/** Matrix consisting of an M-part for rotations and a T-part to specify  translations.
	 *  |Xi| |M11 M12 M13 Tx|
	 *  |Yi| |M21 M22 M23 Ty|
	 *  |Zi|=|M31 M32 M33 Tz|*|Xi|;
	 *  | 1| |0   0   0   1 | |Yi|
	 *                       |Zi|
	 *                       | 1|
	 */
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Transform3D
	{
		/** Creates a matrix from a 9-item array defining an offset and new axis vectors. 
		* The first three elements give the offset, the next three the Z axis and the
		* last three the X axis, given in terms of the original coord system.
		* The Y axis is computed as the cross product of the X and Z axis.
		* @param elem elements to fill matrix with. It has to have 9 elements. 
		* @exception ArgumentException if the input doesn't have the right length. */
		public static Transform3D CreateFromAxes(double[] elem)
		{
			CheckArgumentLength(elem.Length, 9);
			double tx=elem[0], ty=elem[1], tz=elem[2];
			double zx=elem[3], zy=elem[4], zz=elem[5];
			double xx=elem[6], xy=elem[7], xz=elem[8];
			// Y = X × Z, written with its components. For X=(1,0,0) and Z=(0,0,1) this gives
			// Y=(0,-1,0), which makes the resulting axes left-handed.
			double yx = xy*zz - xz*zy;
			double yy = xz*zx - xx*zz;
			double yz = xx*zy - xy*zx;
			// Each new axis becomes a column of the rotation part, X, Y, Z in that order, and the
			// offset becomes the last column.
			return new Transform3D (new double[]
			{
				xx,	yx,	zx,	tx,
				xy,	yy,	zy,	ty,
				xz,	yz,	zz,	tz,
			});
		}

		
		/** Creates a transformation from euler angles.
		* @param elem elements to fill matrix with. It has to have 6 elements.
		*             Example: [X, Y, Z, angle1, angle2, angle3].
		*             X, Y, Z define the offsets in the corresponding axis.
		*             angle1 defines the rotation angle around X, 
		*             angle2 for Y and angle3 for Z.
		* @exception ArgumentException if the input doesn't have the right length. */
		public static Transform3D CreateFromEuler(double[] elem)
		{
			CheckArgumentLength(elem.Length, 6);
			double tx=elem[0], ty=elem[1], tz=elem[2];
			double ax=elem[3], ay=elem[4], az=elem[5]; 
			double cosX = Math.CosD(ax);
			double sinX = Math.SinD(ax);
			double cosY = Math.CosD(ay);
			double sinY = Math.SinD(ay);
			double cosZ = Math.CosD(az);
			double sinZ = Math.SinD(az);
			// The angles are in degrees. With all three angles at 0 the result is the identity
			// plus the offset.
			return new Transform3D(new double[]
			{
				cosY*cosZ - cosX*sinY*sinZ,		sinY*cosZ + cosX*cosY*sinZ,		sinX*sinZ,		tx,
				-cosY*sinZ - cosX*sinY*cosZ,		-sinY*sinZ + cosX*cosY*cosZ,		sinX*cosZ,		ty,
				 sinX*sinY,							-sinX*cosY,						cosX,		tz
			});
		}

		
		// precondition: act == nom
		// @exception ArgumentException if act != nom 
		private static void CheckArgumentLength(int act, int nom)
		{
			if(act!=nom) throw new ArgumentException("Invalid array length (is " + act + ", has to be " + nom +")");
		}

		
		// Fuzzy equavalents
		private static bool Is0(double m)	{return Math.EqualsEps(m, 0);}
		/// <summary>
		/// These comparisons use the tolerance in Math.EqualsEps, so IsIdentity stays true despite
		/// rounding noise from rotations.
		/// </summary>
		private static bool Is1(double m)	{return Math.EqualsEps(m, 1);}

		
		// Shortcuts to input/output vectors
		public static Point3D operator*(Transform3D a, Point3D b)
		{
			// The input point is copied, so b itself is not changed.
			Point3D r = new Point3D(b);
			a.Mult(r);
			return r;
		}

		// Plain old matrix multiplication
		public static Transform3D operator*(Transform3D a, Transform3D b)
		{
			// a is applied after b: (a*b)*p == a*(b*p). The translation column is a's rotation
			// applied to b's offset, plus a's offset.
			return new Transform3D(new double[] {
				a.m11*b.m11 + a.m12*b.m21 + a.m13*b.m31,	a.m11*b.m12 + a.m12*b.m22 + a.m13*b.m32,	a.m11*b.m13 + a.m12*b.m23 + a.m13*b.m33	,a.m11*b.mx + a.m12*b.my + a.m13*b.mz + a.mx,
				a.m21*b.m11 + a.m22*b.m21 + a.m23*b.m31,	a.m21*b.m12 + a.m22*b.m22 + a.m23*b.m32,	a.m21*b.m13 + a.m22*b.m23 + a.m23*b.m33	,a.m21*b.mx + a.m22*b.my + a.m23*b.mz + a.my,
				a.m31*b.m11 + a.m32*b.m21 + a.m33*b.m31,	a.m31*b.m12 + a.m32*b.m22 + a.m33*b.m32,	a.m31*b.m13 + a.m32*b.m23 + a.m33*b.m33	,a.m31*b.mx + a.m32*b.my + a.m33*b.mz + a.mz
			});
		}


		private double m11, m12, m13, mx;
		private double m21, m22, m23, my;
		private double m31, m32, m33, mz;

		private bool _transp = false;
		

		/** Creates a identity matrix */
		public Transform3D()
		{
			Set((Transform3D)null);
		}

		/** Creates a matrix from a 12-item array.
		* @param elem elements to fill matrix with. It has to have 12 elements. 
		*             Here in the same ordering as matrix indices: M11, M12, M13, Tx, M21, M22, ..., Tz.
		* @exception ArgumentException if the input doesn't have the right length.
		* @see #CreateFromAxes(double[]) */
		public Transform3D(double[] val)
		{
			Set(val);	// assign
		}

		/** Copy constructor. */
		public Transform3D(Transform3D copy) {
			Set(copy);
		}


		/** Returns m in row ROW, column COL.
		* @exception ArgumentException if an invalid index is given (only 1..3 allowed). */
		public double this[int row, int col]
		{
			get
			{
				CheckIndices(row, col);	// may throw ArgumentException
				// Indices are 1-based. Column 3 is reached by default after CheckIndices has
				// rejected any value outside 1..3.
				if(row==1) return (col==1?m11 : (col==2? m12 : m13));
				if(row==2) return (col==1?m21 : (col==2? m22 : m23));
				return          (col==1?m31 : (col==2? m32 : m33));
			}
			set
			{
				CheckIndices(row, col);	// may throw ArgumentException
				if(row==1) {if(col==1) m11=value; else if(col==2)m12=value; else m13=value;}
				else if(row==2) {if(col==1) m21=value; else if(col==2)m22=value; else m23=value;}
				else            {if(col==1) m31=value; else if(col==2)m32=value; else m33=value;}
			} 
		}
		

		/** The offset vector. */
		[Browsable(false)]
		public Point3D Offset
		{
			get
			{
				// The offset is narrowed to float here, so precision is lost. The double accessors
				// XOffset, YOffset and ZOffset keep full precision.
				return new Point3D((float)mx, (float)my, (float)mz);
			}
			set
			{
				mx=value.X; my=value.Y; mz=value.Z;
			}
		}
		
		/** The offset in x-axis. */
		public double XOffset{get{return mx;} set{mx=value;}}
		/** The offset in y-axis. */
		public double YOffset{get{return my;} set{my=value;}}
		/** The offset in z-axis. */
		public double ZOffset{get{return mz;} set{mz=value;}}
		
		/** Determines whether this matrix is an identity matrix, that is a matrix
		* which has no influence when multiplied with another matrix or vector.*/
		public bool IsIdentity {get{return Is1(m11)&&Is0(m12)&&Is0(m13)&&Is0(mx)&&
								Is0(m21)&&Is1(m22)&&Is0(m23)&&Is0(my)&&
								Is0(m31)&&Is0(m32)&&Is1(m33)&&Is0(mz);}}
		
		/** Setting this property replaces the matrix by its inverse, assuming an orthonormal
		* rotation part: the rotation part is transposed and the offset is replaced by the
		* negated, rotated offset. The getter returns the value last set. */
		public bool Transpose {
			get {return _transp;}
			set
			{
				if (value == _transp) return;
				// n is the transpose of the rotation part. The new offset is -(Mᵀ·t). For example,
				// an identity matrix with offset (1,2,3) becomes offset (-1,-2,-3).
				double n11=m11, n12=m21, n13=m31,
						n21=m12, n22=m22, n23=m32,
						n31=m13, n32=m23, n33=m33;
				double n14=n11*mx+n12*my+n13*mz;
				double n24=n21*mx+n22*my+n23*mz;
				double n34=n31*mx+n32*my+n33*mz;
				m11=n11; m12=n12; m13=n13; mx=-n14;
				m21=n21; m22=n22; m23=n23; my=-n24;
				m31=n31; m32=n32; m33=n33; mz=-n34;
				// The inversion runs only when the value changes, so the matrix and the flag stay
				// in step.
				_transp = value;
			}
		}


		/** Sets this matrix to an indentity matrix of to the copy of org.
		* @param org the matrix to be duplicated. If null, an identity matrix is created.*/
		public void Set(Transform3D org) {
			if (org!=null) {
				m11=org.m11; m12=org.m12; m13=org.m13; mx=org.mx;
				m21=org.m21; m22=org.m22; m23=org.m23; my=org.my;
				m31=org.m31; m32=org.m32; m33=org.m33; mz=org.mz;
			}
			else
			{
				m11=1; m12=0; m13=0; mx=0;
				m21=0; m22=1; m23=0; my=0;
				m31=0; m32=0; m33=1; mz=0;
			}
		}
		
		/** Sets this matrix to the values given in the array.
		* @param val elements to fill matrix with. It has to have 12 elements. 
		*             Here in the same ordering as matrix indices: M11, M12, M13, Tx, M21, M22, ..., Tz.
		* @exception ArgumentException if the input doesn't have the right length. */
		public void Set(double[] val)
		{
			CheckArgumentLength(val.Length, 12); // throws exception
			m11=val[ 0];  m12=val[ 1];  m13=val[ 2];  mx=val[ 3];
			m21=val[ 4];  m22=val[ 5];  m23=val[ 6];  my=val[ 7];
			m31=val[ 8];  m32=val[ 9];  m33=val[10];  mz=val[11];
		}
		

		/** Maps a point through this transformation.
		* @param b input/output variable containing the original point to transform and returning the result.
		* @see #operator* */
		public void Mult(Point3D b) {
			double x = m11*b.X + m12*b.Y + m13*b.Z + mx;
			double y = m21*b.X + m22*b.Y + m23*b.Z + my;
			double z = m31*b.X + m32*b.Y + m33*b.Z + mz;
			// The results are narrowed to float because Point3D stores floats.
			b.X = (float)x; b.Y = (float)y; b.Z = (float)z;
		}
		


		// Checks the indices in matrix m for array access.
		// I didn't find a proper inbuild exception for this purpose,
		// so I used this one: not nice but helpful.
		// @exception ArgumentException if an invalid index is given (only 1..3 allowed).
		private void CheckIndices(int row, int col)
		{
			if(row<1 || row>3 || col<1 || col>3) throw new 
				ArgumentException("Index (" + row + ", " + col + ") out of Range (1..3)");
		}

		/** Affects the translational part of this transformation.
		 * Adds offset to the offset part of this matrix.
		 * @param offset the vector containing the values added to the current offset.
		 * @see #Offset */
		public void Translate(Point3D offset)
		{
			mx += offset.X; my += offset.Y; mz += offset.Z;
		}

		/** Affects the translational part of this transformation.
		* Adds offset to the offset part of this matrix.
		* @see #Offset */
		public void Translate(double x, double y, double z)
		{
			mx += x; my += y; mz += z;
		}
		
		/** Scales the diagonal elements of the rotation part of this matrix. */
		public void Scale(Point3D scale)
		{
			// Only the diagonal is multiplied. On a matrix that is already rotated this is not the
			// same as composing with a scale matrix.
			m11*=scale.X; m22*=scale.Y; m33*=scale.Z;
		}

		/** Same as Scale(new Point3D(scaleX, scaleY, scaleZ));*/
		public void Scale(double scaleX, double scaleY, double scaleZ)
		{
			m11*=scaleX; m22*=scaleY; m33*=scaleZ;
		}
	

		/** Roation in degree */
		double _rotX = 0, _rotY = 0 , _rotZ = 0;
		/** X rotation in degree(0..360). 
		 * E.g. 
		 * <pre>
		 * Transform3D m = new Transform3D(); 
		 * m.RotateX = 30;
		 * m.RotateY = 20;
		 * m.RotateZ =-10;
		 * Console.WriteLine("Rotation is " + m.RotateX + ", " + m.RotateY + ", " + m.RotateZ);
		 * Console.WriteLine("Internal rot matrix " + m);
		 * </pre>*/
		public double RotateX 
		{
			get {return _rotX;}
			set 
			{
				// The rotation is applied on top of the current matrix rather than replacing the
				// earlier one. Setting 30 twice gives 60° of actual rotation while the getter
				// reports 30, and the order in which RotateX, RotateY and RotateZ are set affects
				// the result.
				_rotX = Math.NormAngle(value);
				double cos = Math.CosD(_rotX), sin = Math.SinD(_rotX);
				// This mixes columns 2 and 3 (the Y and Z columns). All new values are computed
				// before any is assigned, so none of the inputs is overwritten too early. The
				// offset is unchanged.
				double tm12 = cos*m12+sin*m13;
				double tm13 =-sin*m12+cos*m13;
				double tm22 = cos*m22+sin*m23;
				double tm23 =-sin*m22+cos*m23;
				double tm32 = cos*m32+sin*m33;
				double tm33 =-sin*m32+cos*m33;
				m12 = tm12; m13 = tm13;
				m22 = tm22; m23 = tm23;
				m32 = tm32; m33 = tm33;
			}
		}
		/** Y rotation in degree (0..360). */
		public double RotateY 
		{
			get {return _rotY;}
			set 
			{
				_rotY = Math.NormAngle(value);
				double cos = Math.CosD(_rotY), sin = Math.SinD(_rotY);
				// This mixes columns 1 and 3. Because sin is subtracted from column 1, the
				// rotation sense matches the one RotateX and RotateZ use.
				double tm11 = cos*m11-sin*m13;
				double tm13 = sin*m11+cos*m13;
				double tm21 = cos*m21-sin*m23;
				double tm23 = sin*m21+cos*m23;
				double tm31 = cos*m31-sin*m33;
				double tm33 = sin*m31+cos*m33;
				m11 = tm11; m13 = tm13;
				m21 = tm21; m23 = tm23;
				m31 = tm31; m33 = tm33;
			}
		}
		/** Z rotation in degree (0..360). */
		public double RotateZ 
		{
			get {return _rotZ;}
			set 
			{
				_rotZ = Math.NormAngle(value);
				double cos = Math.CosD(_rotZ), sin = Math.SinD(_rotZ);
				// This mixes columns 1 and 2 in the same way. The translation is not rotated.
				double tm11 = cos*m11+sin*m12;
				double tm12 =-sin*m11+cos*m12;
				double tm21 = cos*m21+sin*m22;
				double tm22 =-sin*m21+cos*m22;
				double tm31 = cos*m31+sin*m32;
				double tm32 =-sin*m31+cos*m32;
				m11 = tm11; m12 = tm12;
				m21 = tm21; m22 = tm22;
				m31 = tm31; m32 = tm32;
			}
		}
		

				
		/** Returns the 12 elements of this matrix, in the same ordering
		* as accepted by the constructor.
		* @see Transform3D(double[]) */
		public double[] ToArray()
		{
			// The order matches Set(double[]), so new Transform3D(m.ToArray()) reproduces m.
			return new double[]{
				m11, m12, m13, mx,
				m21, m22, m23, my,
				m31, m32, m33, mz
			};
		}
		
		/** Returns a string representation of this instance.*/
		public override string  ToString() {
			System.Text.StringBuilder b = new System.Text.StringBuilder(128);
			b.Append("M: "); b.Append(Format(m11, m12, m13));
			b.Append(Format(m21, m22, m23));
			b.Append(Format(m31, m32, m33));
			b.Append("T: "); b.Append(Format(mx, my, mz));
			return b.ToString();
		}

		private static string Format(double m1, double m2, double m3)
		{
			return "[" + Strings.Format(m1)+
			  		" "+ Strings.Format(m2)+
					" "+ Strings.Format(m3)+
					"] ";
		}
		
	}
}
