using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using XLAND;

namespace XLAND
{
    /// <summary>
    /// Same as VertexArray with 32-bit indices: owns the buffer and a 320-byte render state.
    /// </summary>
    public class VertexArray32i : IDisposable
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
                // Contents are released before the 16-byte wrapper is destructed and freed.
                NativeModule.DestroyVertexAndIndexBuffer(m_prim);
                TVertexAndIndexBuffer* pTVertexAndIndexBuffer2 = this.m_prim;
                if (pTVertexAndIndexBuffer2 != null)
                {
                    NativeModule.DestructVertexAndIndexBuffer(pTVertexAndIndexBuffer2);
                    NativeModule.delete(pTVertexAndIndexBuffer2, 16ul);
                }
                this.m_prim = null;
            }

            // The render state is released independently of the buffer and nulled afterwards.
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
        /// rs1 is passed unchecked, so after Destroy the native call receives null.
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
