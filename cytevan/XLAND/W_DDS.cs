/*
 * Manages one native image file: the constructor allocates and constructs it, and the size and mip
 * queries read it while the pointer is set. ReadStrip passes a caller buffer, its size and a mip
 * index to the native strip read. MipBufferSize finds the mip level of a given square size and
 * returns a byte count derived from that level's strip size.
 */
using System;
using System.Runtime.InteropServices;

namespace XLAND
{
    /// <summary>
    /// Wraps a native image file of 256 bytes. Dispose frees it.
    /// </summary>
    public class W_DDS : IDisposable
    {
        private unsafe corelib.ImageFile* m_img;

        public unsafe W_DDS(int dummy)
        {
            corelib.ImageFile* mem = (corelib.ImageFile*)NativeModule.@new(256ul);
            bool constructed = false;
            corelib.ImageFile* img;
            try
            {
                // The image file is constructed with two null arguments. If construction throws,
                // the finally block deletes the raw 256-byte block, and a null allocation leaves
                // m_img null so the queries return 0.
                img = mem != null ? NativeModule.ConstructImageFile(mem, null, null) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    NativeModule.delete(mem, 256ul);
                }
            }
            m_img = img;
        }

        public unsafe void Close()
        {
            corelib.ImageFile* img = m_img;
            if (img != null)
            {
                NativeModule.CloseImageFile(img);
            }
        }

        public unsafe int GetNumMips()
        {
            corelib.ImageFile* img = m_img;
            if (img != null)
            {
                return NativeModule.GetImageNumMips(img);
            }
            return 0;
        }

        public unsafe int Width()
        {
            corelib.ImageFile* img = m_img;
            if (img != null)
            {
                return NativeModule.GetImageWidth(img);
            }
            return 0;
        }

        public unsafe int Height()
        {
            corelib.ImageFile* img = m_img;
            if (img != null)
            {
                return NativeModule.GetImageHeight(img);
            }
            return 0;
        }

        /// <summary>
        /// Returns -1 when there is no image or no level matches. Each level's width and height are
        /// the base size shifted right by the level index and clamped to at least 1. A 512x512
        /// image gives 512, 256, 128 and so on, so asking for 128 matches level 2, writes 2 to
        /// mipNum and returns the rounded strip size times four.
        /// </summary>
        public unsafe int MipBufferSize(int mipWidth, int* mipNum)
        {
            corelib.ImageFile* current;
            corelib.ImageFile* img;
            img = m_img;
            if (img == null)
            {
                return -1;
            }
            int mipCount = NativeModule.GetImageNumMips(img);
            for (int idx = 0; idx < mipCount; ++idx)
            {
                current = m_img;
                int imageWidth;
                if (current != null)
                {
                    imageWidth = NativeModule.GetImageWidth(current);
                }
                else
                {
                    imageWidth = 0;
                }
                int width = imageWidth >> idx;
                if (width == 0)
                {
                    width = 1;
                }

                current = m_img;
                int imageHeight;
                if (current != null)
                {
                    imageHeight = NativeModule.GetImageHeight(current);
                }
                else
                {
                    imageHeight = 0;
                }
                int height = imageHeight >> idx;
                if (height == 0)
                {
                    height = 1;
                }

                int bufferSize;
                // Compressed images take their strip size from the second native strip-size call,
                // and uncompressed ones from the first.
                if (NativeModule.IsImageCompressed(img) != 0)
                {
                    bufferSize = (int)NativeModule.GetImageStripSize2(img, idx);
                }
                else
                {
                    bufferSize = (int)NativeModule.GetImageStripSize(img, idx);
                }
                // Rounds up to a multiple of 4 because + binds tighter than &. A strip size of
                // 1022 becomes 1025 & -4 = 1024, and the method would then return 4096.
                bufferSize = bufferSize + 3 & -4;
                if (width == mipWidth && height == mipWidth)
                {
                    mipNum[0] = idx;
                    return bufferSize * 4;
                }
            }
            return -1;
        }

        public unsafe void ReadStrip(void* buff, int buffsize, int mip)
        {
            corelib.ImageFile* img = m_img;
            if (img != null)
            {
                NativeModule.ReadImageStrip(img, buff, buffsize, mip, 0);
            }
        }

        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (m_img != null)
            {
                NativeModule.delete(m_img, 256ul);
                m_img = null;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
