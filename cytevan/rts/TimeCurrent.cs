/*
 * set stores game in Module1.ake and real in Module1.akd, in that pairing.
 */
using corelib;
namespace cytevan.rts;

public class TimeCurrent
{
	public static void set(double game, double real)
	{
		Module1.ake = game;
		Module1.akd = real;
	}
}
