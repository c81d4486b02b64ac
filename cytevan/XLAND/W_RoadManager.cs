/*
 * Holds a native road-manager pointer; its Dispose methods release nothing, so the native object's
 * lifetime is handled elsewhere.
 */
using System;
using System.Runtime.InteropServices;

namespace XLAND
{
    internal class W_RoadManager : IW_RoadManager, IDisposable
    {
        private unsafe I_RoadManager* m_RoadManager;

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
