/*
 * Wraps native image routines by copying each .NET path string into unmanaged global memory,
 * handing the raw pointers to a Module1 function, freeing the buffers and turning the integer
 * status into a bool. A nonzero status is reported as true and zero as false. Each wrapper
 * allocates and frees its own buffers within a single call, so no state is shared between calls
 * and they can be called in any order.
 */
namespace cytevan.core {
	using System;
	
	using System.Runtime.InteropServices;
	
			   
public class WBmpUtils
{
	
    /// <summary>
    /// The bitmap path is marshalled as ANSI bytes (sbyte*) but the DDS path as UTF-16 (char*),
    /// because bqk takes the two names in these two encodings; swapping the two allocation calls
    /// would pass text in the wrong encoding.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
	public unsafe static bool BMPtoDDS(string fileNameBmp, string fileNameDDS)
	{
		IntPtr ddsName;
		IntPtr bmpName = Marshal.StringToHGlobalAnsi(fileNameBmp);
		ddsName = Marshal.StringToHGlobalUni(fileNameDDS);
		
		int converted;
		
		converted = Module1.bqk((sbyte*)bmpName.ToPointer(), (char*)ddsName.ToPointer());
		
		// The buffers are released only after the native call has returned, since bqk reads them
		// through raw pointers.
		Marshal.FreeHGlobal(ddsName);
		Marshal.FreeHGlobal(bmpName);
		if (converted == 0)
		{
			return false;
		}
		return true;
	}
	
    [return: MarshalAs(UnmanagedType.U1)]
	protected static bool BMP8PalToTGA3(string fileNameBmp, string fileNameTGA)
	{
		return false;
	}
	
    [return: MarshalAs(UnmanagedType.U1)]
	protected static bool BMP8Pal192x256ToTGA3(string fileNameBmp, string fileNameTGA)
	{
		return false;
	}
	
    [return: MarshalAs(UnmanagedType.U1)]
	protected static bool BMP8PalToTGA4(string fileNameBmp, string fileNameTGA)
	{
		return false;
	}
	
    [return: MarshalAs(UnmanagedType.U1)]
	protected static bool BMP8PalTo2TGA4(string fileNameBmp, string fileNameTGA0, string fileNameTGA1)
	{
		return false;
	}

    /// <summary>
    /// All three paths are passed as ANSI bytes, and any nonzero status from bqj becomes true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
	protected unsafe static bool BMP8PalTo4TGA4(string fileNameBmp, string srcPathNameTGA, string destPathNameTGA)
	{
		IntPtr destName;
		IntPtr srcName;
		IntPtr bmpName = Marshal.StringToHGlobalAnsi(fileNameBmp);
		srcName = Marshal.StringToHGlobalAnsi(srcPathNameTGA);
		destName = Marshal.StringToHGlobalAnsi(destPathNameTGA);
		bool result = Module1.bqj((sbyte*)bmpName.ToPointer(), (sbyte*)srcName.ToPointer(), (sbyte*)destName.ToPointer()) != 0;
		Marshal.FreeHGlobal(bmpName);
		Marshal.FreeHGlobal(srcName);
		Marshal.FreeHGlobal(destName);
		return result;
	}
	
    /// <summary>
    /// Same pattern as BMP8PalTo4TGA4, except that the pointers go to bqq.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
	protected unsafe static bool BMP8PalToNTGA4(string fileNameBmp, string srcPathNameTGA, string destPathNameTGA)
	{
		IntPtr destName;
		IntPtr srcName;
		IntPtr bmpName = Marshal.StringToHGlobalAnsi(fileNameBmp);
		srcName = Marshal.StringToHGlobalAnsi(srcPathNameTGA);
		destName = Marshal.StringToHGlobalAnsi(destPathNameTGA);
		bool result = Module1.bqq((sbyte*)bmpName.ToPointer(), (sbyte*)srcName.ToPointer(), (sbyte*)destName.ToPointer()) != 0;
		Marshal.FreeHGlobal(bmpName);
		Marshal.FreeHGlobal(srcName);
		Marshal.FreeHGlobal(destName);
		return result;
	}
}
}
