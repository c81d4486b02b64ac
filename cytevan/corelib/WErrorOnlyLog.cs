using System;
using System.Runtime.InteropServices;

using corelib;
namespace corelib;

public class WErrorOnlyLog
{
	public unsafe static void setLog(string sPath)
	{
		IntPtr intPtr = IntPtr.Zero;
		try
		{
			intPtr = Marshal.StringToHGlobalAnsi(sPath);
			Module1.bpz((sbyte*)intPtr.ToPointer());
		}
		finally
		{
			if (intPtr != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(intPtr);
			}
		}
	}

	public unsafe static void log(string sText)
	{
		IntPtr intPtr = IntPtr.Zero;
		try
		{
			intPtr = Marshal.StringToHGlobalAnsi(sText);
			// The second argument is always true here.
			Module1.bpy((sbyte*)intPtr.ToPointer(), true);
		}
		finally
		{
			if (intPtr != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(intPtr);
			}
		}
	}
}
