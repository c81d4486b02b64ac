/*
 * Holds a mutable four-component float vector whose methods mostly overwrite the receiver's own
 * fields in place; two-operand forms read only their ref inputs and store the result in this
 * instance. The ref parameters pass the struct by reference instead of copying it, and the same
 * variable may be passed as both input and receiver. The length, dot, normalize and angle methods
 * never read the receiver's fields and work only on their arguments, while normalize writes back
 * into its argument.
 */
using System;
namespace cytevan.GP
{

public struct Vector4f
{

    public float x;

    public float y;

    public float z;

    public float w;

    /// <summary>
    /// The call to this() zero-fills every field first, which C# needs before a struct constructor
    /// may call an instance method such as set.
    /// </summary>
    public Vector4f( float[] t ) : this() {
        set(t);
    }

    public Vector4f(float x, float y, float z, float w) {
        this.x=x;
        this.y=y;
        this.z=z;
        this.w=w;
    }

    public void set(ref Vector4f t1)
    {
       x = t1.x;
       y = t1.y;
       z = t1.z;
       w = t1.w;
    }


    /// <summary>
    /// Reads indices 0 to 3 only, so the array needs at least four elements or indexing throws; any
    /// extra elements are ignored.
    /// </summary>
    public void set(float[] t)
    {
       x = t[0];
       y = t[1];
       z = t[2];
       w = t[3];
    }


    public void set(float _x, float _y, float _z, float _w)
    {
       x = _x;
       y = _y;
       z = _z;
       w = _w;
    }


    public void get(ref Vector4f t)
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


    public void add(ref Vector4f t1)
    {
       x = t1.x + x;
       y = t1.y + y;
       z = t1.z + z;
       w = t1.w + w;
    }


    public void add(ref Vector4f t1, ref Vector4f t2)
    {
       x = t1.x + t2.x;
       y = t1.y + t2.y;
       z = t1.z + t2.z;
       w = t1.w + t2.w;
    }


    public void sub(ref Vector4f t1)
    {
       x = x - t1.x;
       y = y - t1.y;
       z = z - t1.z;
       w = w - t1.w;
    }


    public void sub(ref Vector4f t1, ref Vector4f t2)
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


    public void negate(ref Vector4f t1)
    {
       x = -t1.x;
       y = -t1.y;
       z = -t1.z;
       w = -t1.w;
    }


    public void scale(float s)
    {
       x *= s;
       y *= s;
       z *= s;
       w *= s;
    }


    public void scale(float s, ref Vector4f t1)
    {
       x = t1.x * s;
       y = t1.y * s;
       z = t1.z * s;
       w = t1.w * s;
    }


    /// <summary>
    /// The receiver is scaled first and t1 is then added: with x = 2, s = 3 and t1.x = 1 the result
    /// is 7.
    /// </summary>
    public void scaleAdd(float s, ref Vector4f t1)
    {
       x = x * s + t1.x;
       y = y * s + t1.y;
       z = z * s + t1.z;
       w = w * s + t1.w;
    }


    public void scaleAdd(float s, ref Vector4f t1, ref Vector4f t2)
    {
       x = t1.x * s + t2.x;
       y = t1.y * s + t2.y;
       z = t1.z * s + t2.z;
       w = t1.w * s + t2.w;
    }


    public override int GetHashCode()
    {
       // XOR ignores component order, so (1,2,3,4) and (4,3,2,1) get the same hash.
       return (w.GetHashCode() ^ z.GetHashCode() ^ y.GetHashCode() ^ x.GetHashCode());
    }


    public bool Equals(ref Vector4f t1)
    {
       // Exact float comparison, so a NaN component never matches, while 0 and -0 do.
       return ((x == t1.x) && (y == t1.y) && (z == t1.z) && (w == t1.w));
    }


    public bool epsilonEquals(ref Vector4f t1, float epsilon)
    {
       // The bound is inclusive, and a NaN difference fails the test.
       return ((Math.Abs(t1.x - x) <= epsilon) && (Math.Abs(t1.y - y) <= epsilon) && (Math.Abs(t1.z - z) <= epsilon) && (Math.Abs(t1.w - w) <= epsilon));
    }


    public override String ToString()
    {
        // Append(float) formats with the current culture, so the decimal separator can differ
        // between machines.
        System.Text.StringBuilder buffer = new System.Text.StringBuilder();
        buffer.Append("(");
        buffer.Append(x);
        buffer.Append(", ");
        buffer.Append(y);
        buffer.Append(", ");
        buffer.Append(z);
        buffer.Append(", ");
        buffer.Append(w);
        buffer.Append(")");
        return buffer.ToString();
    }

    public void clamp(float min, float max)
    {
        // Min is applied before max, so when min > max every component ends at max: clamp(5, 2)
        // takes x = 0 to 5 and then to 2.
        clampMin(min);
        clampMax(max);
    }

    public void clamp(float min, float max, ref Vector4f t) 
    {
        set(ref t);
        clampMin(min);
        clampMax(max);
    }


    public void clampMin(float min)
    {
    if (x < min){
       x = min;
    }
    if (y < min){
       y = min;
    }
    if (z < min){
       z = min;
    }
    if (w < min){
       w = min;
    }

    }


    public void clampMin(float min, ref Vector4f t)
    {
       set(ref t);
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


    public void clampMax(float max, ref Vector4f t)
    {
       set(ref t);
       clampMax(max);
    }


    public void absolute()
    {
       // Only components that compare below zero are negated, so -0 is left unchanged.
       float aw, az, ay;
       float ax = x;
       if (ax < 0)
          x = -ax;
       ay = y;
       if (ay < 0)
          y = -ay;
       az = z;
       if (az < 0)
          z = -az;
       aw = w;
       if (aw < 0)
          w = -aw;
    }


    public void absolute(ref Vector4f t)
    {
       set(ref t);
       absolute();
    }


    public void interpolate(ref Vector4f t1, float alpha)
    {
       float startW, startZ, startY;
       float startX = x;
       // Each component moves the fraction alpha from its current value toward t1: x = 2, t1.x = 6
       // and alpha = 0.25 give 3. An alpha outside [0, 1] extrapolates.
       x = (t1.x - startX) * alpha + startX;
       startY = y;
       y = (t1.y - startY) * alpha + startY;
       startZ = z;
       z = (t1.z - startZ) * alpha + startZ;
       startW = w;
       w = (t1.w - startW) * alpha + startW;
    }


    public void interpolate(ref Vector4f t1, ref Vector4f t2, float alpha)
    {
       float startW, startY, startZ;
       float startX = t1.x;
       // Same blend, but the start comes from t1 and not from the receiver, so alpha = 0 copies t1
       // and alpha = 1 copies t2.
       x = (t2.x - startX) * alpha + startX;
       startY = t1.y;
       y = (t2.y - startY) * alpha + startY;
       startZ = t1.z;
       z = (t2.z - startZ) * alpha + startZ;
       startW = t1.w;
       w = (t2.w - startW) * alpha + startW;
    }


    public float lengthSquared(ref Vector4f t)
    {
       // The squares are summed in double and narrowed to float once at the end, which keeps large
       // or small components from losing precision midway.
       double tw, tx, tz, ty;
       ty = t.y;
       tx = t.x;
       tz = t.z;
       tw = t.w;
       return (float)(tx * tx + ty * ty + tz * tz + tw * tw);
    }


    public float length(ref Vector4f t)
    {
       return Module1.sqrtf(lengthSquared(ref t));
    }


    public float dot(ref Vector4f t, ref Vector4f v1)
    {
       // The products are widened to double before summing, as in lengthSquared.
       return (float)(t.y * (double)v1.y + t.x * (double)v1.x + t.z * (double)v1.z + t.w * (double)v1.w);
    }


    public void normalize(ref Vector4f t)
    {
       // A zero-length t gives 0/0, so every component becomes NaN.
       float len = Module1.sqrtf(lengthSquared(ref t));
       t.x /= len;
       t.y /= len;
       t.z /= len;
       t.w /= len;
    }


    /// <summary>
    /// Both lengths divide the dot product, so a zero-length vector yields NaN; the ratio is clamped
    /// to [-1, 1] before acosf, as rounding can push it just outside.
    /// </summary>
    public float angle(ref Vector4f t, ref Vector4f v1)
    {
       float d = dot(ref t, ref v1);
       float lengthV1 = Module1.sqrtf(lengthSquared(ref v1));
       float lengthT = Module1.sqrtf(lengthSquared(ref t));
       return Module1.acosf((float)Math.Max(-1.0, Math.Min(1.0, (double)d / lengthV1 / lengthT)));
    }

}
}
