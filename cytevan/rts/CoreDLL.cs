/*
 * Static controls that write Module1 fields or forward to native calls for the log level, heap
 * info and termination.
 */
using System;


using cytevan.rts;
using cytevan.core;

using corelib;
namespace cytevan.rts;

public class CoreDLL
{
	private static uint wTimerRes;

	static CoreDLL()
	{
	}

	public static void ReserveBottomMemory()
	{
	}

	public static int terminate()
	{
		int result = 0;
		// alo is reset only when it equals 1, while timeEndPeriod runs on every call to terminate.
		if (Module1.alo == 1)
		{
			try
			{
				Module1.alo = 0;
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex);
				result = 1;
			}
		}
		Module1.timeEndPeriod(CoreDLL.wTimerRes);
		return result;
	}

	public static void setLogLevel(int level)
	{
		Module1.apc = level;
	}

	public static int memGetTotalAllocated()
	{
		return 1;
	}

	public static void memHeapInfo(int cmd)
	{
		Module1.bps(cmd);
	}
}
