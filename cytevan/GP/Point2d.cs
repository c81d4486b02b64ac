/*
 * Mutable 2D point of doubles whose methods overwrite the receiver in place instead of returning
 * new values, so operands go in by ref and the result is read back from the point itself.
 * One-operand overloads fold the argument into the current value. Two-operand overloads compute
 * only from their arguments and discard the current contents. Arithmetic also accepts a Vector2d
 * as an offset, and a static sentinel with x at double.MaxValue is the one value built to fail
 * isValid.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;

namespace cytevan.GP
{
	/// <summary>
	/// A 2 element point contating double precision floating
	/// point elements representing x,y coordinates.
	/// </summary>
	[Serializable]
	public struct Point2d
	{
		/// <summary>
		/// Filled by the static constructor with (double.MaxValue, 0), so isValid returns false for
		/// it.
		/// </summary>
		public static Point2d invalid;

		public double x;

		public double y;

		public bool isValid()
		{ 
			// Only x is examined, so the sentinel, an x of +Infinity or a NaN x all give false,
			// while the default (0, 0) counts as valid.
			return x < double.MaxValue;
		}

		/// <summary>
		/// Reads t[0] and t[1] only: a shorter array throws IndexOutOfRangeException and any
		/// further elements are ignored.
		/// </summary>
		public Point2d(double[] t)
		{ 
			x = t[0];
			y = t[1];
		}

		public Point2d(double _x, double _y)
		{ 
			x = _x;
			y = _y;
		}

		public void set(ref Point2d t1)
		{ 
			x = t1.x;
			y = t1.y;
		}

		public void set(double[] t)
		{ 
			x = t[0];
			y = t[1];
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
			x = t1.x + x;
			y = t1.y + y;
		}

		public void add(ref Point2d t1)
		{ 
			x = t1.x + x;
			y = t1.y + y;
		}

		public void add(double dx, double dy)
		{ 
			x = x + dx;
			y = y + dy;
		}

		/// <summary>
		/// The previous contents are discarded, and this point may be passed as an argument because
		/// each component is read before it is written.
		/// </summary>
		public void add(ref Point2d t1, ref Point2d t2)
		{ 
			x = t1.x + t2.x;
			y = t1.y + t2.y;
		}

		public void sub(ref Vector2d t1)
		{ 
			x = x - t1.x;
			y = y - t1.y;
		}

		public void sub(ref Point2d t1)
		{ 
			x = x - t1.x;
			y = y - t1.y;
		}

		public void sub(double dx, double dy)
		{ 
			x = x - dx;
			y = y - dy;
		}

		public void sub(ref Point2d t1, ref Point2d t2)
		{ 
			x = t1.x - t2.x;
			y = t1.y - t2.y;
		}

		public void negate()
		{ 
			x =  - x;
			y =  - y;
		}

		public void negate(ref Point2d t1)
		{ 
			x =  - t1.x;
			y =  - t1.y;
		}

		public void scale(double s)
		{ 
			x = x * s;
			y = y * s;
		}

		public void scale(double s, ref Vector2d t1)
		{ 
			x = t1.x * s;
			y = t1.y * s;
		}

		public void scale(double s, ref Point2d t1)
		{ 
			x = t1.x * s;
			y = t1.y * s;
		}

		/// <summary>
		/// Scales the current point and then offsets it, so (1, 2) with s = 3 and t1 = (1, 1)
		/// becomes (4, 7).
		/// </summary>
		public void scaleAdd(double s, ref Vector2d t1)
		{ 
			x = x * s + t1.x;
			y = y * s + t1.y;
		}

		public void scaleAdd(double s, ref Vector2d t1, ref Point2d t2)
		{ 
			x = t1.x * s + t2.x;
			y = t1.y * s + t2.y;
		}

		public override int GetHashCode()
		{ 
			return x.GetHashCode() ^ y.GetHashCode();
		}

		public bool Equals(ref Point2d t1)
		{ 
			// Comparison is exact: a NaN component never matches, not even itself, and 0.0 matches
			// -0.0.
			return x == t1.x && y == t1.y;
		}

		public bool epsilonEquals(ref Point2d t1, double epsilon)
		{ 
			// The bound is inclusive, so an epsilon of 0 acts as exact equality and a negative
			// epsilon always yields false.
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
			// The minimum is applied before the maximum, so when min > max every component ends at
			// max; clamp(5, 2) turns (0, 10) into (5, 10) and then (2, 2).
			clampMin(min);
			clampMax(max);
		}

		public void clamp(double min, double max, ref Point2d t)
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

		public void clampMin(double min, ref Point2d t)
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

		public void clampMax(double max, ref Point2d t)
		{ 
			this.set(ref t);
			clampMax(max);
		}

		public void absolute()
		{ 
			double ax = x;
			// A -0.0 component is left as -0.0 because it is not less than zero.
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

		public void absolute(ref Point2d t)
		{ 
			this.set(ref t);
			absolute();
		}

		/// <summary>
		/// Moves from the current value toward t1 by alpha without clamping it, so values outside
		/// [0, 1] extrapolate; from (0, 0) toward (10, 4), alpha 0.25 gives (2.5, 1).
		/// </summary>
		public void interpolate(ref Point2d t1, double alpha)
		{ 
			double startX = x;
			x = (t1.x - startX) * alpha + startX;
			double startY = y;
			y = (t1.y - startY) * alpha + startY;
		}

		public void interpolate(ref Point2d t1, ref Point2d t2, double alpha)
		{ 
			double startX = t1.x;
			x = (t2.x - startX) * alpha + startX;
			double startY = t1.y;
			y = (t2.y - startY) * alpha + startY;
		}

		/// <summary>
		/// For (0, 0) and (3, -5): distanceSquared 34, distance √34, distanceL1 8, distanceLinf 5.
		/// </summary>
		public double distanceSquared(ref Point2d p1)
		{ 
			double dx = x - p1.x;
			double dy = y - p1.y;
			return dy * dy + dx * dx;
		}

		public double distance(ref Point2d p1)
		{ 
			return Math.Sqrt(distanceSquared(ref p1));
		}

		public double distanceL1(ref Point2d p1)
		{ 
			return Math.Abs(x - p1.x) + Math.Abs(y - p1.y);
		}

		public double distanceLinf(ref Point2d p1)
		{ 
			double dx = Math.Abs(x - p1.x);
			double dy = Math.Abs(y - p1.y);
			double result;
			// Keeps the larger absolute difference; on a tie, or when dx is NaN, dy is returned.
			if (dx > dy)
			{ 
				result = dx;
			}
			else
			{ 
				result = dy;
			}
			return result;
		}

		/// <summary>
		/// Runs before the type is first used and stores the sentinel.
		/// </summary>
		static Point2d()
		{ 
			invalid = new Point2d(double.MaxValue, 0.0);
		}
	}

}
