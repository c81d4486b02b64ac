using System;
      
using System.Text;

namespace cytevan.GP
{
	/// <summary>
	/// Same layout and copy semantics as Vector4d, read as a homogeneous point whose w is the
	/// weight.
	/// </summary>
	public struct Point4d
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

		/**
		* W coordinate.
		*/
		public double w;

		// Constructors
		/**
		* Constructs a new point given the array.
		* @param t the array of length 4 containing x,y,z,w in order.
		*/
		public Point4d(double[] t) : this()
		{
			set(t);
		}

		/**
		* Constructs and initializes a point from the specified <code>xyzw</code>
		* coordinates. 
		* @param x the x coordinate
		* @param y the y coordinate
		* @param z the z coordinate
		* @param w the w coordinate
		*/
		public Point4d(double x, double y, double z, double w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		// Methods

		public void set(ref Point4d t1)
		{
			x = t1.x;
			y = t1.y;
			z = t1.z;
			w = t1.w;
		}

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

		public void get(ref Point4d t)
		{
			t.x = x;
			t.y = y;
			t.z = z;
			t.w = w;
		}

		public void get( double[] t)
		{
			t[0] = x;
			t[1] = y;
			t[2] = z;
			t[3] = w;
		}

		public void add(ref Point4d t1)
		{
			x = t1.x + x;
			y = t1.y + y;
			z = t1.z + z;
			w = t1.w + w;
		}

		/// <summary>
		/// Components are read before they are written, so this point may also be passed as an
		/// argument.
		/// </summary>
		public void add(ref Point4d t1 , ref Point4d t2)
		{
			x = t1.x + t2.x;
			y = t1.y + t2.y;
			z = t1.z + t2.z;
			w = t1.w + t2.w;
		}

		public void sub(ref Point4d t1)
		{
			x = this.x - t1.x;
			y = this.y - t1.y;
			z = this.z - t1.z;
			w = this.w - t1.w;
		}

		public void sub( ref Point4d t1, ref Point4d t2)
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

		public void negate(ref Point4d t1)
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
		
		public void scale(double s, ref Point4d t1)
		{
			x = s * t1.x;
			y = s * t1.y;
			z = s * t1.z;
			w = s * t1.w;
		}

		/// <summary>
		/// Computes this = s*this + t1, whereas the three-argument overload scales t1 instead.
		/// </summary>
		public void scaleAdd(double s, ref Point4d t1)
		{
			x = t1.x + x * s;
			y = t1.y + y * s;
			z = t1.z + z * s;
			w = t1.w + w * s;

		}
	
		public void scaleAdd(double s , ref Point4d t1, ref Point4d t2)
		{
			x = t1.x * s + t2.x;
			y = t1.y * s + t2.y;
			z = t1.z * s + t2.z;
			w = t1.w * s + t2.w;
		}

		/**
	   * Returns a hash code value based on the data values in this
	   * object.  Two different Point4d objects with identical data values
	   * return the same hash code value.  
	   * Two objects with different data members may return the
	   * same hash value, although this is not likely.
	   */
    public override int GetHashCode()
	{
		// XOR of the component hashes ignores order, so points that differ only by a permutation
		// of components collide.
		return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode() ^ w.GetHashCode();
	}
	
		/**
	   * Returns true if all of the data members of t1 are equal to the
	   * corresponding data members in this Point4d.
	   * @param t1 the point with which the comparison is made.
	   */
		public bool Equals(ref Point4d t1)
		{
	  		// Exact floating-point comparison, under which NaN never matches. This is not an
	  		// override of object.Equals.
	  		return(x == t1.x && y == t1.y && z == t1.z && w == t1.w);
	
		}

		/**
		* Returns true if all of the data members of t1 are within epsilon
		* of the corresponding data member in this point.
		* @param t1 the point with which the comparison is made 
		* @param epsilon the threshold value
		*/

		public bool  epsilonEquals(ref Point4d t1, double epsilon) 
		{
			double diff;

			// A difference equal to epsilon still counts as equal, and so does a NaN difference,
			// because it fails the > test.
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
		/// Number formatting follows the current culture.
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
		/// Clamps to the minimum first, so when min &gt; max every component ends at max.
		/// </summary>
		public void clamp(double min , double max )
		{
	  		clampMin(min);
	  		clampMax(max);

		}

	  /**
	   * Clamps this Point4d to the range [min, max].
	   * @param min  the lowest value in the tuple after clamping
	   * @param max  the highest value in the tuple after clamping
	   * @param t  the source tuple, which will not be modified
	   */
		public void clamp(double min, double max ,ref Point4d t)
		{
			set(ref t);
			clampMin(min);
			clampMax(max);
		}

	  /**
	   * Clamps the minimum value of this Point4d to the min parameter .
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
	    * Clamps the minimum value of this Point4d to the min parameter.
	    * @param min  the lowest value in the tuple after clamping
	    * @param t  the source tuple, which will not be modified
	    */
		public void clampMin(double min, ref Point4d t)
		{
			set(ref t);
			clampMin(min);
		}

	   /**
	    * Clamps the maximum value of this Point4d to the max parameter.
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
	    * Clamps the maximum value of this Point4d to the max parameter.
	    * @param max  the highest value in the tuple after clamping
	    * @param t  the source tuple, which will not be modified
	    */
		public void clampMax(double max, ref Point4d t)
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
		public void absolute(ref Point4d t)
		{
			set(ref t);
			absolute();
		}


		public void interpolate(ref Point4d t1, double alpha)
		{

			x = (1d - alpha) * x + alpha * t1.x;
			y = (1d - alpha) * y + alpha * t1.y;
			z = (1d - alpha) * z + alpha * t1.z;
			w = (1d - alpha) * w + alpha * t1.w;
		}

	  	/**
	   * Performs a component by component linear interpolation <i>between</i>
	   * a Point4d <i>t1</i> and Point4d <i>t2</i> with the 
	   * parameter <i>alpha</i>, placing the result into this point.
	   * @param t1  the first point.
	   * @param t2  the second point.
	   * @param alpha  the alpha interpolation parameter.
	   */
		public void interpolate(ref Point4d t1, ref Point4d t2, double alpha)
		{
			x = (1d - alpha) * t1.x + alpha * t2.x;
			y = (1d - alpha) * t1.y + alpha * t2.y;
			z = (1d - alpha) * t1.z + alpha * t2.z;
			w = (1d - alpha) * t1.w + alpha * t2.w;
		}

		/// <summary>
		/// Measures t against p1 and ignores this instance. All four components are included, so w
		/// differences add to the distance.
		/// </summary>
		public double distanceSquared(ref Point4d t, ref Point4d p1)
		{
			double dx, dy, dz, dw;

			dx= t.x - p1.x;
			dy= t.y - p1.y;
			dz= t.z - p1.z;
			dw= t.w - p1.w;

			return (dx*dx + dy*dy + dz*dz + dw*dw);
		}

		public double distance(ref Point4d t, ref Point4d p1)
		{
			return(Math.Sqrt(distanceSquared(ref t,ref p1)));
		}


		/// <summary>
		/// Manhattan distance: the sum of the absolute component differences across all four axes.
		/// </summary>
		public double distanceL1(ref Point4d t , ref Point4d p1)
		{
			return(Math.Abs(t.x - p1.x) + Math.Abs(t.y - p1.y) + 
		   Math.Abs(t.z - p1.z) + Math.Abs(t.w - p1.w));
		}

		/// <summary>
		/// Chebyshev distance: the largest absolute component difference. For a difference of
		/// (1,-5,2,0) it returns 5.
		/// </summary>
		public double distanceLinf(ref Point4d t, ref Point4d p1)
		{
			double dx,dy,dz,dw;
			double ret;

			dx =  Math.Abs(t.x - p1.x);
			dy =  Math.Abs(t.y - p1.y);
			dz =  Math.Abs(t.z - p1.z);
			dw =  Math.Abs(t.w - p1.w);

			ret = (dx > dy) ? dx : dy;
			ret = (ret > dz) ? ret : dz;
			ret = (ret > dw) ? ret : dw;

			return(ret);
		}

		/// <summary>
		/// Writes into t, not into this instance. It divides x, y and z by p1.w and sets w to 1, so
		/// (2,4,6,2) becomes (1,2,3,1). When p1.w is 0 the results are infinite or NaN.
		/// </summary>
		public void project(ref Point4d t ,ref Point4d p1 )
		{
			t.x= p1.x / p1.w;
			t.y= p1.y / p1.w;
			t.z= p1.z / p1.w;
			t.w= 1.0 ;
		}
	}
}
