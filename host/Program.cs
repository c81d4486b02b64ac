// The start: a host program that does the game engine's part on the engine stand-in (stubs/engine).
// It sets the core going, loads the battle script (default Strategy.dll beside it) and the mission
// scripts through ScriptRemote in a script AppDomain, then plays a scenario file: it builds the world
// the file describes, sends the events it lists at their ticks, ticks the battle and prints what
// comes back. The scenario format is described in the README ("The start").
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using corelib;
using cytevan.GP;
using cytevan.core;
using cytevan.game;
using cytevan.game.world;
using cytevan.rts;
using engine;

namespace host
{
	/// <summary>
	/// Exit codes: 0 when the scenario was played, even if some of its lines failed; 1 when a
	/// script did not load; 2 for bad usage or a missing scenario file; 3 when the core rejects
	/// this engine build.
	/// </summary>
	public static class Program
	{
		/// <summary>The engine build this host is: the one the core is built for.</summary>
		const WBuild.Configuration Config = WBuild.Configuration.Release;
		const int MajorVersion = 5, MinorVersion = 42, Revision = 0;

		/// <summary>host SCENARIO [-battle FILE|none] [-mission FILE]...</summary>
		public static int Main(string[] args)
		{
			// The default battle script is looked for beside the host executable, not in the
			// current directory; "-battle none" leaves it null.
			string scenario = null, battle = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Strategy.dll");
			List<string> missions = new List<string>();
			for (int i = 0; i < args.Length; i++)
			{
				// A "-battle" or "-mission" that is the last word has no value, so it falls to the
				// else branch and becomes the scenario name. Any other word replaces the scenario,
				// so the last one wins: "host a.txt b.txt" plays b.txt.
				if (args[i] == "-battle" && i + 1 < args.Length)
					battle = args[++i] == "none" ? null : Path.GetFullPath(args[i]);
				else if (args[i] == "-mission" && i + 1 < args.Length)
					missions.Add(Path.GetFullPath(args[++i]));
				else
					scenario = args[i];
			}
			if (scenario == null || !File.Exists(scenario))
			{
				Console.WriteLine(scenario == null ? "usage: host SCENARIO [-battle FILE|none] [-mission FILE]..." : "No scenario file " + scenario);
				return 2;
			}
			// The log path is resolved against the current directory. The log is set before the
			// compatibility check so later failures can be written to it.
			WErrorOnlyLog.setLog(Path.GetFullPath("host.log"));
			if (!WBuild.IsCompatible(Config, MajorVersion, MinorVersion, Revision))
			{
				Console.WriteLine("The core is not compatible with engine version {0}.{1}.{2}", MajorVersion, MinorVersion, Revision);
				return 3;
			}

			Game game = new Game();
			// The scripts run in their own AppDomain, whose base is the host's folder, so they
			// resolve the same assemblies. The finally block unloads it on every way out of the
			// try, exceptions included.
			AppDomain domain = AppDomain.CreateDomain("scripts", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
			try
			{
				// remote is a proxy across the domain boundary. Game derives from
				// MarshalByRefObject, so the scripts call back into this domain's Game by
				// reference rather than working on a copy.
				IScriptRemote remote = (IScriptRemote)domain.CreateInstanceAndUnwrap(typeof(ScriptRemote).Assembly.FullName, typeof(ScriptRemote).FullName);
				string error = remote.loadBattleScript(battle, game);
				// Missions load in argument order and stop at the first error. Each takes the next
				// number from nextMission, counting 0, 1, 2..., and is named by its file stem:
				// "m/first.dll" is passed as "first.cs".
				for (int i = 0; error == null && i < missions.Count; i++)
					error = remote.loadMissionScript(missions[i], game.gpNextMissionNumber(), Path.GetFileNameWithoutExtension(missions[i]) + ".cs");
				if (error != null)
				{
					Console.WriteLine("Script not loaded: " + error);
					WErrorOnlyLog.log("Script not loaded: " + error);
					return 1;
				}
				new Scenario(game, remote.Battle).Play(scenario);
				return 0;
			}
			finally
			{
				AppDomain.Unload(domain);
			}
		}
	}

	/// <summary>Reads a scenario file line by line and does what each line says.</summary>
	class Scenario
	{
		readonly Game g;
		readonly IBattle battle;
		/// <summary>
		/// Each airgroup line takes the next value of this counter as its Id: 1, 2, 3...
		/// </summary>
		int airGroups;

		public Scenario(Game game, IBattle battle)
		{
			g = game;
			this.battle = battle;
		}

		public void Play(string file)
		{
			string[] lines = File.ReadAllLines(file);
			for (int n = 0; n < lines.Length; n++)
			{
				// Text after '#' is dropped, and words are split on spaces and tabs. A blank or
				// comment-only line yields no words and does nothing.
				string[] w = lines[n].Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				Action send = null;
				try
				{
					// A leading "@N" first runs the ticks up to N, and the rest of the line then
					// applies at that time. "@10 ActorDead x" ticks to 10, then kills x and sends
					// the event.
					if (w.Length > 0 && w[0].StartsWith("@"))
					{
						int tick = I(w[0].Substring(1));
						Run(n, () => TickTo(tick));
						w = w.Skip(1).ToArray();
					}
					if (w.Length > 0)
						send = Read(w);
				}
				catch (Exception e)
				{
					Report("line " + (n + 1) + ": cannot read \"" + lines[n].Trim() + "\": " + e.Message);
				}
				// The send runs only if reading succeeded. A line that cannot be read is reported
				// and skipped, and the following lines still play.
				if (send != null)
					Run(n, send);
			}
		}

		/// <summary>
		/// Kept apart from read errors so that exceptions from the battle script are reported as
		/// "the script threw".
		/// </summary>
		static void Run(int n, Action a)
		{
			try
			{
				a();
			}
			catch (Exception e)
			{
				Report("line " + (n + 1) + ": the script threw " + e.GetType().Name + ": " + e.Message);
			}
		}

		static void Report(string s)
		{
			Console.WriteLine(s);
			WErrorOnlyLog.log(s);
		}

		/// <summary>
		/// Builds what a world line states at once; an event or a query comes back as the call that
		/// sends it.
		/// </summary>
		Action Read(string[] w)
		{
			// World lines build their objects at once and return null. Fields are indexed with no
			// length check, so a short line throws and is reported as unreadable.
			switch (w[0])
			{
				case "army": g.Armies[I(w[1])] = w[2]; return null;
				case "front": g.Front.Add(new KeyValuePair<Point2d, int>(new Point2d(D(w[2]), D(w[3])), I(w[1]))); return null;
				case "ticklen": g.Time.TickLen = D(w[1]); return null;
				case "config": g.ConfigUser.set(w[1], w[2], string.Join(" ", w.Skip(3))); return null;
				case "mode":
					// single sets Single and clears Dedicated; server clears both; dedicated
					// clears Single and sets Dedicated.
					if (w[1] != "single" && w[1] != "server" && w[1] != "dedicated")
						throw new FormatException("single, server or dedicated");
					g.Single = w[1] == "single";
					g.Dedicated = w[1] == "dedicated";
					return null;
				case "airgroup": new AirGroup(g, ++airGroups, I(w[2]), w[1], P(w, 3), new Vector3d(D(w[6]), D(w[7]), D(w[8])), I(w[9]), E<AircraftType>(w[10])); return null;
				case "waypoint":
					AirGroup ag = Find<AirGroup>(w[1]);
					Point3d p = P(w, 3);
					AiAirWayPoint wp = new AiAirWayPoint(ref p, D(w[6])) { Action = E<AiAirWayPointType>(w[2]), Target = w.Length > 7 ? Find<Actor>(w[7]) : null };
					// Each waypoint line goes to the end of the group's Way array, so waypoints
					// keep their order in the file.
					ag.Way = ag.Way.Concat(new AiWayPoint[] { wp }).ToArray();
					return null;
				case "aircraft": new Aircraft(g, Find<AirGroup>(w[2]), w[1], w[3], Functions(w, 4)); return null;
				case "person": new Person(g, Find<Cart>(w[2]), I(w[3]), w[1]); return null;
				case "player":
					NetPlayer pl = new NetPlayer(w[1], I(w[2]));
					if (w.Length > 3)
						pl.PlaceEnter(Find<Actor>(w[3]), I(w[4]));
					// The first player becomes the local one unless the mode is dedicated; every
					// later player, or every player under dedicated, is remote. A mode line
					// therefore has to come before the players.
					if (g.LocalPlayer == null && !g.Dedicated)
						g.LocalPlayer = pl;
					else
						g.RemotePlayers.Add(pl);
					return null;
				case "airport": new Airport(g, w[1], I(w[2]), P(w, 3), D(w[6])); return null;
				case "chief": new Chief(g, w[1], w[2], I(w[3]), P(w, 4), E<AiGroundGroupType>(w[7]), D(w[8])); return null;
				case "group":
					GroundGroup gg = new GroundGroup(g, w[1], w[2], I(w[3]), P(w, 4), E<AiGroundGroupType>(w[7]));
					if (w.Length > 8)
						Find<Chief>(w[8]).Items.Add(gg);
					return null;
				case "unit":
					Group grp = Find<Group>(w[2]);
					new GroundActor(g, grp, w[1], grp.ArmyNo, grp.Position, E<AiGroundActorType>(w[3]), Functions(w, 4));
					return null;
				case "bridge": new Bridge(g, w[1], P(w, 2)); return null;
				case "move":
					Actor a = Find<Actor>(w[1]);
					Point3d to = P(w, 2);
					// Three numbers after the position set a velocity, which only an AirGroup
					// accepts; for any other actor it is a FormatException.
					if (w.Length > 5)
						As<AirGroup>(a, w[1]).Velocity = new Vector3d(D(w[5]), D(w[6]), D(w[7]));
					a.Position = to;
					return null;
				case "GetEnemyAirGroupIDs":
					NetPlayer ep = Player(w[1]);
					// Names are resolved while the line is read, so an unknown player fails the
					// read. IDs print as group names when an AirGroup with that Id exists, and as
					// the number otherwise.
					return Echoed(w, () => Answer(battle.GetEnemyAirGroupIDs(ep), o => GroupName((int)o)));
				case "GetDamageVictims":
					return Echoed(w, () => Answer(battle.GetDamageVictims(), o => o.ToString()));
				case "GetDamageInitiators":
					Actor victim = Find<Actor>(w[1]);
					return Echoed(w, () => Answer(battle.GetDamageInitiators(victim), o => Score((DamagerScore)o)));
				case "ComputePlayerScore":
					NetPlayer sp = Player(w[1]);
					Actor sv = Find<Actor>(w[2]);
					return Echoed(w, () => Console.WriteLine("  = " + F(battle.ComputePlayerScore(sp, sv))));
			}
			GameEventId id;
			// Words starting with a digit are rejected because Enum.TryParse also accepts numbers
			// like "5", which would give any event id.
			if (char.IsDigit(w[0][0]) || !Enum.TryParse(w[0], out id))
				throw new FormatException("unknown word " + w[0]);
			return Event(id, w);
		}

		/// <summary>
		/// An event line: EVENT [ARG0 [ARG1 [NUMBER]]]. The world changes first as the engine's would
		/// (a dead actor is dead, a landed aircraft is on the ground...), then the battle is told.
		/// </summary>
		Action Event(GameEventId id, string[] w)
		{
			// Missing arguments read as "-", which means none, and the number reads as 0.
			string s0 = w.Length > 1 ? w[1] : "-", s1 = w.Length > 2 ? w[2] : "-";
			int n = w.Length > 3 ? I(w[3]) : 0;
			object a0 = Obj(s0), a1 = Obj(s1);
			switch (id)
			{
				case GameEventId.AiAirNewEnemy:
					AirGroup seen = Find<AirGroup>(s0);
					a0 = new AiAirEnemyElement { agID = seen.Id, army = seen.ArmyNo, state = (int)E<IDState>(s1) };
					a1 = null;
					break;
				case GameEventId.BuildingKilled: a0 = new GroundBuilding { Title = s0 }; break;
				case GameEventId.BombExplosion: a0 = new GroundBombExplosion { Title = s0 }; break;
				case GameEventId.AircraftLimbDamaged: a1 = new AiLimbDamage(Initiator(s1), (part.LimbNames)n, 0, 0); break;
				case GameEventId.ActorDamaged: case GameEventId.ActorDead: case GameEventId.ActorCrashed:
				case GameEventId.ActorRemoved: case GameEventId.AircraftDamaged: case GameEventId.AircraftCutLimb:
				case GameEventId.PersonHealth:
					a1 = Initiator(s1);
					break;
			}
			// A string still left in a0 means the name matched no actor, no player and no number.
			// Only Trigger takes a plain word.
			if (a0 is string && id != GameEventId.Trigger)
				throw new FormatException("no actor or player " + s0);
			switch (id)
			{
				case GameEventId.ActorDead:
					Actor dead = As<Actor>(a0, s0);
					if (dead is Bridge)
						((Bridge)dead).LifeChanged(false);
					// The group loses an aircraft only while that aircraft is still alive, so a
					// second ActorDead for it does not count twice. This is why Alive is cleared
					// after the check.
					if (dead is Aircraft && dead.IsAlive() && dead.OwnerGroup is AirGroup)
						((AirGroup)dead.OwnerGroup).Lose(1);
					dead.Alive = false;
					break;
				case GameEventId.AircraftLanded: As<Aircraft>(a0, s0).Airborne = false; break;
				case GameEventId.AircraftTookOff: As<Aircraft>(a0, s0).Airborne = true; break;
				case GameEventId.ActorTaskCompleted: As<Actor>(a0, s0).TaskComplete = true; break;
				case GameEventId.PlaceEnter: As<NetPlayer>(a0, s0).PlaceEnter(As<Actor>(a1, s1), n); break;
				case GameEventId.PlaceLeave: As<NetPlayer>(a0, s0).PlaceLeave(n); break;
				case GameEventId.PersonMoved: As<Person>(a0, s0).LeaveCart(); break;
			}
			return Echoed(w, () => battle.OnEventGame(id, a0, a1, n));
		}

		Action Echoed(string[] w, Action call)
		{
			return () =>
			{
				// The tick printed is the clock when the call runs, after any "@N" ticks on the
				// same line.
				Console.WriteLine("@" + g.Time.Ticks + " " + string.Join(" ", w));
				call();
			};
		}

		/// <summary>Runs the ticks up to tick t: the clock moves on, the core is told the time, the battle ticks.</summary>
		void TickTo(int t)
		{
			// A target at or behind the clock runs no ticks, since time never goes back. From 3,
			// "@5" runs two ticks. The core gets the new time before the battle's OnTickGame and
			// OnTickReal.
			while (g.Time.Ticks < t)
			{
				g.Time.Advance();
				TimeCurrent.set(g.Time.current(), g.Time.currentReal());
				battle.OnTickGame();
				battle.OnTickReal();
			}
		}

		static void Answer(ArrayList list, Func<object, string> show)
		{
			// A null list prints "null"; an empty one prints nothing after "=".
			Console.WriteLine("  = " + (list == null ? "null" : string.Join(", ", list.Cast<object>().Select(show))));
		}

		static string Score(DamagerScore d)
		{
			AiDamageInitiator i = d.initiator;
			// Example output: "pilot1 (p1) 12.5" is the actor, its player in parentheses, then the
			// score.
			return (i.Actor == null ? "-" : i.Actor.Name()) + (i.Player == null ? "" : " (" + i.Player.Name() + ")") + " " + F(d.score);
		}

		string GroupName(int id)
		{
			AirGroup ag = g.Actors.OfType<AirGroup>().FirstOrDefault(x => x.Id == id);
			return ag == null ? id.ToString() : ag.FullName;
		}

		/// <summary>"-" is none; else an actor, a player, a number, or the word itself (a trigger's name...).</summary>
		object Obj(string s)
		{
			int n;
			if (s == "-")
				return null;
			// Actors are searched before players, so a player who shares an actor's name is never
			// found here. A word that is neither becomes a number if it parses, and stays a string
			// otherwise.
			object o = (object)g.Actors.FirstOrDefault(a => a.FullName == s) ?? FindPlayer(s);
			return o ?? (int.TryParse(s, out n) ? (object)n : s);
		}

		/// <summary>
		/// The damage initiator named: a person (in its cart), a cart (with the person and player at
		/// its carter place) or another actor.
		/// </summary>
		AiDamageInitiator Initiator(string s)
		{
			if (s == "-")
				return null;
			Actor a = Find<Actor>(s);
			Person person = a as Person;
			// A person's cart is used only when InCart is a Cart. A named cart takes the person at
			// its carter place, and that person's player becomes the initiator's player.
			Cart cart = person != null ? person.InCart as Cart : a as Cart;
			if (person == null && cart != null)
				person = cart.Person(cart.Carter()) as Person;
			return new AiDamageInitiator(cart ?? a, person, person != null ? person.Player() : null, null);
		}

		T Find<T>(string name) where T : Actor
		{
			T a = g.Actors.OfType<T>().FirstOrDefault(x => x.FullName == name);
			if (a == null)
				throw new FormatException("no " + typeof(T).Name + " " + name);
			return a;
		}

		NetPlayer FindPlayer(string name)
		{
			// The local player, which may be null, is checked before the remote ones.
			return new[] { g.LocalPlayer }.Concat(g.RemotePlayers).FirstOrDefault(p => p != null && p.PlayerName == name);
		}

		NetPlayer Player(string name)
		{
			NetPlayer p = FindPlayer(name);
			if (p == null)
				throw new FormatException("no player " + name);
			return p;
		}

		static T As<T>(object o, string name) where T : class
		{
			T t = o as T;
			if (t == null)
				throw new FormatException("no " + typeof(T).Name + " " + name);
			return t;
		}

		static CrewFunction[] Functions(string[] w, int from) { return w.Skip(from).Select(E<CrewFunction>).ToArray(); }
		static Point3d P(string[] w, int i) { return new Point3d(D(w[i]), D(w[i + 1]), D(w[i + 2])); }
		/// <summary>
		/// The invariant culture makes "1.5" read the same on every system locale.
		/// </summary>
		static double D(string s) { return double.Parse(s, CultureInfo.InvariantCulture); }
		static int I(string s) { return int.Parse(s, CultureInfo.InvariantCulture); }
		/// <summary>
		/// Enum.Parse is case-sensitive and also accepts numbers.
		/// </summary>
		static T E<T>(string s) { return (T)Enum.Parse(typeof(T), s); }
		/// <summary>
		/// Up to three decimals without trailing zeros: 2.50 prints "2.5" and 1/3 prints "0.333".
		/// </summary>
		static string F(double v) { return v.ToString("0.###", CultureInfo.InvariantCulture); }
	}
}
