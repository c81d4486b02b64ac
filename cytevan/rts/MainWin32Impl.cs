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
		int bFull2;
		if (!bFull)
		{
			bFull2 = 0;
		}
		else
		{
			bFull2 = 1;
		}
		HWND__* hWnd2 = (HWND__*)hWnd.ToPointer();
		Module1.bpl(hWnd2, bFull2);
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
