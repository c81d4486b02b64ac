/*
 * A mutable 3x3 double matrix value type with row-major public fields, used to build and combine
 * rotation and scaling matrices and to apply them to 3D points and vectors. Most operations
 * overwrite this matrix in place; two-argument forms usually copy an argument into this and then
 * call the one-argument form, so argument order matters. The "scale" used by getScale, setScale
 * and the normalize methods is the root-mean-square of the nine elements, sqrt(sum of squares /
 * 3), which is 1 for any rotation matrix. Because it is a struct, methods change only the copy
 * they are called on, and ref parameters let callers pass this matrix itself as an argument.
 */
namespace cytevan.GP
{

	using System;

	/// <summary>
	/// Note that the 3x3 floating point matrix is indexed as :
	/// [ m00 m01 m02 ]
	/// [ m10 m11 m12 ]
	/// [ m20 m21 m22 ]
	/// </summary>

	public struct Matrix3d
	{

	  public double m00;
	  public double m01;
	  public double m02;

	  public double m10;
	  public double m11;
	  public double m12;

	  public double m20;
	  public double m21;
	  public double m22;

	  /// <summary>
	  /// The array is read in row-major order, v[0..2] as row 0, and must hold at least nine
	  /// values; the this() call zeroes every field before set runs.
	  /// </summary>
	  public Matrix3d(double[] v) : this()
	  {
			this.set(v);
	  }

	  public Matrix3d(double m00, double m01, double m02, double m10, double m11, double m12, double m20, double m21, double m22) : this()
	  {
			this.set(m00, m01, m02, m10, m11, m12, m20, m21, m22);
	  }

	  /// <summary>
	  /// Formats a Matrix3d as three bracketed rows of tab separated values, enclosed in brackets
	  /// </summary>
	  /// <returns> string formatted as above </returns>
	  public override System.String ToString()
	  {
			// The identity prints as "[\n [1\t0\t0]\n [0\t1\t0]\n [0\t0\t1] ]"; each number is
			// formatted by StringBuilder.Append(double), so it follows the current culture.
			System.Text.StringBuilder buf = new System.Text.StringBuilder();
			buf.Append("[\n [");
			buf.Append(m00);
			buf.Append("\t");
			buf.Append(m01);
			buf.Append("\t");
			buf.Append(m02);
			buf.Append("]\n [");
			buf.Append(m10);
			buf.Append("\t");
			buf.Append(m11);
			buf.Append("\t");
			buf.Append(m12);
			buf.Append("]\n [");
			buf.Append(m20);
			buf.Append("\t");
			buf.Append(m21);
			buf.Append("\t");
			buf.Append(m22);
			buf.Append("] ]");

			return buf.ToString();
	  }

	  public void setIdentity()
	  {
		  m00 = 1d; m01 = 0d; m02 = 0d;

		  m10 = 0d; m11 = 1d; m12 = 0d;

		  m20 = 0d; m21 = 0d; m22 = 1d;
	  }

	  /// <summary>
	  /// SVD first scales this matrix so its scale s is 1, then every element is multiplied by
	  /// scale.
	  /// </summary>
	  public void setScale(double scale)
	  {
		  // SVD(ref this) divides every element by the RMS scale s in place. For example,
		  // 2*identity has a square sum of 12, so s = sqrt(12/3) = 2; it becomes the identity, and
		  // setScale(5) then yields 5*identity. A zero matrix stays zero.
		  this.SVD(ref this);

		  this.mul(scale);
	  }

	  public void setElement(int row, int column, double value)
	  {
		  // Out-of-range indices never throw: any row other than 0 or 1, including negative ones,
		  // selects row 2, and columns behave the same way, so setElement(5, -1, x) writes m22.
		  switch (row)
		  {
		  case 0:
			  switch (column)
			  {
			  case 0:
				  m00 = value;
				  break;
			  case 1:
				  m01 = value;
				  break;
			  default:
				  m02 = value;
				  break;
			  }
			  break;
		  case 1:
			  switch (column)
			  {
			  case 0:
				  m10 = value;
				  break;
			  case 1:
				  m11 = value;
				  break;
			  default:
				  m12 = value;
				  break;
			  }
			  break;
		  default:
			  switch (column)
			  {
			  case 0:
				  m20 = value;
				  break;
			  case 1:
				  m21 = value;
				  break;
			  default:
				  m22 = value;
				  break;
			  }
			  break;
		  }
	  }

	  public double getElement(int row, int column)
	  {
		  // Indices are clamped the same way as in setElement, so any row or column outside 0 and
		  // 1 reads from index 2.
		  switch (row)
		  {
		  case 0:
			  switch (column)
			  {
			  case 0:
				  return m00;
			  case 1:
				  return m01;
			  default:
				  return m02;
			  }
		  case 1:
			  switch (column)
			  {
			  case 0:
				  return m10;
			  case 1:
				  return m11;
			  default:
				  return m12;
			  }
		  default:
			  switch (column)
			  {
			  case 0:
				  return m20;
			  case 1:
				  return m21;
			  default:
				  return m22;
			  }
		  }
	  }

	  public void setRow(int row, double[] v)
	  {
			// Unlike setElement, a row outside 0..2 leaves the matrix unchanged; v needs at least
			// three elements.
			if (row == 0)
			{
			  m00 = v[0];
			  m01 = v[1];
			  m02 = v[2];
			}
			else if (row == 1)
			{
			  m10 = v[0];
			  m11 = v[1];
			  m12 = v[2];
			}
			else if (row == 2)
			{
			  m20 = v[0];
			  m21 = v[1];
			  m22 = v[2];
			}
	  }

	  public void setRow(int row, double x, double y, double z)
	  {
			if (row == 0)
			{
			  m00 = x;
			  m01 = y;
			  m02 = z;
			}
			else if (row == 1)
			{
			  m10 = x;
			  m11 = y;
			  m12 = z;
			}
			else if (row == 2)
			{
			  m20 = x;
			  m21 = y;
			  m22 = z;
			}
	  }

	  /// <summary>
	  /// Copies the row into the caller's array, which is left untouched when the row is outside
	  /// 0..2.
	  /// </summary>
	  public void getRow(int row, double[] v)
	  {
			if (row == 0)
			{
			  v[0] = m00;
			  v[1] = m01;
			  v[2] = m02;
			}
			else if (row == 1)
			{
			  v[0] = m10;
			  v[1] = m11;
			  v[2] = m12;
			}
			else if (row == 2)
			{
			  v[0] = m20;
			  v[1] = m21;
			  v[2] = m22;
			}
	  }

	  /// <summary>
	  /// Get the contents of this matrix as a quaternion.
	  /// This method will produce garbage if this matrix has
	  /// anything but a purely orthonormal rotation component
	  /// </summary>

	  public void getQuat(ref Quat4d q1)
	  {
		// q1 is passed by ref, so the caller's quaternion is overwritten and then normalized.
		q1.setFromMat(m00, m01, m02, m10, m11, m12, m20, m21, m22);
		q1.normalize();
	  }

	  /// <summary>
	  /// v[0] goes to row 0, v[1] to row 1 and v[2] to row 2 of the chosen column; other column
	  /// values are ignored.
	  /// </summary>
	  public void setColumn(int column, double[] v)
	  {
			if (column == 0)
			{
			  m00 = v[0];
			  m10 = v[1];
			  m20 = v[2];
			}
			else if (column == 1)
			{
			  m01 = v[0];
			  m11 = v[1];
			  m21 = v[2];
			}
			else if (column == 2)
			{
			  m02 = v[0];
			  m12 = v[1];
			  m22 = v[2];
			}
	  }

	  public void setColumn(int column, double x, double y, double z)
	  {
			if (column == 0)
			{
			  m00 = x;
			  m10 = y;
			  m20 = z;
			}
			else if (column == 1)
			{
			  m01 = x;
			  m11 = y;
			  m21 = z;
			}
			else if (column == 2)
			{
			  m02 = x;
			  m12 = y;
			  m22 = z;
			}
	  }

	  public void getColumn(int column, double[] v)
	  {
			if (column == 0)
			{
			  v[0] = m00;
			  v[1] = m10;
			  v[2] = m20;
			}
			else if (column == 1)
			{
			  v[0] = m01;
			  v[1] = m11;
			  v[2] = m21;
			}
			else if (column == 2)
			{
			  v[0] = m02;
			  v[1] = m12;
			  v[2] = m22;
			}
	  }

	  public double getScale()
	  {
			// Returns the RMS scale without changing the matrix. For the identity the square sum
			// is 3, so the result is sqrt(3/3) = 1.
			return SVD();
	  }

	  public void add(ref Matrix3d m1)
	  {
			m00 = m1.m00 + m00;
			m01 = m1.m01 + m01;
			m02 = m1.m02 + m02;

			m10 = m1.m10 + m10;
			m11 = m1.m11 + m11;
			m12 = m1.m12 + m12;

			m20 = m1.m20 + m20;
			m21 = m1.m21 + m21;
			m22 = m1.m22 + m22;
	  }

	  /// <summary>
	  /// All nine sums are evaluated before set writes anything, so this may also be passed as m1
	  /// or m2.
	  /// </summary>
	  public void add(ref Matrix3d m1, ref Matrix3d m2)
	  {
			set(m1.m00 + m2.m00, m1.m01 + m2.m01, m1.m02 + m2.m02, m1.m10 + m2.m10, m1.m11 + m2.m11, m1.m12 + m2.m12, m1.m20 + m2.m20, m1.m21 + m2.m21, m1.m22 + m2.m22);
	  }

	  /// <summary>
	  /// The scalar is added to all nine elements, not only to the diagonal.
	  /// </summary>
	  public void add(double scalar, ref Matrix3d m1)
	  {
			this.set(ref m1);
			this.add(scalar);
	  }

	  /// <summary>
	  /// Adding 1 to the identity gives 2 on the diagonal and 1 everywhere else.
	  /// </summary>
	  public void add(double scalar)
	  {

			m00 = m00 + scalar;
			m01 = m01 + scalar;
			m02 = m02 + scalar;

			m10 = m10 + scalar;
			m11 = m11 + scalar;
			m12 = m12 + scalar;

			m20 = m20 + scalar;
			m21 = m21 + scalar;
			m22 = m22 + scalar;
	  }

	  public void sub(ref Matrix3d m1)
	  {
			m00 = m00 - m1.m00;
			m01 = m01 - m1.m01;
			m02 = m02 - m1.m02;

			m10 = m10 - m1.m10;
			m11 = m11 - m1.m11;
			m12 = m12 - m1.m12;

			m20 = m20 - m1.m20;
			m21 = m21 - m1.m21;
			m22 = m22 - m1.m22;
	  }

	  /// <summary>
	  /// Computes m1 - m2 in that order; swapping the arguments negates the result.
	  /// </summary>
	  public void sub(ref Matrix3d m1, ref Matrix3d m2)
	  {
			set(m1.m00 - m2.m00, m1.m01 - m2.m01, m1.m02 - m2.m02, m1.m10 - m2.m10, m1.m11 - m2.m11, m1.m12 - m2.m12, m1.m20 - m2.m20, m1.m21 - m2.m21, m1.m22 - m2.m22);
	  }

	  public void transpose(ref Matrix3d m1)
	  {
			set(ref m1);
			this.transpose();
	  }

	  public void transpose()
	  {
			double temp;

			// Swaps the three off-diagonal pairs; the diagonal stays in place.
			temp = this.m01;
			this.m01 = this.m10;
			this.m10 = temp;

			temp = this.m02;
			this.m02 = this.m20;
			this.m20 = temp;

			temp = this.m12;
			this.m12 = this.m21;
			this.m21 = temp;
	  }

	  public void setFromQuat(double x, double y, double z, double w)
	  {
			double norm, s, xs, ys, zs, wx, wy, wz, xx, xy, xz, yy, yz, zz;

			// Dividing by the squared norm lets a non-unit quaternion still produce a rotation.
			// The zero quaternion gives s = 0, and the result is the identity.
			norm = (x * x) + (y * y) + (z * z) + (w * w);

			if (norm > 0d)
			{
			  s = 2d / norm;
			}
			else
			{
			  s = 0d;
			}

			xs = x * s;
			ys = y * s;
			zs = z * s;
			wx = w * xs;
			wy = w * ys;
			wz = w * zs;
			xx = x * xs;
			xy = x * ys;
			xz = x * zs;
			yy = y * ys;
			yz = y * zs;
			zz = z * zs;

			// For (x, y, z, w) = (0, 0, 0, 1), every product is 0 and the identity results. For
			// (0, 0, 1, 0), zz = 2, so m00 = m11 = -1 and m22 = 1, a half turn about z.
			m00 = 1d - (yy + zz);
			m01 = xy - wz;
			m02 = xz + wy;

			m10 = xy + wz;
			m11 = 1d - (xx + zz);
			m12 = yz - wx;

			m20 = xz - wy;
			m21 = yz + wx;
			m22 = 1d - (xx + yy);
	  }

	  /// <summary>
	  /// The quaternion components are read from the point's x, y, z and w fields.
	  /// </summary>
	  public void setFromQuat(ref Point4d q1)
	  {
			setFromQuat(q1.x, q1.y, q1.z, q1.w);
	  }

	  public void set(double _m00, double _m01, double _m02, double _m10, double _m11, double _m12, double _m20, double _m21, double _m22)
	  {
			this.m00 = _m00;
			this.m01 = _m01;
			this.m02 = _m02;
			this.m10 = _m10;
			this.m11 = _m11;
			this.m12 = _m12;
			this.m20 = _m20;
			this.m21 = _m21;
			this.m22 = _m22;
	  }

	  /// <summary>
	  /// Builds a uniform scaling matrix with the scale on the diagonal.
	  /// </summary>
	  public void set(double scale)
	  {
			this.m00 = scale;
			this.m01 = 0d;
			this.m02 = 0d;
			this.m10 = 0d;
			this.m11 = scale;
			this.m12 = 0d;
			this.m20 = 0d;
			this.m21 = 0d;
			this.m22 = scale;
	  }

	  /// <summary>
	  /// Reads nine values in row-major order; a shorter array throws before the later fields are
	  /// written.
	  /// </summary>
	  public void set(double[] m)
	  {
			m00 = m[0];
			m01 = m[1];
			m02 = m[2];
			m10 = m[3];
			m11 = m[4];
			m12 = m[5];
			m20 = m[6];
			m21 = m[7];
			m22 = m[8];
	  }

	  /// <summary>
	  /// Sets this matrix to be the same as m1 </summary>

	  public void set(ref Matrix3d m1)
	  {
			this.m00 = m1.m00;
			this.m01 = m1.m01;
			this.m02 = m1.m02;

			this.m10 = m1.m10;
			this.m11 = m1.m11;
			this.m12 = m1.m12;

			this.m20 = m1.m20;
			this.m21 = m1.m21;
			this.m22 = m1.m22;
	  }

	  public void invert()
	  {
			// An exact determinant of zero leaves the matrix unchanged and reports nothing to the
			// caller.
			double det = determinant();

			if (det != 0)
			{
			  // These locals shadow the fields, so each cofactor below reads the values held
			  // before set overwrites them.
			  double m11, m00, m10, m01, m20, m21, m02, m12, m22;

			  m11 = this.m11;
			  m00 = this.m00;
			  m10 = this.m10;
			  m01 = this.m01;
			  m20 = this.m20;
			  m21 = this.m21;
			  m02 = this.m02;
			  m12 = this.m12;
			  m22 = this.m22;

			  set(m22 * m11 - m12 * m21, m02 * m21 - m22 * m01, m12 * m01 - m02 * m11, m12 * m20 - m22 * m10, m22 * m00 - m02 * m20, m02 * m10 - m12 * m00, m21 * m10 - m20 * m11, m20 * m01 - m21 * m00, m00 * m11 - m01 * m10);

			  mul(1d / det);
			}
	  }

	  public void invert(ref Matrix3d m1)
	  {
			this.set(ref m1);
			this.invert();
	  }

	  public double determinant()
	  {
			// This is cofactor expansion along row 0.
			return m00 * (m11 * m22 - m21 * m12) - m01 * (m10 * m22 - m20 * m12) + m02 * (m10 * m21 - m20 * m11);
	  }

	  /// <summary>
	  /// The angle is in radians. With pi/2, column 1 becomes (0, 0, 1), so the y axis is carried
	  /// onto z.
	  /// </summary>
	  public void rotX(double angle)
	  {
			double sinAngle, cosAngle;

			cosAngle = System.Math.Cos(angle);
			sinAngle = System.Math.Sin(angle);

			m00 = 1d;
			m01 = 0d;
			m02 = 0d;

			m10 = 0d;
			m11 = cosAngle;
			m12 = -sinAngle;

			m20 = 0d;
			m21 = sinAngle;
			m22 = cosAngle;
	  }

	  /// <summary>
	  /// With pi/2, column 2 becomes (1, 0, 0), so the z axis is carried onto x.
	  /// </summary>
	  public void rotY(double angle)
	  {
			double sinAngle, cosAngle;

			cosAngle = System.Math.Cos(angle);
			sinAngle = System.Math.Sin(angle);

			m00 = cosAngle;
			m01 = 0d;
			m02 = sinAngle;

			m10 = 0d;
			m11 = 1d;
			m12 = 0d;

			m20 = -sinAngle;
			m21 = 0d;
			m22 = cosAngle;
	  }

	  /// <summary>
	  /// With pi/2, column 0 becomes (0, 1, 0), so the x axis is carried onto y.
	  /// </summary>
	  public void rotZ(double angle)
	  {
			double sinAngle, cosAngle;

			cosAngle = System.Math.Cos(angle);
			sinAngle = System.Math.Sin(angle);

			m00 = cosAngle;
			m01 = -sinAngle;
			m02 = 0d;

			m10 = sinAngle;
			m11 = cosAngle;
			m12 = 0d;

			m20 = 0d;
			m21 = 0d;
			m22 = 1d;
	  }

	  /// <summary>
	  /// Sets this = m1 * m2. All nine sums are evaluated before set, which is why mul(ref this,
	  /// ref m1) is valid.
	  /// </summary>
	  public void mul(ref Matrix3d m1, ref Matrix3d m2)
	  {
			set(m1.m00 * m2.m00 + m1.m01 * m2.m10 + m1.m02 * m2.m20, m1.m00 * m2.m01 + m1.m01 * m2.m11 + m1.m02 * m2.m21, m1.m00 * m2.m02 + m1.m01 * m2.m12 + m1.m02 * m2.m22, m1.m10 * m2.m00 + m1.m11 * m2.m10 + m1.m12 * m2.m20, m1.m10 * m2.m01 + m1.m11 * m2.m11 + m1.m12 * m2.m21, m1.m10 * m2.m02 + m1.m11 * m2.m12 + m1.m12 * m2.m22, m1.m20 * m2.m00 + m1.m21 * m2.m10 + m1.m22 * m2.m20, m1.m20 * m2.m01 + m1.m21 * m2.m11 + m1.m22 * m2.m21, m1.m20 * m2.m02 + m1.m21 * m2.m12 + m1.m22 * m2.m22);
	  }

	  /// <summary>
	  /// Multiplies on the right: this = this * m1.
	  /// </summary>
	  public void mul(ref Matrix3d m1)
	  {
			this.mul(ref this, ref m1);
	  }

	  public void mul(double scalar, ref Matrix3d m1)
	  {
			this.set(ref m1);
			this.mul(scalar);
	  }

	  public void mul(double scalar)
	  {
			m00 = m00 * scalar;
			m01 = m01 * scalar;
			m02 = m02 * scalar;

			m10 = m10 * scalar;
			m11 = m11 * scalar;
			m12 = m12 * scalar;

			m20 = m20 * scalar;
			m21 = m21 * scalar;
			m22 = m22 * scalar;
	  }

	  /// <summary>
	  /// The product is divided by its own RMS scale, so the result has scale 1.
	  /// </summary>
	  public void mulNormalize(ref Matrix3d m1, ref Matrix3d m2)
	  {
			this.mul(ref m1, ref m2);
			SVD(ref this);
	  }

	  public void mulNormalize(ref Matrix3d m1)
	  {
			this.mul(ref this, ref m1);
			SVD(ref this);
	  }

	  /// <summary>
	  /// Uses (m2 * m1)^T = m1^T * m2^T to reuse the plain product.
	  /// </summary>
	  public void mulTransposeBoth(ref Matrix3d m1, ref Matrix3d m2)
	  {
			this.mul(ref m2, ref m1);
			this.transpose();
	  }

	  /// <summary>
	  /// Sets this = m1 * m2^T: element (i, j) is row i of m1 dotted with row j of m2.
	  /// </summary>
	  public void mulTransposeRight(ref Matrix3d m1, ref Matrix3d m2)
	  {
			this.set(m1.m00 * m2.m00 + m1.m01 * m2.m01 + m1.m02 * m2.m02, m1.m00 * m2.m10 + m1.m01 * m2.m11 + m1.m02 * m2.m12, m1.m00 * m2.m20 + m1.m01 * m2.m21 + m1.m02 * m2.m22, m1.m10 * m2.m00 + m1.m11 * m2.m01 + m1.m12 * m2.m02, m1.m10 * m2.m10 + m1.m11 * m2.m11 + m1.m12 * m2.m12, m1.m10 * m2.m20 + m1.m11 * m2.m21 + m1.m12 * m2.m22, m1.m20 * m2.m00 + m1.m21 * m2.m01 + m1.m22 * m2.m02, m1.m20 * m2.m10 + m1.m21 * m2.m11 + m1.m22 * m2.m12, m1.m20 * m2.m20 + m1.m21 * m2.m21 + m1.m22 * m2.m22);
	  }

	  /// <summary>
	  /// Sets this = m1^T * m2: element (i, j) is column i of m1 dotted with column j of m2.
	  /// </summary>
	  public void mulTransposeLeft(ref Matrix3d m1, ref Matrix3d m2)
	  {
			this.set(m1.m00 * m2.m00 + m1.m10 * m2.m10 + m1.m20 * m2.m20, m1.m00 * m2.m01 + m1.m10 * m2.m11 + m1.m20 * m2.m21, m1.m00 * m2.m02 + m1.m10 * m2.m12 + m1.m20 * m2.m22, m1.m01 * m2.m00 + m1.m11 * m2.m10 + m1.m21 * m2.m20, m1.m01 * m2.m01 + m1.m11 * m2.m11 + m1.m21 * m2.m21, m1.m01 * m2.m02 + m1.m11 * m2.m12 + m1.m21 * m2.m22, m1.m02 * m2.m00 + m1.m12 * m2.m10 + m1.m22 * m2.m20, m1.m02 * m2.m01 + m1.m12 * m2.m11 + m1.m22 * m2.m21, m1.m02 * m2.m02 + m1.m12 * m2.m12 + m1.m22 * m2.m22);
	  }

	  public void normalize(ref Matrix3d m1)
	  {
			this.set(ref m1);
			SVD(ref this);
	  }

	  public void normalize()
	  {
			SVD(ref this);
	  }

	  public void normalizeCP(ref Matrix3d m1)
	  {
			this.set(ref m1);
			this.normalizeCP();
	  }

	  /// <summary>
	  /// Dividing by the cube root of |det| makes the determinant +1 or -1. For 2*identity, det = 8
	  /// and the factor is 8^(-1/3) = 0.5. A singular matrix gives Pow(0, -1/3) = infinity, so
	  /// nonzero elements become infinite and zero elements become NaN.
	  /// </summary>
	  public void normalizeCP()
	  {
			double mag = System.Math.Abs(this.determinant());

			mul(System.Math.Pow(mag, -1d / 3d));
	  }

	  /// <summary>
	  /// Comparison is exact, so a matrix holding NaN never equals itself.
	  /// </summary>
	  public bool Equals(ref Matrix3d m1)
	  {
			return ((m00 == m1.m00) && (m01 == m1.m01) && (m02 == m1.m02) && (m10 == m1.m10) && (m11 == m1.m11) && (m12 == m1.m12) && (m20 == m1.m20) && (m21 == m1.m21) && (m22 == m1.m22));
	  }

	  /// <summary>
	  /// Passes only when every element differs by at most epsilon, which is a maximum-norm test;
	  /// NaN always fails.
	  /// </summary>
	  public bool epsilonEquals(ref Matrix3d m1, double epsilon)
	  {
			return ((System.Math.Abs(m00 - m1.m00) <= epsilon) && (System.Math.Abs(m01 - m1.m01) <= epsilon) && (System.Math.Abs(m02 - m1.m02) <= epsilon) && (System.Math.Abs(m10 - m1.m10) <= epsilon) && (System.Math.Abs(m11 - m1.m11) <= epsilon) && (System.Math.Abs(m12 - m1.m12) <= epsilon) && (System.Math.Abs(m20 - m1.m20) <= epsilon) && (System.Math.Abs(m21 - m1.m21) <= epsilon) && (System.Math.Abs(m22 - m1.m22) <= epsilon));
	  }

	  public override int GetHashCode()
	  {
			// The element hashes are combined with XOR, so a matrix and its transpose hash to the
			// same value.
			int hashcode = m00.GetHashCode();
			hashcode ^= m01.GetHashCode();
			hashcode ^= m02.GetHashCode();

			hashcode ^= m10.GetHashCode();
			hashcode ^= m11.GetHashCode();
			hashcode ^= m12.GetHashCode();

			hashcode ^= m20.GetHashCode();
			hashcode ^= m21.GetHashCode();
			hashcode ^= m22.GetHashCode();

			return hashcode;
	  }

	  public void setZero()
	  {
			m00 = 0d;
			m01 = 0d;
			m02 = 0d;

			m10 = 0d;
			m11 = 0d;
			m12 = 0d;

			m20 = 0d;
			m21 = 0d;
			m22 = 0d;
	  }

	  public void negate(ref Matrix3d m1)
	  {
			this.set(ref m1);
			this.negate();
	  }

	  public void negate()
	  {
			m00 = -m00;
			m01 = -m01;
			m02 = -m02;

			m10 = -m10;
			m11 = -m11;
			m12 = -m12;

			m20 = -m20;
			m21 = -m21;
			m22 = -m22;
	  }

	  /// <summary>
	  /// Computes M times the column vector t. The inputs are copied to locals first, so result may
	  /// be the same variable as t.
	  /// </summary>
	  public void transform(ref Point3d t, out Point3d result)
	  {
			double x, y, z;

			x = t.x;
			y = t.y;
			z = t.z;
			result.x = m00 * x + m01 * y + m02 * z;
			result.y = m10 * x + m11 * y + m12 * z;
			result.z = m20 * x + m21 * y + m22 * z;
	  }

	  public void transform(ref Vector3d t, out Vector3d result)
	  {
			double x, y, z;

			x = t.x;
			y = t.y;
			z = t.z;
			result.x = m00 * x + m01 * y + m02 * z;
			result.y = m10 * x + m11 * y + m12 * z;
			result.z = m20 * x + m21 * y + m22 * z;
	  }

	  public void transform(ref Vector3d t)
	  {
			// Passing the same variable as both input and output relies on that local copy.
			transform(ref t, out t);
	  }

	  public double SVD(ref Matrix3d rot)
	  {
			double s, n1, n2, n3;

			// The elements are read column by column, which does not change the sum of squares.
			n1 = m00;
			n2 = m10;
			n3 = m20;
			double n4 = m01;
			double n5 = m11;
			double n6 = m21;
			double n7 = m02;
			double n8 = m12;
			double n9 = m22;

			s = System.Math.Sqrt((n1 * n1 + n2 * n2 + n3 * n3 + n4 * n4 + n5 * n5 + n6 * n6 + n7 * n7 + n8 * n8 + n9 * n9) / 3d);

			double t;
			// A zero matrix yields t = 0, so rot becomes zero rather than dividing by zero.
			if (s == 0d)
			{
				t = 0d;
			}
			else
			{
				t = 1d / s;
			}

			// When rot already equals this, including when this itself is passed as rot, the copy
			// is skipped and only the scaling is applied.
			if (!Equals(ref rot))
				rot.set(ref this);
			rot.mul(t);

			return s;
	  }

	  /// <summary>
	  /// Returns the same RMS value as SVD(ref rot) without writing anything.
	  /// </summary>
	  public double SVD()
	  {
			double n1, n2, n3;

			n1 = m00;
			n2 = m10;
			n3 = m20;
			double n4 = m01;
			double n5 = m11;
			double n6 = m21;
			double n7 = m02;
			double n8 = m12;
			double n9 = m22;

			return System.Math.Sqrt((n1 * n1 + n2 * n2 + n3 * n3 + n4 * n4 + n5 * n5 + n6 * n6 + n7 * n7 + n8 * n8 + n9 * n9) / 3d);
	  }

	  public void setFromAxisAngle(double x, double y, double z, double angle)
	  {
			double c, s, t, d;

			// The axis is normalized first. A zero axis gives d = infinity, and every element
			// becomes NaN.
			d = 1d / System.Math.Sqrt(x * x + y * y + z * z);
			x *= d;
			y *= d;
			z *= d;

			s = System.Math.Sin(angle);
			c = System.Math.Cos(angle);
			t = 1d - c;

			// For axis (0, 0, 2) and angle pi/2: z = 1, c = 0, s = 1 and t = 1, so m00 = m11 = 0,
			// m22 = 1, m01 = -1 and m10 = 1, which equals rotZ(pi/2).
			m00 = x * x * t + c;
			m11 = y * y * t + c;
			m22 = z * z * t + c;

			double symmetric = x * y * t;
			double skew = z * s;
			m01 = symmetric - skew;
			m10 = symmetric + skew;
			symmetric = x * z * t;
			skew = y * s;
			m02 = symmetric + skew;
			m20 = symmetric - skew;
			symmetric = y * z * t;
			skew = x * s;
			m12 = symmetric - skew;
			m21 = symmetric + skew;
	  }

	  public void setEulers(double h, double p, double r)
	  {
			double ch = System.Math.Cos(h);
			double cp = System.Math.Cos(p);
			double cr = System.Math.Cos(r);
			double sh = System.Math.Sin(h);
			double sp = System.Math.Sin(p);
			double sr = System.Math.Sin(r);

			// The result equals rotZ(h) * rotY(p) * rotX(r) as built by this struct, with angles
			// in radians.
			m00 = cp * ch;
			double spch = sp * ch;
			m01 = spch * sr - cr * sh;
			m02 = spch * cr + sr * sh;
			m10 = cp * sh;
			double spsh = sp * sh;
			m11 = spsh * sr + cr * ch;
			m12 = spsh * cr - sr * ch;
			m20 = -sp;
			m21 = sr * cp;
			m22 = cr * cp;



	  }

	  /// <summary>
	  /// Only indices 0 to 2 are read; the array needs at least three elements.
	  /// </summary>
	  public void setEulers(double[] hpr)
	  {
			//Lets have h in the array hpr[0],
			//p in the array hpr[1] and
			//r in the array hpr[2]
			setEulers(hpr[0], hpr[1], hpr[2]);
	  }

	  /// <summary>
	/// Reads heading, pitch and roll, in the order setEulers takes them, back into hpr.
	/// </summary>
	/// <param name="hpr"> - should be length 3 </param>
	public void getEulers(double[] hpr)
	{
		// setEulers stores -sin(pitch) in m20.
		double sinPitch = -m20;
		// cosPitch is recovered from sin(pitch) = -m20; it is never negative, so pitch stays
		// within -pi/2 to pi/2.
		double cosPitch = System.Math.Sqrt(1.0 - (sinPitch * sinPitch));


		double fRollX;
		double fRollY;
		double fYawX;
		double fYawY;

		// Near a pitch of ±pi/2, heading and roll cannot be separated. Heading is then taken as 0,
		// and roll comes from m11 = cos r and -m12 = sin r. If m20 slightly exceeds ±1, the square
		// root is NaN, the test fails, and this branch is used.
		if (cosPitch > 0.001)
		{
			fRollX = m22;
			fRollY = m21;
			fYawX = m00;
			fYawY = m10;
		}
		else
		{
			// With cosPitch set to 0, Atan2 returns exactly ±pi/2 for pitch.
			cosPitch = 0.0;
			fYawX = 1.0;
			fYawY = 0.0;
			fRollX = m11;
			fRollY = -m12;
		}

		// Heading and roll come out in -pi..pi. Outside this branch, m10/m00 and m21/m22 each
		// share the positive factor cos p, so setEulers(0.3, 0.2, 0.1) reads back as the same
		// three angles.
		hpr[0] = System.Math.Atan2(fYawY, fYawX);
		hpr[1] = System.Math.Atan2(sinPitch, cosPitch);
		hpr[2] = System.Math.Atan2(fRollY, fRollX);
	}

	  public void setEulersInv(double h, double p, double r)
	  {
			double ch = System.Math.Cos(h);
			double cp = System.Math.Cos(p);
			double cr = System.Math.Cos(r);
			double sh = System.Math.Sin(h);
			double sp = System.Math.Sin(p);
			double sr = System.Math.Sin(r);

			// The result is the transpose of the setEulers matrix for the same angles, which for a
			// rotation is its inverse.
			m00 = cp * ch;
			m01 = cp * sh;
			m02 = -sp;
			double srsp = sr * sp;
			m10 = srsp * ch - cr * sh;
			m11 = srsp * sh + cr * ch;
			m12 = sr * cp;
			double crsp = cr * sp;
			m20 = crsp * ch + sr * sh;
			m21 = crsp * sh - sr * ch;
			m22 = cr * cp;
	  }
	}
}
