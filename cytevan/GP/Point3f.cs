/*
 * Holds a single-precision 3D point with the same operations as the double type, plus copies from
 * Point2f and Vector3f. Combined scale-and-add, interpolation and squared distance are computed in
 * double and rounded back to float once per component. As with the double type, the static invalid
 * value marks a point by x = float.MaxValue, and isValid tests only that field.
 */
namespace cytevan.GP
{
	using System;
	using System.Text;
	
	public struct Point3f
	{
		public static Point3f invalid;
		
		public float x;
		public float y;
		public float z;
		
		public bool isValid()
		{
			return x < float.MaxValue;
		}
		
		public Point3f(float[] t)
		{
			x = t[0];
			y = t[1];
			z = t[2];
		}
		
		public Point3f(float _x, float _y, float _z)
		{
			x = _x;
			y = _y;
			z = _z;
		}
		
		/// <summary>
		/// Resets z to 0, whereas set2 leaves it unchanged.
		/// </summary>
		public void set(ref Point2f tuple2f)
		{
			x = tuple2f.x;
			y = tuple2f.y;
			z = 0.0f;
		}
		
		/// <summary>
		/// Copies a Vector3f's components into this point as coordinates.
		/// </summary>
		public void set(ref Vector3f t1)
		{
			x = t1.x;
			y = t1.y;
			z = t1.z;
		}
		
		public void set(ref Point3f t1)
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
		
		public void set2(ref Point2f tuple2f)
		{
			x = tuple2f.x;
			y = tuple2f.y;
		}
		
		public void get(ref Point3f t)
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
		
		public void add(ref Point3f t1, ref Point3f t2)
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
		
		public void sub(ref Point3f t1, ref Point3f t2)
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
		
		public void negate(ref Point3f t1)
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
		
		public void scale(ref Point3f t1, float s)
		{
			x = t1.x * s;
			y = t1.y * s;
			z = t1.z * s;
		}
		
		/// <summary>
		/// Computes this*s + t1 in double, so the product is not rounded to float before the sum.
		/// </summary>
		public void scaleAdd(float s, ref Vector3f t1)
		{
			x = (float)((double)x * s + t1.x);
			y = (float)((double)y * s + t1.y);
			z = (float)((double)z * s + t1.z);
		}
		
		public void scaleAdd(float s, ref Point3f t1)
		{
			x = (float)((double)x * s + t1.x);
			y = (float)((double)y * s + t1.y);
			z = (float)((double)z * s + t1.z);
		}
		
		/// <summary>
		/// Overwrites this with t1*s + t2 without reading its own earlier value.
		/// </summary>
		public void scaleAdd(float s, ref Point3f t1, ref Point3f t2)
		{
			x = (float)((double)t1.x * s + t2.x);
			y = (float)((double)t1.y * s + t2.y);
			z = (float)((double)t1.z * s + t2.z);
		}
		
		public override int GetHashCode()
		{
			return z.GetHashCode() ^ y.GetHashCode() ^ x.GetHashCode();
		}
		
		public bool Equals(ref Point3f t1)
		{
			return x == t1.x && y == t1.y && z == t1.z;
		}
		
		/// <summary>
		/// Each difference is cast to float so that the float Math.Abs overload is used. The test
		/// is per axis and inclusive.
		/// </summary>
		public bool epsilonEquals(ref Point3f t1, float epsilon)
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
		/// Copies t first and then clamps the copy. The same ordering rule holds: with min above
		/// max, every component becomes max.
		/// </summary>
		public void clamp(float min, float max, ref Point3f t)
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
		
		public void clampMin(float min, ref Point3f t)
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
		
		public void clampMax(float max, ref Point3f t)
		{
			set(ref t);
			clampMax(max);
		}
		
		/// <summary>
		/// Negative zero and NaN fail the &lt; 0 test and are left unchanged.
		/// </summary>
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
		
		public void absolute(ref Point3f t)
		{
			set(ref t);
			absolute();
		}
		
		/// <summary>
		/// Moves this toward t1 by alpha: 0 keeps the current value and 1 gives t1. Example: x 2,
		/// t1.x 6 and alpha 0.5 give 4.
		/// </summary>
		public void interpolate(ref Point3f t1, float alpha)
		{
			float d = x;
			x = (float)(((double)t1.x - d) * alpha + d);
			d = y;
			y = (float)(((double)t1.y - d) * alpha + d);
			d = z;
			z = (float)(((double)t1.z - d) * alpha + d);
		}
		
		public void interpolate(ref Point3f t1, ref Point3f t2, float alpha)
		{
			float d = t1.x;
			x = (float)(((double)t2.x - d) * alpha + d);
			d = t1.y;
			y = (float)(((double)t2.y - d) * alpha + d);
			d = t1.z;
			z = (float)(((double)t2.z - d) * alpha + d);
		}
		
		/// <summary>
		/// The differences are rounded to float, then squared and summed in double and rounded
		/// once. Example: (0,0,0) to (1,2,2) gives 9.
		/// </summary>
		public float distanceSquared(ref Point3f p1)
		{
			float dx = (float)(x - p1.x);
			float dy = (float)(y - p1.y);
			float dz = (float)(z - p1.z);
			double dyWide = dy;
			double dxWide = dx;
			double dzWide = dz;
			return (float)(dxWide * dxWide + dyWide * dyWide + dzWide * dzWide);
		}
		
		/// <summary>
		/// Built on distanceSquared, so any change to its precision carries over here.
		/// </summary>
		public float distance(ref Point3f p1)
		{
			return Module1.sqrtf(distanceSquared(ref p1));
		}
		
		/// <summary>
		/// The x and y terms are added in double before z is added.
		/// </summary>
		public float distanceL1(ref Point3f p1)
		{
			float absX = Math.Abs((float)(x - p1.x));
			float absY = Math.Abs((float)(y - p1.y));
			return (float)(Math.Abs((float)(z - p1.z)) + ((double)absY + absX));
		}
		
		/// <summary>
		/// Returns the largest of the three absolute differences; (0,0,0) and (1,-2,2) give 2.
		/// </summary>
		public float distanceLinf(ref Point3f p1)
		{
			float absX = Math.Abs((float)(x - p1.x));
			float absY = Math.Abs((float)(y - p1.y));
			float absZ = Math.Abs((float)(z - p1.z));
			float maxXY = absY;
			if (absX > absY)
			{
				maxXY = absX;
			}
			float result = absZ;
			if (maxXY > absZ)
			{
				result = maxXY;
			}
			return result;
		}
		/// <summary>
		/// Fills invalid before the type is first used.
		/// </summary>
		static Point3f() 
		{
			invalid.x = float.MaxValue;
			invalid.y = 0.0f;
			invalid.z = 0.0f;
		}
	}
}
