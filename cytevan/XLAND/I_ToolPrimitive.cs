/*
 * Exposes static drawing and camera calls that forward their arguments directly to NativeModule
 * and keeps no state of its own. Point data arrives as an untyped pointer with an element count.
 * The plain line and point calls reinterpret that pointer as NativePointBuffer, while the coloured
 * variants pass it on unchanged.
 */
using System.Runtime.InteropServices;

namespace XLAND
{
    public class I_ToolPrimitive
    {
        public static void Init()
        {
            NativeModule._Init();
        }

        public static void Clear()
        {
            NativeModule._Clear();
        }

        public static void ActivateCamera([MarshalAs(UnmanagedType.U1)] bool enable)
        {
            NativeModule._ActivateCamera(enable);
        }

        /// <summary>
        /// The caller must keep the memory at points valid, holding at least count entries, for the
        /// duration of the call; nothing here checks either condition.
        /// </summary>
        public static unsafe void DrawLine(void* points, int count)
        {
            NativeModule._DrawLine((NativePointBuffer*)points, count);
        }

        public static unsafe void DrawLine(void* points, int count, int color)
        {
            NativeModule._DrawLine((NativePointBuffer*)points, count, color);
        }

        public static unsafe void DrawPoints(void* points, int count, int pointSize)
        {
            NativeModule._DrawPoints((NativePointBuffer*)points, count, pointSize);
        }

        public static unsafe void DrawColouredLine(void* points, int count)
        {
            NativeModule._DrawColouredLine(points, count);
        }

        public static unsafe void DrawColouredLineNoZ(void* points, int count)
        {
            NativeModule._DrawColouredLineNoZ(points, count);
        }

        public static unsafe void DrawColouredLineStrip(void* points, int count)
        {
            NativeModule._DrawColouredLineStrip(points, count);
        }

        public static unsafe void DrawColouredPoints(void* points, int count, int pointSize)
        {
            NativeModule._DrawColouredPoints(points, count, pointSize);
        }

        /// <summary>
        /// The caller supplies the three float locations, and they are passed to the native light
        /// query as given.
        /// </summary>
        public static unsafe void GetLightVector(float* x, float* y, float* z)
        {
            NativeModule._GetLightVector(x, y, z);
        }
    }
}
