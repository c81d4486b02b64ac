/*
 * Represents a mutable double-precision three-component vector edited in place. Overloads accept
 * Point3d, Vector3d, Point3f, Vector3f and Vector2d operands so points and vectors can be mixed.
 * Unlike the float types, the arithmetic stays in double with no rounding step back. The two-point
 * constructor, normalize with an argument, and the ref-taking clamp and absolute variants first
 * copy or compute into this, then reuse the in-place method. The geometric queries build on
 * lengthSquared: length and normalize take its square root, lengthEst passes it to Module1.bqr as
 * a float, and angle combines an inline cross product with dot.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace cytevan.GP
{
    /// <summary>
    /// Serializable lets formatters that require the attribute accept the type; the three public
    /// double fields are what gets stored.
    /// </summary>
    [Serializable]
    public struct Vector3d
    {
        /// <summary>
        /// Only x is compared with double.MaxValue. The sentinel, positive infinity and NaN in x
        /// all fail, while y and z play no part.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool isValid()
        {
            return x < double.MaxValue;
        }

        public static Vector3d invalid;

        public double x;
        public double y;
        public double z;

        /// <summary>
        /// Runs before the type is first used; y and z stay zero, as in a default value.
        /// </summary>
        static Vector3d()
        {
            invalid.x = double.MaxValue;
            invalid.y = 0.0;
            invalid.z = 0.0;
        }

        /// <summary>
        /// Chaining to this() zero-initializes every field, which lets the instance method sub run
        /// on the struct while it is being built. The result is end - start: end (5, 2, 1) and
        /// start (1, 1, 1) give (4, 1, 0).
        /// </summary>
        public Vector3d(ref Point3d end, ref Point3d start) : this()
        {
            sub(ref end, ref start);
        }

        /// <summary>
        /// Reads t[0] through t[2] and ignores anything beyond; a shorter array throws
        /// IndexOutOfRangeException.
        /// </summary>
        public Vector3d(double[] t)
        {
            this.x = t[0];
            this.y = t[1];
            this.z = t[2];
        }

        public Vector3d(double _x, double _y, double _z)
        {
            this.x = _x;
            this.y = _y;
            this.z = _z;
        }

        /// <summary>
        /// Forces z to 0, placing the 2D vector in the xy plane; set2 instead leaves the current z
        /// untouched.
        /// </summary>
        public void set(ref Vector2d tuple2d)
        {
            x = tuple2d.x;
            y = tuple2d.y;
            z = 0.0;
        }

        /// <summary>
        /// Each float component widens to double exactly, so the copy loses no precision.
        /// </summary>
        public void set(ref Point3f t1)
        {
            x = t1.x;
            y = t1.y;
            z = t1.z;
        }

        public void set(ref Vector3f t1)
        {
            x = t1.x;
            y = t1.y;
            z = t1.z;
        }

        public void set(ref Point3d t1)
        {
            x = t1.x;
            y = t1.y;
            z = t1.z;
        }

        public void set(ref Vector3d t1)
        {
            x = t1.x;
            y = t1.y;
            z = t1.z;
        }

        public void set(double[] t)
        {
            this.x = t[0];
            this.y = t[1];
            this.z = t[2];
        }

        public void set(double _x, double _y, double _z)
        {
            this.x = _x;
            this.y = _y;
            this.z = _z;
        }

        public void set2(ref Vector2d tuple2d)
        {
            x = tuple2d.x;
            y = tuple2d.y;
        }

        /// <summary>
        /// Writes through the ref, so the caller's own variable receives the components.
        /// </summary>
        public void get(ref Vector3d t)
        {
            t.x = this.x;
            t.y = this.y;
            t.z = this.z;
        }

        public void get(double[] t)
        {
            t[0] = this.x;
            t[1] = this.y;
            t[2] = this.z;
        }

        public void add(double dx, double dy, double dz)
        {
            this.x += dx;
            this.y += dy;
            this.z += dz;
        }

        public void add(ref Vector3d t1)
        {
            this.x = t1.x + this.x;
            this.y = t1.y + this.y;
            this.z = t1.z + this.z;
        }

        public void add(ref Point3d t1)
        {
            this.x = t1.x + this.x;
            this.y = t1.y + this.y;
            this.z = t1.z + this.z;
        }

        /// <summary>
        /// Point plus vector and vector plus point give identical component sums; the overloads
        /// exist only so callers can mix operand types.
        /// </summary>
        public void add(ref Vector3d t1, ref Point3d t2)
        {
            this.x = t1.x + t2.x;
            this.y = t1.y + t2.y;
            this.z = t1.z + t2.z;
        }

        public void add(ref Point3d t1, ref Vector3d t2)
        {
            this.x = t1.x + t2.x;
            this.y = t1.y + t2.y;
            this.z = t1.z + t2.z;
        }

        public void add(ref Vector3d t1, ref Vector3d t2)
        {
            this.x = t1.x + t2.x;
            this.y = t1.y + t2.y;
            this.z = t1.z + t2.z;
        }

        public void sub(double dx, double dy, double dz)
        {
            this.x -= dx;
            this.y -= dy;
            this.z -= dz;
        }

        public void sub(ref Vector3d t1)
        {
            this.x = this.x - t1.x;
            this.y = this.y - t1.y;
            this.z = this.z - t1.z;
        }

        public void sub(ref Point3d t1)
        {
            this.x = this.x - t1.x;
            this.y = this.y - t1.y;
            this.z = this.z - t1.z;
        }

        public void sub(ref Point3d t1, ref Vector3d t2)
        {
            this.x = t1.x - t2.x;
            this.y = t1.y - t2.y;
            this.z = t1.z - t2.z;
        }

        public void sub(ref Vector3d t1, ref Point3d t2)
        {
            this.x = t1.x - t2.x;
            this.y = t1.y - t2.y;
            this.z = t1.z - t2.z;
        }

        /// <summary>
        /// Point minus point stores the displacement from t2 to t1, the same computation the
        /// two-point constructor uses.
        /// </summary>
        public void sub(ref Point3d t1, ref Point3d t2)
        {
            this.x = t1.x - t2.x;
            this.y = t1.y - t2.y;
            this.z = t1.z - t2.z;
        }

        public void sub(ref Vector3d t1, ref Vector3d t2)
        {
            this.x = t1.x - t2.x;
            this.y = t1.y - t2.y;
            this.z = t1.z - t2.z;
        }

        public void negate()
        {
            this.x = -this.x;
            this.y = -this.y;
            this.z = -this.z;
        }

        public void negate(ref Vector3d t1)
        {
            this.x = -t1.x;
            this.y = -t1.y;
            this.z = -t1.z;
        }

        public void scale(double s)
        {
            this.x = this.x * s;
            this.y = this.y * s;
            this.z = this.z * s;
        }

        public void scale(ref Vector3d t1, double s)
        {
            this.x = t1.x * s;
            this.y = t1.y * s;
            this.z = t1.z * s;
        }

        /// <summary>
        /// Both argument orders of scale store t1 * s.
        /// </summary>
        public void scale(double s, ref Vector3d t1)
        {
            this.x = t1.x * s;
            this.y = t1.y * s;
            this.z = t1.z * s;
        }

        public void scaleAdd(double s, ref Vector3d t1)
        {
            this.x = this.x * s + t1.x;
            this.y = this.y * s + t1.y;
            this.z = this.z * s + t1.z;
        }

        /// <summary>
        /// Stores t1 * s + t2; s 2 with t1 (1, 0, 3) and t2 (0, 5, 0) gives (2, 5, 6).
        /// </summary>
        public void scaleAdd(double s, ref Vector3d t1, ref Vector3d t2)
        {
            this.x = t1.x * s + t2.x;
            this.y = t1.y * s + t2.y;
            this.z = t1.z * s + t2.z;
        }

        public override int GetHashCode()
        {
            return this.z.GetHashCode() ^ this.y.GetHashCode() ^ this.x.GetHashCode();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(ref Vector3d t1)
        {
            return this.x == t1.x && this.y == t1.y && this.z == t1.z;
        }

        /// <summary>
        /// Takes absolute differences directly in double. Every component must lie within epsilon,
        /// and a NaN component makes the result false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool epsilonEquals(ref Vector3d t1, double epsilon)
        {
            return Math.Abs(t1.x - this.x) <= epsilon && Math.Abs(t1.y - this.y) <= epsilon && Math.Abs(t1.z - this.z) <= epsilon;
        }

        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("(");
            stringBuilder.Append(this.x);
            stringBuilder.Append(", ");
            stringBuilder.Append(this.y);
            stringBuilder.Append(", ");
            stringBuilder.Append(this.z);
            stringBuilder.Append(")");
            return stringBuilder.ToString();
        }

        /// <summary>
        /// clampMin runs before clampMax, so when min is greater than max, every component ends at
        /// max.
        /// </summary>
        public void clamp(double min, double max)
        {
            this.clampMin(min);
            this.clampMax(max);
        }

        public void clamp(double min, double max, ref Vector3d t)
        {
            this.set(ref t);
            this.clampMin(min);
            this.clampMax(max);
        }

        public void clampMin(double min)
        {
            if (this.x < min)
            {
                this.x = min;
            }
            if (this.y < min)
            {
                this.y = min;
            }
            if (this.z < min)
            {
                this.z = min;
            }
        }

        public void clampMin(double min, ref Vector3d t)
        {
            this.set(ref t);
            this.clampMin(min);
        }

        public void clampMax(double max)
        {
            if (this.x > max)
            {
                this.x = max;
            }
            if (this.y > max)
            {
                this.y = max;
            }
            if (this.z > max)
            {
                this.z = max;
            }
        }

        public void clampMax(double max, ref Vector3d t)
        {
            this.set(ref t);
            this.clampMax(max);
        }

        /// <summary>
        /// Only negative components flip sign; -0 and NaN are left as they are.
        /// </summary>
        public void absolute()
        {
            double xValue = this.x;
            if (xValue < 0)
            {
                this.x = -xValue;
            }
            double yValue = this.y;
            if (yValue < 0)
            {
                this.y = -yValue;
            }
            double zValue = this.z;
            if (zValue < 0)
            {
                this.z = -zValue;
            }
        }

        public void absolute(ref Vector3d t)
        {
            this.set(ref t);
            this.absolute();
        }

        /// <summary>
        /// Moves this toward point t1 by alpha without clamping; x 0, t1.x 10 and alpha 0.3 give x
        /// 3.
        /// </summary>
        public void interpolate(ref Point3d t1, double alpha)
        {
            double startX = this.x;
            this.x = (t1.x - startX) * alpha + startX;
            double startY = this.y;
            this.y = (t1.y - startY) * alpha + startY;
            double startZ = this.z;
            this.z = (t1.z - startZ) * alpha + startZ;
        }

        public void interpolate(ref Vector3d t1, double alpha)
        {
            double startX = this.x;
            this.x = (t1.x - startX) * alpha + startX;
            double startY = this.y;
            this.y = (t1.y - startY) * alpha + startY;
            double startZ = this.z;
            this.z = (t1.z - startZ) * alpha + startZ;
        }

        /// <summary>
        /// Blends from t1 to t2 and ignores what this held: alpha 0 gives t1, alpha 1 gives t2.
        /// </summary>
        public void interpolate(ref Point3d t1, ref Point3d t2, double alpha)
        {
            double startX = t1.x;
            this.x = (t2.x - startX) * alpha + startX;
            double startY = t1.y;
            this.y = (t2.y - startY) * alpha + startY;
            double startZ = t1.z;
            this.z = (t2.z - startZ) * alpha + startZ;
        }

        public void interpolate(ref Vector3d t1, ref Vector3d t2, double alpha)
        {
            double startX = t1.x;
            this.x = (t2.x - startX) * alpha + startX;
            double startY = t1.y;
            this.y = (t2.y - startY) * alpha + startY;
            double startZ = t1.z;
            this.z = (t2.z - startZ) * alpha + startZ;
        }

        /// <summary>
        /// A plain sum of squares in double; (1, 2, 2) gives 9.
        /// </summary>
        public double lengthSquared()
        {
            return this.x * this.x + this.y * this.y + this.z * this.z;
        }

        /// <summary>
        /// Math.Sqrt of the squared length; (1, 2, 2) gives 3.
        /// </summary>
        public double length()
        {
            return Math.Sqrt(this.lengthSquared());
        }

        /// <summary>
        /// Narrows the squared length to float before Module1.bqr sees it, so precision drops to
        /// float's. A squared length above float.MaxValue becomes positive infinity in the cast.
        /// </summary>
        public double lengthEst()
        {
            return Module1.bqr((float)this.lengthSquared());
        }

        /// <summary>
        /// Every input component is copied into a local before any field of this is written, so
        /// this may itself be passed as v1 or v2. For (1, 0, 0) and (0, 1, 0), crossZ is 1*1 - 0*0
        /// = 1, crossY is 0 and x is 0, giving (0, 0, 1).
        /// </summary>
        public void cross(ref Point3d v1, ref Point3d v2)
        {
            double ax = v1.x;
            double by = v2.y;
            double ay = v1.y;
            double bx = v2.x;
            double crossZ = by * ax - bx * ay;
            double az = v1.z;
            double bz = v2.z;
            double crossY = az * bx - bz * ax;
            this.x = bz * ay - az * by;
            this.y = crossY;
            this.z = crossZ;
        }

        /// <summary>
        /// Same formula with a vector first and a point second; swapping the operands negates the
        /// result.
        /// </summary>
        public void cross(ref Vector3d v1, ref Point3d v2)
        {
            double ax = v1.x;
            double by = v2.y;
            double ay = v1.y;
            double bx = v2.x;
            double crossZ = by * ax - bx * ay;
            double az = v1.z;
            double bz = v2.z;
            double crossY = az * bx - bz * ax;
            this.x = bz * ay - az * by;
            this.y = crossY;
            this.z = crossZ;
        }

        public void cross(ref Point3d v1, ref Vector3d v2)
        {
            double ax = v1.x;
            double by = v2.y;
            double ay = v1.y;
            double bx = v2.x;
            double crossZ = by * ax - bx * ay;
            double az = v1.z;
            double bz = v2.z;
            double crossY = az * bx - bz * ax;
            this.x = bz * ay - az * by;
            this.y = crossY;
            this.z = crossZ;
        }

        public void cross(ref Vector3d v1, ref Vector3d v2)
        {
            double ax = v1.x;
            double by = v2.y;
            double ay = v1.y;
            double bx = v2.x;
            double crossZ = by * ax - bx * ay;
            double az = v1.z;
            double bz = v2.z;
            double crossY = az * bx - bz * ax;
            this.x = bz * ay - az * by;
            this.y = crossY;
            this.z = crossZ;
        }

        /// <summary>
        /// The terms are summed as y, x, then z; the order affects only rounding in the last bits.
        /// </summary>
        public double dot(ref Point3d v1)
        {
            return v1.y * this.y + v1.x * this.x + v1.z * this.z;
        }

        public double dot(ref Vector3d v1)
        {
            return v1.y * this.y + v1.x * this.x + v1.z * this.z;
        }

        /// <summary>
        /// The divisor is the length floored at 1E-35, so a zero vector stays zero instead of being
        /// divided by zero. That divisor is returned: (3, 0, 4) becomes (0.6, 0, 0.8) and returns
        /// 5, while (0, 0, 0) returns 1E-35.
        /// </summary>
        public double normalize()
        {
            double divisor;
            double len = Math.Sqrt(this.lengthSquared());
            divisor = (len > 1E-35 ? len : 1E-35);
            this.x = this.x / divisor;
            this.y = this.y / divisor;
            this.z = this.z / divisor;
            return divisor;
        }

        /// <summary>
        /// Copies v1 into this, normalizes the copy and returns v1's length, leaving v1 itself
        /// unchanged.
        /// </summary>
        public double normalize(ref Point3d v1)
        {
            this.set(ref v1);
            return this.normalize();
        }

        public double normalize(ref Vector3d v1)
        {
            this.set(ref v1);
            return this.normalize();
        }

        /// <summary>
        /// cx, cy and cz form the cross product of this and v1 inline. Math.Atan2 of its magnitude
        /// and the dot product gives the unsigned angle from 0 to π radians, with no need to
        /// normalize either vector. For (1, 0, 0) and (0, 2, 0), the magnitude is 2 and the dot is
        /// 0, so the result is π/2. If either vector is zero, both arguments are 0 and Math.Atan2
        /// returns 0.
        /// </summary>
        public double angle(ref Vector3d v1)
        {
            double vz = v1.z;
            double ty = this.y;
            double vy = v1.y;
            double tz = this.z;
            double cx = ty * vz - tz * vy;
            double vx = v1.x;
            double tx = this.x;
            double cy = vx * tz - tx * vz;
            double cz = tx * vy - vx * ty;
            return Math.Abs(Math.Atan2(Math.Sqrt(cy * cy + cx * cx + cz * cz), this.dot(ref v1)));
        }
    }
}
