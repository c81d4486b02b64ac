/*
 * Holds a single-precision 3D vector with the tuple operations of the point types, plus length,
 * dot, cross, normalization and angle. Intermediate products are widened to double and rounded to
 * float once. length and normalize pass lengthSquared through Module1.sqrtf, and angle combines an
 * inline cross product with dot before calling Module1.atan2f. The static invalid value again
 * marks x = float.MaxValue for isValid.
 */
namespace cytevan.GP
{
	using System;
	using System.Text;
	
	public struct Vector3f
	{
		public static Vector3f invalid;
		
		public float x;
		public float y;
		public float z;
		
		public bool isValid()
		{
			return x < float.MaxValue;
		}
		
		public Vector3f(float[] t)
		{
			x = t[0];
			y = t[1];
			z = t[2];
		}
		
		public Vector3f(float _x, float _y, float _z)
		{
			x = _x;
			y = _y;
			z = _z;
		}
		
		/// <summary>
		/// Resets z to 0; set2 leaves it unchanged.
		/// </summary>
		public void set(ref Vector2f tuple2f)
		{
			x = tuple2f.x;
			y = tuple2f.y;
			z = 0.0f;
		}
		
		public void set(ref Vector3f t1)
		{
			x = t1.x;
			y = t1.y;
			z = t1.z;
		}
		
		public void set(float[] t)
		{
			x = t[0];
			y = t[1];
			z = t[2];
		}
		
		public void set(float _x, float _y, float _z)
		{
			x = _x;
			y = _y;
			z = _z;
		}
		
		public void set2(ref Vector2f tuple2f)
		{
			x = tuple2f.x;
			y = tuple2f.y;
		}
		
		public void get(ref Vector3f t)
		{
			t.x = x;
			t.y = y;
			t.z = z;
		}
		
		public void get(float[] t)
		{
			t[0] = x;
			t[1] = y;
			t[2] = z;
		}
		
		public void add(float dx, float dy, float dz)
		{
			x = x + dx;
			y = y + dy;
			z = z + dz;
		}
		
		public void add(ref Vector3f t1)
		{
			x = t1.x + x;
			y = t1.y + y;
			z = t1.z + z;
		}
		
		public void add(ref Vector3f t1, ref Vector3f t2)
		{
			x = t1.x + t2.x;
			y = t1.y + t2.y;
			z = t1.z + t2.z;
		}
		
		public void sub(float dx, float dy, float dz)
		{
			x = x - dx;
			y = y - dy;
			z = z - dz;
		}
		
		public void sub(ref Vector3f t1)
		{
			x = x - t1.x;
			y = y - t1.y;
			z = z - t1.z;
		}
		
		public void sub(ref Vector3f t1, ref Vector3f t2)
		{
			x = t1.x - t2.x;
			y = t1.y - t2.y;
			z = t1.z - t2.z;
		}
		
		public void negate()
		{
			x = -x;
			y = -y;
			z = -z;
		}
		
		public void negate(ref Vector3f t1)
		{
			x = -t1.x;
			y = -t1.y;
			z = -t1.z;
		}
		
		public void scale(float s)
		{
			x = x * s;
			y = y * s;
			z = z * s;
		}
		
		public void scale(ref Vector3f t1, float s)
		{
			x = t1.x * s;
			y = t1.y * s;
			z = t1.z * s;
		}
		
		/// <summary>
		/// Gives the same result as scale(ref Vector3f, float); only the argument order differs.
		/// </summary>
		public void scale(float s, ref Vector3f t1)
		{
			x = t1.x * s;
			y = t1.y * s;
			z = t1.z * s;
		}
		
		/// <summary>
		/// Computes this*s + t1, keeping the product in double until the final cast.
		/// </summary>
		public void scaleAdd(float s, ref Vector3f t1)
		{
			x = (float)((double)x * s + t1.x);
			y = (float)((double)y * s + t1.y);
			z = (float)((double)z * s + t1.z);
		}
		
		public void scaleAdd(float s, ref Vector3f t1, ref Vector3f t2)
		{
			x = (float)((double)t1.x * s + t2.x);
			y = (float)((double)t1.y * s + t2.y);
			z = (float)((double)t1.z * s + t2.z);
		}
		
		public override int GetHashCode()
		{
			return z.GetHashCode() ^ y.GetHashCode() ^ x.GetHashCode();
		}
		
		public bool Equals(ref Vector3f t1)
		{
			return x == t1.x && y == t1.y && z == t1.z;
		}
		
		/// <summary>
		/// Per axis and inclusive, like the point types.
		/// </summary>
		public bool epsilonEquals(ref Vector3f t1, float epsilon)
		{
			return Math.Abs((float)(t1.x - x)) <= epsilon && Math.Abs((float)(t1.y - y)) <= epsilon && Math.Abs((float)(t1.z - z)) <= epsilon;
		}
		
		public override string ToString()
		{
			StringBuilder stringbuilder = new StringBuilder();
			stringbuilder.Append("(");
			stringbuilder.Append(x);
			stringbuilder.Append(", ");
			stringbuilder.Append(y);
			stringbuilder.Append(", ");
			stringbuilder.Append(z);
			stringbuilder.Append(")");
			return stringbuilder.ToString();
		}
		
		public void clamp(float min, float max)
		{
			clampMin(min);
			clampMax(max);
		}
		
		/// <summary>
		/// Clamps a copy of t. With min above max, every component becomes max.
		/// </summary>
		public void clamp(float min, float max, ref Vector3f t)
		{
			set(ref t);
			clampMin(min);
			clampMax(max);
		}
		
		public void clampMin(float min)
		{
			if (x < min)
			{
				x = min;
			}
			if (y < min)
			{
				y = min;
			}
			if (z < min)
			{
				z = min;
			}
		}
		
		public void clampMin(float min, ref Vector3f t)
		{
			set(ref t);
			clampMin(min);
		}
		
		public void clampMax(float max)
		{
			if (x > max)
			{
				x = max;
			}
			if (y > max)
			{
				y = max;
			}
			if (z > max)
			{
				z = max;
			}
		}
		
		public void clampMax(float max, ref Vector3f t)
		{
			set(ref t);
			clampMax(max);
		}
		
		public void absolute()
		{
			float t = x;
			if (t < 0.0f)
			{
				x = -t;
			}
			t = y;
			if (t < 0.0f)
			{
				y = -t;
			}
			t = z;
			if (t < 0.0f)
			{
				z = -t;
			}
		}
		
		public void absolute(ref Vector3f t)
		{
			set(ref t);
			absolute();
		}
		
		public void interpolate(ref Vector3f t1, float alpha)
		{
			float d = x;
			x = (float)(((double)t1.x - d) * alpha + d);
			d = y;
			y = (float)(((double)t1.y - d) * alpha + d);
			d = z;
			z = (float)(((double)t1.z - d) * alpha + d);
		}
		
		/// <summary>
		/// alpha 0 gives t1 and alpha 1 gives t2. For t1.x 1, t2.x 3 and alpha 0.5, the result x is
		/// 2.
		/// </summary>
		public void interpolate(ref Vector3f t1, ref Vector3f t2, float alpha)
		{
			float d = t1.x;
			x = (float)(((double)t2.x - d) * alpha + d);
			d = t1.y;
			y = (float)(((double)t2.y - d) * alpha + d);
			d = t1.z;
			z = (float)(((double)t2.z - d) * alpha + d);
		}
		
		/// <summary>
		/// Squares and sums in double and rounds once: (3,4,0) gives 25.
		/// </summary>
		public float lengthSquared()
		{
			double d = x;
			double d1 = y;
			double d2 = z;
			return (float)(d * d + d1 * d1 + d2 * d2);
		}
		
		public float length()
		{
			return Module1.sqrtf(lengthSquared());
		}
		
		/// <summary>
		/// Every input component is read into a local before x is written. The result is therefore
		/// v1 × v2 even when this same variable is passed as v1 or v2. Example: (1,0,0) × (0,1,0)
		/// gives (0,0,1).
		/// </summary>
		public void cross(ref Vector3f v1, ref Vector3f v2)
		{
			float ax = v1.x;
			float by = v2.y;
			float ay = v1.y;
			float bx = v2.x;
			float crossZ = (float)((double)by * ax - (double)bx * ay);
			float az = v1.z;
			float bz = v2.z;
			float crossY = (float)((double)az * bx - (double)bz * ax);
			x = (float)((double)bz * ay - (double)az * by);
			y = crossY;
			z = crossZ;
		}
		
		public double dot(ref Vector3d v1)
		{
			return y * v1.y + x * v1.x + z * v1.z;
		}
		
		public float dot(ref Vector3f v1)
		{
			return (float)((double)v1.y * y + (double)v1.x * x + (double)v1.z * z);
		}
		
		/// <summary>
		/// The divisor is floored at 1E-35, so a zero vector is divided by 1E-35 and stays zero
		/// instead of becoming NaN. The return value is the divisor actually used: the
		/// Module1.sqrtf result, or 1E-35 when that result is not above it.
		/// </summary>
		public float normalize()
		{
			float divisor = Module1.sqrtf(lengthSquared());
			divisor = (float)(divisor > 1E-35 ? divisor : 1E-35);
			x = (float)(x / divisor);
			y = (float)(y / divisor);
			z = (float)(z / divisor);
			return divisor;
		}
		
		/// <summary>
		/// Normalizes a copy of v1 into this; v1 is read only through set.
		/// </summary>
		public float normalize(ref Vector3f v1)
		{
			set(ref v1);
			return normalize();
		}
		
		/// <summary>
		/// Computes this × v1 inline instead of calling cross. It then passes the cross product's
		/// length and the dot product to Module1.atan2f and returns the absolute value. For (1,0,0)
		/// and (0,1,0), cz is 1, the other cross components are 0, and the dot product is 0.
		/// </summary>
		public float angle(ref Vector3f v1)
		{
			float vz = v1.z;
			float ty = y;
			float vy = v1.y;
			float tz = z;
			float cx = (float)((double)ty * vz - (double)tz * vy);
			float vx = v1.x;
			float tx = x;
			float cy = (float)((double)vx * tz - (double)tx * vz);
			float cz = (float)((double)tx * vy - (double)vx * ty);
			double czWide = cz;
			double cxWide = cx;
			double cyWide = cy;
			float crossLength = Module1.sqrtf((float)(cxWide * cxWide + cyWide * cyWide + czWide * czWide));
			float dotValue = dot(ref v1);
			return Math.Abs(Module1.atan2f(crossLength, dotValue));
		}
		/// <summary>
		/// Fills invalid before the type is first used.
		/// </summary>
		static Vector3f() 
		{
			invalid.x = float.MaxValue;
			invalid.y = 0.0f;
			invalid.z = 0.0f;
		}
	}
}
