/*
 * Looks up a font by name through native calls and returns its managed wrapper, or null when the
 * lookup yields no pointer.
 */
using System;
using cytevan.core;

using System.Runtime.InteropServices;

using cytevan.core.math;
using cytevan.core.render;
using cytevan.rts;

using corelib;
namespace cytevan.core;

public class WTTFont : WFObj
{
	public unsafe static WTTFont get(string nameFont)
	{
		TTFont* ptr = null;
		IntPtr nameFontAnsi = IntPtr.Zero;
		try
		{
			nameFontAnsi = Marshal.StringToHGlobalAnsi(nameFont);
			ptr = Module1.bqh((sbyte*)nameFontAnsi.ToPointer());
		}
		finally
		{
			if (nameFontAnsi != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(nameFontAnsi);
			}
		}
		WTTFont result = null;
		if (ptr != null)
		{
			result = (WTTFont)WGObj.getWrapper((GObj*)ptr);
			// bck runs on the native pointer only after getWrapper has produced the wrapper, and
			// only when a font was found.
			Module1.bck((GObj*)ptr);
		}
		return result;
	}

	public static void setContextHeight(int screenHeight)
	{
		Module1.bqg(screenHeight);
	}
}
