using System;
using cytevan.GP;

namespace cytevan.game.world
{
	/// <summary>
	/// A waypoint of an air group: what the group does there and at whom.
	/// </summary>
	[Serializable]
	public class AiAirWayPoint : AiWayPoint
	{
		public AiAirWayPointType Action;
		public AiActor Target;

		public AiAirWayPoint(ref Point3d p, double speed) : base(ref p, speed)
		{
		}
	}

	/// <summary>
	/// Type of waypoint
	/// </summary>
	public enum AiAirWayPointType
	{
		NORMFLY = 0, TAKEOFF = 1, LANDING = 2, GATTACK_TARG = 3, GATTACK_POINT = 4,
		AATTACK_BOMBERS = 5, AATTACK_FIGHTERS = 6, HUNTING = 7, FOLLOW = 8, ESCORT = 9, COVER = 10, RECON = 11,
		BOMBER_STRAFING = 12, ASSAULT_AREA = 13, FIGHTER_SWEEP = 14, BOMBER_RUN = 15, BOMBER_TORPEDO = 16
	}

	public enum AiAirWayPointGAttackType
	{
		AUTO = 0, LEVEL = 1, DIVE = 2, TOP_MAST = 3, SHALLOW_DIVE = 4
	}

	/// <summary>
	/// The values _1 to _4 equal their pass count. AUTO = 0 and ALL_OUT = 5 are not counts.
	/// </summary>
	public enum AiAirWayPointGAttackPasses
	{
		AUTO = 0, _1 = 1, _2 = 2, _3 = 3, _4 = 4, ALL_OUT = 5
	}
}
