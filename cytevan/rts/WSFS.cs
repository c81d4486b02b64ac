/*
 * Static bridge to the SFS_ functions in Module1. Path arguments are copied into unmanaged memory
 * and freed in a finally block. The copy is ANSI for most calls and UTF-16 for exist and open,
 * which call the w variants. Native status codes become bools, with 0 as success, while open,
 * lseek, ErrNo and CountMounted return native values unchanged.
 */
using System;
using System.Runtime.InteropServices;
using corelib;
using cytevan.core;
namespace cytevan.rts;

public class WSFS
{
	public static int ErrNo()
	{
		return Module1.SFS_errno();
	}

	[return: MarshalAs(UnmanagedType.I1)]
	public unsafe static bool contains(string path)
	{
		bool result = false;
		// Stays IntPtr.Zero if path is null (StringToHGlobalAnsi then returns zero) or if
		// conversion throws, and the finally block then skips freeing.
		IntPtr pathAnsi = IntPtr.Zero;
		try
		{
			pathAnsi = Marshal.StringToHGlobalAnsi(path);
			// Only a native return of exactly 0 maps to true; -1, 1 or any other code gives false.
			result = (Module1.SFS_contains((sbyte*)pathAnsi.ToPointer()) == 0);
		}
		finally
		{
			if (pathAnsi != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(pathAnsi);
			}
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.I1)]
	public unsafe static bool exist(string path)
	{
		bool result = false;
		IntPtr pathUni = IntPtr.Zero;
		try
		{
			pathUni = Marshal.StringToHGlobalUni(path);
			// Uses the UTF-16 copy, so characters outside the ANSI code page are not narrowed
			// before reaching SFS_existw.
			result = (Module1.SFS_existw((char*)pathUni.ToPointer()) == 0);
		}
		finally
		{
			if (pathUni != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(pathUni);
			}
		}
		return result;
	}

	public unsafe static long open(string path, int access)
	{
		IntPtr pathUni = IntPtr.Zero;
		// Replaced by the SFS_openw result on every normal path. The returned long matches the
		// handle parameter of isSFS, isMEM, lseek and close.
		long result = -1L;
		try
		{
			pathUni = Marshal.StringToHGlobalUni(path);
			result = Module1.SFS_openw((char*)pathUni.ToPointer(), access);
		}
		finally
		{
			if (pathUni != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(pathUni);
			}
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.I1)]
	public static bool isSFS(long handle)
	{
		return Module1.SFS_isSFS(handle) == 0;
	}

	[return: MarshalAs(UnmanagedType.I1)]
	public static bool isMEM(long handle)
	{
		return Module1.SFS_isMEM(handle) == 0;
	}

	public static long lseek(long handle, long offset, int whence)
	{
		// offset, whence and the resulting position pass through unchanged as 64-bit values.
		return Module1.SFS_lseeki64(handle, offset, whence);
	}

	[return: MarshalAs(UnmanagedType.I1)]
	public static bool close(long handle)
	{
		return Module1.SFS_close(handle) == 0;
	}

	[return: MarshalAs(UnmanagedType.I1)]
	public unsafe static bool IsFile(string path, int access)
	{
		bool result = false;
		IntPtr pathAnsi = IntPtr.Zero;
		try
		{
			pathAnsi = Marshal.StringToHGlobalAnsi(path);
			result = (Module1.SFS_IsFile((sbyte*)pathAnsi.ToPointer(), access) == 0);
		}
		finally
		{
			if (pathAnsi != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(pathAnsi);
			}
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.I1)]
	public unsafe static bool Mount(string path, int access, int flag)
	{
		bool result = false;
		IntPtr pathAnsi = IntPtr.Zero;
		try
		{
			pathAnsi = Marshal.StringToHGlobalAnsi(path);
			result = (Module1.SFS_Mount((sbyte*)pathAnsi.ToPointer(), access, flag) == 0);
		}
		finally
		{
			if (pathAnsi != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(pathAnsi);
			}
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.I1)]
	public unsafe static bool MountSingle(string path)
	{
		bool result = false;
		IntPtr pathAnsi = IntPtr.Zero;
		try
		{
			pathAnsi = Marshal.StringToHGlobalAnsi(path);
			result = (Module1.SFS_MountSingle((sbyte*)pathAnsi.ToPointer()) == 0);
		}
		finally
		{
			if (pathAnsi != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(pathAnsi);
			}
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.I1)]
	public unsafe static bool UnMount(string path)
	{
		bool result = false;
		IntPtr pathAnsi = IntPtr.Zero;
		try
		{
			pathAnsi = Marshal.StringToHGlobalAnsi(path);
			result = (Module1.SFS_UnMount((sbyte*)pathAnsi.ToPointer()) == 0);
		}
		finally
		{
			if (pathAnsi != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(pathAnsi);
			}
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.I1)]
	public static bool UnMountSingle()
	{
		// Takes no path, unlike UnMount; a return of 0 from SFS_UnMountSingle means true.
		return Module1.SFS_UnMountSingle() == 0;
	}

	public static int CountMounted()
	{
		return Module1.SFS_CountMounted();
	}

	public static void SetCacheBlockSize(int cache, int bytes)
	{
		// cache and bytes are forwarded as they are, with no range enforced here.
		Module1.SFS_SetCacheBlockSize(cache, bytes);
	}

	public static void SetCacheSize(int cache, int bytes)
	{
		Module1.SFS_SetCacheSize(cache, bytes);
	}

	public static void ClearPathMap()
	{
		Module1.SFS_ClearPathMap();
	}

	public unsafe static IntPtr Interf()
	{
		// Returns the native pointer from SFS_Interf wrapped as an IntPtr.
		return (IntPtr)Module1.SFS_Interf();
	}
}
