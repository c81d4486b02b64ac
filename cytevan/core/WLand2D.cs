/*
 * Drives a native 2D land object. The constructor allocates and constructs it, init passes a map
 * name and world size to the native initialiser, prerender forwards camera values and renderWorld
 * calls the native render, and explicit Dispose tears the object down. freeTextures and destroyed
 * tolerate a null object, while reload, prerender, renderWorld and pixelsX need a successfully
 * constructed one.
 */
using System;
using System.Runtime.InteropServices;

namespace cytevan.core
{
    public partial class WLand2D : IDisposable
    {
        /// <summary>
        /// Owns a 264-byte native Land2D. Dispose runs DestroyLand2D, which frees this
        /// allocation once.
        /// </summary>
        private unsafe corelib.Land2D* land2d;

        protected unsafe WLand2D()
        {
            // If the native constructor throws, the finally block deletes the 264-byte block; a
            // null allocation leaves land2d null.
            corelib.Land2D* mem = (corelib.Land2D*)NativeModule.@new(264ul);
            bool constructed = false;
            corelib.Land2D* land;
            try
            {
                land = mem != null ? NativeModule.ConstructLand2D(mem) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    NativeModule.delete(mem, 264ul);
                }
            }
            land2d = land;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        protected virtual unsafe bool init(string MapName, double worldSizeX, double worldSizeY)
        {
            IntPtr mapNameAnsi = IntPtr.Zero;
            bool initialized;
            try
            {
                // The name is copied to an unmanaged ANSI string for the native call and freed in
                // the finally block even if Land2DInit throws. If the copy itself fails, the
                // pointer is still zero and nothing is freed.
                mapNameAnsi = Marshal.StringToHGlobalAnsi(MapName);
                initialized = NativeModule.Land2DInit(land2d, (sbyte*)mapNameAnsi.ToPointer(), worldSizeX, worldSizeY);
            }
            finally
            {
                if (mapNameAnsi != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(mapNameAnsi);
                }
            }
            return initialized;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        protected virtual unsafe bool reload()
        {
            return NativeModule.Land2DReload(land2d);
        }

        protected unsafe void prerender(float cam_worldScale, float cam_worldXOffset, float cam_worldYOffset, float cam_right, float cam_left, float cam_top, float cam_bottom)
        {
            NativeModule.Land2DPrerender(land2d, cam_worldScale, cam_worldXOffset, cam_worldYOffset, cam_right, cam_left, cam_top, cam_bottom);
        }

        protected unsafe void renderWorld()
        {
            NativeModule.Land2DRenderWorld(land2d);
        }

        protected unsafe void freeTextures([MarshalAs(UnmanagedType.U1)] bool bDestroyArray)
        {
            corelib.Land2D* land = land2d;
            if (land != null)
            {
                NativeModule.Land2DFreeTextures(land, bDestroyArray);
            }
        }

        protected unsafe int pixelsX()
        {
            return NativeModule.Land2DPixelsX(land2d);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        protected unsafe bool destroyed()
        {
            bool result;
            corelib.Land2D* land = land2d;
            if (land != null)
            {
                // With no native object, destroyed reports true, so callers see an unconstructed
                // land as already destroyed.
                result = NativeModule.Land2DDestroyed(land);
            }
            else
            {
                result = true;
            }
            return result;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only the explicit Dispose path calls DestroyLand2D; with disposing false nothing is
            // released.
            if (disposing)
            {
                DestroyLand2D();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
