/*
 * Checks the GP geometry value types against worked results: distances, lengths, cross products,
 * angles, interpolation and clamping in double and float, a 2D line's distance and mirror,
 * quaternions built from vector pairs, and 3x3 matrix Euler, inverse, quaternion and scale
 * conversions. Many of these methods change the receiver or a ref argument in place, so the
 * assertions read the changed struct. Quaternions are checked by turning them into a Matrix3d
 * through Rotate and transforming a vector, not by comparing their components.
 */
using System;
using cytevan.GP;
using Xunit;

namespace Tests.core
{
    public class GeometryTests
    {
        [Fact]
        public void PointsAndVectorsInDouble()
        {
            // (1,2,2) lies sqrt(1+4+4) = 3 from the origin.
            var a = new Point3d(1, 2, 2); var o = new Point3d(0, 0, 0);
            Assert.Equal(3.0, a.distance(ref o), 9);
            var x = new Vector3d(1, 0, 0); var y = new Vector3d(0, 1, 0); var z = new Vector3d();
            // cross writes x × y into z, giving the unit z axis.
            z.cross(ref x, ref y);
            Assert.Equal(1.0, z.z, 9);
            var v = new Vector3d(3, 4, 12);
            // sqrt(9+16+144) = 13; lengthEst is held only to four decimals, looser than length.
            Assert.Equal(13.0, v.length(), 9);
            Assert.Equal(13.0, v.lengthEst(), 4);
            var q = new Point4d(1, 1, 1, 1); var p = new Point4d(0, 0, 0, 0);
            // The two-argument distance measures between its arguments, here sqrt(4·1) = 2, not
            // from the receiver.
            Assert.Equal(2.0, q.distance(ref q, ref p), 9);
            var t = new Tuple4d(2, 4, 6, 8); var t2 = new Tuple4d(0, 0, 0, 0);
            // interpolate moves t a quarter of the way toward t2: w = 8 + 0.25·(0 − 8) = 6.
            t.interpolate(ref t2, 0.25);
            Assert.Equal(6.0, t.w, 9);
        }

        [Fact]
        public void FloatPathsComputeThroughTheCRuntimeMaths()
        {
            var v = new Vector3f(3, 4, 12);
            Assert.Equal(13f, v.length(), 4);
            var a = new Point3f(1, 2, 2); var o = new Point3f(0, 0, 0);
            Assert.Equal(3f, a.distance(ref o), 4);
            var b = new Point2f(3, 4); var c = new Point2f(0, 0);
            Assert.Equal(5f, b.distance(ref c), 4);
            var x = new Vector3f(1, 0, 0); var y = new Vector3f(0, 1, 0);
            Assert.Equal(Math.PI / 2, x.angle(ref y), 4);
            // direction reports (0,−1) as 3π/2, so angles come back in [0, 2π) rather than as
            // −π/2.
            Assert.Equal(3 * Math.PI / 2, new Vector2f(0, -1).direction(), 4);
            var u = new Vector2f(1, 0); var w = new Vector2f(-1, 1);
            // The cosine between (1,0) and (−1,1) is −1/√2, so the angle is 3π/4.
            Assert.Equal(3 * Math.PI / 4, u.angle(ref w), 4);
            var f = new Vector4f(1, 0, 0, 0); var g = new Vector4f(0, 0, 2, 0);
            // g has length 2, so the result shows the angle does not depend on magnitude.
            Assert.Equal(Math.PI / 2, f.angle(ref f, ref g), 4);
            var t = new Tuple4f(-1, 2, -3, 4);
            // Each component is clamped on its own: w goes from 4 to 2 and z from −3 to −2.
            t.clamp(-2, 2);
            Assert.Equal(2f, t.w);
        }

        [Fact]
        public void Line2dMeasuresAndMirrorsOntoTheCallersPoint()
        {
            // The line is y = 1, and q sits 2 above it.
            var p1 = new Point2d(0, 1); var p2 = new Point2d(4, 1);
            var line = new Line2d(ref p1, ref p2);
            var q = new Point2d(2, 3);
            Assert.Equal(2.0, line.distanceP(ref q), 9);
            var p = new Point3d(2.0, 3.0, 5.0);
            // mirror reflects the caller's point in place across the line: y 3 becomes 2·1 − 3 =
            // −1, while x and z stay as they were.
            line.mirror(ref p);
            Assert.Equal(-1.0, p.y, 9);
            Assert.Equal(2.0, p.x, 9);
            Assert.Equal(5.0, p.z, 9);
        }

        /// <summary>
        /// v is a by-value copy, so transform changes only this local, which is then returned.
        /// </summary>
        private static Vector3d Rotate(ref Quat4d q, Vector3d v)
        {
            var m = new Matrix3d();
            m.setFromQuat(q.x, q.y, q.z, q.w);
            m.transform(ref v);
            return v;
        }

        /// <summary>
        /// The last two rows turn a vector onto its exact opposite, where the two vectors alone do
        /// not fix a rotation axis.
        /// </summary>
        [Theory]
        [InlineData(1, 0, 0, 0, 1, 0)]
        [InlineData(-1, 0, 0, 1, 0, 0)]
        [InlineData(0, 1, 0, 0, -1, 0)]
        public void Quat4dTurnsOneVectorOntoAnother(float ax, float ay, float az, float bx, float by, float bz)
        {
            var a = new Vector3f(ax, ay, az); var b = new Vector3f(bx, by, bz);
            var q = new Quat4d();
            q.set(ref a, ref b);
            var r = Rotate(ref q, new Vector3d(ax, ay, az));
            Assert.Equal(bx, r.x, 4);
            Assert.Equal(by, r.y, 4);
            Assert.Equal(bz, r.z, 4);
        }

        [Fact]
        public void SameAndOppositeVectorsGiveNoNaN()
        {
            // The pairs cover an identical vector and two opposite ones, one of unit length and
            // one not. A NaN anywhere fails the comparisons, since NaN equals nothing. (1,2,2) has
            // length 3, so its rotated copy matches b only if the rotation keeps length.
            var turns = new[] { (new Vector3f(1, 2, 2), new Vector3f(1, 2, 2)), (new Vector3f(0.6f, 0, 0.8f), new Vector3f(-0.6f, 0, -0.8f)), (new Vector3f(1, 1, 1), new Vector3f(-1, -1, -1)) };
            foreach (var (a, b) in turns)
            {
                var from = a; var to = b; var q = new Quat4d();
                q.set(ref from, ref to);
                var r = Rotate(ref q, new Vector3d(a.x, a.y, a.z));
                Assert.Equal(b.x, r.x, 4);
                Assert.Equal(b.y, r.y, 4);
                Assert.Equal(b.z, r.z, 4);
            }
            var d = new Vector4d(1, 1, 0, 1);
            // A vector's angle with itself must be 0. The float path is held to three decimals
            // because acos near 1 magnifies rounding.
            Assert.Equal(0.0, d.angle(ref d, ref d), 6);
            var f = new Vector4f(3, 2, 2, 1);
            Assert.Equal(0f, f.angle(ref f, ref f), 3);
        }

        [Fact]
        public void Quat4dMulInverseDividesByTheInvertedQuaternionsNorm()
        {
            // These quaternions have only a w part: 2 · inverse(1) = 2, and 1 · inverse(2) = 1 ·
            // 2/2² = 0.5. The three-argument form writes c · inverse(b) = 3 · 0.5 = 1.5 into r.
            var q = new Quat4d(0, 0, 0, 2); var one = new Quat4d(0, 0, 0, 1);
            q.mulInverse(ref one);
            Assert.Equal(2.0, q.w, 9);
            var a = new Quat4d(0, 0, 0, 1); var b = new Quat4d(0, 0, 0, 2);
            a.mulInverse(ref b);
            Assert.Equal(0.5, a.w, 9);
            var r = new Quat4d(); var c = new Quat4d(0, 0, 0, 3);
            r.mulInverse(ref c, ref b);
            Assert.Equal(1.5, r.w, 9);
        }

        [Fact]
        public void Matrix3dEulersRoundTripAndInverse()
        {
            var m = new Matrix3d();
            // The Euler angles go in and come back in the same hpr order.
            m.setEulers(0.3, -0.2, 1.1);
            var hpr = new double[3];
            m.getEulers(hpr);
            Assert.Equal(0.3, hpr[0], 9);
            Assert.Equal(-0.2, hpr[1], 9);
            Assert.Equal(1.1, hpr[2], 9);
            var inv = new Matrix3d();
            // inv · m must give the identity to nine decimals.
            inv.invert(ref m);
            inv.mul(ref m);
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    Assert.Equal(i == j ? 1.0 : 0.0, inv.getElement(i, j), 9);
            var turn = new Matrix3d();
            // This is a 1-radian turn about z. Only z and w of the quaternion are compared,
            // because x and y are zero for this axis.
            turn.setFromAxisAngle(0, 0, 1, 1.0);
            Quat4d q = new Quat4d(), expected = new Quat4d();
            turn.getQuat(ref q);
            expected.setFromAxisAngle(0, 0, 1, 1.0);
            Assert.Equal(expected.z, q.z, 12);
            Assert.Equal(expected.w, q.w, 12);
            // setScale keeps the rotation and scales it. m01 of a z rotation is −sin θ, here
            // multiplied by 2.
            turn.setScale(2);
            Assert.Equal(2.0, turn.getScale(), 9);
            Assert.Equal(-2 * Math.Sin(1.0), turn.m01, 9);
        }
    }
}
