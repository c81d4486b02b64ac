/*
 * Game clock: pause and real-only state, tick counter, tick lengths and offsets, current and end
 * times in game and real terms, conversions between game and real time, and conversions between
 * ticks and seconds.
 */
using cytevan.GP;

namespace cytevan.game.world
{
	public interface ITime
	{
		bool isPaused();
		bool isRealOnly();
		int tickCounter();
		double tick();
		double tickNext();
		double tickLen();
		double tickConstLen();
		double tickOffset();
		double tickOffset(double t);
		double current();
		double currentReal();
		double end();
		double endReal();
		double fromReal(double real);
		double toReal(double t);
		double raw();
		double TicksToSecs(long tm);
		long SecsToTicks(double tm);
	}
}
