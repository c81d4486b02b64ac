// Stand-in of the engine's game clock: it counts ticks of a fixed length; game time is in seconds.
using System;
using cytevan.game.world;

namespace engine
{
	public class Time : MarshalByRefObject, ITime
	{
		public int Ticks;
		public double TickLen = 1.0 / 30;
		public bool Paused;

		public override object InitializeLifetimeService() { return null; }

		/// <summary>Moves the clock on by n ticks.</summary>
		public void Advance(int n = 1) { Ticks += n; }

		public bool isPaused() { return Paused; }
		public bool isRealOnly() { return false; }
		public int tickCounter() { return Ticks; }
		public double tick() { return Ticks * TickLen; }
		public double tickNext() { return (Ticks + 1) * TickLen; }
		public double tickLen() { return TickLen; }
		public double tickConstLen() { return TickLen; }
		public double tickOffset() { return 0; }
		public double tickOffset(double t) { return t - tick(); }
		public double current() { return tick(); }
		public double currentReal() { return tick(); }
		public double end() { return tickNext(); }
		public double endReal() { return tickNext(); }
		public double fromReal(double real) { return real; }
		public double toReal(double t) { return t; }
		public double raw() { return tick(); }
		public double TicksToSecs(long tm) { return tm * TickLen; }
		public long SecsToTicks(double tm) { return (long)Math.Round(tm / TickLen); }
	}
}
