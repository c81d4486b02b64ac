/*
 * create and destroy both reset Module1.ais and ajf to zero, so the fields read zero after either
 * call. Msg holds three ints.
 */
using System.Runtime.InteropServices;

using cytevan.rts;
using corelib;
namespace cytevan.rts;

public class KeyboardWinImpl
{
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	public struct Msg
	{
		public int id;

		public int time;

		public int data;
	}

	public void create()
	{
		Module1.ais = 0;
		Module1.ajf = 0;
	}

	public void destroy()
	{
		Module1.ais = 0;
		Module1.ajf = 0;
	}
}
