/*
 * Models a 2D line as the points p where Normal·p + Offset = 0. The setters compute Normal and
 * Offset once, and every query then evaluates that equation: deviation and distanceP read it
 * directly, mirror and project shift a point along Normal by a multiple of it, and the cross
 * methods solve it for one unknown. Results are Euclidean distances only when Normal has unit
 * length.
 */
namespace cytevan.GP
{
	using System;
	using System.Text;
	
	public struct Line2d
	{
		public Vector2d Normal;
		public double Offset;
		
		public Line2d(ref Point2d p1, ref Point2d p2)
		{
			// A struct constructor must assign every field before it calls an instance method, so
			// the struct is zeroed first and setPP then fills it.
			this = default(Line2d);
			setPP(ref p1, ref p2);
		}
		
		public void set(ref Line2d L2)
		{
			Normal.set(ref L2.Normal);
			Offset = L2.Offset;
		}
		
		public void setPP(ref Point2d p1, ref Point2d p2)
		{
			// The normal is the direction p2 - p1 turned a quarter turn: p1=(0,0) and p2=(1,0)
			// give (0,1). Offset is then chosen so that p1 satisfies the equation.
			Normal.x = p1.y - p2.y;
			Normal.y = p2.x - p1.x;
			Normal.normalize();
			Offset = -Normal.dot(ref p1);
		}
		
		/// <summary>
		/// V becomes the normal, not the direction, so the line runs through P perpendicular to V.
		/// </summary>
		public void setPV(ref Point2d P, ref Point2d V)
		{
			Normal.x = V.x;
			Normal.y = V.y;
			Normal.normalize();
			Offset = -Normal.dot(ref P);
		}
		
		public double deviation(ref Point2d p)
		{
			return Normal.dot(ref p) + Offset;
		}
		
		public double distanceP(ref Point2d p)
		{
			return Math.Abs(Normal.dot(ref p) + Offset);
		}
		
		/// <summary>
		/// Reflects using only x and y, leaving z as it is. Example: Normal (0,1) and Offset -1
		/// (the line y=1) with p=(3,4) give d=3, a shift of -6 along Normal, and the result (3,-2).
		/// </summary>
		public void mirror(ref Point3d p)
		{
			Point2d t;
			t = default(Point2d);
			t.x = p.x;
			t.y = p.y;
			double d = Normal.dot(ref t) + Offset;
			t.scale(d * -2.0, ref Normal);
			p.x = t.x + p.x;
			p.y = t.y + p.y;
		}
		
		public void mirror(ref Point3d p, ref Point3d @out)
		{
			Point2d t;
			t = default(Point2d);
			t.x = p.x;
			t.y = p.y;
			double d = Normal.dot(ref t) + Offset;
			t.scale(d * -2.0, ref Normal);
			@out.x = p.x + t.x;
			@out.y = p.y + t.y;
			@out.z = p.z;
		}
		
		public void mirror(ref Point2d p)
		{
			Point2d t;
			t = default(Point2d);
			double d = Normal.dot(ref p) + Offset;
			t.scale(d * -2.0, ref Normal);
			p.add(ref t);
		}
		
		public void mirror(ref Point2d p, ref Point2d @out)
		{
			Point2d t;
			t = default(Point2d);
			double d = Normal.dot(ref p) + Offset;
			t.scale(d * -2.0, ref Normal);
			@out.add(ref p, ref t);
		}
		
		public void project(ref Point2d p)
		{
			Point2d t;
			t = default(Point2d);
			double d = Normal.dot(ref p) + Offset;
			t.scale(-d, ref Normal);
			p.add(ref t);
		}
		
		public void project(ref Point2d p, ref Point2d @out)
		{
			Point2d t;
			t = default(Point2d);
			double d = Normal.dot(ref p) + Offset;
			t.scale(-d, ref Normal);
			@out.add(ref p, ref t);
		}
		
		/// <summary>
		/// Any pair whose normals are not Equal returns 0. This includes opposite normals such as
		/// (0,1) and (0,-1).
		/// </summary>
		public double distanceL(ref Line2d L2)
		{
			if (!Normal.Equals(ref L2.Normal))
			{
				return 0.0;
			}
			return Math.Abs(Offset - L2.Offset);
		}
		
		/// <summary>
		/// Solves the equation for y at the given x. If Normal.y is zero, the division yields
		/// infinity or NaN; both fail the bound check, so the bound itself goes into out.y.
		/// </summary>
		public void crossXc(double x, ref Point2d @out)
		{
			@out.x = x;
			double d = (-(Normal.x * x) - Offset) / Normal.y;
			if (Math.Abs(d) < 9.999999616903162E+35)
			{
				@out.y = d;
				return ;
			}
			@out.y = 9.999999616903162E+35;
		}
		
		public void crossYc(double y, ref Point2d @out)
		{
			@out.y = y;
			double d = (-(Normal.y * y) - Offset) / Normal.x;
			if (Math.Abs(d) < 9.999999616903162E+35)
			{
				@out.x = d;
				return ;
			}
			@out.x = 9.999999616903162E+35;
		}
		
		/// <summary>
		/// Intersects with the line y = x + xy. Substituting gives x = (-Normal.y*xy -
		/// Offset)/(Normal.x + Normal.y), and both coordinates get the bound when the result is out
		/// of range.
		/// </summary>
		public void crossXsubYc(double xy, ref Point2d @out)
		{
			double normalY = Normal.y;
			double crossX = (-(normalY * xy) - Offset) / (Normal.x + normalY);
			if (Math.Abs(crossX) < 9.999999616903162E+35)
			{
				@out.x = crossX;
				@out.y = crossX + xy;
				return ;
			}
			@out.y = 9.999999616903162E+35;
			@out.x = 9.999999616903162E+35;
		}
		
		/// <summary>
		/// Intersects with the line x + y = xy, so out.y is xy - x.
		/// </summary>
		public void crossXaddYc(double xy, ref Point2d @out)
		{
			double normalY = Normal.y;
			double crossX = (Offset + normalY * xy) / (normalY - Normal.x);
			if (Math.Abs(crossX) < 9.999999616903162E+35)
			{
				@out.x = crossX;
				@out.y = xy - crossX;
				return ;
			}
			@out.y = 9.999999616903162E+35;
			@out.x = 9.999999616903162E+35;
		}
		
		public bool crossed(ref Line2d L2)
		{
			return !Normal.Equals(ref L2.Normal);
		}
		
		public bool Equals(ref Line2d L2)
		{
			return Normal.Equals(ref L2.Normal) && Offset == L2.Offset;
		}
		
		public bool parallel(ref Line2d L2)
		{
			return Normal.Equals(ref L2.Normal);
		}
		
		public double cos(Line2d L2)
		{
			return Normal.dot(ref L2.Normal);
		}
		
		public override string ToString()
		{
			StringBuilder stringbuilder = new StringBuilder();
			stringbuilder.Append("(");
			stringbuilder.Append(Normal.x);
			stringbuilder.Append(", ");
			stringbuilder.Append(Normal.y);
			stringbuilder.Append("; ");
			stringbuilder.Append(Offset);
			stringbuilder.Append(")");
			return stringbuilder.ToString();
		}
	}
}
