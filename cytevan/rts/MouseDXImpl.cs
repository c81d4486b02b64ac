/*
 * Forwards create, setCoopLevel and destroy to Module1 without keeping any state; Msg is three
 * ints in 12 bytes.
 */
using System.Runtime.InteropServices;

using cytevan.rts;

using corelib;
namespace cytevan.rts;

public class MouseDXImpl
{
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	public struct Msg
	{
		public int id;

		public int time;

		public int data;
	}

	public unsafe void create(int level)
	{
		Module1.bpo(level);
	}

	public void setCoopLevel(int level)
	{
		Module1.bpq(level);
	}

	public void destroy()
	{
		Module1.bpn();
	}
}
