using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using XLAND;

namespace XLAND
{
    /// <summary>
    /// Owns a native buffer and a 320-byte render state; Destroy frees both independently.
    /// </summary>
    public class VertexArray : IDisposable
    {
        private unsafe TVertexAndIndexBuffer* m_prim;
        private int m_stride;
        private int m_count;
        private unsafe corelib.MatRenderState_t* rs1;

        public unsafe void Destroy()
        {
            TVertexAndIndexBuffer* m_prim = this.m_prim;
            if (m_prim != null)
            {
                // The buffer contents must be released before the wrapper is destructed and its 16
                // bytes freed.
                NativeModule.DestroyVertexAndIndexBuffer(m_prim);
                TVertexAndIndexBuffer* pTVertexAndIndexBuffer2 = this.m_prim;
                if (pTVertexAndIndexBuffer2 != null)
                {
                    NativeModule.DestructVertexAndIndexBuffer(pTVertexAndIndexBuffer2);
                    NativeModule.delete(pTVertexAndIndexBuffer2, 16ul);
                }
                this.m_prim = null;
            }

            // The render state is freed even when there is no buffer, and is nulled so repeated
            // calls are harmless.
            corelib.MatRenderState_t* pMatRenderState_t2 = rs1;
            if (pMatRenderState_t2 != null)
            {
                corelib.MatRenderState_t* t = pMatRenderState_t2;
                NativeModule.DestructMatRenderState(t);
                NativeModule.delete(t, 320ul);
                rs1 = null;
            }
        }

        /// <summary>
        /// After Destroy, rs1 is null and is passed to the native call unchecked.
        /// </summary>
        public unsafe void SetZEnable([MarshalAs(UnmanagedType.U1)] bool enable)
        {
            NativeModule.SetZEnable(rs1, enable);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Destroy();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
