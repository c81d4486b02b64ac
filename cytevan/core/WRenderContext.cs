/*
 * Base for managed render contexts that hold a native Context pointer. Window queries and commands
 * guard on that pointer: checkValidContext throws unless it is non-null and reported created,
 * while isEnabled and isWireFrame report false when it is null or invalid. Drawing calls pass the
 * pointer to native as it is. Two static multicast lists, changed through any instance, hold
 * invalidate and restore callbacks.
 */
namespace cytevan.core
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.ExceptionServices;
	using corelib;
	using cytevan.core;
	public abstract partial class WRenderContext : IDisposable
	{
		/// <summary>
		/// Counters for frame, texture, vertex and triangle statistics; nothing in this class fills
		/// them.
		/// </summary>
		public struct Profile
		{
			public int frames;

			public int allTextures;

			public int allBytesTextures;

			public int vertexes;

			public int vertexesClip;

			public int triangles;

			public int trianglesClip;

			public int bindTextures;

			public int textures;

			public int kBytesTextures;
		}

		/// <summary>
		/// Display mode settings; the b-prefixed fields are flags stored as int.
		/// </summary>
		public struct Mode
		{
			public int cx;

			public int cy;

			public int bpp;

			public int frequency;

			public int StereoMode;

			public int bChangeScreenRes;

			public int bEnableResize;

			public int bEnableClose;
		}

		/// <summary>
		/// Each static pair, such as DRAW_TO_WINDOW 1 and DRAW_TO_BITMAP 0, lists the values for
		/// the instance field that follows it: deviceType, doubleBuffered, stereo or pixelType.
		/// </summary>
		public struct Caps {

			public static int DRAW_TO_WINDOW = 1;

			public static int DRAW_TO_BITMAP = 0;

			public int deviceType;

			public static int DOUBLEBUFFER = 1;

			public static int SINGLEBUFFER = 0;

			public int doubleBuffered;

			public static int STEREO = 1;

			public static int STEREO_DONTCARE = 0;

			public int stereo;

			public static int TYPE_RGBA = 1;

			public static int TYPE_COLOURINDEX = 0;

			public int pixelType;

			public int colourBits;

			public int redBits;

			public int redShift;

			public int greenBits;

			public int greenShift;

			public int blueBits;

			public int blueShift;

			public int alphaBits;

			public int alphaShift;

			public int accumBits;

			public int accumRedBits;

			public int accumGreenBits;

			public int accumBlueBits;

			public int accumAlphaBits;

			public int depthBits;

			public int stencilBits;

			public int auxiliaryBuffers;

		}

		public delegate void delegateInvalidate();

		public delegate void delegateRestore();

		/// <summary>
		/// Set to null by the constructor; every validity check below tests it for null first.
		/// </summary>
		protected unsafe Context* context;

		protected string typeName;

		public static WRenderContext.delegateInvalidate pClrInvalidate = null;

		public static WRenderContext.delegateRestore pClrRestore = null;

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe static bool getTiming(string Key, out int time, out int min_time, out int max_time, out int samples)
		{
			// Fills every output with zero and returns false, whatever the key.
			time = 0;
			min_time = 0;
			max_time = 0;
			samples = 0;
			return false;
		}

		protected unsafe void checkValidContext()
		{
			// Throws a plain Exception instead of returning, so the native call after it only runs
			// with a created context.
			Context* ctx = context;
			if (ctx == null || Native.Context_IsCreated(ctx) == 0)
			{
				throw new Exception("RenderContext NOT created");
			}
		}

		protected unsafe WRenderContext()
		{
			context = null;
			Native.Context_Init();
		}

		private void DestructorBody()
		{
			destroy(true);
		}

		private void FinalizerBody()
		{
			destroy(true);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool isCreated()
		{
			Context* ctx = context;
			return ctx != null && Native.Context_IsCreated(ctx) != 0;
		}

		public string getType()
		{
			return this.typeName;
		}

		public unsafe IntPtr getWindowHandle()
		{
			// Example: a valid context yields its native handle; a created but invalid one passes
			// checkValidContext and yields a zero handle; a null or uncreated one throws instead
			// of returning zero.
			Context* ctx = context;
			IntPtr result;
			if (ctx != null && Native.Context_IsValid(ctx))
			{
				result = new IntPtr(Native.Context_GetWindowHandle(this.context));
			}
			else
			{
				this.checkValidContext();
				result = new IntPtr(0L);
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool isFocused()
		{
			// Unlike isEnabled, this throws on a missing context instead of returning false.
			this.checkValidContext();
			return Native.Context_IsFocused(this.context) != 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool isEnabled()
		{
			Context* ctx = context;
			bool result;
			if (ctx != null && Native.Context_IsValid(ctx))
			{
				result = Native.Context_IsEnabled(this.context);
			}
			else
			{
				result = false;
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool isWireFrame()
		{
			Context* ctx = context;
			bool result;
			if (ctx != null && Native.Context_IsValid(ctx))
			{
				result = Native.Context_IsWireFrame(this.context);
			}
			else
			{
				result = false;
			}
			return result;
		}

		public unsafe void setWindowTitle(string title)
		{
			this.checkValidContext();
			// The title is sent as a UTF-16 copy in unmanaged memory, freed right after the native
			// call.
			IntPtr titleUni = Marshal.StringToHGlobalUni(title);
			Native.Context_SetWindowTitle(this.context, (char*)titleUni.ToPointer());
			Marshal.FreeHGlobal(titleUni);
		}

		public unsafe void setWindowPos(int left, int top)
		{
			this.checkValidContext();
			Native.Context_SetWindowPos(this.context, left, top);
		}

		public unsafe void renderFlush()
		{
			Native.Context_RenderFlush(this.context);
		}

		public unsafe uint Color(float r, float g, float b, float a)
		{
			return Native.Context_Color(this.context, r, g, b, a);
		}

		public unsafe void drawBeginSprites(int drawMode, WMeshMat pMat)
		{
			// drawMode is cast to Context.DRAW_MODE without a range check, and pMat must be
			// non-null because its cppObj is read.
			Native.Context_DrawBeginSprites(this.context, (Context.DRAW_MODE)drawMode, (MeshMaterial_t*)pMat.cppObj());
		}

		public unsafe void drawPushSprite(float x, float y, float z, float r, int rgba, float angle)
		{
			// r fills two consecutive arguments, and the trailing constants and null go to native
			// unchanged.
			Native.Context_DrawPushSprite(this.context, x, y, z, r, r, rgba, angle, 0f, 0f, 1f, 1f, 0f, null);
		}

		public void drawEndSprites()
		{
		}

		public unsafe void drawTile(float x, float y, float dx, float dy, float z, WMeshMat pMat, uint colorRGBA, float u, float v, float du, float dv)
		{
			Native.Context_DrawTile(this.context, x, y, dx, dy, z, (MeshMaterial_t*)pMat.cppObj(), colorRGBA, u, v, du, dv);
		}

		public void AddContextDelegates(WRenderContext.delegateInvalidate pClrInv, WRenderContext.delegateRestore pClrRest)
		{
			// The callbacks live in static fields, so they are shared by every context instance;
			// Combine ignores nulls and repeats a delegate that is added twice.
			WRenderContext.pClrInvalidate = (WRenderContext.delegateInvalidate)Delegate.Combine(WRenderContext.pClrInvalidate, pClrInv);
			WRenderContext.pClrRestore = (WRenderContext.delegateRestore)Delegate.Combine(WRenderContext.pClrRestore, pClrRest);
		}

		public void RemoveContextDelegates(WRenderContext.delegateInvalidate pClrInv, WRenderContext.delegateRestore pClrRest)
		{
			// Remove drops the last matching entry in each list; a list left with no entries
			// becomes null.
			WRenderContext.pClrInvalidate = (WRenderContext.delegateInvalidate)Delegate.Remove(WRenderContext.pClrInvalidate, pClrInv);
			WRenderContext.pClrRestore = (WRenderContext.delegateRestore)Delegate.Remove(WRenderContext.pClrRestore, pClrRest);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Both the disposing path and the finalizer path end in destroy(true).
			if (disposing)
			{
				this.DestructorBody();
			}
			else
			{
				this.FinalizerBody();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			// SuppressFinalize takes this object off the finalization queue after explicit
			// disposal.
			GC.SuppressFinalize(this);
		}
	}
}
