/*
 * Holds a native HFLand pointer and a static GCHandle shared by all instances; disposing does
 * nothing to either.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace XLAND
{
    internal class W_HFLand : IW_HFLand, IDisposable
    {
        private unsafe I_HFLand* m_HFLand;

        private static GCHandle gch;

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
