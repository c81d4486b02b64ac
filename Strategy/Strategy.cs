/*
 * Builds per-army state from game events, records who damaged whom so kill credit can be shared,
 * decides the outcome of a single-player mission and writes the server log messages. OnEventGame
 * creates Army objects when a campaign begins, attaches airfields and ship ports to the matching
 * army as war objects when those actors appear, and releases the armies when a mission ends.
 * OnTickGame updates one army every 64 ticks and polls checkBattleGoal until a result is reached.
 * The damage callbacks feed AddScoreToInitiator, and its DamagerList is then read by
 * ComputePlayerScore, the mission listeners and the LogServer_ death messages. Message wording is
 * chosen among variants by a fixed-seed random source, and messages about new groups are filtered
 * by levels read from the user config file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using cytevan.game;
using part;


namespace cytevan.game.world
{
    /// <summary>
    /// Overrides the ABattle game-event hooks; the constructor publishes the instance through THIS.
    /// </summary>
    public class Strategy : ABattle
    {
        /// <summary>
        /// Two parallel lists in which victim[i] owns the damager scores in damagers[i]. A new
        /// victim is inserted at index 0, so every index found earlier moves up by one, and an
        /// index must be looked up again rather than kept.
        /// </summary>
        public class DamagerList
        {
            public List<AiActor> victim = new List<AiActor>();
            public List<List<DamagerScore>> damagers = new List<List<DamagerScore>>();
        }
        /// <summary>
        /// Picks which message wording to use; the fixed seed 0 means the same sequence of variants
        /// comes out each time the class is initialized.
        /// </summary>
        public static class LogServerRnd
        {
            public static System.Random rnd = new System.Random(0);

            /// <summary>
            /// The result runs from minVal to minVal plus the absolute span, with both ends
            /// included: nextInt(0, 2) calls Next(3) and gives 0, 1 or 2, and nextInt(0, 0) always
            /// gives 0. If maxVal is below minVal, for example (5, 2), the span is 3 and the result
            /// lies in 5..8.
            /// </summary>
            public static int nextInt(int minVal, int maxVal)
            {
                var range = maxVal - minVal;
                if (range < 0) range = -range;
                return minVal + rnd.Next(range + 1);
            }

            /// <summary>
            /// Adds a fraction in [0, 1) of the span to minVal, so the result is at least minVal
            /// and stays below maxVal when maxVal is the larger value.
            /// </summary>
            public static double nextDouble(double minVal, double maxVal)
            {
                return minVal + (maxVal - minVal) * rnd.NextDouble();
            }
        }

        /// <summary>
        /// Assigned in the constructor, so it refers to the most recently constructed Strategy.
        /// </summary>
        public static Strategy THIS { get; private set; }

        /// <summary>
        /// An army is found at its number minus one, so army 1 is at index 0; ActorCreated extends
        /// the list when a higher number appears.
        /// </summary>
        internal List<Army> army = new List<Army>();

        /// <summary>
        /// Becomes true once checkBattleGoal returns a result, so success or failure is announced
        /// only once.
        /// </summary>
        bool missionResult;
        /// <summary>
        /// Round-robin cursor that updateArmies uses to pick the next army to update.
        /// </summary>
        int curArmy;

        /// <summary>
        /// Maps each victim actor to the last AiDamageInitiator with a person that damaged it;
        /// ActorRemoved falls back on it when the removal carries no usable initiator.
        /// </summary>
        Hashtable lastDamagerMap = new Hashtable();
        DamagerList damList = new DamagerList();

        /// <summary>
        /// Holds each player's last army so LogServer_PlayerArmy can tell a first join from a
        /// change of side.
        /// </summary>
        public Dictionary<Player, int> logServer_lastPlayerArmy = new Dictionary<Player, int>();
        /// <summary>
        /// Stays null until the first LogServer_ActorCreated call loads it through readConf.
        /// </summary>
        ISectionFile cfg;
        int logLevelActorCreateAlly;
        int logLevelActorCreateEnemy;
        /// <summary>
        /// Set in readConf: isAlly and isEnemy say whether that audience gets creation messages,
        /// and isAll says that both levels are equal, so a single broadcast can serve everyone.
        /// </summary>
        bool isAlly;
        bool isEnemy;
        bool isAll;
        /// <summary>
        /// Recipient buffers reused by LogServer_ActorCreated and cleared before each refill.
        /// </summary>
        List<Player> toAlly = new List<Player>();
        List<Player> toEnemy = new List<Player>();

        public Strategy()
            : base()
        {
            THIS = this;
        }

        /// <summary>
        /// Handles raw game events after the base class has seen them; eventArg0 is cast to AiActor
        /// once, and the cast is null for events whose first argument is not an actor.
        /// </summary>
        public override void OnEventGame(GameEventId eventId, object eventArg0, object eventArg1, int eventArgInt)
        {
            base.OnEventGame(eventId, eventArg0, eventArg1, eventArgInt);
            AiActor actor = eventArg0 as AiActor;
            switch (eventId)
            {
                case GameEventId.BeginOfCampaign:
                    {
                        StratRnd.Reset();

                        // With a front line the armies take the numbers the game reports; without
                        // one, two armies are made and numbered by their list position, 0 and 1.
                        if (GamePlay.gpFrontExist())
                        {
                            int[] armies = GamePlay.gpArmies();
                            foreach (int i in armies)
                            {
                                Army a = new Army(this);
                                a.army = i;
                                army.Add(a);
                            }
                        }
                        else
                        {
                            Army a = new Army(this);
                            army.Add(a);
                            // IndexOf right after Add gives the new element's position, which is
                            // army.Count - 1.
                            a.army = army.IndexOf(a);

                            a = new Army(this);
                            army.Add(a);
                            a.army = army.IndexOf(a);
                        }

                        break;
                    }

                case GameEventId.BeginOfMission:
                    {
                        // Armies are created only at BeginOfCampaign, so without that event this
                        // case and the later ones do nothing.
                        if (army.Count == 0) break;

                        // The war objects registered so far get their transport routes.
                        foreach (Army a in army)
                            a.createTransports();
                        break;
                    }

                case GameEventId.EndOfMission:
                    {
                        // Clears the damage history so it does not carry over into the next
                        // mission.
                        lastDamagerMap.Clear();

                        if (army.Count == 0) break;

                        // Calls release on each army but keeps the list, so the same Army objects
                        // serve the next mission.
                        for (int i = 0; i < army.Count; i++)
                        {
                            army[i].release();
                        }

                        break;
                    }

                case GameEventId.ActorCreated:
                    {
                        // Skips actors that are not alive and any event that arrives before armies
                        // exist.
                        if (actor == null || !actor.IsAlive() || army.Count == 0) break;

                        int armyIndex = -1;

                        // With a front line, an actor belongs to the army on whose side of the
                        // front it stands, not to the army it reports.
                        if (GamePlay.gpFrontExist())
                            armyIndex = GamePlay.gpFrontArmy(actor.Pos().x, actor.Pos().y) - 1;
                        else
                            armyIndex = actor.Army() - 1;

                        // Army numbers start at 1; army 0, or a side result of -1 after the
                        // subtraction, is placed at index 0.
                        if (armyIndex < 0) armyIndex = 0;

                        // Appends armies until the index exists: with two armies and an actor of
                        // army 4 (index 3), armies numbered 2 and 3 are added.
                        while (armyIndex >= army.Count)
                        {
                            Army a = new Army(this);
                            army.Add(a);
                            a.army = army.IndexOf(a);
                        }

                        Army actorArmy = army[armyIndex];

                        // Each air group is added once to its army's own list; the checks that
                        // follow still run for the same actor.
                        if (eventArg0 is AiAirGroup)
                        {
                            AiAirGroup ag = eventArg0 as AiAirGroup;
                            if (!actorArmy.own.Contains(ag)) actorArmy.own.Add(ag);
                        }

                        // An airport becomes an Airdrome war object at the airport's position, and
                        // the tag links the actor back to it for later events. The break skips the
                        // ship check.
                        if (eventArg0 is AiAirport)
                        {
                            Airdrome aid = new Airdrome(actorArmy);
                            LocalAppDomainTag.setTag(actor, aid);
                            aid.P = new cytevan.GP.Point2d(actor.Pos().x, actor.Pos().y);
                            actorArmy.warObjects.Add(aid);
                            break;
                        }

                        if (eventArg0 is AiAIChief)
                        {
                            AiAIChief ac = eventArg0 as AiAIChief;
                            // Only ship groups become ports; every other ground chief is ignored.
                            if (ac.GroupType() != AiGroundGroupType.Ship) break;

                            AiActor[] items = ac.GetItems();
                            Port p = new Port(actorArmy);
                            LocalAppDomainTag.setTag(actor, p);
                            p.R = ac.FieldR();
                            // food and staff are indexes into resources, and a negative value
                            // means the port has no such resource, so nothing is marked.
                            if (p.food >= 0) p.resources[p.food].donor = true;
                            if (p.staff >= 0) p.resources[p.staff].donor = true;

                            // When the group has items, a Technics resource is appended and its
                            // index is stored in tech. Items that are ground groups are then added
                            // under their ID, and all other items under a null key.
                            if (items != null)
                            {
                                Technics technics = new Technics(p);
                                p.tech = p.resources.Count;
                                p.resources.Add(technics);

                                foreach (AiActor it in items)
                                {
                                    AiGroundGroup ggrp = it as AiGroundGroup;
                                    if (ggrp != null)
                                        technics.Add(ggrp.ID(), it);
                                    else
                                        technics.Add(null, it);
                                }
                            }

                            p.P = new cytevan.GP.Point2d(actor.Pos().x, actor.Pos().y);
                            actorArmy.warObjects.Add(p);

                        }
                        break;
                    }

                case GameEventId.ActorDestroyed:
                    {
                        if (actor == null || army.Count == 0) break;

                        // The tag set at creation leads back to the war object; its link is
                        // cleared only if it still points to this actor.
                        Resource resource = LocalAppDomainTag.getTag(actor) as Resource;
                        if (resource != null && resource.Tag == actor)
                            resource.Tag = null;

                        break;
                    }

                case GameEventId.ActorDamaged:
                case GameEventId.ActorCrashed:
                case GameEventId.ActorDead:
                    // Records the most recent damager and ignores self-inflicted damage and
                    // initiators without a person; a later hit overwrites an earlier one.
                    AiDamageInitiator initiator = eventArg1 as AiDamageInitiator;
                    if (initiator != null && actor != initiator.Actor && initiator.Person != null)
                        lastDamagerMap[actor] = initiator;
                    break;

                case GameEventId.ActorRemoved:
                    if (actor == null) break;
                    // The removal's own initiator is preferred. If it is missing, self-inflicted
                    // or has no person, the damager recorded earlier is used instead, and the
                    // Hashtable gives null when none was recorded.
                    initiator = eventArg1 as AiDamageInitiator;
                    if (initiator == null || actor == initiator.Actor || initiator.Person == null)
                        initiator = lastDamagerMap[actor] as AiDamageInitiator;
                    if (initiator != null && initiator.Person != null)
                        initiator.Person.SayNiceKill();

                    // Drops the entry so the map does not keep actors that have been removed.
                    if (lastDamagerMap.ContainsKey(actor))
                        lastDamagerMap.Remove(actor);

                    break;

                case GameEventId.ResourceDestroyed:
                    return;

                case GameEventId.ChangeArmy:
                    if (actor == null) break;
                    // When an actor changes sides, its resource goes back to its initial amount
                    // and the link to the actor is cleared.
                    Resource r = LocalAppDomainTag.getTag(actor) as Resource;
                    if (r == null) break;
                    r.curVal = r.initVal;
                    r.Tag = null;
                    break;

                // enemy detected
                case GameEventId.AiAirNewEnemy:
                    // eventArgInt is the 1-based number of the army that spotted the enemy; the
                    // enemy is identified by its air group id together with its own army.
                    AiAirEnemyElement enemyElem = eventArg0 as AiAirEnemyElement;
                    AirGroupID enemyID = new AirGroupID(enemyElem.agID, enemyElem.army);
                    army[eventArgInt - 1].updateEnemy(enemyID, (IDState)enemyElem.state);
                    break;

            }
        }

        /// <summary>
        /// Called on every tick but does work only when the tick counter is a multiple of 64. Any
        /// exception raised inside is caught and dropped, so it does not leave OnTickGame.
        /// </summary>
        public override void OnTickGame()
        {
            base.OnTickGame();
            try
            {
                if (Time.tickCounter() % 64 == 0)
                {
                    // Only one army is updated in each 64-tick step, so with two armies each one
                    // is updated every 128 ticks.
                    this.updateArmies();
                    // Once a result has been announced, the goal is not checked again.
                    if (!missionResult)
                    {
                        bool? ret = this.checkBattleGoal();
                        if (ret == false)
                        {
                            GamePlay.gpHUDLogCenter("Mission failed.");
                            missionResult = true;
                            this.doSingleBattleSuccess(false);
                        }
                        else if (ret == true)
                        {
                            GamePlay.gpHUDLogCenter("Mission succeeded.");
                            missionResult = true;
                            this.doSingleBattleSuccess(true);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns false for failure, true for success and null while undecided. Anything other
        /// than a single-player server, or a player who is not seated in an aircraft, stays
        /// undecided.
        /// </summary>
        public override bool? checkBattleGoal()
        {
            // Single battle result check
            if (!GamePlay.gpIsServerSingle())
                return null;

            if (GamePlay.gpPlayer().Place() is AiAircraft)
            {
                AiAirGroup gr = (AiAirGroup)GamePlay.gpPlayer().Place().Group();
                // Fails when more than half the player's group is lost: with 4 aircraft, 2 losses
                // give 4 > 4 and the mission stays open, while 3 losses give 6 > 4 and it fails.
                if (gr.InitNOfAirc > 0)
                {
                    if (gr.DiedAircrafts > 0 && gr.DiedAircrafts * 2.0 > gr.InitNOfAirc)
                        return false;

                    // Routine waypoints (normal flight, takeoff, landing) are skipped. Only the
                    // first other waypoint decides the result, because the loop breaks right after
                    // checking it.
                    foreach (AiWayPoint w in gr.GetWay())
                    {
                        AiAirWayPoint wp = w as AiAirWayPoint;
                        if (wp.Action == AiAirWayPointType.NORMFLY || wp.Action == AiAirWayPointType.TAKEOFF
                            || wp.Action == AiAirWayPointType.LANDING)
                            continue;

                        // escorted group lost
                        if (wp.Action == AiAirWayPointType.ESCORT && wp.Target is AiAirGroup)
                        {
                            AiAirGroup tgr = (AiAirGroup)wp.Target;
                            // More than a third lost: for 6 escorted aircraft, 2 losses give 6 > 6
                            // and the mission stays open, while 3 losses give 9 > 6 and it fails.
                            if (tgr.DiedAircrafts * 3.0 > tgr.InitNOfAirc)
                                return false;
                        }

                        // player attacks fighters
                        if (wp.Action == AiAirWayPointType.AATTACK_FIGHTERS && wp.Target is AiAirGroup)
                        {
                            AiAirGroup tgr = (AiAirGroup)(wp.Target);
                            // Same one-third test, but here it counts as success because the group
                            // is the player's target.
                            if (tgr.DiedAircrafts * 3.0 > tgr.InitNOfAirc)
                                return true;
                        }

                        // player hunts group
                        if (wp.Action == AiAirWayPointType.HUNTING && wp.Target is AiAirGroup)
                        {
                            AiAirGroup tgr = (AiAirGroup)(wp.Target);
                            if (tgr.DiedAircrafts * 3.0 > tgr.InitNOfAirc)
                                return true;
                        }

                        // player attacks bombers
                        if (wp.Action == AiAirWayPointType.AATTACK_BOMBERS && wp.Target is AiAirGroup
                            && ((AiAirGroup)(wp.Target)).DiedAircrafts > 2)
                            return true;

                        // A ground-attack point is complete once its target actor is no longer
                        // alive.
                        if (wp.Action == AiAirWayPointType.GATTACK_POINT && wp.Target != null && !wp.Target.IsAlive())
                            return true;

                        break;
                    }
                }
            }
            return null;
        }
        
        /// <summary>
        /// Gives the IDs of the enemy air groups the player's army knows about; army 0, or a number
        /// beyond the list, returns null.
        /// </summary>
        public override ArrayList GetEnemyAirGroupIDs(Player player)
        {
            int playerArmy = player.Army();
            if (playerArmy == 0 || playerArmy > army.Count) return null;

            EnemyAirForceList eaf = army[playerArmy - 1].enemy;

            ArrayList idl = new ArrayList(eaf.Count);
            foreach (EnemyAirForce e in eaf)
                idl.Add(e.ID_);

            return idl;
        }

        /// <summary>
        /// Gives the victim's DamagerScore entries, latest damager first, leaving out
        /// self-inflicted ones; a victim never recorded gives an empty list.
        /// </summary>
        public override ArrayList GetDamageInitiators(AiActor victim)
        {
            ArrayList list = new ArrayList();
            int i = damList.victim.IndexOf(victim);
            if (i >= 0)
            {
                foreach (DamagerScore e in damList.damagers[i])
                {
                    if (victim != e.initiator.Actor)
                        list.Add(e);
                }
            }
            return list;
        }

        /// <summary>
        /// Copies the victims in list order, so the victim most recently added comes first.
        /// </summary>
        public override ArrayList GetDamageVictims()
        {
            ArrayList list = new ArrayList(damList.victim.Count);
            foreach (AiActor e in damList.victim)
                list.Add(e);
            return list;
        }

        /// <summary>
        /// The player's share is their own scores divided by the total of all scores that were not
        /// self-inflicted, and a living victim doubles that total. Example: A has 0.2 and B has
        /// 0.3; if the victim is dead, A gets 0.4, and if it is alive, A gets 0.2.
        /// </summary>
        public override double ComputePlayerScore(Player player, AiActor victim)
        {
            double sc = 0.0d;
            int i = damList.victim.IndexOf(victim);
            if (i >= 0)
            {
                List<DamagerScore> ds = damList.damagers[i];
                double scsum = 0.0d;
                foreach (DamagerScore d in ds)
                {
                    if (victim != d.initiator.Actor)
                        scsum += d.score;
                }
                if (victim.IsAlive())
                    scsum *= 2d;
                foreach (DamagerScore d in ds)
                {
                    if (d.initiator.Player == player && victim != d.initiator.Actor)
                        sc += d.score / scsum;
                }
            }
            return sc;
        }

        /// <summary>
        /// Returns the victim's index in DamagerList. A matching entry, found through
        /// DamagerScore's Equals, has the score added and its time refreshed; otherwise a new entry
        /// goes in first. A victim not seen before is inserted at 0 with a one-entry list.
        /// </summary>
        public int AddScoreToInitiator(AiActor actor, AiDamageInitiator initiator, double score)
        {
            DamagerScore dm = new DamagerScore(initiator, score, Time.current());

            int i = damList.victim.IndexOf(actor);
            if (i >= 0)
            {
                List<DamagerScore> ds = damList.damagers[i];
                int j = ds.IndexOf(dm);
                if (j >= 0)
                {
                    ds[j].score += score;
                    ds[j].time = Time.current();
                }
                else
                {
                    ds.Insert(0, dm); // last damager first
                }
            }
            else
            {
                damList.victim.Insert(0, actor);
                List<DamagerScore> ds = new List<DamagerScore>();
                ds.Add(dm);
                damList.damagers.Insert(0, ds);
                i = 0;
            }

            return i;
        }

        public override void OnActorDamaged(int missionNumber, string shortName, AiActor actor, AiDamageInitiator initiator, NamedDamageTypes damageType)
        {
            // Damage types score 0.1 or 0.2 for the initiator, and other types score nothing.
            // Every type is still passed on to the missions listening for this mission number.
            switch (damageType)
            {
                case NamedDamageTypes.Cutted:
                case NamedDamageTypes.CarBlackSmoke:
                case NamedDamageTypes.TrackBroken:
                case NamedDamageTypes.Buoyancy:
                case NamedDamageTypes.ShipSinking:
                    AddScoreToInitiator(actor, initiator, 0.1);
                    break;
                case NamedDamageTypes.Jammed:
                case NamedDamageTypes.GroundFire:
                case NamedDamageTypes.TankSmoke:
                case NamedDamageTypes.HorseBlackSmoke:
                case NamedDamageTypes.ShipSmoke:
                    AddScoreToInitiator(actor, initiator, 0.2);
                    break;
            }

            foreach (AMission m in this.missions)
            {
                if (m.IsMissionListener(missionNumber))
                    m.OnActorDamaged(missionNumber, shortName, actor, initiator, damageType);
            }
        }

        public override void OnPersonHealth(AiPerson person, AiDamageInitiator initiator, float deltaHealth)
        {
            // ABattle has already scaled the health loss by 1/255, so a drop of 51 adds 0.2.
            AddScoreToInitiator(person, initiator, deltaHealth);
            base.OnPersonHealth(person, initiator, deltaHealth);
        }

        /// <summary>
        /// A kill adds 0.5 for the initiator on top of its earlier damage, and then the victim's
        /// whole damager list is passed to the listening missions.
        /// </summary>
        public override void OnActorDead(int missionNumber, string shortName, AiActor actor, AiDamageInitiator initiator)
        {

            if (GamePlay.gpIsServerSingle() && GamePlay.gpPlayer().Place() == actor)
            {
                GamePlay.gpHUDLogCenter("Press Esc to end mission.");
            }

            // Persons give no kill bonus; their death is credited only through damage already
            // recorded, and the log call gets a null initiator.
            if (actor is AiPerson)
                initiator = null;

            int i = -1;
            if (initiator != null)
                i = AddScoreToInitiator(actor, initiator, 0.5d);
            else
                i = damList.victim.IndexOf(actor);

            List<DamagerScore> ds = null;
            if (i >= 0)
                ds = damList.damagers[i];
            else
                ds = new List<DamagerScore>();

            foreach (AMission m in this.missions)
            {
                if (m.IsMissionListener(missionNumber))
                    m.OnActorDead(missionNumber, shortName, actor, ds);
            }
            LogServer_ActorDead(missionNumber, shortName, actor, initiator);
        }

        public override void OnAircraftDamaged(int missionNumber, string shortName, AiAircraft aircraft, AiDamageInitiator initiator, NamedDamageTypes damageType)
        {
            base.OnAircraftDamaged(missionNumber, shortName, aircraft, initiator, damageType);
            // Each aircraft damage event is worth 0.1 for its initiator, and each limb damage
            // below is worth 0.2 for the limb's initiator.
            AddScoreToInitiator(aircraft, initiator, 0.1d);
        }

        public override void OnAircraftLimbDamaged(int missionNumber, string shortName, AiAircraft aircraft, AiLimbDamage limbDamage)
        {
            base.OnAircraftLimbDamaged(missionNumber, shortName, aircraft, limbDamage);
            AddScoreToInitiator(aircraft, limbDamage.Initiator, 0.2d);
        }

        /// <summary>
        /// Wraps the cursor back to 0 when it has run past the end, so with 3 armies successive
        /// calls update 0, 1, 2, 0 and so on.
        /// </summary>
        void updateArmies()
        {
            int numArmies = army.Count;
            if (numArmies == 0) return;

            if (curArmy >= numArmies) curArmy = 0;

            army[curArmy].update();
            curArmy++;
        }

        public override void OnAircraftLanded(int missionNumber, string shortName, AiAircraft aircraft)
        {
            // In single player, the end-of-mission hint for the player's own aircraft is shown
            // later, through Timeout(20, ...).
            if (GamePlay.gpIsServerSingle() && GamePlay.gpPlayer().Place() == aircraft)
            {
                Timeout(20, () => GamePlay.gpHUDLogCenter("Press Esc to end mission."));
            }
            base.OnAircraftLanded(missionNumber, shortName, aircraft);
            LogServer_AircraftLanded(missionNumber, shortName, aircraft);
        }

        public override void OnAircraftCrashLanded(int missionNumber, string shortName, AiAircraft aircraft)
        {
            if (GamePlay.gpIsServerSingle() && GamePlay.gpPlayer().Place() == aircraft)
            {
                Timeout(20, () => GamePlay.gpHUDLogCenter("Press Esc to end mission."));
            }
            base.OnAircraftCrashLanded(missionNumber, shortName, aircraft);
            LogServer_AircraftCrashLanded(missionNumber, shortName, aircraft);
        }

        public override void OnBattleStarted()
        {
            base.OnBattleStarted();
            LogServer_BattleStarted();
        }

        public override void OnBattleStoped()
        {
            base.OnBattleStoped();
            LogServer_BattleStoped();
        }
        public override void OnPlayerArmy(Player player, int army)
        {
            base.OnPlayerArmy(player, army);
            LogServer_PlayerArmy(player, army);
        }

        public override void OnActorCreated(int missionNumber, string shortName, AiActor actor)
        {
            base.OnActorCreated(missionNumber, shortName, actor);
            LogServer_ActorCreated(missionNumber, shortName, actor);
        }

        public override void OnPersonMoved(AiPerson person, AiActor fromCart, int fromPlaceIndex)
        {
            base.OnPersonMoved(person, fromCart, fromPlaceIndex);
            LogServer_PersonMoved(person, fromCart, fromPlaceIndex);
        }

        public override void OnPersonParachuteFailed(AiPerson person)
        {
            base.OnPersonParachuteFailed(person);
            LogServer_PersonParachuteFailed(person);
        }

        public override void OnPersonParachuteLanded(AiPerson person)
        {
            base.OnPersonParachuteLanded(person);
            LogServer_PersonParachuteLanded(person);
        }

        public virtual void LogServer_BattleStarted()
        {
            GamePlay.gpLogServer(null, "Battle begins!", null);
        }

        public virtual void LogServer_BattleStoped()
        {
            GamePlay.gpLogServer(null, "The battle ends.", null);
        }

        /// <summary>
        /// The message is built in three steps: Begin picks the template, the two Arg calls fill
        /// {0} with the player and {1} with the army name, and End sends it to all players.
        /// </summary>
        public virtual void LogServer_PlayerArmy(Player player, int army)
        {
            // A known player gets a change-of-side wording and their stored army is updated; an
            // unknown player gets join wording and is added.
            if (logServer_lastPlayerArmy.ContainsKey(player))
            {
                logServer_lastPlayerArmy[player] = army;
                switch (LogServerRnd.nextInt(0, 2))
                {
                    case 0: GamePlay.gpLogServerBegin(null, "{0} is now with the {1} army."); break;
                    case 1: GamePlay.gpLogServerBegin(null, "{0} has defected as is now {1}."); break;
                    case 2: GamePlay.gpLogServerBegin(null, "{0} may be a turncoat! He has switched to {1}."); break;
                }
            }
            else
            {
                logServer_lastPlayerArmy.Add(player, army);
                switch (LogServerRnd.nextInt(0, 2))
                {
                    case 0: GamePlay.gpLogServerBegin(null, "{0} joins the {1} army."); break;
                    case 1: GamePlay.gpLogServerBegin(null, "{0} enlists in the {1} air force."); break;
                    case 2: GamePlay.gpLogServerBegin(null, "{0} will fly for the {1} forces."); break;
                }
            }
            GamePlay.gpLogServerArg(true, "{0}", player);
            GamePlay.gpLogServerArg(true, GamePlay.gpArmyName(army), null);
            GamePlay.gpLogServerEnd();
        }

        /// <summary>
        /// Reads the two levels from the MsgLevel section, where a missing key gives 0, meaning
        /// off. isAll is also true when both are 0, but LogServer_ActorCreated returns before it
        /// uses isAll in that case.
        /// </summary>
        ISectionFile readConf()
        {
            ISectionFile cfg = GamePlay.gpConfigUserFile();
            logLevelActorCreateAlly = cfg.get("MsgLevel", "ActorCreateAlly", 0);

            logLevelActorCreateEnemy = cfg.get("MsgLevel", "ActorCreateEnemy", 0);

            isAlly = logLevelActorCreateAlly != 0;
            isEnemy = logLevelActorCreateEnemy != 0;
            isAll = logLevelActorCreateAlly == logLevelActorCreateEnemy;
            return cfg;

        }

        /// <summary>
        /// Level 1 gives detailed wording with the sector, level 2 detailed wording, and level 3
        /// simple wording, each in three variants. {0} is the army name, {1} the aircraft count,
        /// {2} the first aircraft and {3} the sector; the simpler templates leave the later
        /// arguments unused.
        /// </summary>
        string getActorCreateStr(int level)
        {
            // The variant is drawn before the level is checked, so the random sequence moves on
            // even when the level matches no template.
            int v = LogServerRnd.nextInt(0, 2);
            switch (level)

            {
                case 1: // detailed messages with sector name
                    switch (v)
                    {
                        case 0: return "New {0} group of {1}x{2} spotted in sector {3}.";
                        case 1: return "A group of {0} {1}x{2} just appeared in sector {3}.";
                        case 2: return "A new group of {1} {0} aircraft identified as {2} was reported in sector {3}.";
                    }
                    break;
                case 2: // detailed messages
                    switch (v)
                    {
                        case 0: return "New {0} group of {1}x{2} spotted.";
                        case 1: return "A group of {0} {1}x{2} just appeared.";
                        case 2: return "A new group of {1} {0} aircraft identified as {2} was reported.";
                    }
                    break;
                case 3: // simple messages
                    switch (v)
                    {
                        case 0: return "New {0} group of {1} spotted.";
                        case 1: return "A group of {0} {1} just appeared.";
                        case 2: return "A new group of {1} {0} aircraft was reported.";
                    }
                    break;
                default:
                    break;
            }
            return "";
        }

        /// <summary>
        /// Announces a new air group with aircraft while the battle runs, at the levels taken from
        /// the config.
        /// </summary>
        public virtual void LogServer_ActorCreated(int missionNumber, string shortName, AiActor actor)
        {
            // The config is read on the first call and kept after that.
            if (cfg == null) cfg = readConf();
            if (!isAlly && !isEnemy)
                return;
            if (!GamePlay.gpBattleIsRun() || !(actor is AiAirGroup))
                return;
            AiAirGroup group = actor as AiAirGroup;
            if (group.NOfAirc == 0)
                return;
            int actorArmy = actor.Army();
            // Recipients are split only when the levels differ. The local player and each remote
            // player with a nonzero army go to the ally list when on the group's army and to the
            // enemy list otherwise, each only if that audience is enabled.
            if (!isAll)
            {
                toAlly.Clear();
                toEnemy.Clear();

                Player player = GamePlay.gpPlayer();
                // A dedicated server has no local player.
                if (isAlly && player != null && player.Army() == actorArmy)
                    toAlly.Add(player);
                if (isEnemy && player != null && player.Army() != actorArmy)
                    toEnemy.Add(player);

                foreach (Player p in GamePlay.gpRemotePlayers())
                {
                    if (p.Army() == 0)
                        continue;
                    if (isAlly && p.Army() == actorArmy)
                        toAlly.Add(p);
                    if (isEnemy && p.Army() != actorArmy)
                        toEnemy.Add(p);
                }
            }
            // With equal levels, one message goes to everyone (null recipients) using the ally
            // level.
            if (isAll)
            { // all
                GamePlay.gpLogServerBegin(null, getActorCreateStr(logLevelActorCreateAlly));
                GamePlay.gpLogServerArg(true, GamePlay.gpArmyName(actorArmy), null);
                GamePlay.gpLogServerArg(true, "{0}", group.NOfAirc);
                // The group's first item stands for its aircraft in the {2} placeholder.
                GamePlay.gpLogServerArg(true, "{0}", group.GetItems()[0]);
                GamePlay.gpLogServerArg(true,
                        "{0}", GamePlay.gpSectorName(actor.Pos().x, actor.Pos().y));
                GamePlay.gpLogServerEnd();
                return;
            }
            // ally and not same as enemy
            if (isAlly && toAlly.Count > 0)
            {
                GamePlay.gpLogServerBegin(toAlly.ToArray(), getActorCreateStr(logLevelActorCreateAlly));
                GamePlay.gpLogServerArg(true, GamePlay.gpArmyName(actorArmy), null);
                GamePlay.gpLogServerArg(true, "{0}", group.NOfAirc);
                GamePlay.gpLogServerArg(true, "{0}", group.GetItems()[0]);
                GamePlay.gpLogServerArg(true,
                        "{0}", GamePlay.gpSectorName(actor.Pos().x, actor.Pos().y));
                GamePlay.gpLogServerEnd();
            }
            // enemy and not same as ally
            if (isEnemy && toEnemy.Count > 0)
            {
                GamePlay.gpLogServerBegin(toEnemy.ToArray(), getActorCreateStr(logLevelActorCreateEnemy));
                GamePlay.gpLogServerArg(true, GamePlay.gpArmyName(actorArmy), null);
                GamePlay.gpLogServerArg(true, "{0}", group.NOfAirc);
                GamePlay.gpLogServerArg(true, "{0}", group.GetItems()[0]);
                GamePlay.gpLogServerArg(true,
                        "{0}", GamePlay.gpSectorName(actor.Pos().x, actor.Pos().y));
                GamePlay.gpLogServerEnd();
            }
        }

        /// <summary>
        /// Sends the death message to the handler for the actor's kind; any other kind of actor is
        /// not logged.
        /// </summary>
        public virtual void LogServer_ActorDead(int missionNumber, string shortName, AiActor actor, AiDamageInitiator initiator)
        {
            if (actor is AiAircraft)
            {
                LogServer_AircraftDead(missionNumber, shortName, (AiAircraft)actor);
            }
            else if (actor is AiPerson)
            {
                LogServer_PersonDead(missionNumber, shortName, (AiPerson)actor);
            }
            else if (actor is AiGroundActor)
            {
                LogServer_GroundDead(missionNumber, shortName, (AiGroundActor)actor);
            }
        }

        /// <summary>
        /// damagerIsEnemy stays null with no damagers and otherwise takes its value from the first
        /// one; while it is false, each later damager sets it again, and once it is true it stays
        /// true. So [friendly, enemy] gives true, and [enemy, friendly] also gives true.
        /// </summary>
        public virtual void LogServer_AircraftDead(int missionNumber, string shortName, AiAircraft aircraft)
        {
            ArrayList cl = GetDamageInitiators(aircraft);
            Dictionary<DamagerScore, object> map = new Dictionary<DamagerScore, object>();
            List<AiDamageInitiator> list = new List<AiDamageInitiator>();
            bool? damagerIsEnemy = null;
            for (int i = 0; i < cl.Count; i++)
            {
                DamagerScore score = cl[i] as DamagerScore;
                // The map keeps each DamagerScore only once, and initiators without an actor are
                // left out.
                if (!map.ContainsKey(score))
                {
                    if (score.initiator.Actor != null)
                    {
                        if (!damagerIsEnemy.HasValue || !damagerIsEnemy.Value)
                        {
                            if (score.initiator.Actor != aircraft)
                                damagerIsEnemy = score.initiator.Actor.Army() != aircraft.Army();
                        }
                        map.Add(score, null);
                        list.Add(score.initiator);
                    }
                }
            }
            // For an airborne aircraft, the wording is crash, friendly fire or kill; on the
            // ground, it is crash or destroyed on the ground. {0} is the victim and {1} the
            // initiators.
            if (aircraft.IsAirborne()) {
            if (!damagerIsEnemy.HasValue)
            {
                switch (LogServerRnd.nextInt(0, 2))
                {
                case 0: GamePlay.gpLogServerBegin(null, "{0} crashed."); break;
                case 1: GamePlay.gpLogServerBegin(null, "{0} is no more."); break;
                case 2: GamePlay.gpLogServerBegin(null, "{0} collided with terrain."); break;
                }
            } else if (!damagerIsEnemy.Value)
            {
                switch (LogServerRnd.nextInt(0, 2))
                {
                case 0: GamePlay.gpLogServerBegin(null, "{1} claimed a friendly kill: {0}."); break;
                case 1: GamePlay.gpLogServerBegin(null, "Friendly fire! {1} destroyed {0}."); break;
                case 2: GamePlay.gpLogServerBegin(null, "{1} destroyed a friendly {0}."); break;
                }
            }
            else if (damagerIsEnemy.Value)
            {
                switch (LogServerRnd.nextInt(0, 4))
                {
                case 0: GamePlay.gpLogServerBegin(null, "{1} shot down {0}."); break;
                case 1: GamePlay.gpLogServerBegin(null, "{1} destroyed {0}."); break;
                case 2: GamePlay.gpLogServerBegin(null, "{1} claimed {0}."); break;
                case 3: GamePlay.gpLogServerBegin(null, "{0} was destroyed by {1}."); break;
                case 4: GamePlay.gpLogServerBegin(null, "{0} was shot down by {1}."); break;
                }
            }
            } else {
            if (!damagerIsEnemy.HasValue)
            {
                // nextInt(0, 0) always gives 0, so the crash wording is always chosen.
                int r = LogServerRnd.nextInt(0, 0);
                if (r == 0)
                    GamePlay.gpLogServerBegin(null, "{0} crashed.");
            }
            else
            {
                switch (LogServerRnd.nextInt(0, 1))
                {
                case 0: GamePlay.gpLogServerBegin(null, "{1} destroyed {0} on the ground."); break;
                case 1: GamePlay.gpLogServerBegin(null, "{0} was blown up by {1} before he could take off."); break;
                }
            }
            }
            // The victim argument uses the player in the aircraft's Carter seat, or AI wording
            // when there is none; initiators are added only when a damager exists, to fill the {1}
            // templates.
            LogServer_VictimArg(true, aircraft, aircraft.Player(aircraft.Carter()));
            if (damagerIsEnemy.HasValue)
                LogServer_InitiatorsArg(list);
            GamePlay.gpLogServerEnd();
        }

        /// <summary>
        /// Writes an aircraft with its type in one of several forms, naming the player when one is
        /// given and marking it as AI otherwise. It serves both victims and aircraft initiators.
        /// </summary>
        public virtual void LogServer_VictimArg(bool first, AiAircraft aircraft, Player player)
        {
            if (player != null)
            {
                switch (LogServerRnd.nextInt(0, 2))
                {
                    case 0: GamePlay.gpLogServerArg(first, "{0}’s {1}({2})", player.Name(), aircraft, aircraft.TypedName()); break;
                    case 1: GamePlay.gpLogServerArg(first, "{1}({2}) flown by {0}", player.Name(), aircraft, aircraft.TypedName()); break;
                    case 2: GamePlay.gpLogServerArg(first, "{0} in a {1}({2})", player.Name(), aircraft, aircraft.TypedName()); break;
                }
            }
            else
            {
                switch (LogServerRnd.nextInt(0, 1))
                {
                    case 0: GamePlay.gpLogServerArg(first, "AI {0}({1})", aircraft, aircraft.TypedName()); break;
                    case 1: GamePlay.gpLogServerArg(first, "AI in a {0}({1})", aircraft, aircraft.TypedName()); break;
                }
            }
        }

        /// <summary>
        /// Adds each initiator as an argument, with first set only for the first one; aircraft use
        /// the VictimArg form and other actors are written as they are.
        /// </summary>
        public virtual void LogServer_InitiatorsArg(List<AiDamageInitiator> list)
        {
            bool first = true;
            foreach (AiDamageInitiator id in list)
            {
                if (id.Actor is AiAircraft)
                    LogServer_VictimArg(first, id.Actor as AiAircraft, id.Player);
                else
                    GamePlay.gpLogServerArg(first, "{0}", id.Actor);
                first = false;
            }
        }

        /// <summary>
        /// Only aircraft with a player produce a landing message; AI landings are not logged.
        /// </summary>
        public virtual void LogServer_AircraftLanded(int missionNumber, string shortName, AiAircraft aircraft)
        {
            Player player = aircraft.Player(aircraft.Carter());
            if (player != null)
            {
                switch (LogServerRnd.nextInt(0, 2))
                {
                    case 0: GamePlay.gpLogServer(null, "{0} landed.", player); break;
                    case 1: GamePlay.gpLogServer(null, "{0} returned to base.", player); break;
                    case 2: GamePlay.gpLogServer(null, "{0} is safe on the ground.", player); break;
                }
            }
        }

        public virtual void LogServer_AircraftCrashLanded(int missionNumber, string shortName, AiAircraft aircraft)
        {
            Player player = aircraft.Player(aircraft.Carter());
            if (player != null)
            {
                GamePlay.gpLogServer(null, "{0} crash landed.", player);
            }
        }

        /// <summary>
        /// Reports a bail-out only when the person is now in no vehicle and has left an aircraft
        /// still in the air; leaving an aircraft on the ground is not reported.
        /// </summary>
        public virtual void LogServer_PersonMoved(AiPerson person, AiActor fromCart, int fromPlaceIndex)
        {
            if (person.Cart() != null)
                return;
            if (!(fromCart is AiAircraft))
                return;
            if (!(fromCart as AiAircraft).IsAirborne())
                return;
            Player player = person.Player();
            AiAircraft aircraft = fromCart as AiAircraft;
            if (player == null)
            {
                // For AI, only leaving the pilot seat is reported, so gunners add no messages; a
                // single-place aircraft gives pilot wording and any other gives crew wording.
                if (aircraft.CrewFunctionPlace(fromPlaceIndex) != CrewFunction.Pilot)
                    return;
                if (aircraft.Places() == 1)
                {
                    switch (LogServerRnd.nextInt(0, 2))
                    {
                        case 0: GamePlay.gpLogServer(null, "{0}({1}) AI Pilot bailed out.", aircraft, aircraft.TypedName()); break;
                        case 1: GamePlay.gpLogServer(null, "{0}({1}) AI Pilot had to jump.", aircraft, aircraft.TypedName()); break;
                        case 2: GamePlay.gpLogServer(null, "{0}({1}) AI Pilot hit the silk.", aircraft, aircraft.TypedName()); break;
                    }
                }
                else
                {
                    switch (LogServerRnd.nextInt(0, 2))
                    {
                        case 0: GamePlay.gpLogServer(null, "{0}({1}) AI Crew bailed out.", aircraft, aircraft.TypedName()); break;
                        case 1: GamePlay.gpLogServer(null, "{0}({1}) AI Crew had to jump.", aircraft, aircraft.TypedName()); break;
                        case 2: GamePlay.gpLogServer(null, "{0}({1}) AI Crew hit the silk.", aircraft, aircraft.TypedName()); break;
                    }
                }
            }
            else
            {
                // A player leaving the pilot seat gets "and crew" wording when the aircraft has
                // more than one place; from any other seat the short wording is used and the
                // type-name argument goes unused.
                if (aircraft.CrewFunctionPlace(fromPlaceIndex) == CrewFunction.Pilot)
                {
                    if (aircraft.Places() == 1)
                    {
                        switch (LogServerRnd.nextInt(0, 2))
                        {
                            case 0: GamePlay.gpLogServer(null, "{0}({2}) {1} bailed out.", aircraft, player, aircraft.TypedName()); break;
                            case 1: GamePlay.gpLogServer(null, "{0}({2}) {1} had to jump.", aircraft, player, aircraft.TypedName()); break;
                            case 2: GamePlay.gpLogServer(null, "{0}({2}) {1} hit the silk.", aircraft, player, aircraft.TypedName()); break;
                        }
                    }
                    else
                    {
                        switch (LogServerRnd.nextInt(0, 2))
                        {
                            case 0: GamePlay.gpLogServer(null, "{0}({2}) {1} and crew bailed out.", aircraft, player, aircraft.TypedName()); break;
                            case 1: GamePlay.gpLogServer(null, "{0}({2}) {1} and crew had to jump.", aircraft, player, aircraft.TypedName()); break;
                            case 2: GamePlay.gpLogServer(null, "{0}({2}) {1} and crew hit the silk.", aircraft, player, aircraft.TypedName()); break;
                        }
                    }

                }
                else
                {
                    switch (LogServerRnd.nextInt(0, 2))
                    {
                        case 0: GamePlay.gpLogServer(null, "{0} {1} bailed out.", aircraft, player, aircraft.TypedName()); break;
                        case 1: GamePlay.gpLogServer(null, "{0} {1} had to jump.", aircraft, player, aircraft.TypedName()); break;
                        case 2: GamePlay.gpLogServer(null, "{0} {1} hit the silk.", aircraft, player, aircraft.TypedName()); break;
                    }
                }
            }
        }

        /// <summary>
        /// Logs deaths only of persons who are aboard an aircraft.
        /// </summary>
        public virtual void LogServer_PersonDead(int missionNumber, string shortName, AiPerson person)
        {
            if (person.Cart() == null)
                return;
            if (!(person.Cart() is AiAircraft))
                return;
            ArrayList cl = GetDamageInitiators(person);
            Dictionary<DamagerScore, object> map = new Dictionary<DamagerScore, object>();
            List<AiDamageInitiator> list = new List<AiDamageInitiator>();
            for (int i = 0; i < cl.Count; i++)
            {
                DamagerScore score = cl[i] as DamagerScore;
                if (!map.ContainsKey(score) && score.initiator.Actor != null)
                {
                    map.Add(score, null);
                    list.Add(score.initiator);
                }
            }
            // It counts as a death with no killer when there are no damagers, or when the only one
            // is the person's own aircraft; then the message names no initiators.
            bool self_death = list.Count == 0 || (list.Count == 1 && person.Cart() == list[0].Actor);
            if (self_death)
            {
                int r = LogServerRnd.nextInt(0, 0);
                if (r == 0)
                    GamePlay.gpLogServerBegin(null, "{0} is dead.");
            }
            else
            {
                switch (LogServerRnd.nextInt(0, 2))
                {
                    case 0: GamePlay.gpLogServerBegin(null, "{1} dispatched {0}."); break;
                    case 1: GamePlay.gpLogServerBegin(null, "{1} killed {0}."); break;
                    case 2: GamePlay.gpLogServerBegin(null, "{0} is no more {1}."); break;
                }
            }
            // The victim is written with the player, aircraft, type and person, or in AI wording
            // when no player is attached.
            if (person.Player() != null)
                GamePlay.gpLogServerArg(true,
                        "{0} {1}({3}) {2}", person.Player(), person.Cart(), person, (person.Cart() as AiAircraft).TypedName());
            else
                GamePlay.gpLogServerArg(true,
                        "AI {1}({2}) {0}", person.Cart(), person, (person.Cart() as AiAircraft).TypedName());
            if (!self_death)
                LogServer_InitiatorsArg(list);
            GamePlay.gpLogServerEnd();
        }

        public virtual void LogServer_PersonParachuteLanded(AiPerson person)
        {
            Player player = person.Player();
            if (player != null)
                GamePlay.gpLogServer(
                        null, "{0} parachute landed.", player);
        }

        public virtual void LogServer_PersonParachuteFailed(AiPerson person)
        {
            Player player = person.Player();
            if (player != null)
                GamePlay.gpLogServer(
                        null, "{0} parachute failed.", player);
        }

        public virtual void LogServer_GroundDead(int missionNumber, string shortName, AiGroundActor actor)
        {
            // Only cars, tanks, AA guns, SPGs, artillery, ships and train wagons are announced.
            // The ship and train tests rely on the enum order between ShipMisc and ShipSubmarine
            // and between EngineWagon and PassengerWagon.
            AiGroundActorType t = actor.Type();
            bool ship = t >= AiGroundActorType.ShipMisc && t <= AiGroundActorType.ShipSubmarine;
            bool train = t >= AiGroundActorType.EngineWagon && t <= AiGroundActorType.PassengerWagon;
            if (t != AiGroundActorType.Car
                    && t != AiGroundActorType.Tank
                    && t != AiGroundActorType.AAGun
                    && t != AiGroundActorType.SPG
                    && t != AiGroundActorType.Artillery
                    && !ship
                    && !train)
                return;
            ArrayList cl = GetDamageInitiators(actor);
            Dictionary<DamagerScore, object> map = new Dictionary<DamagerScore, object>();
            List<AiDamageInitiator> list = new List<AiDamageInitiator>();
            for (int i = 0; i < cl.Count; i++)
            {
                DamagerScore score = cl[i] as DamagerScore;
                if (!map.ContainsKey(score) && score.initiator.Actor != null)
                {
                    map.Add(score, null);
                    list.Add(score.initiator);
                }
            }
            // It counts as destroyed by itself when there are no damagers, or when the only one is
            // the actor itself; that gives the short message with no initiators.
            bool self_kill = list.Count == 0 || (list.Count == 1 && actor == list[0].Actor);
            if (self_kill)
            {
                int r = LogServerRnd.nextInt(0, 0);
                if (r == 0)
                    GamePlay.gpLogServerBegin(null, "{0} was destroyed.");
            }
            else
            {
                switch (LogServerRnd.nextInt(0, 2))
                {
                    case 0: GamePlay.gpLogServerBegin(null, "{1} sank  {0}."); break;
                    case 1: GamePlay.gpLogServerBegin(null, "{0} goes down thanks to  {1}."); break;
                    case 2: GamePlay.gpLogServerBegin(null, "{1} destroyed {0}."); break;
                }
            }
            GamePlay.gpLogServerArg(true, "{0}", actor);
            if (!self_kill)
                LogServer_InitiatorsArg(list);
            GamePlay.gpLogServerEnd();
        }
    }
}
