namespace cytevan.core
{
	using System;
	using System.Collections.Generic;
	using corelib;

	/// <summary>
	/// Base of the wrappers of native engine objects. A registry maps each native object to its
	/// managed wrapper: getWrapper returns the wrapper that setWrapper or the IntPtr constructor
	/// registered, or null. The wrapper holds a reference on its native object and drops it with
	/// GObj_unref when disposed.
	/// </summary>
	public class WGObj : IDisposable
	{
		private static readonly Dictionary<IntPtr, WGObj> wrappers = new Dictionary<IntPtr, WGObj>();

		private IntPtr m_cppObj;

		public WGObj()
		{
		}

		public unsafe WGObj(IntPtr _cppObj)
		{
			if (_cppObj != IntPtr.Zero)
				setWrapper((GObj*)_cppObj.ToPointer(), this);
		}

		public unsafe GObj* cppObj()
		{
			return (GObj*)m_cppObj.ToPointer();
		}

		public static unsafe WGObj getWrapper(GObj* obj)
		{
			lock (wrappers)
			{
				WGObj w;
				return wrappers.TryGetValue((IntPtr)obj, out w) ? w : null;
			}
		}

		public static unsafe void setWrapper(GObj* obj, WGObj wrapper)
		{
			lock (wrappers)
			{
				wrappers[(IntPtr)obj] = wrapper;
			}
			wrapper.m_cppObj = (IntPtr)obj;
		}

		protected virtual unsafe void Dispose(bool disposing)
		{
			GObj* obj = cppObj();
			if (obj == null)
				return;
			lock (wrappers)
			{
				if (getWrapper(obj) == this)
					wrappers.Remove((IntPtr)obj);
			}
			m_cppObj = IntPtr.Zero;
			if (disposing)
				CoreLib.GObj_unref(obj);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Wrapper of a native FObj, a named object loaded from a file (materials, fonts, effect
	/// parameters).
	/// </summary>
	public class WFObj : WGObj
	{
		public WFObj()
		{
		}

		public WFObj(IntPtr _cppObj) : base(_cppObj)
		{
		}
	}
}
