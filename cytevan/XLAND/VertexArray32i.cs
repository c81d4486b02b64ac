/*
 * Holds a native vertex and index buffer together with a 320-byte render state. Destroy releases
 * both and sets each pointer to null, and SetZEnable passes its flag to the render state.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using XLAND;

namespace XLAND
{
    public class VertexArray32i : IDisposable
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
                // The buffer is released in order: destroy, destruct, then free the 16-byte block.
                // The pointer is set to null so this object cannot free the block twice.
                NativeModule.DestroyVertexAndIndexBuffer(prim);
                TVertexAndIndexBuffer* buffer = this.m_prim;
                if (buffer != null)
                {
                    NativeModule.DestructVertexAndIndexBuffer(buffer);
                    NativeModule.delete(buffer, 16ul);
                }
                this.m_prim = null;
            }

            // This check is separate from the m_prim check, so a missing buffer does not stop the
            // render state from being destructed and freed.
            corelib.MatRenderState_t* state = m_renderState;
            if (state != null)
            {
                NativeModule.DestructMatRenderState(state);
                NativeModule.delete(state, 320ul);
                m_renderState = null;
            }
        }

        /// <summary>
        /// m_renderState is passed unchecked, so after Destroy the native call receives null.
        /// </summary>
        public unsafe void SetZEnable([MarshalAs(UnmanagedType.U1)] bool enable)
        {
            NativeModule.SetZEnable(m_renderState, enable);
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
