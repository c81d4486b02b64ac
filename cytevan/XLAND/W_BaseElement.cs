/*
 * Wraps a native base-element pointer supplied by the caller and returns it through
 * GetNativeElement. Dispose frees nothing, so this wrapper never releases the element.
 */
using System;
using System.Runtime.InteropServices;

namespace XLAND
{
    internal class W_BaseElement : IW_BaseElement, IDisposable
    {
        private unsafe I_BaseElement* m_BaseElement;

        public unsafe W_BaseElement(I_BaseElement* element)
        {
            m_BaseElement = element;
        }

        public unsafe I_BaseElement* GetNativeElement()
        {
            return m_BaseElement;
        }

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
