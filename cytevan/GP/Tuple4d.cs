/*
 * Four-component tuple of doubles with in-place arithmetic: one-operand overloads combine the
 * argument with the current values, and two-operand overloads overwrite the tuple from their
 * arguments alone. The ref-taking clamp and absolute forms first copy the source into this tuple
 * and then reuse the in-place versions. Array conversions use the order x, y, z, w.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;

namespace cytevan.GP
{
	/// <summary> 
	/// A 4 element tuple represented by double precision floating point
	/// x,y,z,w coordinates.
	/// </summary>
	public struct Tuple4d
	{
		public double x;

		public double y;

		public double z;

		public double w;

		/// <summary>
		/// Chaining to the parameterless constructor zero-fills every field, which C# requires
		/// before a struct constructor may call an instance method such as set.
		/// </summary>
		public Tuple4d(double[] t) : this()
		{ 
			set(t);
		}

		public Tuple4d(double x, double y, double z, double w)
		{ 
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public void set(ref Tuple4d t1)
		{ 
			this.x = t1.x;
			this.y = t1.y;
			this.z = t1.z;
			this.w = t1.w;
		}

		/// <summary>
		/// Needs at least four elements. Index 3 is read last, so a three-element array throws only
		/// after x, y and z have already been overwritten.
		/// </summary>
		public void set(double[] t)
		{ 
			this.x = t[0];
			this.y = t[1];
			this.z = t[2];
			this.w = t[3];
		}

		public void set(double _x, double _y, double _z, double _w)
		{ 
			x = _x;
			y = _y;
			z = _z;
			w = _w;
		}

		/// <summary>
		/// Copies the components out through the ref parameter and leaves this tuple unchanged.
		/// </summary>
		public void get(ref Tuple4d t)
		{ 
			t.x = x;
			t.y = y;
			t.z = z;
			t.w = w;
		}

		public void get(double[] t)
		{ 
			t[0] = x;
			t[1] = y;
			t[2] = z;
			t[3] = w;
		}

		public void add(ref Tuple4d t1)
		{ 
			this.x = t1.x + x;
			this.y = t1.y + y;
			this.z = t1.z + z;
			this.w = t1.w + w;
		}

		public void add(ref Tuple4d t1, ref Tuple4d t2)
		{ 
			this.x = t1.x + t2.x;
			this.y = t1.y + t2.y;
			this.z = t1.z + t2.z;
			this.w = t1.w + t2.w;
		}

		public void sub(ref Tuple4d t1)
		{ 
			this.x = x - t1.x;
			this.y = y - t1.y;
			this.z = z - t1.z;
			this.w = w - t1.w;
		}

		public void sub(ref Tuple4d t1, ref Tuple4d t2)
		{ 
			this.x = t1.x - t2.x;
			this.y = t1.y - t2.y;
			this.z = t1.z - t2.z;
			this.w = t1.w - t2.w;
		}

		public void negate()
		{ 
			this.x =  - x;
			this.y =  - y;
			this.z =  - z;
			this.w =  - w;
		}

		public void negate(ref Tuple4d t1)
		{ 
			this.x =  - t1.x;
			this.y =  - t1.y;
			this.z =  - t1.z;
			this.w =  - t1.w;
		}

		public void scale(double s)
		{ 
			this.x = x * s;
			this.y = y * s;
			this.z = z * s;
			this.w = w * s;
		}

		public void scale(double s, ref Tuple4d t1)
		{ 
			this.x = t1.x * s;
			this.y = t1.y * s;
			this.z = t1.z * s;
			this.w = t1.w * s;
		}

		/// <summary>
		/// Computes this * s + t1 per component, so (1, 2, 3, 4) with s = 2 and t1 = (1, 1, 1, 1)
		/// becomes (3, 5, 7, 9).
		/// </summary>
		public void scaleAdd(double s, ref Tuple4d t1)
		{ 
			this.x = x * s + t1.x;
			this.y = y * s + t1.y;
			this.z = z * s + t1.z;
			this.w = w * s + t1.w;
		}

		/// <summary>
		/// Scales t1 rather than the current tuple before adding t2, so the prior contents play no
		/// part.
		/// </summary>
		public void scaleAdd(double s, ref Tuple4d t1, ref Tuple4d t2)
		{ 
			this.x = t1.x * s + t2.x;
			this.y = t1.y * s + t2.y;
			this.z = t1.z * s + t2.z;
			this.w = t1.w * s + t2.w;
		}

		public override int GetHashCode()
		{ 
			return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode() ^ w.GetHashCode();
		}

		public bool Equals(ref Tuple4d t1)
		{ 
			// Comparison is exact per component, and any NaN component makes the result false.
			return x == t1.x && y == t1.y && z == t1.z && w == t1.w;
		}

		public bool epsilonEquals(ref Tuple4d t1, double epsilon)
		{ 
			// Every component must lie within epsilon, inclusive, and the && chain stops at the
			// first one that does not.
			return Math.Abs(t1.x - x) <= epsilon && Math.Abs(t1.y - y) <= epsilon && Math.Abs(t1.z - z) <= epsilon && Math.Abs(t1.w - w) <= epsilon;
		}

		public override string ToString()
		{ 
			StringBuilder sb = new StringBuilder();
			sb.Append("(");
			sb.Append(x.ToString());
			sb.Append(", ");
			sb.Append(y.ToString());
			sb.Append(", ");
			sb.Append(z.ToString());
			sb.Append(", ");
			sb.Append(w.ToString());
			sb.Append(")");
			return sb.ToString();
		}

		public void clamp(double min, double max)
		{ 
			clampMin(min);
			clampMax(max);
		}

		/// <summary>
		/// Copies t first, so the source stays untouched and only this tuple is clamped, with min
		/// applied before max.
		/// </summary>
		public void clamp(double min, double max, ref Tuple4d t)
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
			if (z < min)
			{ 
				z = min;
			}
			if (w < min)
			{ 
				w = min;
			}
		}

		public void clampMin(double min, ref Tuple4d t)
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
			if (z > max)
			{ 
				z = max;
			}
			if (w > max)
			{ 
				w = max;
			}
		}

		public void clampMax(double max, ref Tuple4d t)
		{ 
			this.set(ref t);
			clampMax(max);
		}

		/// <summary>
		/// Each component is tested on its own, and a -0.0 or NaN value passes through unchanged
		/// since neither is less than zero.
		/// </summary>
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
			double az = z;
			if (az < 0.0)
			{ 
				z =  - az;
			}
			double aw = w;
			if (aw < 0.0)
			{ 
				w =  - aw;
			}
		}

		public void absolute(ref Tuple4d t)
		{ 
			this.set(ref t);
			absolute();
		}

		/// <summary>
		/// Each start value is saved before its component is overwritten, so passing this tuple as
		/// t1 leaves it as it is; from (0, 0, 0, 0) toward (4, 8, 0, -4), alpha 0.5 gives (2, 4, 0,
		/// -2).
		/// </summary>
		public void interpolate(ref Tuple4d t1, double alpha)
		{ 
			double startX = x;
			x = (t1.x - startX) * alpha + startX;
			double startY = y;
			y = (t1.y - startY) * alpha + startY;
			double startZ = z;
			z = (t1.z - startZ) * alpha + startZ;
			double startW = w;
			w = (t1.w - startW) * alpha + startW;
		}

		/// <summary>
		/// alpha 0 yields t1 and alpha 1 yields t2; other values blend or extrapolate without
		/// clamping.
		/// </summary>
		public void interpolate(ref Tuple4d t1, ref Tuple4d t2, double alpha)
		{ 
			double startX = t1.x;
			x = (t2.x - startX) * alpha + startX;
			double startY = t1.y;
			y = (t2.y - startY) * alpha + startY;
			double startZ = t1.z;
			z = (t2.z - startZ) * alpha + startZ;
			double startW = t1.w;
			w = (t2.w - startW) * alpha + startW;
		}
	}
}
