/*
 * Owns one named native render target. The constructor refuses a name that already exists,
 * allocates a raw native block, constructs the target in place from the ANSI name, size, and HDR
 * and sRGB flags, and keeps the pointer. Size, push and pop, copy to a device context, and read
 * into memory all forward to that pointer. Dispose runs Dest on both paths.
 */
namespace cytevan.core
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.ExceptionServices;
	using corelib;
	public partial class WRenderTarget : IDisposable
	{
		private unsafe RenderTarget* cppObj;

		private void DestructorBody()
		{
			this.Dest();
		}

		public unsafe WRenderTarget(string rtName, int w, int h, [MarshalAs(UnmanagedType.U1)] bool bHDR, [MarshalAs(UnmanagedType.U1)] bool bSRGB)
		{
			this.cppObj = null;
			// Existence is checked by name before any allocation, so a duplicate name throws with
			// nothing to free.
			if (WRenderTarget.exist(rtName))
			{
				throw new Exception("RenderTarget already exist");
			}
			sbyte* name;
			IntPtr rtNameAnsi = Marshal.StringToHGlobalAnsi(rtName);
			name = (sbyte*)rtNameAnsi.ToPointer();
			RenderTarget* mem = (RenderTarget*)Native.@new(424uL);
			RenderTarget* target;
			try
			{
				// If the allocator returns null, no construction runs and cppObj stays null.
				if (mem != null)
				{
					target = Native.RenderTarget_Construct(mem, name, w, h, bHDR, bSRGB);
				}
				else
				{
					target = null;
				}
			}
			catch
			{
				// The raw block and the name copy are freed if construction throws.
				Native.delete(mem, 424uL);
				Marshal.FreeHGlobal(rtNameAnsi);
				throw;
			}
			this.cppObj = target;
			Marshal.FreeHGlobal(rtNameAnsi);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe static bool exist(string rtName)
		{
			bool result;
			IntPtr rtNameAnsi = Marshal.StringToHGlobalAnsi(rtName);
			result = Native.RenderTarget_Exist((sbyte*)rtNameAnsi.ToPointer());
			Marshal.FreeHGlobal(rtNameAnsi);
			return result;
		}

		public unsafe int Width()
		{
			return Native.RenderTarget_Width(this.cppObj);
		}

		public unsafe int Height()
		{
			return Native.RenderTarget_Height(this.cppObj);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool push()
		{
			return Native.RenderTarget_Push(this.cppObj);
		}

		public unsafe void pop()
		{
			Native.RenderTarget_Pop(this.cppObj);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool fillDC(IntPtr hDC, int wnd_w, int wnd_h)
		{
			return Native.RenderTarget_FillDC(this.cppObj, hDC.ToPointer(), wnd_w, wnd_h);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool read(IntPtr pMem)
		{
			// pMem is handed to native as a raw pointer, so the caller must supply a buffer of the
			// size native expects.
			return Native.RenderTarget_Read(this.cppObj, pMem.ToPointer());
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			this.DestructorBody();
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
