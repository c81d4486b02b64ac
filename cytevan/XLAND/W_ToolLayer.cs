/*
 * Holds a native tool-layer pointer; both Dispose methods leave it untouched, so nothing native is
 * freed here.
 */
using System;
using System.Runtime.InteropServices;

namespace XLAND
{
    internal class W_ToolLayer : IW_ToolLayer, IDisposable
    {
        private unsafe I_ToolLayer* m_ToolLayer;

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
