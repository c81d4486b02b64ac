/*
 * Hands hWnd and bFull to Module1.bpl and stores the check flag in Module1.ajl, converting each
 * bool to 1 or 0.
 */
using System;
using System.Runtime.InteropServices;

using cytevan.rts;

using corelib;
namespace cytevan.rts;

public class MainWin32Impl
{
	public unsafe void @set(IntPtr hWnd, [MarshalAs(UnmanagedType.I1)] bool bFull)
	{
		Module1.bpl((HWND__*)hWnd.ToPointer(), bFull ? 1 : 0);
	}

	public void setCheckWinEnabled([MarshalAs(UnmanagedType.I1)] bool bCheck)
	{
		Module1.ajl = bCheck ? 1 : 0;
	}
}
