/*
 * Mutable 2D vector of doubles that follows Point2d's in-place arithmetic pattern and adds
 * geometric queries: dot and perp products, length, normalization, unsigned angle between two
 * vectors and a heading in [0, 2π). The difference of two Point2d values can be stored as a
 * vector, and the dot product also accepts a Point2d. A static sentinel with x at double.MaxValue
 * fails isValid.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;

namespace cytevan.GP
{
	/// <summary>
	/// A 2 element vector contating double precision floating
	/// point elements representing x,y coordinates.
	/// </summary>
	[Serializable]
	public struct Vector2d
	{
		public static Vector2d invalid;

		public double x;

		public double y;

		public bool isValid()
		{ 
			// Only x is checked, so the sentinel, an x of +Infinity or a NaN x give false, while
			// the zero vector counts as valid.
			return x < double.MaxValue;
		}

		public Vector2d(double[] t)
		{ 
			x = t[0];
			y = t[1];
		}

		public Vector2d(double _x, double _y)
		{ 
			this.x = _x;
			this.y = _y;
		}

		public void set(ref Vector2d t1)
		{ 
			this.x = t1.x;
			this.y = t1.y;
		}

		public void set(double[] t)
		{ 
			this.x = t[0];
			this.y = t[1];
		}

		public void set(double _x, double _y)
		{ 
			x = _x;
			y = _y;
		}

		public void get(double[] t)
		{ 
			t[0] = x;
			t[1] = y;
		}

		public void add(ref Vector2d t1)
		{ 
			this.x = t1.x + x;
			this.y = t1.y + y;
		}

		public void add(double dx, double dy)
		{ 
			this.x = x + dx;
			this.y = y + dy;
		}

		public void add(ref Vector2d t1, ref Vector2d t2)
		{ 
			this.x = t1.x + t2.x;
			this.y = t1.y + t2.y;
		}

		public void sub(ref Vector2d t1)
		{ 
			this.x = x - t1.x;
			this.y = y - t1.y;
		}

		public void sub(double dx, double dy)
		{ 
			this.x = x - dx;
			this.y = y - dy;
		}

		public void sub(ref Vector2d t1, ref Vector2d t2)
		{ 
			this.x = t1.x - t2.x;
			this.y = t1.y - t2.y;
		}

		/// <summary>
		/// Stores the displacement from t2 to t1, so t1 = (5, 1) and t2 = (2, 3) give (3, -2).
		/// </summary>
		public void sub(ref Point2d t1, ref Point2d t2)
		{ 
			this.x = t1.x - t2.x;
			this.y = t1.y - t2.y;
		}

		public void negate()
		{ 
			this.x =  - x;
			this.y =  - y;
		}

		public void negate(ref Vector2d t1)
		{ 
			this.x =  - t1.x;
			this.y =  - t1.y;
		}

		public void scale(double s)
		{ 
			this.x = x * s;
			this.y = y * s;
		}

		public void scale(double s, ref Vector2d t1)
		{ 
			this.x = t1.x * s;
			this.y = t1.y * s;
		}

		public void scaleAdd(double s, ref Vector2d t1)
		{ 
			// Scales the current vector and then adds t1, so (1, 2) with s = 3 and t1 = (1, 1)
			// becomes (4, 7).
			this.x = x * s + t1.x;
			this.y = y * s + t1.y;
		}

		public void scaleAdd(double s, ref Vector2d t1, ref Vector2d t2)
		{ 
			this.x = t1.x * s + t2.x;
			this.y = t1.y * s + t2.y;
		}

		public override int GetHashCode()
		{ 
			return x.GetHashCode() ^ y.GetHashCode();
		}

		public bool Equals(ref Vector2d t1)
		{ 
			return x == t1.x && y == t1.y;
		}

		public bool epsilonEquals(ref Vector2d t1, double epsilon)
		{ 
			return Math.Abs(t1.x - x) <= epsilon && Math.Abs(t1.y - y) <= epsilon;
		}

		public override string ToString()
		{ 
			StringBuilder sb = new StringBuilder();
			sb.Append("(");
			sb.Append(x.ToString());
			sb.Append(", ");
			sb.Append(y.ToString());
			sb.Append(")");
			return sb.ToString();
		}

		public void clamp(double min, double max)
		{ 
			clampMin(min);
			clampMax(max);
		}

		public void clamp(double min, double max, ref Vector2d t)
		{ 
			this.set(ref t);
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
		}

		public void clampMin(double min, ref Vector2d t)
		{ 
			this.set(ref t);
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
		}

		public void clampMax(double max, ref Vector2d t)
		{ 
			this.set(ref t);
			clampMax(max);
		}

		public void absolute()
		{ 
			double ax = x;
			if (ax < 0.0)
			{ 
				x =  - ax;
			}
			double ay = y;
			if (ay < 0.0)
			{ 
				y =  - ay;
			}
		}

		public void absolute(ref Vector2d t)
		{ 
			this.set(ref t);
			absolute();
		}

		public void interpolate(ref Vector2d t1, double alpha)
		{ 
			double startX = x;
			x = (t1.x - startX) * alpha + startX;
			double startY = y;
			y = (t1.y - startY) * alpha + startY;
		}

		public void interpolate(ref Vector2d t1, ref Vector2d t2, double alpha)
		{ 
			double startX = t1.x;
			x = (t2.x - startX) * alpha + startX;
			double startY = t1.y;
			y = (t2.y - startY) * alpha + startY;
		}

		/// <summary>
		/// Treats the point's coordinates as a vector from the origin.
		/// </summary>
		public double dot(ref Point2d v1)
		{ 
			return v1.y * y + v1.x * x;
		}

		public double dot(ref Vector2d v1)
		{ 
			return v1.y * y + v1.x * x;
		}

		public double length()
		{ 
			return Math.Sqrt(x * x + y * y);
		}

		public double lengthSquared()
		{ 
			return x * x + y * y;
		}

		/// <summary>
		/// Divides by the length but never by less than 1E-35, so a zero vector stays (0, 0)
		/// instead of becoming NaN. The return value is the divisor actually used, which equals the
		/// original length whenever the length is above that floor.
		/// </summary>
		public double normalize()
		{ 
			double len = length();
			double divisor;
			if (len > 1E-35)
			{ 
				divisor = len;
			}
			else
			{ 
				divisor = 1E-35;
			}
			x = x / divisor;
			y = y / divisor;
			return divisor;
		}

		/// <summary>
		/// Atan2 of the cross and dot products gives the angle without normalizing either vector,
		/// and Abs folds it into [0, π], so the turn direction is lost; (1, 0) against (0, 1) gives
		/// cross 1, dot 0, result π/2.
		/// </summary>
		public double angle(ref Vector2d v1)
		{ 
			return Math.Abs(Math.Atan2(v1.y * x - v1.x * y, dot(ref v1)));
		}

		/// <summary>
		/// Atan2(y, x) lies in (-π, π], and adding 2π to negative results maps the heading into [0,
		/// 2π); (0, -1) gives -π/2, which becomes 3π/2, and the zero vector gives 0.
		/// </summary>
		public double direction()
		{ 
			double angle = Math.Atan2(y, x);
			if (angle < 0.0)
			{ 
				angle += 6.283185307179586;
			}
			return angle;
		}

		public double perp(ref Vector2d v)
		{ 
			// This is the z component of the 3D cross product this × v, which is positive when v
			// lies counterclockwise from this within a half-turn; (1, 0) with (0, 1) gives 1.
			return v.y * x - v.x * y;
		}

		/// <summary>
		/// Runs before the type is first used and stores the sentinel that isValid rejects.
		/// </summary>
		static Vector2d()
		{ 
			invalid = new Vector2d(double.MaxValue, 0.0);
		}
	}

}
