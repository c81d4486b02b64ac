/*
 * Receives raw game events through OnEventGame, turns their loose object and int arguments into
 * typed calls, and passes each one to every registered mission in registration order. Events tied
 * to an actor, trigger or aircraft carry a mission number parsed from the actor's name, and only
 * missions whose IsMissionListener accepts that number receive them. Missions join through
 * creatingMissionScript. Init must run first, so that GamePlay and Time are set before ticks,
 * OnActorDead, OnTrigger or Timeout use them. Delayed callbacks live in a time-sorted linked list,
 * and each game tick drains it up to the current time.
 */
using System;
using System.IO;
using System.Runtime.Remoting.Lifetime;
using System.Collections.Generic;
using part;

namespace cytevan.game
{
  public class ABattle : MarshalByRefObject, IBattle
  {
    /// <summary>
    /// Set by Init. OnTrigger uses it to look up actions when no mission is registered.
    /// </summary>
    public IGamePlay GamePlay { get; private set; }

    /// <summary>
    /// Game clock taken from GamePlay in Init. OnActorDead, TimeoutProcess and Timeout read it, so
    /// each of them needs Init to have run first.
    /// </summary>
    public cytevan.game.world.ITime Time { get; private set; }

    /// <summary>
    /// Every handler loops over this list in insertion order. creatingMissionScript is where
    /// entries are appended.
    /// </summary>
    protected List<AMission> missions = new List<AMission>();

    /// <summary>
    /// Returns the mission registered first, or null while the list is empty.
    /// </summary>
    public AMission GetBaseMission()
    {
        if(missions.Count > 0)
        {
            return missions[0];
        }
        return null;
    }

    /// <summary>
    /// Node of the singly linked timeout list. time is the absolute clock value when doTimeout is
    /// due, which Timeout computes as the current time plus the delay.
    /// </summary>
    protected class TimeoutItem
    {
      public TimeoutItem next;
      public double time;
      public DoTimeout doTimeout;

      public TimeoutItem(double time, DoTimeout doTimeout)
      {
        next = null;
        this.time = time;
        this.doTimeout = doTimeout;
      }
    }
    /// <summary>
    /// Head of the pending timeouts, kept in ascending time order so that only the head needs
    /// checking. Null means nothing is pending.
    /// </summary>
    protected TimeoutItem timeoutList = null;

    #region Game Event Handlers
    /// <summary>
    /// Missions see the tick before timeouts run, so callbacks that are due fire after every
    /// mission's tick handler.
    /// </summary>
    public virtual void OnTickGame()
    {
      foreach (AMission m in missions)
        m.OnTickGame();
      TimeoutProcess();
    }

    /// <summary>
    /// Runs no timeouts, unlike OnTickGame.
    /// </summary>
    public virtual void OnTickReal()
    {
      foreach (AMission m in missions)
        m.OnTickReal();
    }

    public virtual void OnBattleInit()
    {
      foreach (AMission m in missions)
        m.OnBattleInit();
    }

    public virtual void OnBattleStarted()
    {
      foreach (AMission m in missions)
        m.OnBattleStarted();
    }

    public virtual void OnBattleStoped()
    {
      foreach (AMission m in missions)
        m.OnBattleStoped();
    }

    public virtual void OnMissionLoaded(int missionNumber)
    {
      foreach (AMission m in missions)
        m.OnMissionLoaded(missionNumber);
    }

    public virtual void OnPlayerConnected(Player player)
    {
      foreach (AMission m in missions)
        m.OnPlayerConnected(player);
    }

    public virtual void OnPlayerDisconnected(Player player, string diagnostic)
    {
      foreach (AMission m in missions)
        m.OnPlayerDisconnected(player, diagnostic);
    }

    public virtual void OnPlayerArmy(Player player, int army)
    {
      foreach (AMission m in missions)
        m.OnPlayerArmy(player, army);
    }

    /// <summary>
    /// Only missions whose IsMissionListener accepts missionNumber receive this event. The same
    /// filter is applied in the other actor, trigger and aircraft handlers below.
    /// </summary>
    public virtual void OnActorCreated(int missionNumber, string shortName, world.AiActor actor)
    {
      foreach (AMission m in missions)
        if (m.IsMissionListener(missionNumber))
        m.OnActorCreated(missionNumber, shortName, actor);
    }

    public virtual void OnActorDestroyed(int missionNumber, string shortName, world.AiActor actor)
    {
      foreach (AMission m in missions)
        if (m.IsMissionListener(missionNumber))
        m.OnActorDestroyed(missionNumber, shortName, actor);
    }

    public virtual void OnActorDamaged(int missionNumber, string shortName, world.AiActor actor, world.AiDamageInitiator initiator, part.NamedDamageTypes damageType)
    {
      foreach (AMission m in missions)
        if (m.IsMissionListener(missionNumber))
        m.OnActorDamaged(missionNumber, shortName, actor, initiator, damageType);
    }

    public virtual void OnActorDead(int missionNumber, string shortName, world.AiActor actor, world.AiDamageInitiator initiator)
    {
      // The engine reports a single initiator, so it is wrapped as one DamagerScore with full
      // weight 1.0, stamped with the current game time, to match the list form that missions
      // receive.
      List<world.DamagerScore> damages = new List<world.DamagerScore>(1);
      damages.Add(new world.DamagerScore(initiator, 1.0, Time.current()));
      foreach (AMission m in missions)
        if (m.IsMissionListener(missionNumber))
        m.OnActorDead(missionNumber, shortName, actor, damages);
    }

    public virtual void OnActorTaskCompleted(int missionNumber, string shortName, world.AiActor actor)
    {
      foreach (AMission m in missions)
        if (m.IsMissionListener(missionNumber))
            m.OnActorTaskCompleted(missionNumber, shortName, actor);
    }

    /// <summary>
    /// With missions registered, triggers go only to listening missions. With none registered, the
    /// trigger's own action runs when the trigger turns active.
    /// </summary>
    public virtual void OnTrigger(int missionNumber, string shortName, bool active)
    {
        if(missions.Count > 0) {
          foreach (AMission m in missions)
            if (m.IsMissionListener(missionNumber))
              m.OnTrigger(missionNumber, shortName, active);
        }
        else {
            if (active) {
              // The action is looked up by full name: for example, mission 2 and short name "t1"
              // give "2:t1". A deactivation or a missing action does nothing.
              world.AiAction action = GamePlay.gpGetAction(ActorName.Full(missionNumber, shortName));
              if (action != null)
                action.Do();
            }
        }
    }


    public virtual void OnAircraftDamaged(int missionNumber, string shortName, world.AiAircraft aircraft, world.AiDamageInitiator initiator, part.NamedDamageTypes damageType)
    {
      foreach (AMission m in missions)
        if (m.IsMissionListener(missionNumber))
        m.OnAircraftDamaged(missionNumber, shortName, aircraft, initiator, damageType);
    }

    public virtual void OnAircraftLimbDamaged(int missionNumber, string shortName, world.AiAircraft aircraft, world.AiLimbDamage limbDamage)
    {
      foreach (AMission m in missions)
        if (m.IsMissionListener(missionNumber))
        m.OnAircraftLimbDamaged(missionNumber, shortName, aircraft, limbDamage);
    }

    public virtual void OnAircraftCutLimb(int missionNumber, string shortName, world.AiAircraft aircraft, world.AiDamageInitiator initiator, part.LimbNames limbName)
    {
      foreach (AMission m in missions)
        if (m.IsMissionListener(missionNumber))
        m.OnAircraftCutLimb(missionNumber, shortName, aircraft, initiator, limbName);
    }

    public virtual void OnAircraftTookOff(int missionNumber, string shortName, world.AiAircraft aircraft)
    {
      foreach (AMission m in missions)
        if (m.IsMissionListener(missionNumber))
        m.OnAircraftTookOff(missionNumber, shortName, aircraft);
    }

    public virtual void OnAircraftLanded(int missionNumber, string shortName, world.AiAircraft aircraft)
    {
      foreach (AMission m in missions)
        if (m.IsMissionListener(missionNumber))
      m.OnAircraftLanded(missionNumber, shortName, aircraft);
    }

    public virtual void OnAircraftCrashLanded(int missionNumber, string shortName, world.AiAircraft aircraft)
    {
      foreach (AMission m in missions)
        if (m.IsMissionListener(missionNumber))
        m.OnAircraftCrashLanded(missionNumber, shortName, aircraft);
    }

    public virtual void OnAircraftKilled(int missionNumber, string shortName, world.AiAircraft aircraft)
    {
      foreach (AMission m in missions)
        if (m.IsMissionListener(missionNumber))
        m.OnAircraftKilled(missionNumber, shortName, aircraft);
    }

    public virtual void OnPersonMoved(world.AiPerson person, world.AiActor fromCart, int fromPlaceIndex)
    {
      foreach (AMission m in missions)
        m.OnPersonMoved(person, fromCart, fromPlaceIndex);
    }

    public virtual void OnPersonHealth(world.AiPerson person, world.AiDamageInitiator initiator, float deltaHealth)
    {
      foreach (AMission m in missions)
        m.OnPersonHealth(person, initiator, deltaHealth);
    }

    public virtual void OnPersonParachuteLanded(world.AiPerson person)
    {
      foreach (AMission m in missions)
        m.OnPersonParachuteLanded(person);
    }

    public virtual void OnPersonParachuteFailed(world.AiPerson person)
    {
      foreach (AMission m in missions)
        m.OnPersonParachuteFailed(person);
    }
    public virtual void OnPlaceEnter(Player player, world.AiActor actor, int placeIndex)
    {
      foreach (AMission m in missions)
        m.OnPlaceEnter(player, actor, placeIndex);
    }

    public virtual void OnPlaceLeave(Player player, world.AiActor actor, int placeIndex)
    {
      foreach (AMission m in missions)
        m.OnPlaceLeave(player, actor, placeIndex);
    }
    public virtual void OnCarter(world.AiActor actor, int placeIndex)
    {
      foreach (AMission m in missions)
        m.OnCarter(actor, placeIndex);
    }

    public virtual void OnAutopilotOn(world.AiActor actor, int placeIndex)
    {
      foreach (AMission m in missions)
        m.OnAutopilotOn(actor, placeIndex);
    }

    public virtual void OnAutopilotOff(world.AiActor actor, int placeIndex)
    {
      foreach (AMission m in missions)
        m.OnAutopilotOff(actor, placeIndex);
    }

    public virtual void OnAiAirNewEnemy(world.AiAirEnemyElement element, int army)
    {
      foreach (AMission m in missions)
        m.OnAiAirNewEnemy(element, army);
    }

    public virtual void OnOrderMissionMenuSelected(Player player, int ID, int menuItemIndex)
    {
      foreach (AMission m in missions)
        m.OnOrderMissionMenuSelected(player, ID, menuItemIndex);
    }

    public virtual void doSingleBattleSuccess(bool success)
    {
        foreach (AMission m in missions)
            m.OnSingleBattleSuccess(success);
    }

    public virtual void OnBuildingKilled(string title, cytevan.GP.Point3d pos, world.AiDamageInitiator initiator, int eventArgInt)
    {
      foreach (AMission m in missions)
          m.OnBuildingKilled(title, pos, initiator, eventArgInt);
    }

    /// <summary>
    /// The mission number is parsed from the stationary's name, but the event still reaches every
    /// mission, without the IsMissionListener filter.
    /// </summary>
    public virtual void OnStationaryKilled(int missionNumber, world.GroundStationary stationary, world.AiDamageInitiator initiator, int eventArgInt)
    {
      foreach (AMission m in missions)
          m.OnStationaryKilled(missionNumber, stationary, initiator, eventArgInt);
    }

    /// <summary>
    /// Missions get the explosion's title, mass and position as separate values, not the explosion
    /// object itself.
    /// </summary>
    public virtual void OnBombExplosion(world.GroundBombExplosion bombExplosion, world.AiDamageInitiator initiator, int eventArgInt)
    {
      foreach (AMission m in missions)
          m.OnBombExplosion(bombExplosion.Title, bombExplosion.Mass, bombExplosion.pos, initiator, eventArgInt);
    }

    public virtual void OnUserCreateUserLabel(world.GPUserLabel ul)
    {
      foreach (AMission m in missions)
        m.OnUserCreateUserLabel(ul);
    }

    public virtual void OnUserDeleteUserLabel(world.GPUserLabel ul)
    {
      foreach (AMission m in missions)
        m.OnUserDeleteUserLabel(ul);
    }

    /// <summary>
    /// Dispatcher for engine events. eventArg0 and eventArg1 are cast with as, so where the result
    /// is passed straight on, an argument of another type arrives as null. eventArgInt carries the
    /// mission number, enum code, index or flag that each case needs. Event ids that have no case
    /// are ignored.
    /// </summary>
    public virtual void OnEventGame(GameEventId eventId, object eventArg0, object eventArg1, int eventArgInt)
    {
      // ActorName.Parce fills these in the cases that route by mission. They are declared once
      // because all switch sections share one scope.
      int missionNumber;
      string shortName;
      switch (eventId)
      {
        case GameEventId.BattleInit:
          OnBattleInit();
          break;

        case GameEventId.BattleStarted:
          OnBattleStarted();
          break;

        case GameEventId.BattleStoped:
          OnBattleStoped();
          break;

        case GameEventId.MissionLoaded:
          OnMissionLoaded(eventArgInt);
          break;

        case GameEventId.PlayerConnected:
          OnPlayerConnected(eventArg0 as Player);
          break;

        case GameEventId.PlayerDisconnected:
          OnPlayerDisconnected(eventArg0 as Player, eventArg1 as string);
          break;
        case GameEventId.PlayerArmy:
          OnPlayerArmy(eventArg0 as Player, eventArgInt);
          break;

        case GameEventId.ActorCreated:
          // Actor names have the form "mission:short". For example, "1:tank" yields missionNumber
          // 1 and shortName "tank", and a name without a colon yields mission 0.
          ActorName.Parce((eventArg0 as world.AiActor).Name(), out missionNumber, out shortName);
          OnActorCreated(missionNumber, shortName, eventArg0 as world.AiActor);
          break;

        case GameEventId.ActorDestroyed:
          ActorName.Parce((eventArg0 as world.AiActor).Name(), out missionNumber, out shortName);
          OnActorDestroyed(missionNumber, shortName, eventArg0 as world.AiActor);
          break;

        case GameEventId.ActorDamaged:
          ActorName.Parce((eventArg0 as world.AiActor).Name(), out missionNumber, out shortName);
          // eventArgInt holds the damage type code, cast to the enum.
          OnActorDamaged(missionNumber, shortName, eventArg0 as world.AiActor, eventArg1 as world.AiDamageInitiator, (part.NamedDamageTypes)eventArgInt);
          break;

        case GameEventId.ActorDead:
          ActorName.Parce((eventArg0 as world.AiActor).Name(), out missionNumber, out shortName);
          OnActorDead(missionNumber, shortName, eventArg0 as world.AiActor, eventArg1 as world.AiDamageInitiator);
          break;

        case GameEventId.ActorTaskCompleted:
          ActorName.Parce((eventArg0 as world.AiActor).Name(), out missionNumber, out shortName);
          OnActorTaskCompleted(missionNumber, shortName, eventArg0 as world.AiActor);
          break;

        case GameEventId.Trigger:
          // For triggers, eventArg0 is already the name string, and a nonzero eventArgInt means
          // the trigger became active.
          ActorName.Parce(eventArg0 as string, out missionNumber, out shortName);
          OnTrigger(missionNumber, shortName, eventArgInt != 0);
          break;

        case GameEventId.AircraftDamaged:
          ActorName.Parce((eventArg0 as world.AiActor).Name(), out missionNumber, out shortName);
          // The name is read through the AiActor view, and the same object is then passed on as an
          // AiAircraft.
          OnAircraftDamaged(missionNumber, shortName, eventArg0 as world.AiAircraft, eventArg1 as world.AiDamageInitiator, (part.NamedDamageTypes)eventArgInt);
          break;

        case GameEventId.AircraftLimbDamaged:
          ActorName.Parce((eventArg0 as world.AiActor).Name(), out missionNumber, out shortName);
          OnAircraftLimbDamaged(missionNumber, shortName, eventArg0 as world.AiAircraft, eventArg1 as world.AiLimbDamage);
          break;

        case GameEventId.AircraftCutLimb:
          ActorName.Parce((eventArg0 as world.AiActor).Name(), out missionNumber, out shortName);
          OnAircraftCutLimb(missionNumber, shortName, eventArg0 as world.AiAircraft, eventArg1 as world.AiDamageInitiator, (part.LimbNames)eventArgInt);
          break;

        case GameEventId.AircraftTookOff:
          ActorName.Parce((eventArg0 as world.AiActor).Name(), out missionNumber, out shortName);
          OnAircraftTookOff(missionNumber, shortName, eventArg0 as world.AiAircraft);
          break;

        case GameEventId.AircraftLanded:
          ActorName.Parce((eventArg0 as world.AiActor).Name(), out missionNumber, out shortName);
          OnAircraftLanded(missionNumber, shortName, eventArg0 as world.AiAircraft);
          break;

        case GameEventId.AircraftCrashLanded:
          ActorName.Parce((eventArg0 as world.AiActor).Name(), out missionNumber, out shortName);
          OnAircraftCrashLanded(missionNumber, shortName, eventArg0 as world.AiAircraft);
          break;

        case GameEventId.AircraftKilled:
          ActorName.Parce((eventArg0 as world.AiActor).Name(), out missionNumber, out shortName);
          OnAircraftKilled(missionNumber, shortName, eventArg0 as world.AiAircraft);
          break;


        case GameEventId.PersonMoved:
          OnPersonMoved(eventArg0 as world.AiPerson, eventArg1 as world.AiActor, eventArgInt);
          break;

        case GameEventId.PersonHealth:
          // The health change arrives as an integer scaled by 255. For example, 51 becomes 0.2f.
          OnPersonHealth(eventArg0 as world.AiPerson, eventArg1 as world.AiDamageInitiator, eventArgInt / 255.0f);
          break;

        case GameEventId.PersonParachuteLanded:
          OnPersonParachuteLanded(eventArg0 as world.AiPerson);
          break;

        case GameEventId.PersonParachuteFailed:
          OnPersonParachuteFailed(eventArg0 as world.AiPerson);
          break;


        case GameEventId.PlaceEnter:
          OnPlaceEnter(eventArg0 as Player, eventArg1 as world.AiActor, eventArgInt);
          break;

        case GameEventId.PlaceLeave:
          OnPlaceLeave(eventArg0 as Player, eventArg1 as world.AiActor, eventArgInt);
          break;

        case GameEventId.Carter:
          OnCarter(eventArg0 as world.AiActor, eventArgInt);
          break;

        case GameEventId.AutopilotOn:
          OnAutopilotOn(eventArg0 as world.AiActor, eventArgInt);
          break;

        case GameEventId.AutopilotOff:
          OnAutopilotOff(eventArg0 as world.AiActor, eventArgInt);
          break;

        case GameEventId.AiAirNewEnemy:
          OnAiAirNewEnemy(eventArg0 as world.AiAirEnemyElement, eventArgInt);
          break;

        case GameEventId.OrderMissionMenuSelected:
          // The menu ID arrives boxed in eventArg1 and is unboxed with a direct cast rather than
          // with as.
          OnOrderMissionMenuSelected(eventArg0 as Player, (int)eventArg1, eventArgInt);
          break;

        case GameEventId.BuildingKilled:
          // This case and the ones below check the type first and drop the event when eventArg0 is
          // not the expected kind.
          world.GroundBuilding building = eventArg0 as world.GroundBuilding;
          if (building != null)
            OnBuildingKilled(building.Title, building.pos, eventArg1 as world.AiDamageInitiator, eventArgInt);
          break;

        case GameEventId.StationaryKilled:
          world.GroundStationary stationary = eventArg0 as world.GroundStationary;
          if (stationary != null)
          {
            // Only the parsed mission number is passed on, together with the stationary object.
            ActorName.Parce(stationary.Name, out missionNumber, out shortName);
            OnStationaryKilled(missionNumber, stationary, eventArg1 as world.AiDamageInitiator, eventArgInt);
          }
          break;

        case GameEventId.BombExplosion:
          world.GroundBombExplosion bombExplosion = eventArg0 as world.GroundBombExplosion;
          if (bombExplosion != null)
            OnBombExplosion(bombExplosion, eventArg1 as world.AiDamageInitiator, eventArgInt);
          break;

        case GameEventId.UserCreateUserLabel:
          world.GPUserLabel createdLabel = eventArg0 as world.GPUserLabel;
          if (createdLabel != null)
            OnUserCreateUserLabel(createdLabel);
          break;

        case GameEventId.UserLabelDelete:
          world.GPUserLabel deletedLabel = eventArg0 as world.GPUserLabel;
          if (deletedLabel != null)
            OnUserDeleteUserLabel(deletedLabel);
          break;
      }
    }

    #endregion

    #region API Handlers

    /// <summary>
    /// Default answers for subclasses to override: list results are null and the score is 0.
    /// </summary>
    public virtual System.Collections.ArrayList GetEnemyAirGroupIDs(Player player)
    {
        return null;
    }

    public virtual System.Collections.ArrayList GetDamageInitiators(world.AiActor victim)
    {
        return null;
    }

    public virtual System.Collections.ArrayList GetDamageVictims()
    {
        return null;
    }

    public virtual double ComputePlayerScore(Player player, world.AiActor victim)
    {
        return 0;
    }

    #endregion

    /// <summary>
    /// The base battle returns null, meaning neither success nor failure.
    /// </summary>
    public virtual bool? checkBattleGoal()
    {
        return null;
    }

    #region Time

    /// <summary>
    /// Runs due callbacks starting from the head. Because the list is sorted, the first item later
    /// than now ends the pass. Each item is unlinked before its callback runs, so a callback may
    /// call Timeout itself, and a new item due at or before the time read at the start runs in the
    /// same pass. An exception from a callback is swallowed, so later items still run.
    /// </summary>
    protected virtual void TimeoutProcess()
    {
      if (timeoutList == null)
        return;
      // Read once, so every item in this pass is compared with the same instant.
      double time = Time.current();
      while (timeoutList != null)
      {
        if (timeoutList.time > time)
          return;
        TimeoutItem item = timeoutList;
        timeoutList = item.next;
        try
        {
          item.doTimeout();
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// Inserts into the sorted list after every item with an equal or earlier time, so items with
    /// equal due times fire in registration order. For example, with items due at 5 and 10 and a
    /// new one at 10, the walk stops with prev at the old 10 and next null, and the new item is
    /// linked last.
    /// </summary>
    public virtual void Timeout(double sec, DoTimeout doTimeout)
    {
      TimeoutItem item = new TimeoutItem(Time.current() + sec, doTimeout);
      TimeoutItem prev = null;
      TimeoutItem next = timeoutList;
      while (next != null && item.time >= next.time)
      {
        prev = next;
        next = next.next;
      }
      // prev is null when the list is empty or the new item is earlier than the head. In that case
      // the new item becomes the head.
      if (prev != null)
      {
        item.next = prev.next;
        prev.next = item;
      }
      else
      {
        timeoutList = item;
        item.next = next;
      }
    }

    #endregion

    /// <summary>
    /// Registers a mission. Init binds it to this battle first, then its path fields are filled,
    /// and it joins the dispatch list last, so it receives events only after setup is done.
    /// </summary>
    public virtual void creatingMissionScript(AMission mission, int missionNumber, string sScriptFileName)
    {
      mission.Init(this, missionNumber);
      mission.sPathMyself = sScriptFileName;
      mission.PathMyself = sScriptFileName;
      // Mission 0 sets the static base path shared by all missions. The path is the user's
      // documents folder, two fixed folder names, then the script's directory, ending in a
      // separator.
      if (missionNumber == 0)
      {
          AMission.BaseMissionPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) +
              Path.DirectorySeparatorChar +
              "1C VelsaFen" +
              Path.DirectorySeparatorChar +
              "il-2 sturmovik cliffs of dover" +
              Path.DirectorySeparatorChar +
              Path.GetDirectoryName(sScriptFileName) +
              Path.DirectorySeparatorChar;
      }
      // Replaces the last three characters of the file name with ".mis". For example,
      // "dir/Test.cs" gives "Test.mis".
      mission.MissionFileName = Path.GetFileName(sScriptFileName).Substring(0, Path.GetFileName(sScriptFileName).Length - 3) + ".mis";
      mission.ScriptFileName = Path.GetFileName(sScriptFileName);
      missions.Add(mission);
    }

    /// <summary>
    /// Hook called at the end of Init, once GamePlay and Time are set. Empty here.
    /// </summary>
    public virtual void Inited()
    {
    }

    /// <summary>
    /// Must run before events arrive, because OnTrigger, OnActorDead and the timeout methods read
    /// GamePlay or Time.
    /// </summary>
    public virtual void Init(IGamePlay gamePlay)
    {
      GamePlay = gamePlay;
      Time = gamePlay.gpTime();
      Inited();
    }

    /// <summary>
    /// A null lease makes the remoting runtime keep this object alive without expiry. The method is
    /// sealed, so subclasses cannot change that.
    /// </summary>
    public sealed override object InitializeLifetimeService()
    {
      return null;
    }
  }
}
