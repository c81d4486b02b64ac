/*
 * Holds a pointer to a native land texture object; Dispose releases nothing, so the native object
 * is not freed here.
 */
using System;
using System.Runtime.InteropServices;

namespace XLAND
{
    internal class W_LandTextureObject : IW_LandTextureObject, IDisposable
    {
        private unsafe I_LandTextureObject* m_LandTextureObject;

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
