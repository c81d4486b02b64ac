/*
 * Runs mission and battle scripts through ScriptRemote against the game object and reads back
 * game.Output. The mission's server-log lines appear there prefixed with "Log: ". The global
 * Mission logs each event it receives together with its own mission number, so the output shows
 * which missions got which events and in what order. The tests cover loading results, routing
 * events to missions, integer and health arguments, triggers, timeouts, and an actor tag held
 * across AppDomains. A last group checks difficulty presets and actor-name parsing.
 */
using System;
using System.Runtime.Remoting;
using cytevan.GP;
using cytevan.game;
using cytevan.game.world;
using engine;
using Xunit;

/// <summary>
/// A mission script as ScriptRemote loads it: a global class Mission. It reports what it receives
/// through the engine's server log, so the host sees it whatever domain the mission runs in.
/// </summary>
public class Mission : AMission
{
	/// <summary>
	/// A listener number of −1 makes this mission receive the actor events of every mission, not
	/// only its own.
	/// </summary>
	public void ListenAll() { MissionNumberListener = -1; }
	void Log(string s) { GamePlay.gpLogServer("m" + MissionNumber + " " + s); }

	public override void OnTickGame() { Log("tick"); }
	public override void OnActorCreated(int missionNumber, string shortName, AiActor actor)
	{
		Log("created " + shortName);
		// The tag is checked again when the actor is destroyed.
		LocalAppDomainTag.setTag(actor, this);
	}
	public override void OnActorDestroyed(int missionNumber, string shortName, AiActor actor)
	{
		Log("tag kept " + (LocalAppDomainTag.getTag(actor) == this));
	}
	public override void OnPersonHealth(AiPerson person, AiDamageInitiator initiator, float deltaHealth)
	{
		// Invariant culture keeps a dot as the decimal separator whatever the machine's locale.
		Log("health " + deltaHealth.ToString(System.Globalization.CultureInfo.InvariantCulture));
	}
	public override void OnBuildingKilled(string title, Point3d pos, AiDamageInitiator initiator, int eventArgInt) { Log("building " + eventArgInt); }
	public override void OnStationaryKilled(int missionNumber, GroundStationary stationary, AiDamageInitiator initiator, int eventArgInt) { Log("stationary " + eventArgInt); }
	public override void OnBombExplosion(string title, double mass, Point3d pos, AiDamageInitiator initiator, int eventArgInt) { Log("bomb " + eventArgInt); }
}

namespace Tests.game
{
	public class ScriptRemoteTests
	{
		/// <summary>
		/// The mission scripts are loaded from this test assembly, with its CodeBase URI turned
		/// into a local path.
		/// </summary>
		static readonly string Scripts = new Uri(typeof(Mission).Assembly.CodeBase).LocalPath;
		/// <summary>
		/// xUnit builds a new instance per test, so each test gets a fresh Game and empty output.
		/// </summary>
		readonly Game game = new Game();

		[Fact]
		public void LoadBattleScriptGivesAPlainBattleOrAnErrorString()
		{
			ScriptRemote remote = new ScriptRemote();
			// A null path yields no error and a plain ABattle bound to this game.
			Assert.Null(remote.loadBattleScript(null, game));
			Assert.Equal(typeof(ABattle), remote.Battle.GetType());
			Assert.Same(game, ((ABattle)remote.Battle).GamePlay);

			Assert.Equal("File not found", new ScriptRemote().loadBattleScript("/no/such/Strategy.dll", game));

			// The engine's own assembly holds no global Battle.
			ScriptRemote none = new ScriptRemote();
			// Loading returns an error string, and Battle stays null.
			Assert.NotNull(none.loadBattleScript(typeof(Game).Assembly.Location, game));
			Assert.Null(none.Battle);
		}

		ScriptRemote LoadMissions(params int[] numbers)
		{
			ScriptRemote remote = new ScriptRemote();
			remote.loadBattleScript(null, game);
			// Each mission load must return null, which means no error.
			foreach (int n in numbers)
				Assert.Null(remote.loadMissionScript(Scripts, n, "missions/m" + n + ".cs"));
			return remote;
		}

		[Fact]
		public void MissionsReceiveTheirOwnMissionsEventsAndEveryTick()
		{
			// The base mission is the one loaded as 0, and only it is set to listen to all
			// missions.
			ScriptRemote remote = LoadMissions(0, 1, 2);
			((Mission)((ABattle)remote.Battle).GetBaseMission()).ListenAll();
			Actor tank = new Actor(game, "1:Tank", 1, new Point3d(0, 0, 0));

			remote.Battle.OnEventGame(GameEventId.ActorCreated, tank, null, 0);
			game.Tick(remote.Battle);

			// The created event reaches m0 because it listens to all, reaches m1 because the tank
			// is named "1:", and does not reach m2. Every mission gets the tick, in load order.
			Assert.Equal(new[] { "Log: m0 created Tank", "Log: m1 created Tank", "Log: m0 tick", "Log: m1 tick", "Log: m2 tick" }, game.Output);
		}

		[Fact]
		public void GroundEventsPassTheirIntegerAndHealthArrivesScaledOnce()
		{
			ScriptRemote remote = LoadMissions(3);
			Stationary gun = new Stationary(game, "3:Gun", "Flak", "de", new Point3d(1, 2, 0), AiGroundActorType.AAGun);
			Person pilot = new Person(game, new Cart(game, "3:Car", 1, new Point3d(), "Car", new[] { CrewFunction.Pilot }), 0, "3:Driver");

			remote.Battle.OnEventGame(GameEventId.BuildingKilled, new GroundBuilding { Title = "Hangar" }, null, 5);
			remote.Battle.OnEventGame(GameEventId.StationaryKilled, gun, null, 6);
			remote.Battle.OnEventGame(GameEventId.BombExplosion, new GroundBombExplosion { Title = "SC250", Mass = 250 }, null, 7);
			// The 51 arrives as 51/255 = 0.2.
			remote.Battle.OnEventGame(GameEventId.PersonHealth, pilot, null, 51);

			Assert.Equal(new[] { "Log: m3 building 5", "Log: m3 stationary 6", "Log: m3 bomb 7", "Log: m3 health 0.2" }, game.Output);
		}

		[Fact]
		public void AnActiveTriggerWithoutMissionsRunsItsAction()
		{
			ScriptRemote remote = LoadMissions();
			GameAction action = new GameAction(game, "2:T1");
			// Integer 0 leaves the action alone; 1 runs it once.
			remote.Battle.OnEventGame(GameEventId.Trigger, "2:T1", null, 0);
			Assert.Equal(0, action.CounterOperations);
			remote.Battle.OnEventGame(GameEventId.Trigger, "2:T1", null, 1);
			Assert.Equal(1, action.CounterOperations);
		}

		[Fact]
		public void TimeoutsFireInTimeOrderAsTheClockAdvances()
		{
			ABattle battle = new ABattle();
			battle.Init(game);
			// With half-second ticks, the two 1 s timeouts fire on the second tick and the 2 s one
			// on the fourth. Timeouts with equal times fire in registration order. c was
			// registered first but still waits for its own time.
			game.Time.TickLen = 0.5;
			string fired = "";
			battle.Timeout(2, () => fired += "c");
			battle.Timeout(1, () => fired += "a");
			battle.Timeout(1, () => fired += "b");

			game.Tick(battle);
			Assert.Equal("", fired);
			game.Tick(battle);
			Assert.Equal("ab", fired);
			game.Tick(battle);
			Assert.Equal("ab", fired);
			game.Tick(battle);
			Assert.Equal("abc", fired);
		}

		/// <summary>Runs in a second AppDomain: creates the script host there, as the game does.</summary>
		[Fact]
		public void LocalAppDomainTagKeepsAScriptObjectOnAnActorAcrossDomains()
		{
			AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory };
			// The new domain shares this base directory, so it can load the same assemblies.
			AppDomain domain = AppDomain.CreateDomain("scripts", null, setup);
			try
			{
				IScriptRemote remote = (IScriptRemote)domain.CreateInstanceAndUnwrap(typeof(ScriptRemote).Assembly.FullName, typeof(ScriptRemote).FullName);
				Assert.True(RemotingServices.IsTransparentProxy(remote));
				Assert.Null(remote.loadBattleScript(null, game));
				Assert.Null(remote.loadMissionScript(Scripts, 4, "m4.cs"));
				Actor tank = new Actor(game, "4:Tank", 1, new Point3d());

				remote.Battle.OnEventGame(GameEventId.ActorCreated, tank, null, 0);
				// The mission that set the tag lives in the other domain, so the actor holds a
				// proxy.
				Assert.True(RemotingServices.IsTransparentProxy(tank.Tag));
				remote.Battle.OnEventGame(GameEventId.ActorDestroyed, tank, null, 0);

				// "tag kept True" shows the proxy compares equal to the mission that set it.
				Assert.Equal(new[] { "Log: m4 created Tank", "Log: m4 tag kept True" }, game.Output);
			}
			finally
			{
				// The domain is unloaded in finally so a failed assertion does not leave it alive.
				AppDomain.Unload(domain);
			}
		}
	}

	public class DifficultySettingTests
	{
		[Fact]
		public void EachPresetIsRecognisedAfterItIsSetAndAChangeMakesItCustom()
		{
			DifficultySetting d = new DifficultySetting();
			// Right after it is set, each preset is the only one recognised.
			d.setRealistic();
			Assert.True(d.isRealistic());
			Assert.False(d.isNormal() || d.isEasy() || d.isCustom());
			d.setNormal();
			Assert.True(d.isNormal());
			Assert.False(d.isRealistic() || d.isEasy() || d.isCustom());
			d.setEasy();
			Assert.True(d.isEasy());
			Assert.False(d.isRealistic() || d.isNormal() || d.isCustom());

			d.setRealistic();
			d.Clouds = false;
			// Changing one setting away from a preset makes the result custom.
			Assert.True(d.isCustom());
		}
	}

	public class ActorNameTests
	{
		[Fact]
		public void FullNamesSplitBackIntoMissionAndShortName()
		{
			string full = ActorName.Full(3, "Tank:1");
			int mission;
			string shortName;
			// Parce splits at the first colon only, so the short name keeps its own ":1".
			ActorName.Parce(full, out mission, out shortName);
			Assert.Equal("3:Tank:1", full);
			Assert.Equal(3, mission);
			Assert.Equal("Tank:1", shortName);
			Assert.Equal("Tank:1", ActorName.Short(full));
			Assert.Equal(3, ActorName.MissionNumber(full));
			Assert.False(ActorName.IsShort(full));
			// A name without a mission prefix parses as mission 0.
			ActorName.Parce("Tank", out mission, out shortName);
			Assert.Equal(0, mission);
			Assert.Equal("Tank", shortName);
		}
	}
}
