/*
 * Four-component tuple of floats with the same in-place operations as Tuple4d, plus a
 * three-argument set that leaves w untouched. Sums, products, comparisons and clamping all stay in
 * float. Interpolation widens its operands to double for the arithmetic and narrows only the final
 * result back to float. The ref-taking clamp and absolute forms copy the source first and then run
 * the in-place versions.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;

namespace cytevan.GP
{
	/// <summary> 
	/// A 4 element tuple represented by single floating point x,y,z,w
	/// coordinates.
	/// </summary>
	public struct Tuple4f
	{
		public float x;

		public float y;

		public float z;

		public float w;

		/// <summary>
		/// The this() chain zero-fills all fields, which C# requires before a struct constructor
		/// may call the instance method set.
		/// </summary>
		public Tuple4f(float[] t) : this()
		{ 
			set(t);
		}

		public Tuple4f(float x, float y, float z, float w)
		{ 
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public void set(ref Tuple4f t1)
		{ 
			this.x = t1.x;
			this.y = t1.y;
			this.z = t1.z;
			this.w = t1.w;
		}

		public void set(float[] t)
		{ 
			// Reads exactly four elements in x, y, z, w order; a shorter array throws after the
			// earlier fields have been assigned.
			this.x = t[0];
			this.y = t[1];
			this.z = t[2];
			this.w = t[3];
		}

		/// <summary>
		/// Only x, y and z are assigned, and w keeps whatever value it held before the call.
		/// </summary>
		public void set(float _x, float _y, float _z)
		{ 
			x = _x;
			y = _y;
			z = _z;
		}

		public void set(float _x, float _y, float _z, float _w)
		{ 
			x = _x;
			y = _y;
			z = _z;
			w = _w;
		}

		/// <summary>
		/// Writes the components into the caller's tuple through the ref parameter and leaves this
		/// one unchanged.
		/// </summary>
		public void get(ref Tuple4f t)
		{ 
			t.x = x;
			t.y = y;
			t.z = z;
			t.w = w;
		}

		public void get(float[] t)
		{ 
			t[0] = x;
			t[1] = y;
			t[2] = z;
			t[3] = w;
		}

		public void add(ref Tuple4f t1)
		{ 
			this.x = t1.x + x;
			this.y = t1.y + y;
			this.z = t1.z + z;
			this.w = t1.w + w;
		}

		public void add(ref Tuple4f t1, ref Tuple4f t2)
		{ 
			this.x = t1.x + t2.x;
			this.y = t1.y + t2.y;
			this.z = t1.z + t2.z;
			this.w = t1.w + t2.w;
		}

		public void sub(ref Tuple4f t1)
		{ 
			this.x = x - t1.x;
			this.y = y - t1.y;
			this.z = z - t1.z;
			this.w = w - t1.w;
		}

		public void sub(ref Tuple4f t1, ref Tuple4f t2)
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

		public void negate(ref Tuple4f t1)
		{ 
			this.x =  - t1.x;
			this.y =  - t1.y;
			this.z =  - t1.z;
			this.w =  - t1.w;
		}

		public void scale(float s)
		{ 
			// Multiplication stays in float, so a product past the float range becomes infinity
			// even when it would fit in a double.
			this.x = x * s;
			this.y = y * s;
			this.z = z * s;
			this.w = w * s;
		}

		public void scale(float s, ref Tuple4f t1)
		{ 
			this.x = t1.x * s;
			this.y = t1.y * s;
			this.z = t1.z * s;
			this.w = t1.w * s;
		}

		/// <summary>
		/// Computes this * s + t1, so (1, 2, 3, 4) with s = 2 and t1 = (1, 1, 1, 1) becomes (3, 5,
		/// 7, 9).
		/// </summary>
		public void scaleAdd(float s, ref Tuple4f t1)
		{ 
			this.x = x * s + t1.x;
			this.y = y * s + t1.y;
			this.z = z * s + t1.z;
			this.w = w * s + t1.w;
		}

		public void scaleAdd(float s, ref Tuple4f t1, ref Tuple4f t2)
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

		public bool Equals(ref Tuple4f t1)
		{ 
			return x == t1.x && y == t1.y && z == t1.z && w == t1.w;
		}

		public bool epsilonEquals(ref Tuple4f t1, float epsilon)
		{ 
			// Math.Abs resolves to its float overload here, and the inclusive bound makes an
			// epsilon of 0 act as exact equality.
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

		public void clamp(float min, float max)
		{ 
			clampMin(min);
			clampMax(max);
		}

		public void clamp(float min, float max, ref Tuple4f t)
		{ 
			// Copies t before clamping, so the source is left unchanged; clampMin runs first, so
			// with min > max every component ends at max.
			this.set(ref t);
			clampMin(min);
			clampMax(max);
		}

		public void clampMin(float min)
		{ 
			// NaN fails every comparison, so a NaN component is left as it is.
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

		public void clampMin(float min, ref Tuple4f t)
		{ 
			this.set(ref t);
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
			if (w > max)
			{ 
				w = max;
			}
		}

		public void clampMax(float max, ref Tuple4f t)
		{ 
			this.set(ref t);
			clampMax(max);
		}

		public void absolute()
		{ 
			// A -0.0 component stays -0.0 because it is not less than 0f.
			float ax = x;
			if (ax < 0f)
			{ 
				x = -ax;
			}
			float ay = y;
			if (ay < 0f)
			{ 
				y = -ay;
			}
			float az = z;
			if (az < 0f)
			{ 
				z = -az;
			}
			float aw = w;
			if (aw < 0f)
			{ 
				w = -aw;
			}
		}

		public void absolute(ref Tuple4f t)
		{ 
			this.set(ref t);
			absolute();
		}

		/// <summary>
		/// Each start value is saved before its component is written, which keeps the result right
		/// when this tuple is passed as t1.
		/// </summary>
		public void interpolate(ref Tuple4f t1, float alpha)
		{ 
			float startX = x;
			// The difference is taken in double and cast to float once, so each component is
			// rounded a single time; from (0, 0, 0, 0) toward (1, 2, 3, 4), alpha 0.5 gives (0.5,
			// 1, 1.5, 2).
			x = (float)(((double)t1.x - startX) * alpha + startX);
			float startY = y;
			y = (float)(((double)t1.y - startY) * alpha + startY);
			float startZ = z;
			z = (float)(((double)t1.z - startZ) * alpha + startZ);
			float startW = w;
			w = (float)(((double)t1.w - startW) * alpha + startW);
		}

		/// <summary>
		/// alpha 0 yields t1 and alpha 1 yields t2; values outside [0, 1] extrapolate because alpha
		/// is not clamped.
		/// </summary>
		public void interpolate(ref Tuple4f t1, ref Tuple4f t2, float alpha)
		{ 
			float startX = t1.x;
			x = (float)(((double)t2.x - startX) * alpha + startX);
			float startY = t1.y;
			y = (float)(((double)t2.y - startY) * alpha + startY);
			float startZ = t1.z;
			z = (float)(((double)t2.z - startZ) * alpha + startZ);
			float startW = t1.w;
			w = (float)(((double)t2.w - startW) * alpha + startW);
		}
	}
}
