/*
 * Owns a native vertex and index buffer and releases it on Destroy or Dispose. Besides the buffer
 * it holds five texture pointers, which Destroy leaves untouched. pDecl is static and shared by
 * every instance, and the static constructor sets it to null.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using XLAND;

namespace XLAND
{
    public class TrianglePrimitive32 : IDisposable
    {
        private unsafe TVertexAndIndexBuffer* m_prim;
        private int m_stride;
        private int m_count;
        private bool isVertsSet;
        private bool isIndsSet;
        private static unsafe halVertexDeclaration* pDecl;
        private unsafe I_Texture* pParamsTex;
        private unsafe I_Texture* pMieTex;
        private unsafe I_Texture* pNoiseNormal;
        private unsafe I_Texture* pSurfaceTex;
        private unsafe I_Texture* pHeightMapTex;
        private float _meanCos;
        private float _meanSquareAngle;

        public unsafe void Destroy()
        {
            TVertexAndIndexBuffer* prim = this.m_prim;
            if (prim != null)
            {
                // Teardown runs in order: destroy the contents, destruct the object, then free its
                // 16 bytes. m_prim is set to null so a second call skips everything.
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
            // Only the explicit Dispose path reaches Destroy; a false disposing releases nothing.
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

        static unsafe TrianglePrimitive32()
        {
            pDecl = null;
        }
    }
}
