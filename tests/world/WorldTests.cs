/*
 * Drives the Strategy.dll battle through game events and ticks. Its effects are read from
 * game.Output, from the mission's results and from the battle's query methods. Each test starts
 * from a Red/Blue game whose local player Ace is in army 1, with the battle and this assembly's
 * Mission loaded and BeginOfCampaign already fired. Helpers raise events, build air groups and
 * aircraft, report enemy sightings and search the output by regex. The tests cover damage and kill
 * shares, mission success and failure, log narration, radio reports, supply runs, kill credit,
 * sightings per army and a dedicated server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using cytevan.GP;
using cytevan.game;
using cytevan.game.world;
using engine;
using part;
using Xunit;

/// <summary>A mission script as ScriptRemote loads it; it records the single battle's results.</summary>
public class Mission : AMission
{
	/// <summary>
	/// The list belongs to one Mission instance, so reloading starts it empty.
	/// </summary>
	public readonly List<bool> Results = new List<bool>();
	public override void OnSingleBattleSuccess(bool success) { Results.Add(success); }
}

namespace Tests.world
{
	/// <summary>The default battle script, Strategy.dll, loaded by file as the host does and run on the engine stand-in.</summary>
	public class BattleTests
	{
		/// <summary>
		/// Both script assemblies are found next to this test assembly.
		/// </summary>
		static readonly string Dir = Path.GetDirectoryName(new Uri(typeof(Mission).Assembly.CodeBase).LocalPath);
		readonly Game game = new Game();
		readonly NetPlayer me = new NetPlayer("Ace", 1);
		IBattle b;
		Mission mission;

		public BattleTests()
		{
			game.Armies[1] = "Red";
			game.Armies[2] = "Blue";
			game.LocalPlayer = me;
			// Loading in the constructor gives every test a ready battle.
			Load();
		}

		/// <summary>
		/// Can be called again in the middle of a test. It replaces the battle and the mission but
		/// keeps the game and its actors.
		/// </summary>
		void Load()
		{
			ScriptRemote r = new ScriptRemote();
			Assert.Null(r.loadBattleScript(Path.Combine(Dir, "Strategy.dll"), game));
			Assert.Null(r.loadMissionScript(Path.Combine(Dir, "World.Tests.dll"), 0, "m.cs"));
			b = r.Battle;
			mission = (Mission)((ABattle)b).GetBaseMission();
			Event(GameEventId.BeginOfCampaign);
		}

		void Event(GameEventId id, object a0 = null, object a1 = null, int i = 0) { b.OnEventGame(id, a0, a1, i); }

		/// <summary>
		/// Groups sit at x = 30000 and fly toward +x at 100. They default to 1000 high and 2
		/// aircraft.
		/// </summary>
		AirGroup Air(int id, int army, string name, double y, double z = 1000, int n = 2)
		{
			return new AirGroup(game, id, army, name, new Point3d(30000, y, z), new Vector3d(100, 0, 0), n, AircraftType.Fighter);
		}

		/// <summary>
		/// Aircraft names follow the group name, for example "1:Red:0".
		/// </summary>
		Aircraft Plane(AirGroup g, int i) { return new Aircraft(game, g, g.FullName + ":" + i, "Spitfire", CrewFunction.Pilot); }

		void Sight(AirGroup g, int by, IDState state = IDState.TYPE)
		{
			// The integer argument is the army that made the sighting.
			Event(GameEventId.AiAirNewEnemy, new AiAirEnemyElement { agID = g.Id, army = g.ArmyNo, state = (int)state }, null, by);
		}

		/// <summary>
		/// Passes if any output line matches the pattern.
		/// </summary>
		void Saw(string pattern) { Assert.Contains(game.Output, l => Regex.IsMatch(l, pattern)); }

		[Fact]
		public void DamageAndKillsAreSharedAmongTheDamagers()
		{
			AirGroup red = Air(1, 1, "1:Red", 0), blue = Air(1, 2, "1:Blue", 0);
			Aircraft victim = Plane(blue, 0), mine = Plane(red, 0);
			Person pilot = new Person(game, victim, 0, "1:Blue:0:pilot");
			me.PlaceEnter(mine, 0);
			AiDamageInitiator byMe = new AiDamageInitiator(mine, new Person(game, mine, 0, "1:Red:0:pilot"), me, null);
			AiDamageInitiator byWing = new AiDamageInitiator(Plane(red, 1), null, null, null);

			Event(GameEventId.AircraftDamaged, victim, byMe, (int)NamedDamageTypes.Cutted);
			// The wing's share comes from this limb damage.
			Event(GameEventId.AircraftLimbDamaged, victim, new AiLimbDamage(byWing, LimbNames.WingL1, 0.5f, 0.5f));
			Event(GameEventId.PersonHealth, pilot, byMe, 51);
			Event(GameEventId.ActorDamaged, pilot, byWing, (int)NamedDamageTypes.Cutted);
			// Alive victims count their damage twice: 0.1 / (2 * 0.3); the pilot's 51/255 / (2 * 0.3).
			Assert.Equal(0.1 / 0.6, b.ComputePlayerScore(me, victim), 6);
			Assert.Equal(0.2 / 0.6, b.ComputePlayerScore(me, pilot), 6);

			victim.Alive = false;
			Event(GameEventId.ActorDead, victim, byMe);
			// The kill adds 0.5 to the killer: 0.6 of 0.8.
			Assert.Equal(0.75, b.ComputePlayerScore(me, victim), 6);
			// The wing's 0.2 is listed first, then Ace's 0.6, which is 0.1 + 0.5.
			DamagerScore[] d = b.GetDamageInitiators(victim).Cast<DamagerScore>().ToArray();
			Assert.Equal(new[] { byWing, byMe }, d.Select(s => s.initiator));
			Assert.Equal(new[] { 0.2, 0.6 }, d.Select(s => Math.Round(s.score, 6)));
		}

		[Fact]
		public void ThePlayersGroupSucceedsAtItsGoalAndFailsWhenMoreThanHalfIsLost()
		{
			GroundActor tank = new GroundActor(game, null, "1:Tank", 2, new Point3d(5000, 0, 0), AiGroundActorType.Tank);
			Point3d p = new Point3d();
			AirGroup g = Air(1, 1, "1:Red", 0, 1000, 4);
			// A takeoff, then a ground attack on the tank, so the tank's death is the group's
			// goal.
			g.Way = new[] { new AiAirWayPoint(ref p, 80) { Action = AiAirWayPointType.TAKEOFF },
				new AiAirWayPoint(ref p, 80) { Action = AiAirWayPointType.GATTACK_POINT, Target = tank } };
			me.PlaceEnter(Plane(g, 0), 0);
			game.Tick(b, 64);
			// While the target is alive, 64 ticks produce no output.
			Assert.Empty(game.Output);
			tank.Alive = false;
			game.Tick(b, 64);
			Assert.Equal(new[] { "HUD: Mission succeeded." }, game.Output);
			Assert.Equal(new[] { true }, mission.Results);

			// Reloading gives a fresh battle and an empty Results list. The tank is revived so
			// success cannot fire.
			Load();
			tank.Alive = true;
			// Losing 2 of 4 is exactly half and does not fail the mission; the third loss goes
			// past half.
			g.Lose(2);
			game.Tick(b, 64);
			g.Lose(1);
			game.Tick(b, 64);
			Assert.Equal("HUD: Mission failed.", game.Output.Last());
			Assert.Equal(new[] { false }, mission.Results);
		}

		[Fact]
		public void TheServerLogNarratesTheBattle()
		{
			// Raises the creation message levels so the group's creation is narrated.
			game.ConfigUser.set("MsgLevel", "ActorCreateAlly", 2);
			game.ConfigUser.set("MsgLevel", "ActorCreateEnemy", 2);
			AirGroup red = Air(1, 1, "1:Red", 0);
			Aircraft mine = Plane(red, 0), wing = Plane(red, 1), lost = Plane(red, 2), left = Plane(red, 3);
			me.PlaceEnter(mine, 0);
			Person bailing = new Person(game, lost, 0, "1:Red:2:pilot"), ann = new Person(game, left, 0, "1:Red:3:pilot");
			new NetPlayer("Ann", 1).PlaceEnter(left, 0);
			GroundActor tank = new GroundActor(game, null, "1:Tank", 2, new Point3d(), AiGroundActorType.Tank);

			Event(GameEventId.BattleStarted);
			Event(GameEventId.PlayerArmy, me, null, 1);
			Event(GameEventId.ActorCreated, red);
			Event(GameEventId.AircraftLanded, mine);
			// A wing destroyed with itself as initiator is narrated as an AI crash.
			Event(GameEventId.ActorDead, wing, new AiDamageInitiator(wing, null, null, null));
			bailing.LeaveCart();
			Event(GameEventId.PersonMoved, bailing, lost, 0);
			ann.LeaveCart();
			Event(GameEventId.PersonMoved, ann, left, 0);
			Event(GameEventId.ActorDead, tank, new AiDamageInitiator(mine, null, me, null));

			Saw("^Log: Battle begins!$");
			// Each pattern accepts several phrasings the battle may choose from.
			Saw("^Log: Ace (joins the Red army|enlists in the Red air force|will fly for the Red forces)\\.$");
			Saw("^Log: .*(Red group of 2x1:Red:0|Red 2x1:Red:0|2 Red aircraft identified as 1:Red:0)");
			Saw("^Log: Ace (landed|returned to base|is safe on the ground)\\.$");
			Saw("^Log: AI (in a )?1:Red:1\\(Spitfire\\) (crashed|is no more|collided with terrain)\\.$");
			Saw("^Log: 1:Red:2\\(Spitfire\\) AI Pilot (bailed out|had to jump|hit the silk)\\.$");
			Saw("^Log: 1:Red:3\\(Spitfire\\) Ann (bailed out|had to jump|hit the silk)\\.$");
			Saw("^Log: (?=.*1:Tank)(?=.*Ace)");
			// Eight events give eight lines, so each event produces exactly one.
			Assert.Equal(8, game.Output.Count);
		}

		[Fact]
		public void OwnGroupsReportANewEnemyAndItsCourseHeightAndIdentChanges()
		{
			game.Time.TickLen = 1;
			AirGroup red = Air(1, 1, "1:Red", 0), red2 = Air(2, 1, "1:Red2", 0), blue = Air(7, 2, "1:Blue", 0, 3000);
			Event(GameEventId.ActorCreated, red);
			Event(GameEventId.ActorCreated, red2);
			string[] said = { "new enemy", "course changed", "height changed", "identified" };
			// Each step moves blue, has army 1 sight it and ticks 128 times. Both Red groups must
			// then radio the matching phrase.
			Action<Point3d, IDState, int> step = (pos, state, i) =>
			{
				blue.Position = pos;
				Sight(blue, 1, state);
				game.Tick(b, 128);
				Saw("^Radio 1:Red: " + said[i] + " group 7 army 1 at ");
				Saw("^Radio 1:Red2: " + said[i] + " group 7 army 1 at ");
			};
			step(blue.Position, IDState.TYPE, 0);
			// Moving y from 0 to 20000 changes the course, then 3000 → 4000 changes the height,
			// then TYPE → ALL changes the ident.
			step(new Point3d(30000, 20000, 3000), IDState.TYPE, 1);
			step(new Point3d(30000, 20000, 4000), IDState.TYPE, 2);
			step(new Point3d(30000, 20000, 4000), IDState.ALL, 3);
			// Four steps times two groups.
			Assert.Equal(8, game.Output.Count);
			Assert.Equal(new object[] { 7 }, b.GetEnemyAirGroupIDs(me).ToArray());
		}

		[Fact]
		public void AnAirdromeShortOfFoodIsSuppliedFromThePortAndABrokenBridgeIsRepaired()
		{
			game.Time.TickLen = 100;
			// The field at the origin belongs to army 1. The port, 20000 east, holds the trucks,
			// and the bridge lies between them.
			Airport field = new Airport(game, "0:Field", 1, new Point3d(0, 0, 0), 500);
			Chief port = new Chief(game, "0:Port", "Port", 1, new Point3d(20000, 0, 0), AiGroundGroupType.Ship, 300);
			GroundGroup trucks = new GroundGroup(game, "0:Trucks", "LightTruck", 1, new Point3d(20000, 0, 0), AiGroundGroupType.Vehicle);
			port.Items.Add(trucks);
			Bridge bridge = new Bridge(game, "0:Bridge", new Point3d(10000, 50, 0));
			Event(GameEventId.ActorCreated, field);
			Event(GameEventId.ActorCreated, port);
			Event(GameEventId.BeginOfMission);

			// The field's food falls under two days' worth by its update at tick 2624.
			game.Tick(b, 2600);
			Assert.Empty(game.Output);
			game.Tick(b, 24);
			// The route runs from the port over the bridge to the field.
			Assert.Equal(new[] { "SetWay 0:Trucks: (20000 0 0) (10000 50 0) (0 0 0)" }, game.Output);

			bridge.LifeChanged(false);
			// With the bridge down and the first run done, the next order sends the trucks only as
			// far as the bridge.
			trucks.TaskComplete = true;
			game.Tick(b, 512);
			Assert.Equal("SetWay 0:Trucks: (20000 0 0) (10000 50 0)", game.Output.Last());
			Assert.Equal(3, game.Output.Count);
		}

		[Fact]
		public void ASupplyUnderWayIsNotSentTwice()
		{
			game.Time.TickLen = 100;
			new Airport(game, "0:Field", 1, new Point3d(0, 0, 0), 500);
			Chief port = new Chief(game, "0:Port", "Port", 1, new Point3d(20000, 0, 0), AiGroundGroupType.Ship, 300);
			for (int i = 0; i < 2; i++)
				port.Items.Add(new GroundGroup(game, "0:Trucks" + i, "LightTruck", 1, new Point3d(20000, 0, 0), AiGroundGroupType.Vehicle));
			Event(GameEventId.ActorCreated, game.gpActorByName("0:Field"));
			Event(GameEventId.ActorCreated, port);
			Event(GameEventId.BeginOfMission);
			game.Tick(b, 4000);
			// Two idle truck groups over 4000 ticks still produce exactly one supply run.
			Assert.Single(game.Output, l => l.StartsWith("SetWay"));
		}

		[Fact]
		public void ARemovedActorsLastDamagerSaysNiceKill()
		{
			AirGroup red = Air(1, 1, "1:Red", 0);
			Aircraft mine = Plane(red, 0);
			GroundActor tank = new GroundActor(game, null, "1:Tank", 2, new Point3d(), AiGroundActorType.Tank);
			Event(GameEventId.ActorDamaged, tank, new AiDamageInitiator(mine, new Person(game, mine, 0, "1:Red:0:pilot"), me, null), (int)NamedDamageTypes.TrackBroken);
			// A crash with no damager keeps the last one.
			Event(GameEventId.ActorCrashed, tank);
			Event(GameEventId.ActorRemoved, tank);
			// The removed tank credits its last damager, the pilot named in the damage event.
			Assert.Equal(new[] { "SayNiceKill 1:Red:0:pilot" }, game.Output);
		}

		[Fact]
		public void ASightingIsTrackedByTheArmyThatMadeIt()
		{
			NetPlayer foe = new NetPlayer("Foe", 2);
			AirGroup red = Air(1, 1, "1:Red", 0), blue = Air(7, 2, "1:Blue", 0);
			Event(GameEventId.ActorCreated, red);
			// Army 2 made the sighting of red, so only army 2's player sees group 1.
			Sight(red, 2);
			Assert.Equal(new object[] { 1 }, b.GetEnemyAirGroupIDs(foe).ToArray());
			Assert.Empty(b.GetEnemyAirGroupIDs(me));
		}

		[Fact]
		public void ASightedGroupIsFoundAgainUnderItsOwnArmy()
		{
			game.Time.TickLen = 1;
			// Both groups share id 5 but belong to different armies.
			AirGroup red = Air(5, 1, "1:Red", 0), blue = Air(5, 2, "1:Blue", 0, 3000);
			Event(GameEventId.ActorCreated, red);
			Sight(blue, 1);
			// A repeated sighting still gives only one report.
			Sight(blue, 1);
			game.Tick(b, 64);
			Assert.Equal(new[] { "Radio 1:Red: new enemy group 5 army 1" }, game.Output.Select(l => l.Substring(0, l.IndexOf(" at "))));
			// The reported altitude is blue's 3000, not red's 1000, so the sighting resolved to
			// the Blue group.
			Assert.Matches(" at -?\\d+ -?\\d+ 3000,", game.Output[0]);
			Assert.Equal(new object[] { 5 }, b.GetEnemyAirGroupIDs(me).ToArray());
		}

		[Fact]
		public void ADedicatedServerWithoutALocalPlayerNarratesWithoutThrowing()
		{
			game.Single = false;
			game.Dedicated = true;
			game.LocalPlayer = null;
			game.ConfigUser.set("MsgLevel", "ActorCreateAlly", 2);
			game.ConfigUser.set("MsgLevel", "ActorCreateEnemy", 3);
			// Ace plays as a remote player, so narration is addressed to him by name.
			game.RemotePlayers.Add(me);
			AirGroup red = Air(1, 1, "1:Red", 0);
			Aircraft mine = Plane(red, 0), wing = Plane(red, 1);
			me.PlaceEnter(mine, 0);
			Event(GameEventId.ActorCreated, red);
			Event(GameEventId.AircraftLanded, mine);
			Event(GameEventId.AircraftCrashLanded, mine);
			Event(GameEventId.ActorDead, wing, new AiDamageInitiator(wing, null, null, null));
			// Four events give four log lines, even with no local player to address.
			Assert.Equal(4, game.Output.Count(l => l.StartsWith("Log: ")));
			Saw("\\[to Ace\\]$");
		}
	}
}
