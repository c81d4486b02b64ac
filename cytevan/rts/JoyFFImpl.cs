/*
 * Device and effect calls forwarded to Module1. NewEffect returns a native IDirectInputEffect
 * pointer widened to long, and that value is the cObj the effect methods take. Durations and
 * sample periods cross the boundary in units of 1/1000 ms, so the managed side works in
 * milliseconds.
 */
using System;
using System.Runtime.InteropServices;

using cytevan.core;

using corelib;
namespace cytevan.rts;

public class JoyFFImpl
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
		sbyte* ptr = Module1.bos(level);
		if (ptr != null)
		{
			throw new Exception(new string(ptr));
		}
		return Module1.boq();
	}

	public void setCoopLevel(int level)
	{
		Module1.bou(level);
	}

	public void destroy()
	{
		Module1.bor();
	}

	[return: MarshalAs(UnmanagedType.I1)]
	public bool IsAttached()
	{
		// Any positive count from bot means attached; zero or a negative count means not.
		return Module1.bot() > 0;
	}

	public void Stop()
	{
		Module1.bor();
	}

	public void SetAutoCenter([MarshalAs(UnmanagedType.I1)] bool bOn)
	{
		// bOn reaches bop as 1 or 0.
		Module1.bop(bOn ? 1 : 0);
	}

	public unsafe long NewEffect(string fileName)
	{
		IntPtr fileNameUni = Marshal.StringToHGlobalUni(fileName);
		IDirectInputEffect** effect = Module1.bod((char*)fileNameUni.ToPointer());
		if (fileNameUni != IntPtr.Zero)
		{
			Marshal.FreeHGlobal(fileNameUni);
		}
		return (long)effect;
	}

	public unsafe void DelEffect(long cObj)
	{
		Module1.boe(cObj);
	}

	public unsafe int GetEffectDuration(long cObj)
	{
		int duration = Module1.bof(cObj);
		// Rounds up to whole milliseconds: 1500 gives (1500 + 999) / 1000 = 2, 1000 gives 1, and 0
		// stays 0.
		return (duration + 999) / 1000;
	}

	public unsafe void StartEffect(long cObj)
	{
		Module1.bog(cObj);
	}

	public unsafe void StopEffect(long cObj)
	{
		Module1.boh(cObj);
	}

	[return: MarshalAs(UnmanagedType.I1)]
	public unsafe bool EffectIsPlaying(long cObj)
	{
		return Module1.boi(cObj) != 0;
	}

	public unsafe void SetEffectDuration(long cObj, int ms)
	{
		// Scales ms by 1000 for the native unit, so ms must stay at or below 2,147,483 for the
		// product to fit in an int.
		Module1.boj(cObj, ms * 1000);
	}

	public unsafe void SetEffectSamplePeriod(long cObj, int ms)
	{
		Module1.bok(cObj, ms * 1000);
	}

	public unsafe void SetEffectGain(long cObj, int gain)
	{
		Module1.bol(cObj, gain);
	}

	public unsafe void SetEffectDirection(long cObj, int x, int y)
	{
		Module1.bom(cObj, x, y);
	}

	public unsafe void SetEffectOffset(long cObj, int x, int y)
	{
		Module1.bon(cObj, x, y);
	}

	public unsafe void SetEffectCoefficient(long cObj, int x, int y)
	{
		Module1.boo(cObj, x, y);
	}
}
