/*
 * Wraps one native texture object held in a 24-byte native block. The constructor allocates and
 * constructs it, and the data and query methods forward to NativeModule only while the pointer is
 * set. Destroy or Dispose tears the object down and clears the pointer. The managed type string is
 * kept separately and never reaches native code.
 */
using System;
using System.Runtime.InteropServices;

namespace XLAND
{
    public class Texture : IDisposable
    {
        private unsafe WrappedTexture* m_tex;
        private string m_type;

        public unsafe Texture()
        {
            // If construction throws, the finally block deletes the raw 24-byte block. If the
            // allocation returns null, m_tex stays null, so the size queries return 0 and the data
            // calls do nothing.
            WrappedTexture* mem = (WrappedTexture*)NativeModule.@new(24ul);
            bool constructed = false;
            WrappedTexture* tex;
            try
            {
                tex = mem != null ? NativeModule.ConstructWrappedTexture(mem) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    NativeModule.delete(mem, 24ul);
                }
            }
            m_tex = tex;
            m_type = "";
        }

        public unsafe void Destroy()
        {
            // The order is fixed: the texture contents are cleared, then the object is destructed,
            // then its 24 bytes are freed. Setting m_tex to null makes a repeated Destroy or
            // Dispose do nothing.
            if (m_tex != null)
            {
                NativeModule.ClearTexture(m_tex);
                WrappedTexture* tex = m_tex;
                if (tex != null)
                {
                    NativeModule.DestructWrappedTexture(tex);
                    NativeModule.delete(tex, 24ul);
                }
                m_tex = null;
            }
        }

        public unsafe void CreateFromMemory(void* data, int width, int height, int channels, [MarshalAs(UnmanagedType.U1)] bool compress)
        {
            WrappedTexture* tex = m_tex;
            if (tex != null)
            {
                NativeModule.CreateTextureFromMemory(tex, data, width, height, channels, compress);
            }
        }

        public unsafe void SetData(void* data, int width, int height, int channels, [MarshalAs(UnmanagedType.U1)] bool compress)
        {
            WrappedTexture* tex = m_tex;
            if (tex != null)
            {
                NativeModule.SetDataTexture(tex, data, width, height, channels, compress);
            }
        }

        public unsafe int TextureSize()
        {
            WrappedTexture* tex = m_tex;
            if (tex != null)
            {
                return NativeModule.GetTextureSize(tex);
            }
            return 0;
        }

        public unsafe void CopyData(void* data)
        {
            WrappedTexture* tex = m_tex;
            if (tex != null)
            {
                NativeModule.CopyTextureData(tex, data);
            }
        }

        public unsafe int Width()
        {
            WrappedTexture* tex = m_tex;
            if (tex != null)
            {
                return NativeModule.GetTexWidth(tex);
            }
            return 0;
        }

        public unsafe int Height()
        {
            WrappedTexture* tex = m_tex;
            if (tex != null)
            {
                return NativeModule.GetTexHeight(tex);
            }
            return 0;
        }

        public string Type()
        {
            return m_type;
        }

        public void SetType(string type)
        {
            // Stores a fresh copy of the characters; a null type throws NullReferenceException
            // from ToCharArray.
            m_type = new string(type.ToCharArray());
        }

        public unsafe void* GetTexPtr()
        {
            return NativeModule.GetTexturePointer(m_tex);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only the explicit Dispose path frees native memory; with disposing false nothing is
            // released.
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
