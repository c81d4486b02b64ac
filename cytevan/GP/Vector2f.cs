/*
 * Represents a mutable two-component float vector with the same in-place arithmetic, clamping and
 * interpolation as the point type, plus vector measures: dot, length, normalize, angle, direction
 * and perp. Each operation overwrites the receiver's x and y, doing its arithmetic in double and
 * rounding back to float. The sub overload that takes two Point2f values links the two types by
 * storing the displacement between the points. length, angle and direction hand their last step to
 * Module1.sqrtf or Module1.atan2f, and normalize relies on length.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace cytevan.GP
{
    public struct Vector2f
    {
        [return: MarshalAs(UnmanagedType.U1)]
        public bool isValid()
        {
            return x < float.MaxValue;
        }

        /// <summary>
        /// Sentinel with x at float.MaxValue; isValid reports it, and any vector whose x is that
        /// value, infinity or NaN, as invalid.
        /// </summary>
        public static Vector2f invalid;

        public float x;
        public float y;

        static Vector2f()
        {
            invalid.x = float.MaxValue;
            invalid.y = 0f;
        }

        public Vector2f(float[] t)
        {
            this.x = t[0];
            this.y = t[1];
        }

        public Vector2f(float _x, float _y)
        {
            this.x = _x;
            this.y = _y;
        }

        public void set(ref Vector2f t1)
        {
            this.x = t1.x;
            this.y = t1.y;
        }

        public void set(float[] t)
        {
            this.x = t[0];
            this.y = t[1];
        }

        public void set(float _x, float _y)
        {
            this.x = _x;
            this.y = _y;
        }

        public void get(float[] t)
        {
            t[0] = this.x;
            t[1] = this.y;
        }

        /// <summary>
        /// Adds t1 into this in double and rounds each sum to float once.
        /// </summary>
        public void add(ref Vector2f t1)
        {
            this.x = (float)(t1.x + (double)this.x);
            this.y = (float)(t1.y + (double)this.y);
        }

        public void add(float dx, float dy)
        {
            this.x = (float)(this.x + (double)dx);
            this.y = (float)(this.y + (double)dy);
        }

        public void add(ref Vector2f t1, ref Vector2f t2)
        {
            this.x = (float)(t1.x + (double)t2.x);
            this.y = (float)(t1.y + (double)t2.y);
        }

        public void sub(ref Vector2f t1)
        {
            this.x = (float)(this.x - (double)t1.x);
            this.y = (float)(this.y - (double)t1.y);
        }

        public void sub(float dx, float dy)
        {
            this.x = (float)(this.x - (double)dx);
            this.y = (float)(this.y - (double)dy);
        }

        public void sub(ref Vector2f t1, ref Vector2f t2)
        {
            this.x = (float)(t1.x - (double)t2.x);
            this.y = (float)(t1.y - (double)t2.y);
        }

        /// <summary>
        /// Stores the displacement from t2 to t1; points (4, 6) and (1, 2) give (3, 4).
        /// </summary>
        public void sub(ref Point2f t1, ref Point2f t2)
        {
            this.x = (float)(t1.x - (double)t2.x);
            this.y = (float)(t1.y - (double)t2.y);
        }

        public void negate()
        {
            this.x = -this.x;
            this.y = -this.y;
        }

        public void negate(ref Vector2f t1)
        {
            this.x = -t1.x;
            this.y = -t1.y;
        }

        public void scale(float s)
        {
            this.x = (float)(this.x * (double)s);
            this.y = (float)(this.y * (double)s);
        }

        public void scale(float s, ref Vector2f t1)
        {
            this.x = (float)(t1.x * (double)s);
            this.y = (float)(t1.y * (double)s);
        }

        public void scaleAdd(float s, ref Vector2f t1)
        {
            this.x = (float)(this.x * (double)s + t1.x);
            this.y = (float)(this.y * (double)s + t1.y);
        }

        public void scaleAdd(float s, ref Vector2f t1, ref Vector2f t2)
        {
            this.x = (float)(t1.x * (double)s + t2.x);
            this.y = (float)(t1.y * (double)s + t2.y);
        }

        public override int GetHashCode()
        {
            return this.y.GetHashCode() ^ this.x.GetHashCode();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(ref Vector2f t1)
        {
            return this.x == t1.x && this.y == t1.y;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool epsilonEquals(ref Vector2f t1, float epsilon)
        {
            // A NaN in either component makes the result false, because the comparison with
            // epsilon fails.
            return Math.Abs((float)((double)t1.x - this.x)) <= epsilon && Math.Abs((float)((double)t1.y - this.y)) <= epsilon;
        }

        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("(");
            stringBuilder.Append(this.x);
            stringBuilder.Append(", ");
            stringBuilder.Append(this.y);
            stringBuilder.Append(")");
            return stringBuilder.ToString();
        }

        public void clamp(float min, float max)
        {
            this.clampMin(min);
            this.clampMax(max);
        }

        /// <summary>
        /// Copies t into this before clamping, so the result depends only on t, min and max, never
        /// on the earlier contents of this.
        /// </summary>
        public void clamp(float min, float max, ref Vector2f t)
        {
            this.set(ref t);
            this.clampMin(min);
            this.clampMax(max);
        }

        public void clampMin(float min)
        {
            if (this.x < min)
            {
                this.x = min;
            }
            if (this.y < min)
            {
                this.y = min;
            }
        }

        public void clampMin(float min, ref Vector2f t)
        {
            this.set(ref t);
            this.clampMin(min);
        }

        public void clampMax(float max)
        {
            if (this.x > max)
            {
                this.x = max;
            }
            if (this.y > max)
            {
                this.y = max;
            }
        }

        public void clampMax(float max, ref Vector2f t)
        {
            this.set(ref t);
            this.clampMax(max);
        }

        public void absolute()
        {
            float xValue = this.x;
            if (xValue < 0)
            {
                this.x = -xValue;
            }
            float yValue = this.y;
            if (yValue < 0)
            {
                this.y = -yValue;
            }
        }

        public void absolute(ref Vector2f t)
        {
            this.set(ref t);
            this.absolute();
        }

        /// <summary>
        /// With alpha 0, this is unchanged; with alpha 1, it becomes t1. With x 2, t1.x 6 and alpha
        /// 0.5, the new x is 4.
        /// </summary>
        public void interpolate(ref Vector2f t1, float alpha)
        {
            float startX = this.x;
            this.x = (float)((t1.x - (double)startX) * alpha + startX);
            float startY = this.y;
            this.y = (float)((t1.y - (double)startY) * alpha + startY);
        }

        public void interpolate(ref Vector2f t1, ref Vector2f t2, float alpha)
        {
            float startX = t1.x;
            this.x = (float)((t2.x - (double)startX) * alpha + startX);
            float startY = t1.y;
            this.y = (float)((t2.y - (double)startY) * alpha + startY);
        }

        /// <summary>
        /// Multiplies and sums in double, then rounds once to float; (1, 2) dot (3, 4) gives 11.
        /// </summary>
        public float dot(ref Vector2f v1)
        {
            return (float)(v1.y * (double)this.y + v1.x * (double)this.x);
        }

        /// <summary>
        /// Treats the point's coordinates as a vector in the same product.
        /// </summary>
        public float dot(ref Point2f v1)
        {
            return (float)(v1.y * (double)this.y + v1.x * (double)this.x);
        }

        /// <summary>
        /// Forms the sum of squares in double and narrows it to float before Module1.sqrtf receives
        /// it; for (3, 4) that argument is 25.
        /// </summary>
        public float length()
        {
            double yValue = this.y;
            double xValue = this.x;
            return Module1.sqrtf((float)(xValue * xValue + yValue * yValue));
        }

        /// <summary>
        /// Skips the root, so magnitudes can be compared without calling Module1.sqrtf; (3, 4)
        /// gives 25.
        /// </summary>
        public float lengthSquared()
        {
            double yValue = this.y;
            double xValue = this.x;
            return (float)(xValue * xValue + yValue * yValue);
        }

        /// <summary>
        /// Calls length() once and divides both components by that single value; (3, 4) becomes
        /// (0.6, 0.8). Unlike the three-dimensional normalize, it returns nothing.
        /// </summary>
        public void normalize()
        {
            float len = this.length();
            this.x = (float)(this.x / (double)len);
            this.y = (float)(this.y / (double)len);
        }

        /// <summary>
        /// Module1.atan2f receives the perp value of this and v1 first and the dot product second,
        /// and Math.Abs drops the turning sense. For this (1, 0) and v1 (0, 1), those arguments are
        /// 1 and 0.
        /// </summary>
        public float angle(ref Vector2f v1)
        {
            float dotValue = this.dot(ref v1);
            return Math.Abs(Module1.atan2f((float)(v1.y * (double)this.x - v1.x * (double)this.y), dotValue));
        }

        /// <summary>
        /// Module1.atan2f gets y before x. A negative result has 6.28318548f (2π as a float) added,
        /// so a value of about -1.571 for (0, -1) would become about 4.712.
        /// </summary>
        public float direction()
        {
            float result = Module1.atan2f(this.y, this.x);
            if (result < 0)
            {
                result += 6.28318548f;
            }
            return result;
        }

        /// <summary>
        /// Returns this.x * v.y - this.y * v.x, the z a 3D cross product of the two would have. It
        /// is positive when v lies counterclockwise from this, e.g. 1 for (1, 0) and (0, 1).
        /// </summary>
        public float perp(ref Vector2f v)
        {
            return (float)(v.y * (double)this.x - v.x * (double)this.y);
        }
    }
}
