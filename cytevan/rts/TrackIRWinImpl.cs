/*
 * destroy runs the NP_ calls only while Module1.akj is nonzero and then zeroes it, so repeat calls
 * do nothing.
 */
using cytevan.rts;
using corelib;
namespace cytevan.rts;

public class TrackIRWinImpl
{
	public void destroy()
	{
		if (Module1.akj != 0)
		{
			Module1.NP_StopDataTransmission();
			Module1.NP_StartCursor();
			Module1.NP_UnregisterWindowHandle();
			Module1.akj = 0;
		}
	}
}
