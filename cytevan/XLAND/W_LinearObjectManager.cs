/*
 * Creates a native linear-object manager on construction and destroys it on explicit Dispose,
 * guarded by a flag that the constructor sets. IsEquals compares base elements by their native
 * pointers.
 */
using System;
using System.Runtime.InteropServices;

namespace XLAND
{
    public class W_LinearObjectManager : IW_LinearObjectManager, IDisposable
    {
        private unsafe I_LinearObjectManager* m_LinearObjectManager;
        private int bNewInstanceCreated;

        public unsafe W_LinearObjectManager()
        {
            bNewInstanceCreated = 1;
            m_LinearObjectManager = NativeModule.CreateLinearObjectManager();
        }

        public virtual unsafe int IsEquals(IW_BaseElement el1, IW_BaseElement el2)
        {
            // Two wrappers count as equal, returning 1, only when they wrap the same native
            // element pointer; otherwise the result is 0.
            return ((el1 as W_BaseElement).GetNativeElement() == (el2 as W_BaseElement).GetNativeElement()) ? 1 : 0;
        }

        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                if (bNewInstanceCreated != 0)
                {
                    NativeModule.DestroyLinearObjectManager(m_LinearObjectManager);
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
