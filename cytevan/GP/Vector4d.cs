using System;
using System.Text;

namespace cytevan.GP
{
	/// <summary>
	/// Four-component double tuple kept as public mutable fields. Being a struct, it is copied on
	/// assignment, so methods that take a ref argument write through to the caller's variable,
	/// while calls on a copy are lost.
	/// </summary>
	public struct Vector4d
	{
		// attributes
		public double x; 

		/**
		* Y coordinate.
		*/
		public double y; 

		/**
		* Z coordinate.
		*/
		public double z;

		/** W coordinate.
		*/
		public double w;

		// Constructors
		/**
		* Constructs a new vector given the vector array.
		* @param t the array of length 4 containing x,y,z,w in order.
		*/
		public Vector4d(double[] t) : this()
		{
			// The chained this() zeroes every field first, which C# requires before a struct
			// constructor may call an instance method such as set.
			this.set(t);
		}

		/**
		* Constructs and initializes a vector from the specified <code>xyzw</code>
		* coordinates. 
		* @param x the x coordinate
		* @param y the y coordinate
		* @param z the z coordinate
		* @param w the w coordinate
		*/
		public Vector4d(double x, double y, double z, double w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		// Methods

		public void set(ref Vector4d t1)
		{
			x = t1.x;
			y = t1.y;
			z = t1.z;
			w = t1.w;
		}

		/// <summary>
		/// Reads t[0]..t[3] only. An array shorter than four throws IndexOutOfRangeException
		/// partway through, leaving the earlier fields already assigned; extra elements are
		/// ignored.
		/// </summary>
		public void set(double[] t)
		{
			x = t[0];
			y = t[1];
			z = t[2];
			w = t[3];
		}

		public void set(double _x, double _y, double _z, double _w)
		{
			x = _x;
			y = _y;
			z = _z;
			w = _w;
		}

		public void get(ref Vector4d t)
		{
			t.x = x;
			t.y = y;
			t.z = z;
			t.w = w;
		}

		/// <summary>
		/// The destination array must hold at least four elements. It is filled in x, y, z, w
		/// order, the same order set(double[]) reads.
		/// </summary>
		public void get( double[] t)
		{
			t[0] = x;
			t[1] = y;
			t[2] = z;
			t[3] = w;
		}

		public void add(ref Vector4d t1)
		{
			x = t1.x + x;
			y = t1.y + y;
			z = t1.z + z;
			w = t1.w + w;
		}

		/// <summary>
		/// Each component is read from both inputs before it is written, so passing this vector as
		/// t1 or t2 still gives the correct sum.
		/// </summary>
		public void add(ref Vector4d t1 , ref Vector4d t2)
		{
			x = t1.x + t2.x;
			y = t1.y + t2.y;
			z = t1.z + t2.z;
			w = t1.w + t2.w;
		}

		public void sub(ref Vector4d t1)
		{
			x = this.x - t1.x;
			y = this.y - t1.y;
			z = this.z - t1.z;
			w = this.w - t1.w;
		}

		public void sub( ref Vector4d t1, ref Vector4d t2)
		{
			x = t1.x - t2.x;
			y = t1.y - t2.y;
			z = t1.z - t2.z;
			w = t1.w - t2.w;	
		}

		public void negate()
		{
			x = -x;
			y = -y;
			z = -z;
			w = -w;
		}

		public void negate(ref Vector4d t1)
		{
			x = -t1.x;
			y = -t1.y;
			z = -t1.z;
			w = -t1.w;
		}

		public void scale(double s)
		{
			x *= s;
			y *= s;
			z *= s;
			w *= s;
		}
		
		public void scale(double s, ref Vector4d t1)
		{
			x = s * t1.x;
			y = s * t1.y;
			z = s * t1.z;
			w = s * t1.w;
		}

		/// <summary>
		/// Computes this = s*this + t1, which is the reverse of the three-argument overload, where
		/// t1 is the term that gets scaled.
		/// </summary>
		public void scaleAdd(double s, ref Vector4d t1)
		{
			x = t1.x + x * s;
			y = t1.y + y * s;
			z = t1.z + z * s;
			w = t1.w + w * s;

		}
	
		/// <summary>
		/// Computes this = s*t1 + t2. For example, s=2, t1.x=3 and t2.x=1 give x=7.
		/// </summary>
		public void scaleAdd(double s , ref Vector4d t1, ref Vector4d t2)
		{
			x = t1.x * s + t2.x;
			y = t1.y * s + t2.y;
			z = t1.z * s + t2.z;
			w = t1.w * s + t2.w;
		}

		/**
	   * Returns a hash code value based on the data values in this
	   * object.  Two different Vector4d objects with identical data values
	   * return the same hash code value.  Two objects with different data
	   * members may return the same hash value, although this is not likely.
	   */
    public override int GetHashCode()
	{
		// XOR-combining the four hashes makes the result independent of order, so (1,2,3,4) and
		// (4,3,2,1) hash alike. Vectors whose components are equal in pairs, such as (a,a,b,b),
		// all hash to zero.
		return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode() ^ w.GetHashCode();
	}
     /**
	   * Returns true if all of the data members of <i>t1</i> are equal to
	   * the corresponding data members in this Vector4d.
	   * @param t1  the vector with which the comparison is made.
	   */
		public bool Equals(ref Vector4d t1)
		{
	  		// Exact IEEE comparison: NaN components never match, while 0.0 and -0.0 do. This
	  		// overload takes a ref and does not override object.Equals, so boxed comparisons still
	  		// use the default struct equality.
	  		return(x == t1.x && y == t1.y && z == t1.z && w == t1.w);
	
		}

		/**
		* Returns true if all of the data members of t1 are within epsilon
		* of the corresponding data member in this vector.
		* @param t1 the vector with which the comparison is made 
		* @param epsilon the threshold value
		*/

		public bool  epsilonEquals(ref Vector4d t1, double epsilon) 
	  	{
		  	double diff;

		  	// Because the tests use diff > epsilon, a difference exactly equal to epsilon still
		  	// passes. A NaN difference also fails the test and so counts as equal.
		  	diff = Math.Abs(t1.x - x);
		  	if(diff > epsilon)
			{
			  	return false;
			}

		  	diff = Math.Abs(t1.y - y);
		  	if(diff > epsilon)
			{
			  	return false;
			}

		  	diff = Math.Abs(t1.z - z);
		  	if(diff > epsilon)
			{
			  	return false;
			}

		  	diff = Math.Abs(t1.w - w);
		  	if(diff > epsilon)
		    {
		      return false;
			}

		  	return true;
		}
		/// <summary>
		/// StringBuilder.Append(double) formats with the current culture, so the decimal separator
		/// can be a comma, which makes the text ambiguous next to the ", " separators.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("(");
			sb.Append(this.x);
			sb.Append(", ");
			sb.Append(this.y);
			sb.Append(", ");
			sb.Append(this.z);
			sb.Append(", ");
			sb.Append(this.w);
			sb.Append(")");

			return sb.ToString() ;
		}

		/// <summary>
		/// The minimum is applied before the maximum, so if min &gt; max every component ends at
		/// max. For example, min=5 and max=1 turn x=3 into 1.
		/// </summary>
		public void clamp(double min , double max )
		{
	  		clampMin(min);
	  		clampMax(max);

		}

	  /**
	   * Clamps this Vector4d to the range [min, max].
	   * @param min  the lowest value in the tuple after clamping
	   * @param max  the highest value in the tuple after clamping
	   * @param t  the source tuple, which will not be modified
	   */
		public void clamp(double min, double max ,ref Vector4d t)
		{
			set(ref t);
			clampMin(min);
			clampMax(max);
		}

	  /**
	   * Clamps the minimum value of this Vector4d to the min parameter .
	   * @param min  the lowest value in this tuple after clamping
	   */
		public void clampMin(double min)
		{
			if(x < min)
			{
				x = min;
			}

			if(y < min)
			{
				y = min;
			}

			if(z < min)
			{
				z = min;
			}

			if(w < min)
			{
				w = min;
			}
		}

	   /**
	    * Clamps the minimum value of this Vector4d to the min parameter.
	    * @param min  the lowest value in the tuple after clamping
	    * @param t  the source tuple, which will not be modified
	    */
		public void clampMin(double min, ref Vector4d t)
		{
			set(ref t);
			clampMin(min);
		}

	   /**
	    * Clamps the maximum value of this Vector4d to the max parameter.
	    * @param max  the highest value in the tuple after clamping
	    */
		public void clampMax(double max)
		{

			if(x > max)
			{
				x = max;
			}

			if(y > max)
			{
				y = max;
			}

			if(z > max)
			{
				z = max;
			}

			if(w > max)
			{
				w = max;
			}
		}

	   /**
	    * Clamps the maximum value of this Vector4d to the max parameter.
	    * @param max  the highest value in the tuple after clamping
	    * @param t  the source tuple, which will not be modified
	    */
		public void clampMax(double max, ref Vector4d t)
		{

			set(ref t);
			clampMax(max);
		}

		public void absolute()
		{
			if(x < 0.0)
			{
				x = -x;
			}
			if(y < 0.0)
			{
				y = -y;
			}
			if(z < 0.0)
			{
				z =  -z;
			}
			if(w < 0.0)
			{
				w =  -w;
			}
		}

	   /**
	    * Sets each component of this tuple to its absolute value.
	    * @param t  the source tuple, which will not be modified
	    */
		public void absolute(ref Vector4d t)
		{
			set(ref t);
			absolute();
		}


		/// <summary>
		/// Linear blend from this vector toward t1: alpha=0 keeps this vector and alpha=1 gives t1.
		/// Values outside [0,1] extrapolate.
		/// </summary>
		public void interpolate(ref Vector4d t1, double alpha)
		{

			x = (1 - alpha) * x + alpha * t1.x;
			y = (1 - alpha) * y + alpha * t1.y;
			z = (1 - alpha) * z + alpha * t1.z;
			w = (1 - alpha) * w + alpha * t1.w;
		}

	  	/**
	   * Performs a component by component linear interpolation <i>between</i>
	   * a Vector4d <i>t1</i> and Vector4d <i>t2</i> with the 
	   * parameter <i>alpha</i>, placing the result into this vector.
	   * @param t1  the first vector.
	   * @param t2  the second vector.
	   * @param alpha  the alpha interpolation parameter.
	   */
		public void interpolate(ref Vector4d t1, ref Vector4d t2, double alpha)
		{
			x = (1 - alpha) * t1.x + alpha * t2.x;
			y = (1 - alpha) * t1.y + alpha * t2.y;
			z = (1 - alpha) * t1.z + alpha * t2.z;
			w = (1 - alpha) * t1.w + alpha * t2.w;
		}

		/**
		* Returns the squared length of vector t.
		* @return the squared length of vector t
		*/
		public double lengthSquared(ref Vector4d t)
		{
			// Operates on the argument t, not on this instance; the receiver is used only as a
			// place to call the method from.
			return(t.x*t.x + t.y*t.y + t.z*t.z + t.w*t.w);
		}

		/**
		* Return the length of vector t.
		* @return the length of vector t
		*/
		public double length(ref Vector4d t)
		{
			return(Math.Sqrt(lengthSquared(ref t)));
		}

		/**
		* Return the dot product of vector t and vector v1
		* @param v1 the other vector 
		* @return returns the dot product of t and v1.
		*/
		public double dot(ref Vector4d t, ref Vector4d v1)
		{
			return(t.x*v1.x + t.y*v1.y + t.z*v1.z + t.w*v1.w);
		}

		/** Normalizes vector t in place.
		* @param t the un-normalized vector
		*/
		public void normalize(ref Vector4d t)
		{
			double invLength ;

			// A zero-length t gives 1/0 = infinity and turns every component into NaN. There is no
			// guard for this.
			invLength = (1/Math.Sqrt(lengthSquared(ref t)));
			t.x = t.x * invLength;
			t.y = t.y * invLength;
			t.z = t.z * invLength;
			t.w = t.w * invLength;
		}

		/** Returns the angle in radians between vector t and the vector 
		parameter; the return value is constrained to the range [0,PI].
		* @param v1 the other vector
		* @return the angle in radians in the range [0,PI].
		*/
		public double angle(ref Vector4d t, ref Vector4d v1)
		{
			
			// Rounding can push the cosine slightly beyond ±1, so it is clamped before Acos. A
			// zero-length input still yields NaN.
			return(Math.Acos(Math.Max(-1.0, Math.Min(1.0, dot(ref t,ref v1) / 
					(Math.Sqrt(lengthSquared(ref v1)) * Math.Sqrt(lengthSquared(ref t)))))));
		}
	}
}
