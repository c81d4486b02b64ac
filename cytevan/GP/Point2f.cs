/*
 * Represents a mutable two-component float point whose methods overwrite the receiver's x and y in
 * place and return nothing. Values come from the point itself or from ref arguments. Sums,
 * differences and products are widened to double and rounded back to float once per component. The
 * ref-taking clamp and absolute variants first copy their argument with set, then reuse the
 * in-place form, so the copy must come first. A static invalid instance with x at float.MaxValue
 * serves as the sentinel that isValid tests against.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace cytevan.GP
{
    public struct Point2f
    {
        /// <summary>
        /// MarshalAs makes the bool cross an interop boundary as one byte. Only x is tested:
        /// float.MaxValue, positive infinity and NaN in x all fail the less-than test, whatever y
        /// holds.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool isValid()
        {
            return x < float.MaxValue;
        }

        /// <summary>
        /// The static constructor fills this sentinel before the type is first used; isValid
        /// rejects it because its x is float.MaxValue.
        /// </summary>
        public static Point2f invalid;

        public float x;
        public float y;

        static Point2f()
        {
            invalid.x = float.MaxValue;
            invalid.y = 0f;
        }

        /// <summary>
        /// Reads only t[0] and t[1] and ignores any further elements; an array shorter than two
        /// throws IndexOutOfRangeException.
        /// </summary>
        public Point2f(float[] t)
        {
            this.x = t[0];
            this.y = t[1];
        }

        public Point2f(double _x, double _y)
        {
            this.x = (float)_x;
            this.y = (float)_y;
        }

        public Point2f(float _x, float _y)
        {
            this.x = _x;
            this.y = _y;
        }

        public void set(ref Point2f t1)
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

        /// <summary>
        /// Writes into the caller's array instead of allocating one, so t must hold at least two
        /// elements.
        /// </summary>
        public void get(float[] t)
        {
            t[0] = this.x;
            t[1] = this.y;
        }

        public void add(ref Point2f t1)
        {
            this.x = (float)(t1.x + (double)this.x);
            this.y = (float)(t1.y + (double)this.y);
        }

        public void add(float dx, float dy)
        {
            this.x = (float)(this.x + (double)dx);
            this.y = (float)(this.y + (double)dy);
        }

        /// <summary>
        /// Each component reads t1 and t2 before writing that component, so passing this same point
        /// as either argument still yields t1 + t2.
        /// </summary>
        public void add(ref Point2f t1, ref Point2f t2)
        {
            this.x = (float)(t1.x + (double)t2.x);
            this.y = (float)(t1.y + (double)t2.y);
        }

        public void sub(ref Point2f t1)
        {
            this.x = (float)(this.x - (double)t1.x);
            this.y = (float)(this.y - (double)t1.y);
        }

        public void sub(float dx, float dy)
        {
            this.x = (float)(this.x - (double)dx);
            this.y = (float)(this.y - (double)dy);
        }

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

        public void negate(ref Point2f t1)
        {
            this.x = -t1.x;
            this.y = -t1.y;
        }

        public void scale(float s)
        {
            this.x = (float)(this.x * (double)s);
            this.y = (float)(this.y * (double)s);
        }

        public void scale(float s, ref Point2f t1)
        {
            this.x = (float)(t1.x * (double)s);
            this.y = (float)(t1.y * (double)s);
        }

        /// <summary>
        /// Scales first, then adds: s 2 on (1, 1) with t1 (3, 0) gives (5, 2).
        /// </summary>
        public void scaleAdd(float s, ref Point2f t1)
        {
            this.x = (float)(this.x * (double)s + t1.x);
            this.y = (float)(this.y * (double)s + t1.y);
        }

        public void scaleAdd(float s, ref Point2f t1, ref Point2f t2)
        {
            this.x = (float)(t1.x * (double)s + t2.x);
            this.y = (float)(t1.y * (double)s + t2.y);
        }

        /// <summary>
        /// XORs the component hashes, so points with swapped components such as (1, 2) and (2, 1)
        /// share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.y.GetHashCode() ^ this.x.GetHashCode();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(ref Point2f t1)
        {
            // NaN is unequal to itself and -0 equals +0.
            return this.x == t1.x && this.y == t1.y;
        }

        /// <summary>
        /// Each component must differ by at most epsilon. The difference is rounded to float before
        /// Math.Abs, and a NaN component makes the result false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool epsilonEquals(ref Point2f t1, float epsilon)
        {
            return Math.Abs((float)((double)t1.x - this.x)) <= epsilon && Math.Abs((float)((double)t1.y - this.y)) <= epsilon;
        }

        /// <summary>
        /// StringBuilder.Append of a float uses the current culture, so x 1.5 and y 2 can print as
        /// (1,5, 2).
        /// </summary>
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

        /// <summary>
        /// Raises first, then lowers, so when min exceeds max the max wins: min 5, max 3 and x 1
        /// take x to 5, then to 3. NaN fails both comparisons and stays NaN.
        /// </summary>
        public void clamp(float min, float max)
        {
            this.clampMin(min);
            this.clampMax(max);
        }

        public void clamp(float min, float max, ref Point2f t)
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

        public void clampMin(float min, ref Point2f t)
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

        public void clampMax(float max, ref Point2f t)
        {
            this.set(ref t);
            this.clampMax(max);
        }

        /// <summary>
        /// Only values below zero flip, so -0 stays -0 and NaN stays NaN.
        /// </summary>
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

        public void absolute(ref Point2f t)
        {
            this.set(ref t);
            this.absolute();
        }

        /// <summary>
        /// Computes start + (t1 - start) * alpha with alpha unclamped, so values outside 0..1
        /// extrapolate; start x 2, t1.x 6 and alpha 0.25 give x 3.
        /// </summary>
        public void interpolate(ref Point2f t1, float alpha)
        {
            float startX = this.x;
            this.x = (float)((t1.x - (double)startX) * alpha + startX);
            float startY = this.y;
            this.y = (float)((t1.y - (double)startY) * alpha + startY);
        }

        public void interpolate(ref Point2f t1, ref Point2f t2, float alpha)
        {
            float startX = t1.x;
            this.x = (float)((t2.x - (double)startX) * alpha + startX);
            float startY = t1.y;
            this.y = (float)((t2.y - (double)startY) * alpha + startY);
        }

        /// <summary>
        /// Each difference is rounded to float before squaring in double; (0, 0) to (3, -4) gives
        /// 25.
        /// </summary>
        public float distanceSquared(ref Point2f p1)
        {
            float dx = (float)(this.x - (double)p1.x);
            float dy = (float)(this.y - (double)p1.y);
            double dyValue = dy;
            double dxValue = dx;
            return (float)(dxValue * dxValue + dyValue * dyValue);
        }

        /// <summary>
        /// Takes the root of distanceSquared through Module1.sqrtf.
        /// </summary>
        public float distance(ref Point2f p1)
        {
            return Module1.sqrtf(this.distanceSquared(ref p1));
        }

        /// <summary>
        /// Sums the absolute component differences; (0, 0) to (3, -4) gives 7.
        /// </summary>
        public float distanceL1(ref Point2f p1)
        {
            float absX = Math.Abs((float)((double)this.x - p1.x));
            return (float)((double)Math.Abs((float)((double)this.y - p1.y)) + absX);
        }

        /// <summary>
        /// For (0, 0) to (3, -4) this returns 4. A NaN difference makes the comparison false, and
        /// absY is returned.
        /// </summary>
        public float distanceLinf(ref Point2f p1)
        {
            float absX = Math.Abs((float)((double)this.x - p1.x));
            float absY = Math.Abs((float)((double)this.y - p1.y));
            return absX > absY ? absX : absY;
        }
    }
}
