/*
 * Base class for mission scripts. Init binds an instance to an ABattle, records its mission
 * number, sets the listener number to that same value, and then calls the Inited hook. GamePlay,
 * Time, Timeout and GetBattleLengthTicks all read through Battle, so they throw
 * NullReferenceException until Init has run. Each game event handler is an empty virtual method
 * that subclasses override as needed. IsMissionListener filters events by mission number, and a
 * negative listener number accepts every mission. BaseMissionPath and DataDictionary are static,
 * so all missions in the same domain share them.
 */
using System;
using System.Collections.Generic;
using cytevan.GP;
using cytevan.game.world;

namespace cytevan.game
{
	public abstract class AMission
	{
		public string sPathMyself { get; set; }

		public string PathMyself { get; set; }

		public static string        BaseMissionPath { get; set; }

		/// <summary>
		/// Static, so any mission can store a value under a key and every other mission instance
		/// can read it back.
		/// </summary>
		public static Dictionary<string, object> DataDictionary = new Dictionary<string, object>();

		public string MissionFileName { get; set; }

		public string ScriptFileName { get; set; }
		public IGamePlay GamePlay { get { return Battle.GamePlay; } }
		public ITime Time { get { return Battle.Time; } }
		public ABattle Battle { get; private set; }
		public int MissionNumber { get; private set; }
		/// <summary>
		/// Init sets this to the mission's own number, overwriting any earlier value; a subclass
		/// can change it afterwards through the protected setter.
		/// </summary>
		public int MissionNumberListener { get; protected set; }

		public virtual bool IsMissionListener(int missionNumber)
		{
			// Example: with listener -1, calls for missions 0, 5 or 9 all return true; with
			// listener 3, only a call for mission 3 returns true.
			if (MissionNumberListener < 0) return true;
			return missionNumber == MissionNumberListener;
		}

		public virtual double GetBattleLengthTicks()
		{
			// Ticks come from the battle's clock, so an override has to return its length in
			// ticks, not in seconds.
			return Time.SecsToTicks(4 * 3600);	// default value is 4 hours
		}

		public virtual void OnTickGame() { }

		public virtual void OnTickReal() { }

		public virtual void OnBattleInit() { }

		public virtual void OnBattleStarted() { }

		public virtual void OnBattleStoped() { }

		public virtual void OnMissionLoaded(int missionNumber) { }

		public virtual void OnPlayerConnected(Player player) { }

		public virtual void OnPlayerDisconnected(Player player, string diagnostic) { }

		public virtual void OnPlayerArmy(Player player, int army) { }

		public virtual void OnActorCreated(int missionNumber, string shortName, AiActor actor) { }

		public virtual void OnActorDestroyed(int missionNumber, string shortName, AiActor actor) { }

		public virtual void OnActorDamaged(int missionNumber, string shortName, AiActor actor,
			AiDamageInitiator initiator, part.NamedDamageTypes damageType) { }

		public virtual void OnActorDead(int missionNumber, string shortName, AiActor actor,
			List<DamagerScore> damages) { }

		public virtual void OnActorTaskCompleted(int missionNumber, string shortName, AiActor actor) { }

		public virtual void OnTrigger(int missionNumber, string shortName, bool active) { }

		public virtual void OnAircraftDamaged(int missionNumber, string shortName, AiAircraft aircraft,
			AiDamageInitiator initiator, part.NamedDamageTypes damageType) { }

		public virtual void OnAircraftLimbDamaged(int missionNumber, string shortName, AiAircraft aircraft,
			AiLimbDamage limbDamage) { }

		public virtual void OnAircraftCutLimb(int missionNumber, string shortName, AiAircraft aircraft, 
			AiDamageInitiator initiator, part.LimbNames limbName) { }

		public virtual void OnAircraftTookOff(int missionNumber, string shortName, AiAircraft aircraft) { }

		public virtual void OnAircraftLanded(int missionNumber, string shortName, AiAircraft aircraft) { }

		public virtual void OnAircraftCrashLanded(int missionNumber, string shortName, AiAircraft aircraft) { }

		public virtual void OnAircraftKilled(int missionNumber, string shortName, AiAircraft aircraft) { }

		public virtual void OnPersonMoved(AiPerson person, AiActor fromCart, int fromPlaceIndex) { }
		public virtual void OnPersonHealth(AiPerson person, AiDamageInitiator initiator, float deltaHealth) { }
		public virtual void OnPersonParachuteLanded(AiPerson person) { }
		public virtual void OnPersonParachuteFailed(AiPerson person) { }

		public virtual void OnPlaceEnter(Player player, AiActor actor, int placeIndex) {  }
		public virtual void OnPlaceLeave(Player player, AiActor actor, int placeIndex) { }
		public virtual void OnCarter(AiActor actor, int placeIndex) { }
		public virtual void OnAutopilotOn(AiActor actor, int placeIndex) { }
		public virtual void OnAutopilotOff(AiActor actor, int placeIndex) { }

		public virtual void OnAiAirNewEnemy(AiAirEnemyElement element, int army) { }
		
		public virtual void OnSingleBattleSuccess(bool success) { }

		public virtual void OnOrderMissionMenuSelected(Player player, int ID, int menuItemIndex) { }

		public virtual void OnBuildingKilled(string title, Point3d pos, AiDamageInitiator initiator, int eventArgInt) { }
		public virtual void OnStationaryKilled(int missionNumber, GroundStationary stationary, AiDamageInitiator initiator, int eventArgInt) { }
		
		public virtual void OnBombExplosion(string title, double mass, Point3d pos, 
			AiDamageInitiator initiator, int eventArgInt) { }

		public virtual void OnUserCreateUserLabel(GPUserLabel ul) { }
		public virtual void OnUserDeleteUserLabel(GPUserLabel ul) { }

		/// <summary>
		/// Scheduling belongs to the battle, so the callback is stored and fired by Battle rather
		/// than by this mission.
		/// </summary>
		public virtual void Timeout(double sec, DoTimeout doTimeout)
		{
			Battle.Timeout(sec, doTimeout);
		}

		/// <summary>
		/// The base returns null, meaning no reply; overrides can return an array of results for
		/// the caller.
		/// </summary>
		public virtual Object[] OnIntraMissionsMessage(string sMsg, Object[] args = null)
		{
			return null;
		}

		/// <summary>
		/// Runs at the end of Init, after Battle and both numbers are set, so overrides can already
		/// use GamePlay and Time.
		/// </summary>
		public virtual void Inited()
		{
		}

		/// <summary>
		/// Battle is assigned first so that Inited and any handler called later can reach GamePlay
		/// through it.
		/// </summary>
		public virtual void Init(ABattle battle, int missionNumber)
		{
			Battle = battle;
			MissionNumber = missionNumber;
			MissionNumberListener = missionNumber;
			Inited();
		}

	}
}
