/*
 * Opaque 12-byte native value laid out sequentially with one declared float field; copying goes
 * through native Float3_Copy.
 */
namespace corelib
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using cytevan.core;
	using cytevan.GP;
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct NativeFloat3
	{
		private float _value;

		public static unsafe void CopyFrom(NativeFloat3* target, NativeFloat3* source)
		{
			Native.Float3_Copy(target, source);
		}
	}
}
