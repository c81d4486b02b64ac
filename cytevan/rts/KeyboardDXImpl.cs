/*
 * Forwards create, setCoopLevel and destroy to Module1. Size pins Msg at 12 bytes even though its
 * third field is a bool.
 */
using System.Runtime.InteropServices;

using cytevan.rts;

using corelib;
namespace cytevan.rts;

public class KeyboardDXImpl
{
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	public struct Msg
	{
		public int id;

		public int time;

		public bool press;
	}

	public unsafe void create(int level)
	{
		Module1.bpe(level);
	}

	public void setCoopLevel(int level)
	{
		Module1.bpf(level);
	}

	public void destroy()
	{
		Module1.bpd();
	}
}
