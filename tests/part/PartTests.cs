/*
 * Checks the part helpers in Garbage: range mapping with clamping, table lookup at a fractional
 * index, clamping, and oscillation and displacement toward targets. It also checks that
 * Plane.animate turns the wheel limb named for its subtype, seen through a PlaneInterface that
 * records rotations.
 */
using System.Collections.Generic;
using part;
using Xunit;

namespace Tests.part
{
    public class GarbageTests
    {
        [Fact]
        public void CvtMapsAndClampsIntoTheOutputRange()
        {
            // 5 is halfway through 0..10, which maps to 50; 15 clamps to 100.
            Assert.Equal(50.0, Garbage.cvt(5.0, 0.0, 10.0, 0.0, 100.0), 9);
            Assert.Equal(100.0, Garbage.cvt(15.0, 0.0, 10.0, 0.0, 100.0), 9);
            // Here the output range runs downward, from 30 to 10. −1 lies below the input range
            // and clamps to 30, the output for the start of the input range.
            Assert.Equal(30f, Garbage.cvt(-1f, 0f, 10f, 30f, 10f), 4);
        }

        [Fact]
        public void FloatIdxInterpolatesBetweenNeighboursAndHoldsTheEnds()
        {
            double[] table = { 0, 4, 8 };
            // Index 1.25 lies a quarter of the way from 4 toward 8, giving 5. Indices outside the
            // table hold the first or last entry.
            Assert.Equal(5.0, Garbage.floatIdx(ref table, 1.25), 9);
            Assert.Equal(0.0, Garbage.floatIdx(ref table, -3), 9);
            Assert.Equal(8.0, Garbage.floatIdx(ref table, 7), 9);
            Assert.Equal(Garbage.floatIdx(ref table, 0.5), Garbage.GetValue(ref table, 0.5), 9);
        }

        [Fact]
        public void ClampKeepsValuesInsideTheirBounds()
        {
            double d = 7; Garbage.clamp(ref d, -2, 3); Assert.Equal(3.0, d);
            float f = -0.5f; Garbage.clamp01(ref f); Assert.Equal(0f, f);
            double e = -4; Garbage.clamp11(ref e); Assert.Equal(-1.0, e);
        }

        [Fact]
        public void OscillateDisplacesOntoATargetThenTurnsBack()
        {
            float p = 0f; bool toFirst = true;
            // The step is 0.75 toward 1, so the first call gives 0.75 and still heads for the
            // first target. The second would reach 1.5, so it stops at 1 and turns. The third
            // moves 0.75 back toward −1, reaching 0.25.
            Garbage.oscillate(ref p, ref toFirst, 0.75f, 1f, -1f);
            Assert.Equal(0.75f, p); Assert.True(toFirst);
            Garbage.oscillate(ref p, ref toFirst, 0.75f, 1f, -1f);
            Assert.Equal(1f, p); Assert.False(toFirst);
            Garbage.oscillate(ref p, ref toFirst, 0.75f, 1f, -1f);
            Assert.Equal(0.25f, p, 5);
            // displace moves toward 8 by at most 5, so it lands on 8 without overshooting.
            double x = 10; Garbage.displace(ref x, 8, 5); Assert.Equal(8.0, x);
        }
    }

    public class PlaneTests
    {
        /// <summary>
        /// Exposes Plane's constructor that takes the aircraft interface.
        /// </summary>
        class TestPlane : Plane { public TestPlane(PlaneInterface p) : base(p) { } }

        // The test plays the engine's side of the aircraft.
        class RecordingAircraft : PlaneInterface
        {
            public readonly List<string> Rotated = new List<string>();
            /// <summary>
            /// Only this overload records anything, in the form "name:yaw".
            /// </summary>
            public void rotateLimb(string name, float yaw) { Rotated.Add(name + ":" + yaw); }
            public void rotateLimb(string name, float yaw, float pitch, float roll) { }
            public void rotateLimb(LimbNames name, float yaw) { }
            public void displaceLimb(string name, double x, double y, double z) { }
            public void displaceLimb(string name, double z) { }
            public void displaceLimb(LimbNames name, double z) { }
            public void moveLimb(string name, double x, double y, double z, float yaw, float pitch, float roll) { }
            public void scaleLimb(string name, double z) { }
            public void scaleLimb(string name, double x, double y, double z) { }
            public void setLimbVisibility(string name, bool visible) { }
            public void setLimbVisibility(LimbNames name, bool visible) { }
            public bool getLimbVisibility(string name) { return true; }
            public void detachLimbAsWreckage(string name, bool bDetachCutChunks) { }
            public void detachLimbAsWreckage(LimbNames name, bool bDetachCutChunks) { }
            public void destroySFX(string tag) { }
            public double getParameter(ParameterTypes type, int subtype) { return 0; }
        }

        [Fact]
        public void AnimateTurnsTheWheelOfTheSubtype()
        {
            var aircraft = new RecordingAircraft();
            new TestPlane(aircraft).animate(ParameterTypes.A_UndercarriageWheel, 2, 1.5);
            // Subtype 2 names the limb Wheel2, and the value 1.5 becomes its yaw.
            Assert.Equal(new[] { "Wheel2:1.5" }, aircraft.Rotated);
        }
    }
}
