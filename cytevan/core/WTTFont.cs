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
		IntPtr intPtr = IntPtr.Zero;
		try
		{
			intPtr = Marshal.StringToHGlobalAnsi(nameFont);
			ptr = Module1.bqh((sbyte*)intPtr.ToPointer());
		}
		finally
		{
			if (intPtr != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(intPtr);
			}
		}
		WTTFont result = null;
		// A null return means no font exists under that name.
		if (ptr != null)
		{
			// The wrapper is fetched before bck is called on the same pointer.
			result = (WTTFont)WGObj.getWrapper((GObj*)ptr);
			Module1.bck((GObj*)ptr);
		}
		return result;
	}

	public static void setContextHeight(int screenHeight)
	{
		Module1.bqg(screenHeight);
	}
}
