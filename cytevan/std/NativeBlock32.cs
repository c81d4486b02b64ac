/*
 * Opaque 32-byte native value with one declared long field; copying and releasing both go through
 * native Block32 functions on raw pointers.
 */
namespace std
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	[StructLayout(LayoutKind.Sequential, Size = 32)]
	[NativeCppClass]
	[UnsafeValueType]
	internal struct NativeBlock32
	{
		private long _data;

		public static unsafe void CopyFrom(NativeBlock32* target, NativeBlock32* source)
		{
			Native.Block32_Copy(target, source);
		}

		public static unsafe void Release(NativeBlock32* target)
		{
			Native.Block32_Release(target);
		}
	}
}
