/*
 * Owns a native vertex and index buffer through m_prim and releases it on Destroy or Dispose.
 * pDecl is static, so all instances share one declaration pointer, which the static constructor
 * sets to null.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using XLAND;

namespace XLAND
{
    public class TrianglePrimitive : IDisposable
    {
        private unsafe TVertexAndIndexBuffer* m_prim;
        private int m_stride;
        private int m_count;
        private bool isVertsSet;
        private bool isIndsSet;
        private static unsafe halVertexDeclaration* pDecl;
        private unsafe I_Texture* pTex;
        private unsafe I_Texture* pMieTex;
        private float _meanCos;
        private float _meanSquareAngle;

        public unsafe void Destroy()
        {
            TVertexAndIndexBuffer* prim = this.m_prim;
            if (prim != null)
            {
                // The buffer contents are destroyed first, then the object is destructed and its
                // 16-byte block is freed. Clearing m_prim afterwards makes repeated calls do
                // nothing.
                NativeModule.DestroyVertexAndIndexBuffer(prim);
                TVertexAndIndexBuffer* buffer = this.m_prim;
                if (buffer != null)
                {
                    NativeModule.DestructVertexAndIndexBuffer(buffer);
                    NativeModule.delete(buffer, 16ul);
                }
                this.m_prim = null;
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // With disposing false nothing is freed.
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

        static unsafe TrianglePrimitive()
        {
            pDecl = null;
        }
    }
}
