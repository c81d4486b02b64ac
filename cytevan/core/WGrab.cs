/*
 * Static pass-throughs to native screen capture: single screenshots, screenshots built from
 * sub-frames, and frame-by-frame video output. Each method forwards straight to its native
 * counterpart with no checks of its own, so the valid call order is set by the native layer.
 */
namespace cytevan.core
{
	using System;
	using System.Runtime.InteropServices;
	public class WGrab
	{
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool screenShotBegin(int w, int h, [MarshalAs(UnmanagedType.U1)] bool oneSubFrame)
		{
			return Native.ScreenShotBegin(w, h, oneSubFrame);
		}

		public static void screenShotSubFrameBegin()
		{
			Native.ScreenShotSubFrameBegin();
		}

		public static void screenShotSubFrameEnd()
		{
			Native.ScreenShotSubFrameEnd();
		}

		public unsafe static void screenShotEnd(string fileName)
		{
			// The file name is copied into ANSI unmanaged memory for the call and freed right
			// after it; characters with no ANSI form are converted lossily.
			IntPtr fileNameAnsi = Marshal.StringToHGlobalAnsi(fileName);
			Native.ScreenShotEnd((sbyte*)fileNameAnsi.ToPointer());
			Marshal.FreeHGlobal(fileNameAnsi);
		}

		public unsafe static void screenShotOne(string fileName)
		{
			IntPtr fileNameAnsi = Marshal.StringToHGlobalAnsi(fileName);
			Native.ScreenShotOne((sbyte*)fileNameAnsi.ToPointer());
			Marshal.FreeHGlobal(fileNameAnsi);
		}

		public static void aviFrameBegin()
		{
			Native.AviFrameBegin();
		}

		public static void aviSubFrameBegin()
		{
			Native.AviSubFrameBegin();
		}

		public static void aviSubFrameEnd()
		{
			Native.AviSubFrameEnd();
		}

		public static void aviFrameEnd()
		{
			Native.AviFrameEnd();
		}

		public static void aviEnd()
		{
			Native.AviEnd();
		}

		public static void resourceFree()
		{
			Native.GrabResourceFree();
		}
	}
}
