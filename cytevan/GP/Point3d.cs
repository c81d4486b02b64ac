/*
 * Holds a double-precision 3D point with in-place arithmetic, clamping, interpolation and distance
 * measures. Many operations come in two forms: one updates the point from its own fields, and the
 * other overwrites it from a source argument. Several of the source forms call set first and then
 * reuse the in-place form. The static invalid value, with x at double.MaxValue, is the marker that
 * isValid tests for, while a default point counts as valid.
 */
namespace cytevan.GP
{
	using System;
	using System.Text;
	
	[Serializable]
	public struct Point3d
	{
		public static Point3d invalid;
		
		public double x;
		public double y;
		public double z;
		
		/// <summary>
		/// Only x is tested, so a point whose x is double.MaxValue, positive infinity or NaN is
		/// invalid, whatever y and z hold.
		/// </summary>
		public bool isValid()
		{
			return x < double.MaxValue;
		}
		
		public Point3d(ref Point3d t1, ref Point3d t2, double alpha)
		{
			// Zeroes the struct so that interpolate may be called before every field is assigned.
			this = default(Point3d);
			interpolate(ref t1, ref t2, alpha);
		}
		
		/// <summary>
		/// Needs at least three elements; any further elements are ignored.
		/// </summary>
		public Point3d(double[] t)
		{
			x = t[0];
			y = t[1];
			z = t[2];
		}
		
		public Point3d(float _x, float _y, float _z)
		{
			x = _x;
			y = _y;
			z = _z;
		}
		
		public Point3d(double _x, double _y, double _z)
		{
			x = _x;
			y = _y;
			z = _z;
		}
		
		public void set(ref Point3f p3f)
		{
			x = p3f.x;
			y = p3f.y;
			z = p3f.z;
		}
		
		public void set(ref Point2f tuple2f)
		{
			x = tuple2f.x;
			y = tuple2f.y;
			z = 0.0;
		}
		
		public void set(ref Point3d t1)
		{
			x = t1.x;
			y = t1.y;
			z = t1.z;
		}
		
		public void set(double[] t)
		{
			x = t[0];
			y = t[1];
			z = t[2];
		}
		
		public void set(double _x, double _y, double _z)
		{
			x = _x;
			y = _y;
			z = _z;
		}
		
		/// <summary>
		/// Unlike set(ref Point2f), this keeps the current z.
		/// </summary>
		public void set2(ref Point2f tuple2f)
		{
			x = tuple2f.x;
			y = tuple2f.y;
		}
		
		public void get(ref Point3d t)
		{
			t.x = x;
			t.y = y;
			t.z = z;
		}
		
		public void get(double[] t)
		{
			t[0] = x;
			t[1] = y;
			t[2] = z;
		}
		
		public void add(double dx, double dy, double dz)
		{
			x = x + dx;
			y = y + dy;
			z = z + dz;
		}
		
		public void add(ref Vector3d t1)
		{
			x = t1.x + x;
			y = t1.y + y;
			z = t1.z + z;
		}
		
		public void add(ref Point3d t1)
		{
			x = t1.x + x;
			y = t1.y + y;
			z = t1.z + z;
		}
		
		public void add(ref Point3d t1, ref Vector3d t2)
		{
			x = t1.x + t2.x;
			y = t1.y + t2.y;
			z = t1.z + t2.z;
		}
		
		public void add(ref Point3d t1, ref Point3d t2)
		{
			x = t1.x + t2.x;
			y = t1.y + t2.y;
			z = t1.z + t2.z;
		}
		
		public void sub(double dx, double dy, double dz)
		{
			x = x - dx;
			y = y - dy;
			z = z - dz;
		}
		
		public void sub(ref Vector3d t1)
		{
			x = x - t1.x;
			y = y - t1.y;
			z = z - t1.z;
		}
		
		public void sub(ref Point3d t1)
		{
			x = x - t1.x;
			y = y - t1.y;
			z = z - t1.z;
		}
		
		public void sub(ref Point3d t1, ref Vector3d t2)
		{
			x = t1.x - t2.x;
			y = t1.y - t2.y;
			z = t1.z - t2.z;
		}
		
		public void sub(ref Point3d t1, ref Point3d t2)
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
		
		public void negate(ref Point3d t1)
		{
			x = -t1.x;
			y = -t1.y;
			z = -t1.z;
		}
		
		public void scale(double s)
		{
			x = x * s;
			y = y * s;
			z = z * s;
		}
		
		public void scale(ref Point3d t1, double s)
		{
			x = t1.x * s;
			y = t1.y * s;
			z = t1.z * s;
		}
		
		public void scaleAdd(double s, ref Point3d t1)
		{
			x = x * s + t1.x;
			y = y * s + t1.y;
			z = z * s + t1.z;
		}
		
		public void scaleAdd(double s, ref Vector3d t1, ref Point3d t2)
		{
			x = t1.x * s + t2.x;
			y = t1.y * s + t2.y;
			z = t1.z * s + t2.z;
		}
		
		public override int GetHashCode()
		{
			return z.GetHashCode() ^ y.GetHashCode() ^ x.GetHashCode();
		}
		
		public bool Equals(ref Point3d t1)
		{
			return x == t1.x && y == t1.y && z == t1.z;
		}
		
		/// <summary>
		/// Compares each axis separately against an inclusive bound, which accepts a box, not a
		/// sphere. For example, (0,0,0) and (1,1,1) match at epsilon 1 although they are about 1.73
		/// apart.
		/// </summary>
		public bool epsilonEquals(ref Point3d t1, double epsilon)
		{
			return Math.Abs(t1.x - x) <= epsilon && Math.Abs(t1.y - y) <= epsilon && Math.Abs(t1.z - z) <= epsilon;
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
		
		/// <summary>
		/// clampMin runs before clampMax, so when min exceeds max every component ends up equal to
		/// max. For example, min 5 and max 2 turn (0,9,3) into (2,2,2).
		/// </summary>
		public void clamp(double min, double max)
		{
			clampMin(min);
			clampMax(max);
		}
		
		public void clamp(double min, double max, ref Point3d t)
		{
			set(ref t);
			clampMin(min);
			clampMax(max);
		}
		
		public void clampMin(double min)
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
		
		public void clampMin(double min, ref Point3d t)
		{
			set(ref t);
			clampMin(min);
		}
		
		public void clampMax(double max)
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
		
		public void clampMax(double max, ref Point3d t)
		{
			set(ref t);
			clampMax(max);
		}
		
		/// <summary>
		/// Negative zero fails the &lt; 0 test and is kept as it is.
		/// </summary>
		public void absolute()
		{
			double d = x;
			if (d < 0.0)
			{
				x = -d;
			}
			d = y;
			if (d < 0.0)
			{
				y = -d;
			}
			d = z;
			if (d < 0.0)
			{
				z = -d;
			}
		}
		
		public void absolute(ref Point3d t)
		{
			set(ref t);
			absolute();
		}
		
		public void interpolate(ref Point3d t1, double alpha)
		{
			double d = x;
			x = (t1.x - d) * alpha + d;
			d = y;
			y = (t1.y - d) * alpha + d;
			d = z;
			z = (t1.z - d) * alpha + d;
		}
		
		/// <summary>
		/// alpha 0 yields t1 and 1 yields t2, and values outside 0..1 extrapolate. Example: t1.x 2,
		/// t2.x 6 and alpha 0.25 give x = 3.
		/// </summary>
		public void interpolate(ref Point3d t1, ref Point3d t2, double alpha)
		{
			double d = t1.x;
			x = (t2.x - d) * alpha + d;
			d = t1.y;
			y = (t2.y - d) * alpha + d;
			d = t1.z;
			z = (t2.z - d) * alpha + d;
		}
		
		public double distanceSquared(ref Point3d p1)
		{
			double dx = x - p1.x;
			double dy = y - p1.y;
			double dz = z - p1.z;
			return dy * dy + dx * dx + dz * dz;
		}
		
		public double distance(ref Point3d p1)
		{
			return Math.Sqrt(distanceSquared(ref p1));
		}
		
		/// <summary>
		/// Sums the absolute differences: (0,0,0) to (1,-2,3) gives 6.
		/// </summary>
		public double distanceL1(ref Point3d p1)
		{
			return Math.Abs(y - p1.y) + Math.Abs(x - p1.x) + Math.Abs(z - p1.z);
		}
		
		/// <summary>
		/// Returns the largest absolute difference on any axis; for the same pair that is 3.
		/// </summary>
		public double distanceLinf(ref Point3d p1)
		{
			double dx = Math.Abs(x - p1.x);
			double dy = Math.Abs(y - p1.y);
			double dz = Math.Abs(z - p1.z);
			double maxXY = dy;
			if (dx > dy)
			{
				maxXY = dx;
			}
			double result = dz;
			if (maxXY > dz)
			{
				result = maxXY;
			}
			return result;
		}
		/// <summary>
		/// Fills invalid before the type is first used.
		/// </summary>
		static Point3d() 
		{
			invalid.x = double.MaxValue;
			invalid.y = 0.0;
			invalid.z = 0.0;
		}
	}
}
