// Stand-in of the game engine as scripts see it (in the product cytevangame.mode's GameDef implements IGamePlay
// over the simulator). It owns a plain world that the host fills (armies, front, players, actors,
// actions), a tick clock and the user config file. What the engine would send out (HUD, server
// log, radio, orders) is printed to standard output and kept in Output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using cytevan.GP;
using cytevan.game;
using cytevan.game.world;

namespace engine
{
	public class Game : MarshalByRefObject, IGamePlay
	{
		public readonly List<string> Output = new List<string>();
		public readonly Time Time = new Time();
		public SectionFile ConfigUser = new SectionFile();
		public DifficultySetting Difficulty = new DifficultySetting();
		public bool Single = true, Dedicated, BattleRun = true;
		public double StartHour = 12;
		public NetPlayer LocalPlayer;
		public readonly List<NetPlayer> RemotePlayers = new List<NetPlayer>();
		public readonly SortedDictionary<int, string> Armies = new SortedDictionary<int, string>();
		/// <summary>Front markers: each point belongs to an army; a position takes the army of the nearest.</summary>
		public readonly List<KeyValuePair<Point2d, int>> Front = new List<KeyValuePair<Point2d, int>>();
		public readonly List<Actor> Actors = new List<Actor>();
		public readonly List<GroundStationary> Stationaries = new List<GroundStationary>();
		public readonly Dictionary<string, AiAction> Actions = new Dictionary<string, AiAction>();
		public readonly List<string> PostedMissions = new List<string>();
		int nextMission;
		Player[] logTo;
		string logFormat;
		List<string> logArgs;

		public override object InitializeLifetimeService() { return null; }

		/// <summary>Prints a line that leaves the engine and keeps it in Output.</summary>
		public void Send(string line)
		{
			Console.WriteLine(line);
			Output.Add(line);
		}

		/// <summary>Runs n game ticks: the clock moves on one tick, then the battle gets OnTickGame.</summary>
		public void Tick(IBattle battle, int n = 1)
		{
			for (int i = 0; i < n; i++)
			{
				Time.Advance();
				if (battle != null)
					battle.OnTickGame();
			}
		}

		IEnumerable<T> All<T>() { return Actors.OfType<T>(); }

		static string To(Player[] to)
		{
			return to == null ? "" : " [to " + string.Join(", ", to.Select(p => p.Name())) + "]";
		}

		static string Format(string format, object[] args)
		{
			return args == null || args.Length == 0 ? format : string.Format(CultureInfo.InvariantCulture, format, args);
		}

		public bool gpIsValidAccess() { return true; }
		public object[] gpInvoke(object[] args) { return null; }
		public bool gpIsServerSingle() { return Single; }
		public bool gpIsServerDedicated() { return Dedicated; }
		public bool gpBattleIsRun() { return BattleRun; }
		public double gpTimeofDay() { return (StartHour + Time.current() / 3600) % 24; }
		public ITime gpTime() { return Time; }
		public DifficultySetting gpDifficultyGet() { return Difficulty; }
		public ISectionFile gpConfigUserFile() { return ConfigUser; }
		public Player gpPlayer() { return LocalPlayer; }
		public Player[] gpRemotePlayers() { return RemotePlayers.ToArray(); }
		public bool gpActorIsValid(AiActor actor) { return actor != null && actor.IsValid(); }
		public AiActor gpActorByName(string actorName) { return Actors.FirstOrDefault(a => a.FullName == actorName); }
		public int[] gpArmies() { return Armies.Keys.ToArray(); }

		public string gpArmyName(int army)
		{
			string n;
			return Armies.TryGetValue(army, out n) ? n : "None";
		}

		public AiBirthPlace[] gpBirthPlaces() { return new AiBirthPlace[0]; }
		public AiAirport[] gpAirports() { return All<AiAirport>().ToArray(); }
		public AiAirGroup[] gpAirGroups(int Army) { return All<AiAirGroup>().Where(g => g.Army() == Army).ToArray(); }
		public GroundStationary[] gpGroundStationarys() { return gpGroundStationarys(null, 0, 0, -1); }
		public GroundStationary[] gpGroundStationarys(string Country) { return gpGroundStationarys(Country, 0, 0, -1); }
		public GroundStationary[] gpGroundStationarys(double x, double y, double r) { return gpGroundStationarys(null, x, y, r); }

		/// <summary>Those of the country (null: any) within r of (x, y) (r negative: anywhere).</summary>
		public GroundStationary[] gpGroundStationarys(string Country, double x, double y, double r)
		{
			return Stationaries.Where(s => (Country == null || s.country == Country)
				&& (r < 0 || (s.pos.x - x) * (s.pos.x - x) + (s.pos.y - y) * (s.pos.y - y) <= r * r)).ToArray();
		}
		public GPUserLabel gpMakeUserLabel(Point2d pos, Player Player, string Text, double Time, int type) { return null; }

		/// <summary>
		/// The air group with this ID in this army, or null. The army is counted from 0 (the game's
		/// army number minus 1), as Strategy's AirGroupID passes it.
		/// </summary>
		public AiAirGroup gpAiAirGroup(int ID, int army)
		{
			return All<AirGroup>().FirstOrDefault(g => g.Id == ID && g.ArmyNo - 1 == army);
		}

		public AiGroundGroup[] gpGroundGroups(int Army) { return All<AiGroundGroup>().Where(g => g.Army() == Army).ToArray(); }
		public AiTrigger gpGetTrigger(string name) { return null; }

		public AiAction gpGetAction(string name)
		{
			AiAction a;
			return Actions.TryGetValue(name, out a) ? a : null;
		}

		public bool gpFrontExist() { return Front.Count > 0; }

		public int gpFrontArmy(double x, double y)
		{
			Point2d p = new Point2d(x, y);
			return Front.Count == 0 ? 0 : Front.OrderBy(m => { Point2d q = m.Key; return q.distance(ref p); }).First().Value;
		}

		public double gpFrontDistance(int army, double x, double y) { return 0; }

		/// <summary>10 km squares: a column letter from x and a row number from y, e.g. "B,3".</summary>
		public string gpSectorName(double x, double y)
		{
			return (char)('A' + Math.Max(0, Math.Min(25, (int)(x / 10000)))) + "," + (1 + Math.Max(0, (int)(y / 10000)));
		}

		public LandTypes gpLandType(double x, double y) { return LandTypes.NONE; }

		/// <summary>
		/// A straight path from a to b. A surface path stops at every bridge within 100 m of the line,
		/// and marks that waypoint with the bridge's index (roadWidth = -1 - index).
		/// </summary>
		public IRecalcPathParams gpFindPath(Point2d a, double ra, Point2d b, double rb, PathType type, int army)
		{
			PathResult r = new PathResult();
			Point3d pa = new Point3d(a.x, a.y, type == PathType.AVIA ? 1000 : 0), pb = new Point3d(b.x, b.y, pa.z);
			r.Length = pa.distance(ref pb);
			double speed = type == PathType.AVIA ? 80 : type == PathType.WATER ? 8 : 12;
			List<AiWayPoint> path = new List<AiWayPoint>();
			List<AiBridge> bridges = new List<AiBridge>();
			if (type == PathType.AVIA)
			{
				path.Add(new AiAirWayPoint(ref pa, speed));
				path.Add(new AiAirWayPoint(ref pb, speed));
			}
			else
			{
				path.Add(new AiGroundWayPoint(ref pa, speed, 0, 0));
				double dx = b.x - a.x, dy = b.y - a.y, l2 = dx * dx + dy * dy;
				Func<Point3d, double> along = q => l2 == 0 ? 0 : ((q.x - a.x) * dx + (q.y - a.y) * dy) / l2;
				foreach (Bridge br in All<Bridge>().OrderBy(br => along(br.Pos())))
				{
					Point3d p = br.Pos();
					double t = along(p), ex = a.x + t * dx - p.x, ey = a.y + t * dy - p.y;
					if (t <= 0 || t >= 1 || ex * ex + ey * ey > 100 * 100)
						continue;
					path.Add(new AiGroundWayPoint(ref p, speed, 0, -1 - bridges.Count));
					bridges.Add(br);
				}
				path.Add(new AiGroundWayPoint(ref pb, speed, 0, 0));
			}
			r.Path = path.ToArray();
			r.Bridges = bridges.ToArray();
			return r;
		}

		public int gpNextMissionNumber() { return nextMission++; }
		public void gpPostMissionLoad(string fileName) { PostedMissions.Add(fileName); Send("PostMissionLoad " + fileName); }
		public void gpPostMissionLoad(ISectionFile file) { gpPostMissionLoad("(section file)"); }

		public void gpBattleStop()
		{
			BattleRun = false;
			Send("BattleStop");
		}

		public void gpAviPlay(string args) { }
		public void gpHUDLogCenter(string msg) { gpHUDLogCenter(null, msg, null); }
		public void gpHUDLogCenter(Player[] to, string msg) { gpHUDLogCenter(to, msg, null); }
		public void gpHUDLogCenter(Player[] to, string msg, object[] parms) { Send("HUD: " + Format(msg, parms) + To(to)); }
		public void gpHUDLogCenter(Player[] to, string msg, object[] parms, double lifeTime) { gpHUDLogCenter(to, msg, parms); }
		public void gpLogServer(string format) { gpLogServer(null, format, null); }
		public void gpLogServer(string format, object[] args) { gpLogServer(null, format, args); }
		public void gpLogServer(Player[] to, string format, params object[] args) { Send("Log: " + Format(format, args) + To(to)); }

		/// <summary>Begins a message whose {n} are filled by the following gpLogServerArg calls.</summary>
		public void gpLogServerBegin(Player[] to, string format)
		{
			logTo = to;
			logFormat = format;
			logArgs = new List<string>();
		}

		/// <summary>A new argument, or (newArg false) more text for the last one, joined with ", ".</summary>
		public void gpLogServerArg(bool newArg, string format, params object[] parms)
		{
			string s = Format(format, parms);
			if (newArg || logArgs.Count == 0)
				logArgs.Add(s);
			else
				logArgs[logArgs.Count - 1] += ", " + s;
		}

		public void gpLogServerEnd()
		{
			gpLogServer(logTo, logFormat, logArgs.ToArray());
			logFormat = null;
		}

		public ISectionFile gpCreateSectionFile() { return new SectionFile(); }

		public ISectionFile gpCreateSectionFile(string line, out string firstWord)
		{
			firstWord = null;
			return null;
		}

		public ISectionFile gpLoadSectionFile(string fileName) { return new SectionFile(fileName); }
		public void gpSetOrderMissionMenu(Player player, bool thisSubMenu, int ID, string[] keys, bool[] bSubMenu) { }
		public string gpDictionaryFilePath { get; set; }
		public string gpTranslate(string msg, string language, int debugLevel) { return msg; }
		public void gpDrawUserLabel(GPUserLabel ul) { }
		public void gpDrawUserLabel(Player[] to, GPUserLabel ul) { }
		public void gpDrawUserLabel(int army, GPUserLabel ul) { }
		public void gpDeleteUserLabel(GPUserLabel ul) { }
		public void gpDeleteUserLabel(Player[] to, GPUserLabel ul) { }
		public void gpDeleteUserLabel(int army, GPUserLabel ul) { }
	}

	/// <summary>The answer of gpFindPath, computed at once.</summary>
	public class PathResult : MarshalByRefObject, IRecalcPathParams
	{
		public override object InitializeLifetimeService() { return null; }
		public RecalcPathState State { get { return RecalcPathState.SUCCESS; } }
		public AiBridge[] Bridges { get; set; }
		public AiWayPoint[] Path { get; set; }
		public double Length { get; set; }
	}
}
