/*
 * Instance methods with no fields that forward calls to Module1; create turns a native error text
 * into an exception.
 */
using System;
using System.Runtime.InteropServices;

using cytevan.rts;
using cytevan.core;
using System.Runtime.CompilerServices;

using corelib;
namespace cytevan.rts;

public class JoyDXImpl
{
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	public struct Msg
	{
		public int id;

		public int time;

		public int data;
	}

	public unsafe int create(int level)
	{
		sbyte* ptr = Module1.bnx(level);
		// A non-null text pointer from bnx signals failure; only a null pointer lets create go on
		// to return the bnv result.
		if (ptr != null)
		{
			throw new Exception(new string(ptr));
		}
		return Module1.bnv();
	}

	public void setCoopLevel(int level)
	{
		Module1.bny(level);
	}

	public void destroy()
	{
		Module1.bnw();
	}

	public int caps(int iJoy)
	{
		return Module1.bnu(iJoy);
	}

	public unsafe string GetName(int iJoy)
	{
		return new string(Module1.boa(iJoy));
	}
}
