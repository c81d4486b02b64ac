/*
 * Declares the contracts between a game mode and the host that runs it. GameIterface is the host
 * side that a mode calls for UI pages, missions, battle control, HUD and server logging,
 * configuration files, application parts and translation. IGame is the mode side, which the host
 * drives through ticks, events and player requests. GameServerIterface and GameSingleIterface
 * extend the host side for networked and single-player runs, and IGameServer and IGameSingle reach
 * them through their game property. GameWorld answers map and actor queries, while IPlayer and
 * IPlayerStat carry per-player replies and statistics.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using cytevan.core;
using cytevan.game.world;
using cytevan.game.play;


namespace cytevan.game
{
    public interface GameIterface
    {
      /// <summary>
      /// Выполняет строку команд графической консоли.
      /// </summary>
      object CmdExec(string cmd);
      void UIMainShow();
      void UIMainHide();
      void UIMainEnable(bool bEnable);
      void UIForcePaint();
      void UISetFocus(FrameworkElement fe);
      /// <summary>
      /// PagePush, PageChange and PagePop pair with the enterPush/leavePush, enter/leave and
      /// enterPop/leavePop hooks on PageInterface. PagePop names no page, so the page it returns to
      /// has to come from the implementation's own state.
      /// </summary>
      void PagePush(PageInterface page, object arg);
      void PageChange(PageInterface page, object arg);
      void PagePop(object arg);
      void PageAdd(PageInterface page);
      PageInterface PageGet(string name);
      /// <summary>
      /// These take the page explicitly and use a string name, the same type as
      /// PageInterface.LastFocus.
      /// </summary>
      String PageGetLastFocus(PageInterface pg);
      void PageSetLastFocus(PageInterface pg, string name);
      IPlayerStat NewPayerStat();
      List<IBriefing> BriefingLoad(String fileName);

      /// <summary>
      /// The MissionPreloaded callback, declared at the end of this namespace, takes no arguments
      /// and returns nothing, so the caller learns only that preloading finished.
      /// </summary>
      void MissionPreload(String fileName, MissionPreloaded preloaded);
      void MissionPreload(ISectionFile file, MissionPreloaded preloaded);
      int NextMissionNumber();
      void MissionLoad(String fileName);
      void MissionLoad(ISectionFile file);
      void PostMissionLoad(String fileName);
      void PostMissionLoad(ISectionFile file);
      void BattleStart();
      bool BattleIsRun();
      void BattleStop();
      void HUDLogCenter(String msg);
      /// <summary>
      /// Each overload adds one thing to the previous one: a recipient list, then format
      /// parameters, then a display lifetime.
      /// </summary>
      void HUDLogCenter(Player[] to, String msg);
      void HUDLogCenter(Player[] to, String msg, Object[] parms);
      void HUDLogCenter(Player[] to, String msg, Object[] parms, double lifeTime);

      void LogServer(Player[] to, String format, params Object[] args);
      /// <summary>
      /// LogServerBegin is the only member of this group that takes recipients. LogServerArg and
      /// LogServerEnd take none, so they depend on whatever a preceding begin call set up.
      /// </summary>
      void LogServerBegin(Player[] to, String format);
      void LogServerArg(bool newArg, String format, params Object[] parms);
      void LogServerEnd();

      void TrackRecordStart(String trackFileName);
      void TrackRecordStop();
      bool TrackRecording();

      bool IsServerSingle();
      bool IsServerDedicated();

      double TimeofDay();

      cytevan.game.world.ITime Time();
      String ArmyName(int army);
      GameWorld World();
      IBattle Battle();
      IPlayer Player();
      IPlayer[] RemotePlayers();

      DifficultySetting DifficultyGet();

      /// <summary>
      /// Each configuration accessor has an RO counterpart, and all four return the same
      /// ISectionFile type.
      /// </summary>
      ISectionFile ConfigFile();
      ISectionFile ConfigFileRO();
      ISectionFile ConfigUserFile();
      ISectionFile ConfigUserFileRO();

      ISectionFile AppArgs();

      bool IsActive();

      ISectionFile SectionFileCreate();
      /// <summary>
      /// Besides the new section file, this overload hands back the first word of line through
      /// firstWord.
      /// </summary>
      ISectionFile SectionFileCreate(String line, out String firstWord);
      ISectionFile SectionFileLoad(String fileName);

      void SetOrderMissionMenu(Player player, bool thisSubMenu, int ID, String[] keys, bool[] bSubMenu);

      // work apllication parts
      List<String> AppParts();
      /// <summary>
      /// Application parts are addressed by string key, and AppParts lists the keys that these
      /// members accept.
      /// </summary>
      String AppPartHomePath(String sKey);
      String AppPartName(String sKey);
      bool IsAppPartAvailable(String sKey);
      String AppPartRoot();

      /// <summary>
      /// Parts can be loaded by an explicit key list, by the parts a mission file names, or all at
      /// once. The bool result reports the outcome, and AppPartIsLoaded checks one key afterwards.
      /// </summary>
      bool AppPartsLoad(List<String> partKeys);
      bool AppPartsLoad(String missionFileName);
      bool AppPartsLoadAll();
      bool AppPartIsLoaded(String partKey);

      void LogErrorToConsole(String format, params object[] args);

      String ToFileSystemPath(String path);
      String ToFileSystemPath(String path, bool findMerged);

      /// <summary>
      /// Returns directories and files through out lists, with fileSearchPattern filtering only the
      /// file list.
      /// </summary>
      bool DirsMergedGet(String path, out List<String> dirs, String fileSearchPattern, out List<String> files);
      String DirsMergedFindFile(String path);
      String DictionaryFilePath { get; set; }

  /// <summary>
  /// Перевод строки msg с языка language на язык пользователя.
  /// If language non define - translate to configure language.
  /// </summary>
  /// <param name="msg">огригинальная строка.</param>
  /// <param name="language">язык отриг строки; if NULL language not defined.</param>
  /// <param name="debugLevel">циферка параметр, что бы отображать в скобках пометку что этот текст переводится.</param>
  String Translate(String msg, String language, int debugLevel);

      // 3D Draw User Label
      void gpDrawUserLabel(GPUserLabel ul);
      /// <summary>
      /// Labels come from GameWorld.MakeUserLabel. The draw and delete overloads each target
      /// everyone, a player array or an army number.
      /// </summary>
      void gpDrawUserLabel(Player[] to, GPUserLabel ul);
      void gpDrawUserLabel(int army, GPUserLabel ul);
      void gpDeleteUserLabel(GPUserLabel ul);
      void gpDeleteUserLabel(Player[] to, GPUserLabel ul);
      void gpDeleteUserLabel(int army, GPUserLabel ul);
    }

    /// <summary>
    /// Adds network setup, the per-channel connection handshake, a difficulty setter that the base
    /// lacks, and raw byte messaging to client add-ins.
    /// </summary>
    public interface GameServerIterface : GameIterface
    {
      void InitNet(String password);
      ISectionFile FirstMissionFile();
      
      /// <summary>
      /// These use the same integer channel as IGameServer.connectNew and connectAnswer on the mode
      /// side.
      /// </summary>
      void ConnectRequest(int channel, String request);
      void ConnectAsk(int channel);
      void ConnectNak(int channel, String diagnostic);

      void DifficultySet(DifficultySetting diff);
      
      void ClientAddInActivate(String clientAddInPath);
      void ClientAddInMsg(IPlayer toPlayer, byte[] msg);
    }

    /// <summary>
    /// FirstMissionFile is declared here and on the server variant, not on the base, so code that
    /// holds only a GameIterface cannot reach it.
    /// </summary>
    public interface GameSingleIterface : GameIterface
    {
      ISectionFile FirstMissionFile();
    }

    /// <summary>
    /// World queries use plain x and y map coordinates, and armies are identified by int.
    /// </summary>
    public interface GameWorld
    {
      bool ActorIsValid(cytevan.game.world.AiActor actor);
      AiActor ActorByName(string actorName);
      
      int[] Armies();
      AiBirthPlace[] BirthPlaces();
      AiAirport[] Airports();

      AiAirGroup[] AirGroups(int Army);
      AiAirGroup MakeAirGroup(AiAircraft[] items, AiAirWayPoint[] way);
      AiAirGroup AiAirGroup(int ID, int army);

      AiGroundGroup[] GroundGroups(int Army);

      GroundStationary[] GroundStationarys();
      GroundStationary[] GroundStationarys(string Country);
      /// <summary>
      /// These overloads narrow the stationary objects by country, by a point with radius r, or by
      /// both.
      /// </summary>
      GroundStationary[] GroundStationarys(double x, double y, double r);
      GroundStationary[] GroundStationarys(string Country, double x, double y, double r);

      GPUserLabel MakeUserLabel(cytevan.GP.Point2d pos, Player Player, String Text, double Time, int type);

      AiTrigger GetTrigger(String name);
      AiAction GetAction(String name);

      bool FrontExist();
      int FrontArmy(double x, double y);
      double FrontDistance(int army, double x, double y);
      string SectorName(double x, double y);
      LandTypes LandType(double x, double y);

      /// <summary>
      /// Найти путь обхода препятствия.
      /// <para>a - точка отклонения на траектории перед объектом.</para>
      /// <para>ra - радиус облёта препятствия объектом в точке a.</para>
      /// <para>b - точка отклонения на проектории за объектом.</para>
      /// <para>rb - радиус облёта препятствия объектом в точке b.</para>
      /// </summary>
      IRecalcPathParams FindPath(cytevan.GP.Point2d a, double ra, cytevan.GP.Point2d b, double rb, PathType type, int army);
    }


    /// <summary>
    /// gameInterface gives the mode a way back to the host that is calling it.
    /// </summary>
    public interface IGame: IGamePlay
    {
        GameIterface gameInterface { get; }

        PageInterface getStartPage();
        void beginGame();
        void endGame();
        void tickGame();
        void tickReal();
        void uiMainOnShow();
        void uiMainOnHide();
        bool consoleInput(String line);
        /// <summary>
        /// The battle script file name is exposed both as a settable property and as a method.
        /// </summary>
        String BattleScriptFileName { get; set; }
        String battleScriptFileName();

        /// <summary>
        /// A single entry point for game events: an id, two untyped arguments and one int argument.
        /// </summary>
        void eventGame(GameEventId eventId, Object eventArg0, Object eventArg1, int eventArgInt);

        /// <summary>
        /// These queries return untyped ArrayLists, so callers cast the elements themselves.
        /// </summary>
        System.Collections.ArrayList battleGetEnemyAirGroupIDs(Player player);
        System.Collections.ArrayList battleGetDamageInitiators(AiActor victim);
        System.Collections.ArrayList battleGetDamageVictims();
        double battleComputePlayerScore(Player player, AiActor victim);

        // answers to player requests -------------
        void chat(IPlayer from, string msg);
        /// <summary>
        /// The DifficultyOK checks pair with requests that are answered through IPlayer. The same
        /// byte idRequest appears on both sides, in selectActorsRequest and SelectActors, and in
        /// createBirthPlacesRequest, CreateBirthPlaces, createGroupRequest and CreateGroup.
        /// </summary>
        bool selectArmyDifficultyOK(IPlayer player);
        void selectArmiesRequest(IPlayer player);
        void selectArmyRequest(IPlayer player, int army);

        bool selectActorDifficultyOK(IPlayer player, world.AiActor actor);
        void selectActorsRequest(IPlayer player, byte idRequest);
        bool createDifficultyOK(IPlayer player);
        void createBirthPlacesRequest(IPlayer player, byte idRequest);
        void createGroupRequest(IPlayer player, byte idRequest, world.AiBirthPlace place, int aircraftIndx, world.Regiment regiment, string formation, int squadron, int[] flight, int callSign, int fuel, string weapons);
        void placeEnterRequest(IPlayer player, AiActor actor, int indxPlace);
        void placeLeaveRequest(IPlayer player, int indxPlace);
    }

    public interface IGameServer : IGame, IGamePlay
    {
        /// <summary>
        /// Narrows the host to GameServerIterface, alongside the inherited gameInterface property.
        /// </summary>
        GameServerIterface game { get; }
        String addInName { get; set; }
        bool dedicated { get; }

        /// <summary>
        /// Takes the same password parameter as GameServerIterface.InitNet.
        /// </summary>
        bool init(String password);
        void connectNew(int channel, String address, int port);
        void connectAnswer(int channel, String message);

        bool isUploadFile(IPlayer toPlayer, String filePath);

        /// <summary>
        /// This is the incoming direction of GameServerIterface.ClientAddInMsg: one carries bytes
        /// from a player, the other carries bytes to a player.
        /// </summary>
        void clientAddInMsg(IPlayer fromPlayer, byte[] msg);
    }

    public interface IGameSingle : IGame, IGamePlay
    {
        GameSingleIterface game { get; }
    }

    public interface IPlayer : Player 
    {
        IPlayerStat GetBattleStat();

        /// <summary>
        /// These are the replies to the IGame request methods, and each carries the result the mode
        /// computed.
        /// </summary>
        void SelectArmies(int[] armies);
        void SelectActors(byte idRequest, System.Collections.ArrayList actors);
        void CreateBirthPlaces(byte idRequest, AiBirthPlace[] places);
        void CreateGroup(byte idRequest, bool result);

        System.Collections.ArrayList AircraftPropBelt(string aircraft);
        System.Collections.ArrayList AircraftPropDetonator(string aircraft);
    }

    public interface IPlayerStat
    {
        /// <summary>
        /// Apart from this property, inc is the only member here that is not read-only, so totals
        /// change by adding another stat's values.
        /// </summary>
        IPlayer player { get; set; }

        int singleBattles { get; }
        int netBattles { get; }

        int planeChanges { get; }
        int planesWrittenOff { get; }
        int takeoffs { get; }
        int landings { get; }
        int ditches { get; }
        int bails { get; }
        int deaths { get; }

        float tsingle { get; }
        float tmulti { get; }
        float tgunner { get; }
        float tnight { get; }
        float tins { get; }
        float tccountry { get; }

        double kills { get; }
        double fkills { get; }
        double[] gkills { get; }
        double[] fgkills { get; }

        Dictionary<String, float> tTotalTypes { get; }
        Dictionary<String, double> killsTypes { get; }

        int bulletsFire { get; }
        int bulletsHit { get; }
        int bulletsHitAir { get; }

        int rocketsFire { get; }
        int rocketsHit { get; }
        int bombsFire { get; }
        double bombsWeight { get; }
        int bombsHit { get; }
        int torpedosFire { get; }
        int torpedosHit { get; }

        void inc(IPlayerStat other);
    }
    public delegate void MissionPreloaded();
}
