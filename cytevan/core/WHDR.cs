/*
 * Static methods that forward settings and queries to native calls on the HDR object returned by
 * Module1.getHDR. When that pointer is null, setters do nothing and getters return fallbacks:
 * false, STEREO_NONE, STEREO_EYE_LEFT or a fixed float. The only managed state is stereoEye, which
 * setStereoEye writes and getStereoEye reads. The three VR getters read Module1 fields instead.
 */
using System.Runtime.InteropServices;

using corelib;
namespace cytevan.core;

public class WHDR
{
	public unsafe static void begin(float r, float g, float b)
	{
		// The pointer is fetched again on each call rather than kept, so every method acts on
		// whatever getHDR returns at that moment.
		HDR* ptr = Module1.getHDR();
		if (ptr != null)
		{
			Module1.bmd(ptr, r, g, b);
		}
	}

	public unsafe static void begin()
	{
		HDR* ptr = Module1.getHDR();
		if (ptr != null)
		{
			Module1.bmd(ptr);
		}
	}

	[return: MarshalAs(UnmanagedType.I1)]
	public unsafe static bool isStereo()
	{
		HDR* ptr = Module1.getHDR();
		if (ptr == null)
		{
			return false;
		}
		return Module1.blt(ptr);
	}

	public unsafe static WStereoMode getStereoMode()
	{
		HDR* ptr = Module1.getHDR();
		if (ptr == null)
		{
			return WStereoMode.STEREO_NONE;
		}
		// The native value is cast straight to WStereoMode, so the two enums must keep the same
		// numeric values. setStereoMode relies on the same match in the other direction.
		return (WStereoMode)Module1.blu(ptr);
	}

	public unsafe static void setStereoMode(WStereoMode mode)
	{
		HDR* ptr = Module1.getHDR();
		if (ptr != null)
		{
			Module1.blv(ptr, (eStereoMode)mode);
		}
	}

	public unsafe static void setStereoEye(WStereoEye eye)
	{
		HDR* ptr = Module1.getHDR();
		if (ptr != null)
		{
			Module1.blw(ptr, (eStereoEye)eye);
			// The field changes only after the native call, and only when an HDR object exists. A
			// call made while getHDR returns null leaves the previously stored eye in place.
			stereoEye = eye;
		}
	}

	private static WStereoEye stereoEye;

	public unsafe static WStereoEye getStereoEye()
	{
		HDR* ptr = Module1.getHDR();
		if (ptr == null)
		{
			// This fallback ignores the cached field, so with no HDR object the answer is LEFT
			// even if a different eye was stored earlier.
			return WStereoEye.STEREO_EYE_LEFT;
		}
		// The eye last handed to the engine by setStereoEye.
		return stereoEye;
	}

	public unsafe static void effectRedOut(float factor)
	{
		HDR* ptr = Module1.getHDR();
		if (ptr != null)
		{
			Module1.blr(ptr, factor);
		}
	}

	public unsafe static void effectBlackOut(float factor)
	{
		HDR* ptr = Module1.getHDR();
		if (ptr != null)
		{
			Module1.bls(ptr, factor);
		}
	}

	public unsafe static void end([MarshalAs(UnmanagedType.I1)] bool bMirror)
	{
		HDR* ptr = Module1.getHDR();
		if (ptr != null)
		{
			Module1.bme(ptr, bMirror);
		}
	}

	[return: MarshalAs(UnmanagedType.I1)]
	public unsafe static bool beginDepth()
	{
		HDR* ptr = Module1.getHDR();
		if (ptr == null)
		{
			return false;
		}
		// A false result covers both a missing HDR object and a false return from bmh, so callers
		// cannot tell these cases apart.
		return Module1.bmh(ptr);
	}

	public unsafe static void endDepth()
	{
		HDR* ptr = Module1.getHDR();
		if (ptr != null)
		{
			Module1.bmi(ptr);
		}
	}

	public unsafe static void enable([MarshalAs(UnmanagedType.I1)] bool onOff)
	{
		HDR* ptr = Module1.getHDR();
		if (ptr != null)
		{
			Module1.bmf(ptr, onOff);
		}
	}

	[return: MarshalAs(UnmanagedType.I1)]
	public unsafe static bool isEnabled()
	{
		HDR* ptr = Module1.getHDR();
		if (ptr == null)
		{
			return false;
		}
		return Module1.bmg(ptr);
	}

	public unsafe static void enableSSAO([MarshalAs(UnmanagedType.I1)] bool onOff)
	{
		HDR* ptr = Module1.getHDR();
		if (ptr != null)
		{
			// The third argument is always false here; only onOff varies.
			Module1.bfk(ptr, onOff, false);
		}
	}

	[return: MarshalAs(UnmanagedType.I1)]
	public unsafe static bool isSSAOEnabled()
	{
		HDR* ptr = Module1.getHDR();
		if (ptr == null)
		{
			return false;
		}
		return Module1.bfj(ptr);
	}

	public unsafe static void setGamma(float value)
	{
		HDR* ptr = Module1.getHDR();
		if (ptr != null)
		{
			Module1.bkv(ptr, value);
		}
	}

	public unsafe static float getGamma()
	{
		HDR* ptr = Module1.getHDR();
		if (ptr == null)
		{
			// Gamma falls back to 1, while every other float getter here falls back to 0.
			return 1f;
		}
		return Module1.bkw(ptr);
	}

	public unsafe static void setBloomThreshold(float value)
	{
		HDR* ptr = Module1.getHDR();
		if (ptr != null)
		{
			Module1.bkx(ptr, value);
		}
	}

	public unsafe static float getBloomThreshold()
	{
		HDR* ptr = Module1.getHDR();
		if (ptr == null)
		{
			return 0f;
		}
		return Module1.bky(ptr);
	}

	public unsafe static void setBloomDeviation(float value)
	{
		HDR* ptr = Module1.getHDR();
		if (ptr != null)
		{
			Module1.bkz(ptr, value);
		}
	}

	public unsafe static float getBloomDeviation()
	{
		HDR* ptr = Module1.getHDR();
		if (ptr == null)
		{
			return 0f;
		}
		return Module1.bla(ptr);
	}

	public unsafe static void setBloomMultiplier(float value)
	{
		HDR* ptr = Module1.getHDR();
		if (ptr != null)
		{
			Module1.blb(ptr, value);
		}
	}

	public unsafe static float getBloomMultiplier()
	{
		HDR* ptr = Module1.getHDR();
		if (ptr == null)
		{
			return 0f;
		}
		return Module1.blc(ptr);
	}

	public unsafe static void setBloomOpacity(float value)
	{
		HDR* ptr = Module1.getHDR();
		if (ptr != null)
		{
			Module1.bld(ptr, value);
		}
	}

	public unsafe static float getBloomOpacity()
	{
		HDR* ptr = Module1.getHDR();
		if (ptr == null)
		{
			return 0f;
		}
		return Module1.ble(ptr);
	}

	public unsafe static void setTonemapEyeLimitDark(float value)
	{
		HDR* ptr = Module1.getHDR();
		if (ptr != null)
		{
			Module1.blj(ptr, value);
		}
	}

	public unsafe static float getTonemapEyeLimitDark()
	{
		HDR* ptr = Module1.getHDR();
		if (ptr == null)
		{
			return 0f;
		}
		return Module1.blk(ptr);
	}

	public unsafe static void setTonemapEyeLimitLight(float value)
	{
		HDR* ptr = Module1.getHDR();
		if (ptr != null)
		{
			Module1.bll(ptr, value);
		}
	}

	public unsafe static float getTonemapEyeLimitLight()
	{
		HDR* ptr = Module1.getHDR();
		if (ptr == null)
		{
			return 0f;
		}
		return Module1.blm(ptr);
	}

	public unsafe static void setBloomDesaturation(float value)
	{
		HDR* ptr = Module1.getHDR();
		if (ptr != null)
		{
			Module1.bln(ptr, value);
		}
	}

	public unsafe static float getBloomDesaturation()
	{
		HDR* ptr = Module1.getHDR();
		if (ptr == null)
		{
			return 0f;
		}
		return Module1.blo(ptr);
	}

	public unsafe static void setAntiEpil(float value)
	{
		HDR* ptr = Module1.getHDR();
		if (ptr != null)
		{
			Module1.blp(ptr, value);
		}
	}

	public unsafe static float getAntiEpil()
	{
		HDR* ptr = Module1.getHDR();
		if (ptr == null)
		{
			return 0f;
		}
		return Module1.blq(ptr);
	}

	[return: MarshalAs(UnmanagedType.I1)]
	public static bool IsVREnabled()
	{
		// The VR getters read Module1 fields directly and do not call getHDR, so they answer even
		// when there is no HDR object.
		return Module1.aox;
	}

	public static double GetVREyeDistance()
	{
		return Module1.apa;
	}

	public static double GetVRVerticalFOV()
	{
		return Module1.aoz;
	}
}
