/*
 * Offers static pass-through calls into the native path-finding map: reading and writing per-cell
 * byte values, unloading the map, choosing a mover type and start point, and testing whether a
 * point can be reached.
 */
using System.Runtime.InteropServices;
using cytevan.core.pathfind;

namespace cytevan.core.pathfind
{
    public class WPathFind
    {
        protected static byte GetMapTValue(int x, int y)
        {
            return NativeModule.getMapTValue(x, y);
        }

        protected static void SetMapTValue(int x, int y, byte value)
        {
            NativeModule.setMapTValue(x, y, value);
        }

        protected static void UnloadMap()
        {
            NativeModule.UnloadMap();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        protected static bool SetMoverType(int movertype)
        {
            // The native integer result is mapped to bool, with any nonzero value true and 0
            // false; SetStartPoint and IsPointReacheable follow the same rule.
            return NativeModule.setMoverType(movertype) != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        protected static bool SetStartPoint(int indx, float posX, float posY)
        {
            return NativeModule.setStartPoint(indx, posX, posY) != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        protected static bool IsPointReacheable(int indx, float posX, float posY)
        {
            return NativeModule.isPointReacheable(indx, posX, posY) != 0;
        }

        public static int codeAtPos(float posX, float posY)
        {
            return NativeModule.codeAtPos(posX, posY);
        }
    }
}
