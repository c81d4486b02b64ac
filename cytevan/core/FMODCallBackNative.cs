/*
 * Exposes the value of Module1.akm to managed callers as an IntPtr.
 */
using System;
using corelib;
using cytevan.core;

namespace cytevan.core;

public class FMODCallBackNative
{
	public unsafe static IntPtr GetCallBackPtr()
	{
		return new IntPtr(Module1.akm);
	}
}
