using cytevan.GP;

namespace cytevan.game.world
{
	public interface AiAirGroup : AiGroup
	{
		int ID();

		int getArmy();

		int NOfAirc { get; }

		int DiedAircrafts { get; }

		int InitNOfAirc { get; }

		AiAirGroup motherGroup();

		AiAirGroup clientGroup();

		AiAirGroup leaderGroup();

		AiAirGroup[] candidates();

		AiAirGroup[] enemies();

		AiAirGroup[] attachedGroups();

		AiAirGroup[] daughterGroups();

		Vector3d Vwld();

		bool isAircraftType(AircraftType t);

		int aircraftEnginesNum();

		bool hasBombs();

		bool hasRockets();

		bool hasCourseCannon();

		bool hasCourseWeapon();

		bool hasCourseTracers();

		bool hasPayload();

		bool hasBombsInInternalBays();

		bool hasTorpedos();

		// DangerType of group
		// double dt: double array with at least size 5
		void calcDangerType(double[] dt);

		// AiAirGroupTask of Group
		AiAirGroupTask getTask();

		void setTask(AiAirGroupTask task, AiAirGroup taskArg);
		void changeGoalTarget(AiActor taskArg);

		// group sends all enemy targets to client...
		void SayNewEnemyGroup(EnemyAirInterf EE);
		void SayEnemyGroupChangedCourse(EnemyAirInterf EE);
		void SayEnemyGroupChangedHeight(EnemyAirInterf EE);
		void SayEnemyGroupChangedIdent(EnemyAirInterf EE);
	}

	/// <summary>
	/// Values 0 to 11 are set explicitly; read with getTask and written with setTask.
	/// </summary>
	public enum AiAirGroupTask
	{
		UNKNOWN = 0, FLY_WAYPOINT = 1, ATTACH = 2, DEFENDING = 3, ATTACK_AIR = 4, ATTACK_GROUND = 5,
		PURSUIT = 6, TAKEOFF = 7, RETURN = 8, LANDING = 9, DO_NOTHING = 10, INTERCEPT = 11
	}
}
