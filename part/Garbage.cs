/*
 * Static numeric helpers and tuning constants shared by part code: range mapping, array
 * interpolation, clamping, exponential smoothing and fixed-step movement toward targets. Most
 * helpers come in double and float overloads with identical logic, and the clamp, interpolate,
 * displace and oscillate helpers write their result back through a ref parameter instead of
 * returning it.
 */
using System;

namespace part
{
	/// <summary>
	/// "Global" basic shared helper functions.
	/// </summary>
    public sealed class Garbage
    {
		public const float FLOAT_EPSILON = 0.00001f;

		public const float LEVER_SPEED = 0.5f;
		public const float COLUMN_SPEED = 0.4f;
		public const float ROT_SWITCH_FASTSPEED = 200;
		public const float ROT_SWITCH_SLOWSPEED = 50;
		public const float LIN_SWITCH_SPEED = 5;
		public const float COCK_SPEED = 0.8f;
		
		public const int GENERIC_SUBTYPE = -1;

		// Converts val from a [vmin, vmax] range, to a [omin, omax] range
		public static double cvt(double val, double vmin, double vmax, double omin, double omax)
		{
			// Clamps to the input range first, so the result stays within the output range; e.g.
			// cvt(5, 0, 10, 100, 200) gives 150, while 15 is clamped to 10 and gives 200.
			val = Math.Min(Math.Max(val, vmin), vmax);
			return omin + (omax - omin) * (val - vmin) / (vmax - vmin);
		}
		public static float cvt(float val, float vmin, float vmax, float omin, float omax)
		{
			val = Math.Min(Math.Max(val, vmin), vmax);
			return omin + (omax - omin) * (val - vmin) / (vmax - vmin);
		}

		// Given a float index value (>0) interpolates between two array values.
		public static double floatIdx(ref double[] array, double idx)
		{
			// Indices at or past either end return the end values; inside, the integer part picks
			// a pair and the fraction blends them, e.g. {0, 10, 20} at 1.25 gives 10 + 10 * 0.25 =
			// 12.5. Expects a non-empty array.
			if (idx <= 0)
				return array[0];
			if (idx >= array.Length - 1)
				return array[array.Length - 1];
			
			int i = (int)idx;
			return array[i] + (array[i + 1] - array[i]) * (idx - i);
		}

		public static void clamp(ref double val, double min, double max)
		{
			if (val < min)
				val = min;

			if (val > max)
				val = max;
		}

		public static void clamp(ref float val, float min, float max)
		{
			if (val < min)
				val = min;

			if (val > max)
				val = max;
		}

		public static void clamp01(ref double val)
		{
			if (val < 0)
				val = 0;

			if (val > 1)
				val = 1;
		}
		
		public static void clamp01(ref float val)
		{
			if (val < 0)
				val = 0;
			
			if (val > 1)
				val = 1;
		}


		public static void clamp11(ref double val)
		{
			if (val < -1)
				val = -1;

			if (val > 1)
				val = 1;
		}
		
		public static void clamp11(ref float val)
		{
			if (val < -1)
				val = -1;
			
			if (val > 1)
				val = 1;
		}

		public static void interpolate(ref double parameter, double dx, double target)
		{
			// Moves parameter a fraction dx of the way to target: dx 0 keeps it, dx 1 jumps to
			// target, and from 0 toward 10 with dx 0.1 it becomes 1.
			parameter = (1 - dx) * parameter + dx * target;
		}
		
		public static void interpolate(ref float parameter, float dx, float target)
		{
			parameter = (1 - dx) * parameter + dx * target;
		}

		// Linearly displaces value until it reaches a target
		public static void displace(ref double parameter, double target, double shift)
		{
			// Steps by shift toward target and snaps to it on overshoot, so this equality check
			// ends the motion; e.g. 0.9 toward 1 with shift 0.2 lands on 1, not 1.1.
			if (parameter == target)
				return;

			if (parameter > target)
			{
				parameter -= shift;
				
				if (parameter < target)
				{
					parameter = target;
					return;
				}
			}
			else
			{
				parameter += shift;

				if (parameter > target)
					parameter = target;
			}
		}

		// same as above
		public static void displace(ref float parameter, float target, float shift)
		{
			if (parameter == target)
				return;
			
			if (parameter > target)
			{
				parameter -= shift;
				
				if (parameter < target)
				{
					parameter = target;
					return;
				}
			}
			else
			{
				parameter += shift;
				
				if (parameter > target)
					parameter = target;
			}
		}

		// linearly moves a value back and forth between two targets
		public static void oscillate(ref float parameter, ref bool direction, float shift, float target1, float target2)
		{
			float target = target1;
			
			if (!direction)
				target = target2;
			
			Garbage.displace(ref parameter, target, shift);
			
			// Exact comparison works because displace snaps onto the target; direction true heads
			// to target1, false to target2.
			if (parameter == target)
				direction = !direction;
		}

        public static double GetValue(ref double[] array, double idx)
        {
            if (idx <= 0) return array[0];
            else if (idx >= array.Length - 1) return array[array.Length - 1];
            else
            {
                int i = (int)idx;
                return array[i] + (array[i + 1] - array[i]) * (idx - i);
            }
        }
    }
}
