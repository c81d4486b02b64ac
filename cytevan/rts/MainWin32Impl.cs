using System;
using System.Runtime.InteropServices;

using cytevan.rts;

using corelib;
namespace cytevan.rts;

public class MainWin32Impl
{
	public unsafe void @set(IntPtr hWnd, [MarshalAs(UnmanagedType.I1)] bool bFull)
	{
		// Converted to 0 or 1 because the native side takes an int flag.
		int full;
		if (!bFull)
		{
			full = 0;
		}
		else
		{
			full = 1;
		}
		Module1.bpl((HWND__*)hWnd.ToPointer(), full);
	}

	public void setCheckWinEnabled([MarshalAs(UnmanagedType.I1)] bool bCheck)
	{
		int checkWin;
		if (!bCheck)
		{
			checkWin = 0;
		}
		else
		{
			checkWin = 1;
		}
		// A native global that the window check reads.
		Module1.ajl = checkWin;
	}
}
