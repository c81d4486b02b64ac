/*
 * Owns two native objects, a vertex and index buffer and a 320-byte render state, and Destroy
 * frees both. SetZEnable forwards its Z-enable flag to the render state.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using XLAND;

namespace XLAND
{
    public class VertexArray : IDisposable
    {
        private unsafe TVertexAndIndexBuffer* m_prim;
        private int m_stride;
        private int m_count;
        private unsafe corelib.MatRenderState_t* m_renderState;

        public unsafe void Destroy()
        {
            TVertexAndIndexBuffer* prim = this.m_prim;
            if (prim != null)
            {
                // The buffer is destroyed, destructed and its 16-byte block freed before m_prim is
                // cleared, so a second call to Destroy releases nothing.
                NativeModule.DestroyVertexAndIndexBuffer(prim);
                TVertexAndIndexBuffer* buffer = this.m_prim;
                if (buffer != null)
                {
                    NativeModule.DestructVertexAndIndexBuffer(buffer);
                    NativeModule.delete(buffer, 16ul);
                }
                this.m_prim = null;
            }

            // The render state is released independently of the buffer, so it is freed even when
            // m_prim was already null.
            corelib.MatRenderState_t* state = m_renderState;
            if (state != null)
            {
                NativeModule.DestructMatRenderState(state);
                NativeModule.delete(state, 320ul);
                m_renderState = null;
            }
        }

        /// <summary>
        /// After Destroy, m_renderState is null and is passed to the native call unchecked.
        /// </summary>
        public unsafe void SetZEnable([MarshalAs(UnmanagedType.U1)] bool enable)
        {
            NativeModule.SetZEnable(m_renderState, enable);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Disposing with false frees nothing.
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
