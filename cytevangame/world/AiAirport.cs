/*
 * Airfield actor with a type, field and coverage radii, state, width, length and direction for
 * each indexed strip, parking counts, and takeoff and landing queues.
 */
using cytevan.GP;

namespace cytevan.game.world
{
	/// <summary>
	/// Values 1, 2 and 4 are distinct single bits.
	/// </summary>
	public static class AiAirportType
	{
		public const int GROUND = 1;

		public const int MARITIME = 2;

		public const int CARRIER = 4;
	}

	/// <summary>
	/// Strip states are the consecutive values 0 to 4.
	/// </summary>
	public static class AiAirportStripState
	{
		public const int EMPTY = 0;

		public const int TAKEOFF = 1;

		public const int LANDING = 2;

		public const int BLOCKED = 3;

		public const int DAMAGED = 4;
	}

	public interface AiAirport : AiActor
	{
		int Type();

		double FieldR();

		double CoverageR();

		int StripCount();

		int StripState(int indxStrip);

		double StripWidth(int indxStrip);

		double StripLength(int indxStrip);

		double StripDirection(int indxStrip);

		int ParkCountAll();

		int ParkCountFree();

		AiActor[] QueueTakeoff();

		AiActor[] QueueLanding();
	}
}
