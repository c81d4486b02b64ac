/*
 * Wraps a native projector object: create builds the native object, obtains its managed wrapper
 * through WGObj.getWrapper, then releases the native pointer it was handed.
 */
namespace cytevan.core
{
	using System;
	using corelib;
	public class Projector : WGObj
	{
		public Projector(IntPtr _cppObj) : base(_cppObj)
		{
		}

		public Projector()
		{
		}

		public unsafe static Projector create()
		{
			_Projector3D* native = Native.Projector3D_Create();
			Projector projector = (Projector)WGObj.getWrapper((GObj*)native);
			Native.GObj_Release((GObj*)native);
			return projector;
		}

		public unsafe void setFromCurrentCamera()
		{
			Native.Projector3D_SetFromCurrentCamera((_Projector3D*)cppObj());
		}
	}
}
