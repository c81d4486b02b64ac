/*
 * Actor that groups other actors, with an idle flag and a waypoint route it can read and replace.
 */
using cytevan.GP;

namespace cytevan.game.world
{
	public interface AiGroup : AiActor
	{
		bool Idle { get; set; }
		AiActor[] GetItems();

		AiWayPoint[] GetWay();

		int GetCurrentWayPoint();

		void SetWay(AiWayPoint[] way);
	}
}
