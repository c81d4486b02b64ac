/*
 * Passes a log path or a line of text to Module1 as temporary ANSI strings. Each copy is freed in
 * a finally block, even when the native call throws.
 */
using System;
using System.Runtime.InteropServices;

using corelib;
namespace corelib;

public class WErrorOnlyLog
{
	public unsafe static void setLog(string sPath)
	{
		IntPtr pathAnsi = IntPtr.Zero;
		try
		{
			pathAnsi = Marshal.StringToHGlobalAnsi(sPath);
			Module1.bpz((sbyte*)pathAnsi.ToPointer());
		}
		finally
		{
			if (pathAnsi != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(pathAnsi);
			}
		}
	}

	public unsafe static void log(string sText)
	{
		IntPtr textAnsi = IntPtr.Zero;
		try
		{
			textAnsi = Marshal.StringToHGlobalAnsi(sText);
			// log always passes true as the second argument.
			Module1.bpy((sbyte*)textAnsi.ToPointer(), true);
		}
		finally
		{
			if (textAnsi != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(textAnsi);
			}
		}
	}
}
