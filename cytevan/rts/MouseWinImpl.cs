/*
 * setCursor forwards to Module1.bpm. create and destroy both zero Module1.ajj, ajb and ajm, so
 * those fields start and end at zero. Msg holds five ints, hence Size = 20.
 */
using System.Runtime.InteropServices;

using cytevan.rts;

using corelib;
namespace cytevan.rts;

public class MouseWinImpl
{
	[StructLayout(LayoutKind.Sequential, Size = 20)]
	public struct Msg
	{
		public int id;

		public int time;

		public int data1;

		public int data2;

		public int data3;
	}

	public void setCursor(int cursor)
	{
		Module1.bpm(cursor);
	}

	public void create()
	{
		Module1.ajj = 0;
		Module1.ajb = 0;
		Module1.ajm = 0;
	}

	public void destroy()
	{
		Module1.ajj = 0;
		Module1.ajb = 0;
		Module1.ajm = 0;
	}
}
