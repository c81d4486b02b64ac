/*
 * Declares the calls the host makes into a battle: one per game tick and one per real-time tick, a
 * single event entry point keyed by GameEventId, and queries about enemy air groups, damage
 * victims and initiators, and player scores. DoTimeout is the parameterless callback type that
 * AMission.Timeout passes on to the battle.
 */
using System.Collections;
using cytevan.GP;

namespace cytevan.game
{
	/// <summary>
	/// No arguments and no result, so any state the callback needs has to be captured by the
	/// delegate itself.
	/// </summary>
	public delegate void DoTimeout();

	/// <summary>
	/// Values are set explicitly and run from 0 to 47 with no gaps. Append new events at the end
	/// instead of renumbering.
	/// </summary>
	public enum GameEventId {
		GameStarted				= 0,
		GameStoped				= 1,
		BattleInit				= 2,
		BattleStarted			= 3,
		BattleStoped			= 4,

		MissionLoaded			= 5,
		PlayerConnected			= 6,
		ClientAddInActivated	= 7,
		PlayerDisconnected		= 8,
		PlayerArmy				= 9,

		AdminIn					= 10,
		AdminOut				= 11,

		ActorCreated			= 12,
		ActorDestroyed			= 13,
		ActorDamaged			= 14,
		ActorDead				= 15,
		ActorTaskCompleted		= 16,
		Trigger					= 17,

		AircraftDamaged			= 18,
		AircraftLimbDamaged		= 19,
		AircraftCutLimb			= 20,
		AircraftTookOff			= 21,
		AircraftLanded			= 22,
		AircraftCrashLanded		= 23,
		AircraftKilled			= 24,

		PersonMoved				= 25,
		PersonHealth			= 26,
		PersonParachuteLanded	= 27,
		PersonParachuteFailed	= 28,

		PlaceEnter				= 29,
		PlaceLeave				= 30,
		Carter					= 31,
		AutopilotOn				= 32,
		AutopilotOff			= 33,

		AiAirNewEnemy			= 34,
		OrderMissionMenuSelected= 35,
		StationaryKilled		= 36,
		BuildingKilled			= 37,
		BombExplosion			= 38,
		UserCreateUserLabel		= 39,
		UserLabelDelete			= 40,

		BeginOfCampaign			= 41,
		BeginOfMission			= 42,
		EndOfMission			= 43,
		ActorCrashed			= 44,
		ActorRemoved			= 45,
		ResourceDestroyed		= 46,
		ChangeArmy				= 47,
	};

	public interface IBattle
	{
		void OnTickGame();
		void OnTickReal();
		/// <summary>
		/// Every event goes through this one method, and the two object arguments and the int carry
		/// data whose meaning depends on eventId.
		/// </summary>
		void OnEventGame(GameEventId eventId, object eventArg0, object eventArg1, int eventArgInt);

		ArrayList GetEnemyAirGroupIDs(Player player);

		ArrayList GetDamageVictims();
		ArrayList GetDamageInitiators(world.AiActor victim);
		/// <summary>
		/// Scores one player against one victim actor, which makes it the per-player view of the
		/// initiators that GetDamageInitiators lists.
		/// </summary>
		double ComputePlayerScore(Player player, world.AiActor victim);
	}
}
