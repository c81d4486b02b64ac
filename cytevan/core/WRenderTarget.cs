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

		/// <summary>
		/// Names are unique; a second target with an existing name throws before anything is
		/// allocated.
		/// </summary>
		public unsafe WRenderTarget(string rtName, int w, int h, [MarshalAs(UnmanagedType.U1)] bool bHDR, [MarshalAs(UnmanagedType.U1)] bool bSRGB)
		{
			this.cppObj = null;
			if (WRenderTarget.exist(rtName))
			{
				throw new Exception("RenderTarget already exist");
			}
			sbyte* pM;
			IntPtr intPtr = Marshal.StringToHGlobalAnsi(rtName);
			pM = (sbyte*)intPtr.ToPointer();
			// 424 bytes is the native RenderTarget size and must match the size passed to delete.
			RenderTarget* pH = (RenderTarget*)Native.@new(424uL);
			RenderTarget* pH5;
			try
			{
				if (pH != null)
				{
					RenderTarget* ptr2 = Native.RenderTarget_Construct(pH, pM, w, h, bHDR, bSRGB);
					pH5 = ptr2;
				}
				else
				{
					pH5 = null;
				}
			}
			catch
			{
				// The raw block and the name copy are freed if construction throws.
				Native.delete((void*)pH, 424uL);
				Marshal.FreeHGlobal(intPtr);
				throw;
			}
			this.cppObj = pH5;
			Marshal.FreeHGlobal(intPtr);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe static bool exist(string rtName)
		{
			bool result;
			IntPtr intPtr = Marshal.StringToHGlobalAnsi(rtName);
			result = Native.RenderTarget_Exist((sbyte*)intPtr.ToPointer());
			Marshal.FreeHGlobal(intPtr);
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
			return Native.RenderTarget_Read(this.cppObj, pMem.ToPointer());
		}

		/// <summary>
		/// Releases the native target regardless of disposing.
		/// </summary>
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
