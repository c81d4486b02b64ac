/*
 * create returns the result of Module1.bpj unchanged; Msg packs three int fields into 12 bytes.
 */
using System.Runtime.InteropServices;

using cytevan.rts;

using corelib;
namespace cytevan.rts;

public class JoyWinImpl
{
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	public struct Msg
	{
		public int flags;

		public int data1;

		public int data2;
	}

	public int create()
	{
		return Module1.bpj();
	}
}
