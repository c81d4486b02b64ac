/*
 * Provides static entry points into a native landscape and forwards them to NativeModule: map
 * loading and unloading, min and max queries, size queries, statics storage settings and lighting
 * parameters. Several queries return fixed values without calling native code. Progress callbacks
 * are collected in the public static pAdvanceStep multicast delegate, which all callers share.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace cytevan.core
{
    public class WLandscape
    {
        public delegate void delegateAdvanceProgressStep(double dt, int STEPS);

        /// <summary>
        /// This field is null until a delegate is added, so invoking it while it is null throws;
        /// check it before calling.
        /// </summary>
        public static delegateAdvanceProgressStep pAdvanceStep = null;

        /// <summary>
        /// Returns 0 for every input; no native call is made.
        /// </summary>
        public static int estimateNoWater(int x, int y, int Level)
        {
            return 0;
        }

        public static void VidRestart()
        {
        }

        [return: MarshalAs(UnmanagedType.U1)]
        protected static unsafe bool cLoadMap(string MapLoadIni)
        {
            IntPtr mapLoadIniAnsi = IntPtr.Zero;
            bool loaded = false;
            try
            {
                mapLoadIniAnsi = Marshal.StringToHGlobalAnsi(MapLoadIni);
                // A non-negative result means success: 0 gives true and -1 gives false. The
                // finally block frees the ANSI copy even when LoadMap throws.
                loaded = NativeModule.LoadMap((sbyte*)mapLoadIniAnsi.ToPointer()) >= 0;
            }
            finally
            {
                if (mapLoadIniAnsi != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(mapLoadIniAnsi);
                }
            }
            return loaded;
        }

        protected static void cUnLoadMap()
        {
            NativeModule.UnLoadMap();
        }

        protected static void cSetFullUpdate()
        {
            NativeModule.SetFullUpdate();
        }

        protected static float cHmax(float x, float y)
        {
            return NativeModule.Hmax(x, y);
        }

        protected static float cHmin(float x, float y)
        {
            return NativeModule.Hmin(x, y);
        }

        /// <summary>
        /// Returns 0 without native work, as do cHQRoadTypeHere and cGetFogRGBA.
        /// </summary>
        protected static float cHQ_forestHeightHere(float x, float y)
        {
            return 0f;
        }

        protected static int cHQRoadTypeHere(float x, float y)
        {
            return 0;
        }

        protected static int cGetFogRGBA(float x, float y, float z)
        {
            return 0;
        }

        public static int getSizeX()
        {
            return NativeModule.GetSizeX();
        }

        public static int getSizeY()
        {
            return NativeModule.GetSizeY();
        }

        public static int getWorldMapT(double X, double Y)
        {
            return NativeModule.getWorldMapTValue(X, Y);
        }

        public static unsafe void SetStaticsStorageMode(string horizontMatName, [MarshalAs(UnmanagedType.U1)] bool bOn)
        {
            IntPtr horizontMatNameAnsi = IntPtr.Zero;
            // A null name leaves the pointer at zero, so the native call receives a null string
            // pointer rather than an empty string.
            if (horizontMatName != null)
            {
                horizontMatNameAnsi = Marshal.StringToHGlobalAnsi(horizontMatName);
            }
            try
            {
                NativeModule.SetStaticsStorageMode((sbyte*)horizontMatNameAnsi.ToPointer(), bOn);
            }
            finally
            {
                if (horizontMatNameAnsi != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(horizontMatNameAnsi);
                }
            }
        }

        public static void ResetStaticsStorage([MarshalAs(UnmanagedType.U1)] bool bDestoy)
        {
            NativeModule.ResetStaticsStorage(bDestoy);
        }

        public static void SetLumParams(float x, float y, float z, float k)
        {
            NativeModule.SetLumParams(x, y, z, k);
        }

        public static void AddProgressDelegates(delegateAdvanceProgressStep pAdvance)
        {
            // Delegate.Combine with a null list returns the new delegate alone; adding the same
            // delegate twice registers it twice.
            pAdvanceStep = (delegateAdvanceProgressStep)Delegate.Combine(pAdvanceStep, pAdvance);
        }

        public static void RemoveProgressDelegates(delegateAdvanceProgressStep pAdvance)
        {
            // Delegate.Remove drops the last matching registration; removing the final one sets
            // pAdvanceStep back to null.
            pAdvanceStep = (delegateAdvanceProgressStep)Delegate.Remove(pAdvanceStep, pAdvance);
        }
    }
}
