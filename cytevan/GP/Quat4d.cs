using System;
using System.Text;

namespace cytevan.GP
{
	/// <summary>
	/// Quaternion with x, y, z as the vector part and w as the scalar part. The identity is
	/// (0,0,0,1), which is what setIdent stores.
	/// </summary>
	public struct Quat4d
	{
		public double x;
		public double y;
		public double z;
		public double w;


		
		// Constructors
		/**
		* Constructs a new quaternion given the array.
		* @param t the array of length 4 containing x,y,z,w in order.
		*/
		public Quat4d(double[] t) : this()
		{
			set(t);
		}

		/**
		* Constructs and initializes a quaternion from the specified <code>xyzw</code>
		* coordinates. 
		* @param x the x coordinate
		* @param y the y coordinate
		* @param z the z coordinate
		* @param w the w coordinate
		*/
		public Quat4d(double x, double y, double z, double w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
		 /**
   * Sets the value of this quaternion to the quaternion rotation
   * necessary to transform vector vec1 into vector vec2.  The axis of
   * rotation is vec1 cross vec2
	* @param vec1 the first vector
	* @param vec2 the second vector
   */
		public  void set(ref Vector3f vec1, ref Vector3f vec2)
	    {
	    		// Works in float precision because the inputs are Vector3f, so the angle and the
	    		// axis carry single-precision error.
	    		float th, mag;
				Vector3f v1 = new Vector3f();
				Vector3f v2 = new Vector3f();
				Vector3f axis = new Vector3f();

				v1.set(ref vec1);
				v1.normalize();

				v2.set(ref vec2);
				v2.normalize();

				// The dot product of the two unit vectors is the cosine of the angle between them.
				// Rounding can push it just past 1 or below -1, so it is clamped before Acos.
				th = (float)Math.Acos(Math.Max(-1f, Math.Min(1f, v1.dot(ref v2))));
				mag = Math.Abs(th);

				// For nearly parallel vectors the cross product is too small to normalise, so the
				// method returns the identity instead.
				if (mag < 0.0001f) {
					setIdent();
				} else {
					// For nearly opposite vectors the cross product is also near zero, so a fixed
					// axis perpendicular to v1 is chosen instead. Float's angle for an exact
					// opposite can fall about 3.5e-4 short of pi, so the test allows 1e-3.
					if (mag > 3.140592653589793) {
						// vec1 nearly equal to -vec2 .
						th = (float)Math.PI;
						axis.x = 1.0f;
						axis.y = 0.0f;
						axis.z = 0.0f;

						// When v1 is far enough from the x axis, x cross v1 gives a usable
						// perpendicular axis.
						if (Math.Abs(axis.dot(ref v1)) < 0.1) {
							axis.cross(ref axis, ref v1);
							axis.normalize();
						} else {
							// Otherwise z cross v1 is the perpendicular axis.
							axis.x = 0.0f;
							axis.y = 0.0f;
							axis.z = 1.0f;
							axis.cross(ref axis, ref v1);
							axis.normalize();
						}
					} else {
						axis.cross(ref v1, ref v2);
						axis.normalize();
					}

					// The axis is scaled to length th so that set(ref Vector3f) can read the angle
					// back from the vector's length.
					axis.scale(th);
					this.set(ref axis);
				}
	    }

		/**
		* Sets the value of this quaternion to the rotation given by the
		* rotation vector v, whose length is the angle in radians.
		* @param v the rotation vector
		*/
		public void set(ref Vector3f v)
		{
			double axisScale, halfAngle, angle;
			// The tiny offset keeps angle from being zero, so a zero vector gives sin(~0)/~0 ≈ 0.5
			// rather than 0/0. The result is then the identity quaternion.
			angle = Module1.sqrtf(v.lengthSquared()) + 1e-35d;
			halfAngle = angle * 0.5d;
			// Uses sin(θ/2)/θ so that v*axisScale equals unit_axis*sin(θ/2). For example, θ=π gives
			// axisScale=1/π, and a vector of length π then has an xyz part of length 1.
			axisScale = Math.Sin(halfAngle) / angle;
			this.x = v.x * axisScale;
			this.y = v.y * axisScale;
			this.z = v.z * axisScale;
			this.w = Math.Cos(halfAngle);
		}

		/**
		* Sets the value of this quaternion to the value of t1.
		* @param t1 the source quaternion
		*/
		public void set(ref Quat4d t1)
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

		public void get(ref Quat4d t)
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

		/**
		* Sets the value of this tuple to the vector sum of itself and tuple t1.
		* @param t1 the other tuple
		*/
		public void add(ref Quat4d t1)
		{
			x = t1.x + x;
			y = t1.y + y;
			z = t1.z + z;
			w = t1.w + w;
		}
		/**
		* Sets the value of this vector to the sum of tuples t1 and t2.
		* @param t1 the first tuple
		* @param t2 the second tuple
		*/
		public void add(ref Quat4d t1 , ref Quat4d t2)
		{
			x = t1.x + t2.x;
			y = t1.y + t2.y;
			z = t1.z + t2.z;
			w = t1.w + t2.w;
		}
		/**
		* Sets the value of this vector to the vector difference of itself 
		* and vector t1 (this = this - t1)
		* @param t1 the other vector
		*/
		public void sub(ref Quat4d t1)
		{
			x = this.x - t1.x;
			y = this.y - t1.y;
			z = this.z - t1.z;
			w = this.w - t1.w;
		}
		/** 
		* Sets the value of this tuple to the vector difference of 
		* tuples t1 and t2 (this = t1 - t2).
		* @param t1 the first tuple
		* @param t2 the second tuple
		*/
		public void sub(ref Quat4d t1, ref Quat4d t2)
		{
			x = t1.x - t2.x;
			y = t1.y - t2.y;
			z = t1.z - t2.z;
			w = t1.w - t2.w;	
		}
		/**
		* Sets the value of this vector to the negation of itself.
		*/
		public void negate()
		{
			x = -x;
			y = -y;
			z = -z;
			w = -w;
		}
		/**
		* Sets the value of this tuple to the negation of tuple t1.
		* @param t1 the source tuple
		*/
		public void negate(ref Quat4d t1)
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

		public void scale(double s1, ref Quat4d t1)
		{
			x = s1 * t1.x;
			y = s1 * t1.y;
			z = s1 * t1.z;
			w = s1 * t1.w;
		}

		public void scaleAdd(double s1, ref Quat4d t)
		{
			x = t.x + x * s1;
			y = t.y + y * s1;
			z = t.z + z * s1;
			w = t.w + w * s1;

		}

		/**
		* Sets the value of this tuple to the scalar multiplication
		* of tuple t1 and then adds tuple t2 (this = s*t1 + t2).
		* @param s1 the scalar value
		* @param t1 the tuple to be multipled
		* @param t2 the tuple to be added
		*/
		public void scaleAdd(double s1 , ref Quat4d t1, ref Quat4d t2)
		{
			x = t1.x * s1 + t2.x;
			y = t1.y * s1 + t2.y;
			z = t1.z * s1 + t2.z;
			w = t1.w * s1 + t2.w;
		}

		/**
	   * Returns a hash code value based on the data values in this
	   * object.  Two different Quat4d objects with identical data values
	   * return the same hash code value.  
	   * Two objects with different data members may return the
	   * same hash value, although this is not likely.
	   */
    public override int GetHashCode()
	{
		return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode() ^ w.GetHashCode();
	}

	
		/**
	   * Returns true if all of the data members of t1 are equal to the
	   * corresponding data members in this Quat4d.
	   * @param t1 the quaternion with which the comparison is made.
	   */
		public bool Equals(ref Quat4d t1)
		{
	  		return(x == t1.x && y == t1.y && z == t1.z && w == t1.w);
	
		}

		/**
		* Returns true if all of the data members of t1 are within epsilon
		* of the corresponding data member in this quaternion.
		* @param t1 the quaternion with which the comparison is made 
		* @param epsilon the threshold value
		*/

		public bool  epsilonEquals(ref Quat4d t1, double epsilon) 
		{
			double diff;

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

		public void clamp(double min , double max )
		{
	  		clampMin(min);
	  		clampMax(max);

		}

	  /**
	   * Clamps this Quat4d to the range [min, max].
	   * @param min  the lowest value in the tuple after clamping
	   * @param max  the highest value in the tuple after clamping
	   * @param t  the source tuple, which will not be modified
	   */
		public void clamp(double min, double max ,ref Quat4d t)
		{
			set(ref t);
			clampMin(min);
			clampMax(max);
		}

	  /**
	   * Clamps the minimum value of this Quat4d to the min parameter .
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
	    * Clamps the minimum value of this Quat4d to the min parameter.
	    * @param min  the lowest value in the tuple after clamping
	    * @param t  the source tuple, which will not be modified
	    */
		public void clampMin(double min, ref Quat4d t)
		{
			set(ref t);
			clampMin(min);
		}

	   /**
	    * Clamps the maximum value of this Quat4d to the max parameter.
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
	    * Clamps the maximum value of this Quat4d to the max parameter.
	    * @param max  the highest value in the tuple after clamping
	    * @param t  the source tuple, which will not be modified
	    */
		public void clampMax(double max, ref Quat4d t)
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
		public void absolute(ref Quat4d t)
		{
			set(ref t);
			absolute();
		}

/**
	  * Sets this quaternion to the identity. It gets the values:<br />x = 0.0<br />
	  * y = 0.0<br /> z = 0.0 <br /> w = 1.0
	  */
	  public void setIdent()
	  {
	    this.x =0.0;
	    this.y =0.0;
	    this.z =0.0;
	    this.w =1.0;
	  }

	  /**
	   * Conjugate this quaternion.
	   */
	  public void conjugate()
	  {
	    // Negates only the vector part. For a unit quaternion this gives the inverse rotation.
	    this.x = -this.x;
	    this.y = -this.y;
	    this.z = -this.z;
	  }
	  /**
	   * Sets the value of this quaternion to the conjugate of quaternion q1.
	   * @param q1 the source vector
	   */
	  public void conjugate(ref Point4d q1)
	  {
	    // The source type is Point4d, not Quat4d; its four fields are read as a quaternion.
	    this.x = -q1.x;
	    this.y = -q1.y;
	    this.z = -q1.z;
	    this.w =  q1.w;
	  }
	  /**
	   * Sets the value of this quaternion to the quaternion product of
	   * itself and q1 (this= this * q1).
	   * @param q1 the other quaternion
	   */
	  public void mul(ref Quat4d q1)
	  {
	    double mw,nx,ny,nz;
	    // Hamilton product this*q1. All four results are computed into temporaries before any
	    // field is written, so q1 may be this same quaternion.
	    mw =  this.w*q1.w - this.x*q1.x - this.y*q1.y - this.z*q1.z;
	    nx =  this.w*q1.x+this.x*q1.w+this.y*q1.z-this.z*q1.y;
	    ny =  this.w*q1.y-this.x*q1.z+this.y*q1.w+this.z*q1.x;
	    nz =  this.w*q1.z+this.x*q1.y-this.y*q1.x+this.z*q1.w;

	    this.x = nx;
	    this.y = ny;
	    this.z = nz;
	    this.w = mw;


	  }
	  /**
	   * Sets the value of this quaternion to the quaternion product of
	   * quaternions q1 and q2 (this = q1 * q2).
	   * @param q1 the first quaternion
	   * @param q2 the second quaternion
	   */
	  public void mul(ref Quat4d q1,ref Quat4d q2)
	  {
	    // Temporaries allow this quaternion to be passed as q1 or q2 without corrupting the
	    // result.
	    double mw, nx, ny, nz;

	    mw = q1.w*q2.w - q1.x*q2.x - q1.y*q2.y - q1.z*q2.z;
	    nx = q1.w*q2.x+q1.x*q2.w+q1.y*q2.z-q1.z*q2.y;
	    ny = q1.w*q2.y-q1.x*q2.z+q1.y*q2.w+q1.z*q2.x;
	    nz = q1.w*q2.z+q1.x*q2.y-q1.y*q2.x+q1.z*q2.w;

	    this.x = nx;
	    this.y = ny;
	    this.z = nz;
	    this.w = mw;
	  }
	  /**
	   * Sets the value of this quaternion to the quaternion product of
	   * itself and the conjugate of q1, divided by the norm of q1.
	   * @param q1 the other quaternion
	   */
	  public void mulInverse(ref Quat4d q1)
	  {
	    double n;
	    double invNorm;
	    double mw,nx,ny,nz;
	    // A zero norm sets the whole result to zero instead of dividing by zero.
	    n = q1.norm();
	    invNorm = n == 0.0 ? 0.0 : 1.0/n;

	    mw = (this.w*q1.w + this.x*q1.x + this.y*q1.y + this.z*q1.z)*invNorm;
	    nx = (q1.w*this.x - this.w*q1.x - q1.z*this.y + this.z*q1.y)*invNorm;
	    ny = (q1.w*this.y - this.w*q1.y - this.z*q1.x + q1.z*this.x)*invNorm;
	    nz = (q1.w*this.z - this.w*q1.z - q1.y*this.x + this.y*q1.x)*invNorm;

	    this.x = nx;
	    this.y = ny;
	    this.z = nz;
	    this.w = mw;
	  }
	  /**
	   * Sets the value of this quaternion to the quaternion product of
	   * quaternion q1 and conjugate of q2, divided by the norm of q2.
	   * @param q1 the first quaternion
	   * @param q2 the second quaternion
	   */
	  public void mulInverse(ref Quat4d q1, ref Quat4d q2)
	  {
	    double n;
	    double invNorm;
	    double mw,nx,ny,nz;
	    n = q2.norm();
	    invNorm = n == 0.0 ? 0.0 : 1.0/n;

	    mw = (q1.w*q2.w + q1.x*q2.x + q1.y*q2.y + q1.z*q2.z)*invNorm;
	    nx = (q2.w*q1.x - q1.w*q2.x - q2.z*q1.y + q1.z*q2.y)*invNorm;
	    ny = (q2.w*q1.y - q1.w*q2.y - q1.z*q2.x + q2.z*q1.x)*invNorm;
	    nz = (q2.w*q1.z - q1.w*q2.z - q2.y*q1.x + q1.y*q2.x)*invNorm;

	    this.x = nx;
	    this.y = ny;
	    this.z = nz;
	    this.w = mw;
	  }
	  /**
	   * Return the norm of the quaternion given by: x*x + y*y + z*z + w*w.
	   * @return the norm of this quaternion
	   */
	  public double norm()
	  {
	   
	    // This is the squared magnitude, with no square root. For a unit quaternion it equals 1.
	    return(this.x*this.x + this.y*this.y + this.z*this.z + this.w*this.w);
	  }
	  /**
	   * Inverse this quaternion, i.e. set the x, y, z components to -x, -y, -z
	   * and w to w, each divided by the norm.
	   */
	  public void inverse()
	  {
	    double n;
	    n = norm();

	    // Conjugate divided by the squared norm, so q * q⁻¹ is the identity. A zero quaternion
	    // gives NaN components.
	    x = -(x/n);
	    y = -(y/n);
	    z = -(z/n);
	    w = w/n;
	
	  }
	  /**
	   * Sets this quaternion to the inverse of quaternion q1.
	   * @param q1 the quaternion
	   */
	  public void inverse(ref Quat4d q1)
	  {
	    double n;

	    n = q1.norm();

	    x = -(q1.x/n);
	    y = -(q1.y/n);
	    z = -(q1.z/n);
	    w =  q1.w/n;
	  }
	  /**
	   * Normalize the quaternion be multiplying each element by
	   * 1/sqrt(this.norm()).
	   */
	  public void normalize()
	  {
	    double n;
	    // A zero quaternion gives infinity times zero, which turns every component into NaN.
	    n=1.0/Math.Sqrt(this.norm());

	    x *= n;
	    y *= n;
	    z *= n;
	    w *= n;

	  }

	  /**
	   * Normalize the quaternion q1 and place the result into this
	   * quaternion. q1 remains unchanged.
	   * @param q1 the quaternion
	   */
	  public void normalize(ref Quat4d q1)
	  {
	    double n;
	    n=1.0/Math.Sqrt(q1.norm());
	    x = q1.x*n;
	    y = q1.y*n;
	    z = q1.z*n;
	    w = q1.w*n;
	  }
	  /**
	   * Sets the quaternion components each to the value of the axis times the
	   * sine of the half angle.  The real component w is set to the cosine of
	   * the half angle.
	   * @param _x the x component of the axis
	   * @param _y the y component of the axis
	   * @param _z the z component of the axis
	   * @param angle the angle of rotation (in radians)
	   */
	  public void setFromAxisAngle(double _x, double _y, 
				     double _z, double angle)
        {
	    
		// The axis need not be unit length, because dividing by its length normalises it. A zero
		// axis gives NaN components.
		double halfAngle = angle * 0.5;      
      double axisScale = Math.Sin(halfAngle)/Math.Sqrt(_x*_x + _y*_y + _z*_z);
	    this.x = _x*axisScale;
	    this.y = _y*axisScale;
	    this.z = _z*axisScale;
	    this.w = Math.Cos(halfAngle);
	  }

	  /**
	   * Sets the value of this quaternion using spherical linear interpolation
	   * between quaternions q1 and q2.  Alpha is the interpolation parameter,
	   * with 0 = q1, 1 = q2.
	   * @param q1 the first quaternion
	   * @param q2 the second quaternion
	   * @param alpha the alpha interpolation parameter
	   */
	  public void interpolate(ref Quat4d q1, ref Quat4d q2, double alpha)
	  {

	    // Compares this instance, not q1, against q2. Both branches end by running the
	    // two-argument slerp.
	    if(!Equals(ref q2)) 
	    {
	      this.set(ref q1);
	      this.interpolate(ref q2,alpha);
	    }
	    else 
	    {
	      // Swapping the endpoints goes with alpha becoming 1-alpha, so the interpolation still
	      // runs from q1 toward q2.
	      this.interpolate(ref q1,1.0-alpha);
	    }
	  }
	  /**
	   * Sets the value of this quaternion to the spherical interpolation of
	   * itself and q1. q1 remains unchanged.
	   * @param q1 the other quaternion
	   * @param alpha alpha interpolation parameter
	   */
	  public void interpolate(ref Quat4d q1,double alpha)
	  {
	    // This quaternion is normalised in place, so it is left unit-length even when no
	    // interpolation happens below.
	    this.normalize();
	    double omega,cosom,sinom,scale0,scale1;
	    double n,qx,qy,qz,qw;

	    n = Math.Sqrt(q1.norm());
	    qx = q1.x / n;
	    qy = q1.y / n;
	    qz = q1.z / n;
	    qw = q1.w / n;

	    // Calculate the cosine
	    cosom = ( this.x*qx + 
		      this.y*qy +
		      this.z*qz +
		      this.w*qw );
	    // adjust signs if necessary
	    if(cosom < 0.0)
	    {
	      // q and -q describe the same rotation. Flipping q1 makes the blend take the shorter arc.
	      cosom = -cosom;
	      qx = -qx;
	      qy = -qy;
	      qz = -qz;
	      qw = -qw;
	    }

	    // When cosom is at least 1, or when sin(omega) is 0, the quaternions are identical and the
	    // normalised value is kept unchanged.
	    if(!(cosom >= 1.0)) 
	    {
	      omega = Math.Acos(cosom);
	      sinom = Math.Sin(omega);

	      if(sinom != 0.0)
	      {
	        // Standard slerp weights. For example, alpha=0.5 and omega=π/2 give sin(π/4)/1 ≈ 0.707
	        // for each weight.
	        scale0 = Math.Sin((1.0 - alpha)*omega)/sinom;
	        scale1 = Math.Sin(alpha*omega)/sinom;

	        this.x = scale0*this.x + scale1*qx;
	        this.y = scale0*this.y + scale1*qy;
	        this.z = scale0*this.z + scale1*qz;
	        this.w = scale0*this.w + scale1*qw;
	      }
	    }
	  }
	  
	  /**
	   * Initialize this quaternion from a rotation matrix given by its
	   * elements.
	   */
	  public void setFromMat(	double m00, double m01, double m02,
				    double m10,double m11, double m12,
				    double m20, double m21, double m22)
	  {
	    double s, trace;

	    trace = m00 + m11 + m22 ;
	    // A non-negative trace means w is the largest component, so dividing by 4w stays well
	    // conditioned.
	    if( trace >= 0.0 )
	    {
	      s = Math.Sqrt( trace + 1.0);
	      w = s * .5;
	      s = .5 /s;
	      x = ( m21 - m12 ) *s;
	      y = ( m02 - m20 ) *s;
	      z = ( m10 - m01 ) *s;
	    }
	    else
	    {
	      // Otherwise the largest diagonal element picks which of x, y or z to solve first, which
	      // avoids dividing by a value near zero.
	      double max = m00 > m11 ? (m00 > m22 ? m00 : m22) : (m11 > m22 ? m11 : m22);
	      if( max == m00 )
	      {
		s = Math.Sqrt( m00 - (m11 + m22) + 1.0);
		x = s * .5;
		s = .5 / s;
		y = ( m01 + m10 ) * s;
		z = ( m02 + m20 ) * s;
		w = ( m21 - m12 ) * s;
	      }
	      else if(max == m11)
	      {
		s = Math.Sqrt( m11 - (  m00 + m22 ) + 1.0  );
		y = s * .5;
		s = .5 /s;
		z = ( m12 + m21 ) *s;
		x = ( m01 + m10 ) *s;
		w = ( m02 - m20 ) *s;

	      }
	      else
	      {
		s = Math.Sqrt( m22 - (m00 + m11) + 1.0);
		z = s * .5;
		s = .5 / s;
		x = ( m02 + m20 ) *s;
		y = ( m12 + m21 ) *s;
		w = ( m10 - m01 ) *s;
	      }

	    }
	  }

	  public void setEulers(double head, double pitch, double roll)
		{
	    // All three angles are halved because the quaternion uses half-angle sines and cosines.
	    double sh, ch, sp, cp, sr, cr,
	    cpch, spsh, spch, cpsh,
	    halfHead = head * .5, halfPitch = pitch * .5, halfRoll = roll * .5;

	    sh = Math.Sin(halfHead);
	    ch = Math.Cos(halfHead);
	    sp = Math.Sin(halfPitch);
	    cp = Math.Cos(halfPitch);
	    sr = Math.Sin(halfRoll);
	    cr = Math.Cos(halfRoll);

	    cpch = cp * ch;
	    spsh = sp * sh;
	    spch = sp * ch;
	    cpsh = cp * sh;

	    x = cpch * sr - spsh * cr;
	    y = cpsh * sr + spch * cr;
	    z = cpsh * cr - spch * sr;
	    w = spsh * sr + cpch * cr;
		}
	}
}
