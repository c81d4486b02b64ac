/*
 * Defines the game host's services to scripts, reached from a mission through Battle.GamePlay. It
 * covers server and battle state, the clock, players, actors, armies, birth places, airports, air
 * and ground groups, stationaries, triggers, actions, the front line, sectors and land type, path
 * finding, mission loading, HUD and server messages, section files, order menus and map user
 * labels. The path finder returns an IRecalcPathParams whose State tells whether the result is
 * ready. LandTypes is a bit set returned by gpLandType.
 */
using System;
using System.IO;
using cytevan.GP;

namespace cytevan.game
{
	public enum RecalcPathState
	{
		/// <summary>
		/// There are three states, not two, so testing State != FAILED is not the same as testing
		/// State == SUCCESS, because WAIT also passes.
		/// </summary>
		FAILED = 0, SUCCESS = 1, WAIT = 2
	};

	public interface IRecalcPathParams
	{
		RecalcPathState	State { get; }
		world.AiBridge[]		Bridges { get; }
		world.AiWayPoint[]	Path { get; }
		/// <summary>
		/// Length belongs to the same result as Path and Bridges, so read it together with State.
		/// </summary>
		double			Length { get; }
	};

	public enum PathType
	{
		GROUND	= 0,
		RAIL	= 1,
		WATER	= 2,
		AVIA	= 3
	};

	/// <summary>
	/// Marked Flags, so a gpLandType result can combine several of these values.
	/// </summary>
	[Flags]
	public enum LandTypes
	{
		NONE		= 0,
		CITY		= 0x10,
		ROAD		= 0x20,
		RAIL		= 0x40,
		HIGHWAY		= 0x80,
		/// <summary>
		/// 0x1C is 0x10 | 0x08 | 0x04, which contains the CITY bit 0x10, so a value equal to WATER
		/// also passes HasFlag(CITY).
		/// </summary>
		WATER		= 0x1C,
		/// <summary>
		/// Covers only the low two bits 0x01 and 0x02, which no named value uses.
		/// </summary>
		OBJECTS_MASK= 0x03,
		/// <summary>
		/// Equals 0x20 | 0x40 | 0x80 = 0xE0, so (value &amp; ROAD_MASK) != 0 means at least one
		/// road, rail or highway bit is set.
		/// </summary>
		ROAD_MASK	= ROAD | RAIL | HIGHWAY
	};

	public interface IGamePlay
	{
		// for security...
		// validation of object which accessed from remote domain
		bool						gpIsValidAccess();
		// invoke routine according to of command of type string
		// it's for variable functionality
		Object[]					gpInvoke(Object[] args);

		// GameServer state...
		bool						gpIsServerSingle();
		bool						gpIsServerDedicated();
		bool						gpBattleIsRun();
		double						gpTimeofDay();
		world.ITime					gpTime();

		// settings state...
		DifficultySetting			gpDifficultyGet();
		ISectionFile				gpConfigUserFile();

		// players state...
		Player						gpPlayer();
		Player[]					gpRemotePlayers();

		// AiActor
		bool						gpActorIsValid(world.AiActor actor);
		world.AiActor				gpActorByName(string actorName);

		// armies state...
		int[]						gpArmies();
		string						gpArmyName(int army);

		// birthplaces state...
		world.AiBirthPlace[]		gpBirthPlaces();

		// airports state...
		world.AiAirport[]			gpAirports();

		// actors state...
		world.AiAirGroup[]			gpAirGroups(int Army);

		// actors state...
		world.GroundStationary[]	gpGroundStationarys();
		/// <summary>
		/// The gpGroundStationarys overloads narrow the set by country, by a circle of radius r
		/// around (x, y), or by both.
		/// </summary>
		world.GroundStationary[]	gpGroundStationarys(string Country);
		world.GroundStationary[]	gpGroundStationarys(double x, double y, double r);
		world.GroundStationary[]	gpGroundStationarys(string Country, double x, double y, double r);

		// user labels on IGC map
		world.GPUserLabel			gpMakeUserLabel(Point2d pos, Player Player, string Text, double Time, int type);

		// group state...
		world.AiAirGroup			gpAiAirGroup(int ID, int army);
		world.AiGroundGroup[]		gpGroundGroups(int Army);

		// trigger state...
		world.AiTrigger				gpGetTrigger(string name);

		// actions state...
		world.AiAction				gpGetAction(string name);

		// front...
		bool						gpFrontExist();
		int							gpFrontArmy(double x, double y);
		double						gpFrontDistance(int army, double x, double y);

		// landscape state...
		string						gpSectorName(double x, double y);
		LandTypes					gpLandType(double x, double y);
		/// <summary>
		/// Searches from a circle of radius ra around a to a circle of radius rb around b over the
		/// network that type selects; the result's State must be checked before its Path is used.
		/// </summary>
		IRecalcPathParams			gpFindPath(Point2d a, double ra, Point2d b, double rb, PathType type,
											   int army);

		int							gpNextMissionNumber();

		// change state...
		void						gpPostMissionLoad(string fileName);
		/// <summary>
		/// Loads either a mission file by name or an ISectionFile built in memory, for example with
		/// gpCreateSectionFile.
		/// </summary>
		void						gpPostMissionLoad(ISectionFile file);
		void						gpBattleStop();
		void						gpAviPlay(string args);

		// all messages to client...
		void						gpHUDLogCenter(string msg);
		void						gpHUDLogCenter(Player[] to, string msg);
		void						gpHUDLogCenter(Player[] to, string msg, Object[] parms);
		/// <summary>
		/// The gpHUDLogCenter overloads go from all players to a chosen set, then add format
		/// parameters, then add a display lifetime.
		/// </summary>
		void						gpHUDLogCenter(Player[] to, string msg, Object[] parms, double lifeTime);

		// all messages to server...
		void						gpLogServer(string format);
		void						gpLogServer(string format, Object[] args);
		void						gpLogServer(Player[] to, string format, params Object[] args);
		void						gpLogServerBegin(Player[] to, string format);
		void						gpLogServerArg(bool newArg, string format, params Object[] parms);
		void						gpLogServerEnd();

		// INI files & sections
		ISectionFile				gpCreateSectionFile();
		/// <summary>
		/// Besides creating the file, this overload returns the first word of line through
		/// firstWord.
		/// </summary>
		ISectionFile				gpCreateSectionFile(string line, out string firstWord);
		ISectionFile				gpLoadSectionFile(string fileName);

		void						gpSetOrderMissionMenu(Player player, bool thisSubMenu, int ID, string[] keys, bool[] bSubMenu);

		// Language specified...
		// Directory for dictionary of message language
		string						gpDictionaryFilePath { get; set; }
		/// <summary>
		/// Uses the dictionary found at gpDictionaryFilePath, so set that path before calling this.
		/// </summary>
		string						gpTranslate(string msg, string language, int debugLevel);

		void gpDrawUserLabel(world.GPUserLabel ul);
		void gpDrawUserLabel(Player[] to, world.GPUserLabel ul);
		/// <summary>
		/// The three draw and delete overloads target all players, a given player array, or one
		/// army.
		/// </summary>
		void gpDrawUserLabel(int army, world.GPUserLabel ul);
		void gpDeleteUserLabel(world.GPUserLabel ul);
		void gpDeleteUserLabel(Player[] to, world.GPUserLabel ul);
		void gpDeleteUserLabel(int army, world.GPUserLabel ul);
	}
}
