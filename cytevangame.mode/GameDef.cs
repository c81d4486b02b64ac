/*
 * Forms the base of a game mode that links the host game interface to the rest of the mode. Host
 * calls for begin, end, ticks, game events and chat are raised as C# events, and ticks and game
 * events then go on to the battle object when one is loaded. Player requests to pick an army, an
 * actor or a place, or to create a flight group, first pass difficulty checks and then act on the
 * player. Group creation writes a section file and finishes in a mission preload callback. The gp
 * methods wrap the interface behind gpIsValidAccess, and every member works through the one
 * interface stored at construction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using cytevan.game.play;
using cytevan.game.world;
using cytevan.GP;

namespace cytevan.game
{
	public abstract class GameDef : MarshalByRefObject, IGame, IGamePlay
	{
		public delegate void BeginGame();
		public delegate void EndGame();
		public delegate void TickGame();
		public delegate void TickReal();
		public delegate void UIMainOnShow();
		public delegate void UIMainOnHide();
		public delegate void EventGame(GameEventId eventId, object eventArg0, object eventArg1, int eventArgInt);
		public delegate void Chat(IPlayer from, string msg);
		/// <summary>
		/// Begin and end events use the TickGame delegate type, so their handlers take no
		/// arguments, like the tick handlers.
		/// </summary>
		public event GameDef.TickGame EventBeginGame;
		public event GameDef.TickGame EventEndGame;
		public event GameDef.TickGame EventTickGame;
		public event GameDef.TickReal EventTickReal;
		public event GameDef.UIMainOnShow EventUIMainOnShow;
		public event GameDef.UIMainOnHide EventUIMainOnHide;
		public event GameDef.EventGame EventEventGame;
		public event GameDef.Chat EventChat;

		public GameIterface gameInterface
		{
			get
			{
				return this._gameInterface;
			}
		}

		public virtual PageInterface getStartPage()
		{
			return null;
		}

		public virtual void beginGame()
		{
			if (this.EventBeginGame != null)
			{
				this.EventBeginGame();
			}
		}

		public virtual void endGame()
		{
			if (this.EventEndGame != null)
			{
				this.EventEndGame();
			}
		}

		/// <summary>
		/// Raises the tick event first, then forwards to the battle object if one is loaded, so
		/// subscribers see each tick before the battle does.
		/// </summary>
		public virtual void tickGame()
		{
			if (this.EventTickGame != null)
			{
				this.EventTickGame();
			}
			if (this.gameInterface.Battle() != null)
			{
				this.gameInterface.Battle().OnTickGame();
			}
		}

		/// <summary>
		/// Same order as tickGame, for the real-time tick: event first, then the battle object.
		/// </summary>
		public virtual void tickReal()
		{
			if (this.EventTickReal != null)
			{
				this.EventTickReal();
			}
			if (this.gameInterface.Battle() != null)
			{
				this.gameInterface.Battle().OnTickReal();
			}
		}

		public virtual void uiMainOnShow()
		{
			if (this.EventUIMainOnShow != null)
			{
				this.EventUIMainOnShow();
			}
		}

		public virtual void uiMainOnHide()
		{
			if (this.EventUIMainOnHide != null)
			{
				this.EventUIMainOnHide();
			}
		}

		/// <summary>
		/// The base accepts every console line and does nothing with it; returning true is its only
		/// effect.
		/// </summary>
		public virtual bool consoleInput(string line)
		{
			return true;
		}

		public string BattleScriptFileName
		{
			get;
			set;
		}

		/// <summary>
		/// Only null triggers the fallback to "Strategy.dll"; any other value set on
		/// BattleScriptFileName is returned as is.
		/// </summary>
		public virtual string battleScriptFileName()
		{
			if (BattleScriptFileName != null)
				return BattleScriptFileName;
			return "Strategy.dll";
		}

		/// <summary>
		/// Event listeners run before the battle object gets the same four arguments.
		/// </summary>
		public virtual void eventGame(GameEventId eventId, object eventArg0, object eventArg1, int eventArgInt)
		{
			if (this.EventEventGame != null)
			{
				this.EventEventGame(eventId, eventArg0, eventArg1, eventArgInt);
			}
			if (this.gameInterface.Battle() != null)
			{
				this.gameInterface.Battle().OnEventGame(eventId, eventArg0, eventArg1, eventArgInt);
			}
		}

		/// <summary>
		/// Each battle query returns null when no battle is loaded, so callers must handle a null
		/// list.
		/// </summary>
		public virtual ArrayList battleGetEnemyAirGroupIDs(Player player)
		{
			return (this.gameInterface.Battle() != null) ? this.gameInterface.Battle().GetEnemyAirGroupIDs(player) : null;
		}

		public virtual ArrayList battleGetDamageInitiators(AiActor victim)
		{
			return (this.gameInterface.Battle() != null) ? this.gameInterface.Battle().GetDamageInitiators(victim) : null;
		}

		public virtual ArrayList battleGetDamageVictims()
		{
			return (this.gameInterface.Battle() != null) ? this.gameInterface.Battle().GetDamageVictims() : null;
		}

		public virtual double battleComputePlayerScore(Player player, AiActor victim)
		{
			// With no battle loaded the score is 0.0 rather than null.
			return (this.gameInterface.Battle() != null) ? this.gameInterface.Battle().ComputePlayerScore(player, victim) : 0.0;
		}

		public virtual void chat(IPlayer from, string msg)
		{
			if (this.EventChat != null)
			{
				this.EventChat(from, msg);
			}
		}

		/// <summary>
		/// Refuses any army choice when NoSelectArmy is set. A player already in an army (nonzero)
		/// may not switch while NoReplacementArmy is set, and a player already seated somewhere may
		/// not while NoReplacement is set.
		/// </summary>
		public virtual bool selectArmyDifficultyOK(IPlayer player)
		{
			DifficultySetting difficultySetting = this.gameInterface.DifficultyGet();
			return !difficultySetting.NoSelectArmy && ((player.Army() == 0 || !difficultySetting.NoReplacementArmy) && (player.Place() == null || !difficultySetting.NoReplacement));
		}

		/// <summary>
		/// Sends the player every world army not expelled for them. The result has no unused slots,
		/// and it may be empty.
		/// </summary>
		public virtual void selectArmiesRequest(IPlayer player)
		{
			if (!this.selectArmyDifficultyOK(player))
			{
				return;
			}
			// Filtering writes the kept armies to the front of kept; e.g. armies {1,2,3} with 2
			// expelled gives kept {1,3,0} and keptCount 2.
			int[] armies = this.gameInterface.World().Armies();
			int[] kept = new int[armies.Length];
			int keptCount = 0;
			for (int i = 0; i < armies.Length; i++)
			{
				if (!player.IsExpelArmy(armies[i]))
				{
					kept[keptCount++] = armies[i];
				}
			}
			// A trimmed copy is made only when something was dropped, {1,3} in the example;
			// otherwise the world's own array is passed on.
			if (keptCount != armies.Length)
			{
				armies = new int[keptCount];
				for (int j = 0; j < armies.Length; j++)
				{
					armies[j] = kept[j];
				}
			}
			player.SelectArmies(armies);
		}

		/// <summary>
		/// Does nothing for an army that isn't in the world list or that the player is expelled
		/// from; the loop returns at the first match.
		/// </summary>
		public virtual void selectArmyRequest(IPlayer player, int army)
		{
			if (!this.selectArmyDifficultyOK(player))
			{
				return;
			}
			int[] armies = this.gameInterface.World().Armies();
			for (int i = 0; i < armies.Length; i++)
			{
				if (armies[i] == army)
				{
					if (!player.IsExpelArmy(armies[i]))
					{
						player.SelectArmy(army);
					}
					return;
				}
			}
		}

		/// <summary>
		/// Army 0 means the player has no side yet, so every actor choice is refused. An actor from
		/// another army needs NoReplacementArmy off and that army not expelled. The actor itself
		/// must not be expelled, NoSelect must be off, and a seated player needs NoReplacement off.
		/// Passing null skips the three actor clauses.
		/// </summary>
		public virtual bool selectActorDifficultyOK(IPlayer player, AiActor actor)
		{
			if (player.Army() == 0)
			{
				return false;
			}
			DifficultySetting difficultySetting = this.gameInterface.DifficultyGet();
			return (actor == null || actor.Army() == player.Army() || !difficultySetting.NoReplacementArmy) && (actor == null || actor.Army() == player.Army() || !player.IsExpelArmy(actor.Army())) && (actor == null || !player.IsExpelUnit(actor)) && !difficultySetting.NoSelect && (player.Place() == null || !difficultySetting.NoReplacement);
		}

		public virtual void selectActorsRequest(IPlayer player, byte idRequest)
		{
			// A null actor asks only the general questions, before any actor is looked at.
			if (!this.selectActorDifficultyOK(player, null))
			{
				return;
			}
			ArrayList actors = new ArrayList();
			// Only the player's own army is searched, air groups before ground groups, so the list
			// holds aircraft first.
			AiAirGroup[] airGroups = this.gameInterface.World().AirGroups(player.Army());
			if (airGroups != null)
			{
				for (int i = 0; i < airGroups.Length; i++)
				{
					AiActor[] airItems = airGroups[i].GetItems();
					for (int j = 0; j < airItems.Length; j++)
					{
						if (!player.IsExpelUnit(airItems[j]))
						{
							AiAircraft aiAircraft = airItems[j] as AiAircraft;
							// An aircraft is offered only if at least one of its places has a
							// cabin; the scan stops at the first one found.
							bool hasCabin = false;
							for (int k = 0; k < aiAircraft.Places(); k++)
							{
								if (aiAircraft.ExistCabin(k))
								{
									hasCabin = true;
									break;
								}
							}
							if (hasCabin)
							{
								actors.Add(aiAircraft);
							}
						}
					}
				}
			}
			AiGroundGroup[] groundGroups = this.gameInterface.World().GroundGroups(player.Army());
			if (groundGroups != null)
			{
				for (int l = 0; l < groundGroups.Length; l++)
				{
					AiActor[] groundItems = groundGroups[l].GetItems();
					for (int m = 0; m < groundItems.Length; m++)
					{
						if (!player.IsExpelUnit(groundItems[m]))
						{
							AiGroundActor aiGroundActor = groundItems[m] as AiGroundActor;
							// Same cabin test as for aircraft, applied to ground actors.
							bool hasCabin = false;
							for (int n = 0; n < aiGroundActor.Places(); n++)
							{
								if (aiGroundActor.ExistCabin(n))
								{
									hasCabin = true;
									break;
								}
							}
							if (hasCabin)
							{
								actors.Add(aiGroundActor);
							}
						}
					}
				}
			}
			// idRequest is passed back with the list, which may be empty.
			player.SelectActors(idRequest, actors);
		}

		/// <summary>
		/// Needs a nonzero army and NoCreate off; a seated player also needs NoReplacement off.
		/// </summary>
		public virtual bool createDifficultyOK(IPlayer player)
		{
			if (player.Army() == 0)
			{
				return false;
			}
			DifficultySetting difficultySetting = this.gameInterface.DifficultyGet();
			return !difficultySetting.NoCreate && (player.Place() == null || !difficultySetting.NoReplacement);
		}

		public virtual void createBirthPlacesRequest(IPlayer player, byte idRequest)
		{
			if (!this.createDifficultyOK(player))
			{
				return;
			}
			// Keeps only the birth places of the player's army, in world order.
			AiBirthPlace[] birthPlaces = this.gameInterface.World().BirthPlaces();
			List<AiBirthPlace> list = new List<AiBirthPlace>();
			for (int i = 0; i < birthPlaces.Length; i++)
			{
				if (birthPlaces[i].Army() == player.Army())
				{
					list.Add(birthPlaces[i]);
				}
			}
			player.CreateBirthPlaces(idRequest, list.ToArray());
		}

		public virtual void createGroupRequest(IPlayer player, byte idRequest, AiBirthPlace place, int aircraftIndx, Regiment regiment, string formation, int squadron, int[] flight, int callSign, int fuel, string weapons)
		{
			// Refusal by difficulty or an out-of-range aircraft index answers
			// CreateGroup(idRequest, false) at once; the load result is reported later from the
			// preload callback.
			if (!this.createDifficultyOK(player))
			{
				player.CreateGroup(idRequest, false);
				return;
			}
			string[] aircraftTypes = place.GetAircraftTypes();
			if (aircraftIndx < 0 || aircraftIndx >= aircraftTypes.Length)
			{
				player.CreateGroup(idRequest, false);
				return;
			}
			// Flights draw from the place's plane limit in index order, and each count is clamped
			// in the caller's own array. E.g. MaxPlanes 6 and flight {4,4,0,2}: flight 0 keeps 4
			// (2 left), flight 1 is cut to 2 (0 left), and flight 3 is cut to 0.
			int planesLeft = place.MaxPlanes();
			int planeCount = 0;
			int flightMask = 0;
			int firstFlight = -1;
			for (int i = 0; i < flight.Length; i++)
			{
				if (flight[i] > 0)
				{
					if (flight[i] > planesLeft)
					{
						flight[i] = planesLeft;
					}
					planesLeft -= flight[i];
					// A flight cut to zero stays out of the mask and cannot become firstFlight; in
					// the example the mask is binary 0011 = 3, firstFlight is 0 and planeCount is
					// 6.
					if (flight[i] > 0)
					{
						if(firstFlight == -1)
						{
							firstFlight = i;
						}
						flightMask |= 1 << i;
					}
					planeCount += flight[i];
				}
			}
			if (planeCount == 0)
			{
				return;
			}
			ISectionFile sf = this.gameInterface.SectionFileCreate();
			// The name base is the request's regiment if given, else the place's regiment, else
			// "r02".
			string groupName = "r02";
			if (place.Regiment() != null)
			{
				groupName = place.Regiment().name();
			}
			if (regiment != null)
			{
				groupName = regiment.name();
			}
			// The mask becomes one character: 3 gives '3', and 12 (flights 2 and 3) gives 'C'.
			char maskChar = '0';
			if (flightMask < 10)
			{
				maskChar = (char)('0' + flightMask);
			}
			else
			{
				maskChar = (char)('A' + (flightMask - 10));
			}

			string regimentName = groupName;
			// E.g. regiment r02, squadron 1 and mask 3 give group "r02.13" and waypoint section
			// "r02.13_Way"; regimentName keeps the bare name for the actor lookup.
			groupName = groupName + "." + squadron.ToString() + maskChar.ToString();
			string wayName = groupName + "_Way";
			sf.add("AirGroups", groupName, "");
			sf.add(groupName, "Class", aircraftTypes[aircraftIndx]);
			sf.add(groupName, "Formation", formation);
			for (int k = 0; k < flight.Length; k++)
			{
				if (flight[k] > 0)
				{
					System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
					// Flight 0 numbers its planes 1..n; other flights put the flight index in
					// front, so flight 2 with two planes writes "21 22 ".
					if (k == 0)
					{
						for (int l = 0; l < flight[k]; l++)
						{
							stringBuilder.AppendFormat("{0} ", l + 1);
						}
					}
					else
					{
						for (int m = 0; m < flight[k]; m++)
						{
							stringBuilder.AppendFormat("{0}{1} ", k, m + 1);
						}
					}
					// The clamped counts from the first loop decide which FlightN keys are
					// written, so a flight cut to zero gets no key.
					sf.add(groupName, "Flight" + k, stringBuilder.ToString());
				}
			}
			sf.add(groupName, "CallSign", callSign.ToString());
			sf.add(groupName, "Fuel", fuel.ToString());
			sf.add(groupName, "Weapons", place.CheckWeapons(aircraftTypes[aircraftIndx], weapons));
			// Belt and Detonator keys repeat once per entry from the player's settings for this
			// aircraft type.
			ArrayList belts = player.AircraftPropBelt(aircraftTypes[aircraftIndx]);
			for (int n = 0; n < belts.Count; n++)
			{
				sf.add(groupName, "Belt", belts[n] as string);
			}
			ArrayList detonators = player.AircraftPropDetonator(aircraftTypes[aircraftIndx]);
			for (int i = 0; i < detonators.Count; i++)
			{
				sf.add(groupName, "Detonator", detonators[i] as string);
			}
			sf.add(groupName, "Parachute", place.IsParachute() ? "1" : "0");
			sf.add(groupName, "SetOnPark", place.IsSetOnPark() ? "1" : "0");
			sf.add(groupName, "Scramble", place.IsScramble() ? "1" : "0");
			Point3d point3d = place.Pos();
			// With Takeoff_N_Landing off, a place at ground level (z under 0.1) is lifted to 500,
			// so the group starts in the air.
			if (!this.gameInterface.DifficultyGet().Takeoff_N_Landing && point3d.z < 0.1)
			{
				point3d.z = 500.0;
			}
			// An airborne start writes three NORMFLY points: the place, 1000 further along y, and
			// back at the place. Every coordinate is formatted with the invariant culture, so the
			// decimal point is '.' under any locale.
			if (point3d.z > 0.0)
			{
				sf.add(wayName, "NORMFLY", point3d.x.ToString(CultureInfo.InvariantCulture) + " " + point3d.y.ToString(CultureInfo.InvariantCulture) + " " + point3d.z.ToString(CultureInfo.InvariantCulture) + " 300.0");
				sf.add(wayName, "NORMFLY", point3d.x.ToString(CultureInfo.InvariantCulture) + " " + (point3d.y + 1000.0).ToString(CultureInfo.InvariantCulture) + " " + point3d.z.ToString(CultureInfo.InvariantCulture) + " 300.0");
				sf.add(wayName, "NORMFLY", point3d.x.ToString(CultureInfo.InvariantCulture) + " " + point3d.y.ToString(CultureInfo.InvariantCulture) + " " + point3d.z.ToString(CultureInfo.InvariantCulture) + " 300.0");
			}
			else
			{
				// A ground start writes TAKEOFF at the place, a NORMFLY point 1000 along y at
				// height 500.0, and LANDING back at the place.
				sf.add(wayName, "TAKEOFF", point3d.x.ToString(CultureInfo.InvariantCulture) + " " + point3d.y.ToString(CultureInfo.InvariantCulture) + " 0.0 0.0");
				sf.add(wayName, "NORMFLY", point3d.x.ToString(CultureInfo.InvariantCulture) + " " + (point3d.y + 1000.0).ToString(CultureInfo.InvariantCulture) + " 500.0 300.0");
				sf.add(wayName, "LANDING", point3d.x.ToString(CultureInfo.InvariantCulture) + " " + point3d.y.ToString(CultureInfo.InvariantCulture) + " 0.0 0.0");
			}

			// The rest runs in the preload callback; the mission number is read before MissionLoad
			// and is used to build the lead actor's name.
			this.gameInterface.MissionPreload(sf, () =>
			{
				int nMission = this.gameInterface.NextMissionNumber();
				try
				{
                    this.gameInterface.MissionLoad(sf);
				}
				catch
				{
					// Any exception from loading is swallowed and reported as a failed create.
					player.CreateGroup(idRequest, false);
					return;
				}
				// The lead aircraft is expected to be named "mission:regiment.squadron" plus
				// firstFlight and 0. For example, "3:r02.100" is squadron 1, flight 0, plane 0.
				string actorName = string.Format("{0}:{1}.{2}{3}0", nMission, regimentName, squadron, firstFlight);
				AiActor aiActor = this.gameInterface.World().ActorByName(actorName);
				if (aiActor != null)
				{
					// Seats the player in place 0 of the lead actor through the same checks as a
					// manual enter, then reports success.
					this.placeEnterRequest(player, aiActor, 0);
					player.CreateGroup(idRequest, true);
					return;
				}
				player.CreateGroup(idRequest, false);
			});
		}

		public virtual void placeEnterRequest(IPlayer player, AiActor actor, int indxPlace)
		{
			// Re-entering the actor the player already occupies is refused only by
			// NoReplacementPlace; entering any other actor must pass selectActorDifficultyOK for
			// that actor.
			if (player.Place() == actor)
			{
				if (this.gameInterface.DifficultyGet().NoReplacementPlace)
				{
					return;
				}
			}
			else if (!this.selectActorDifficultyOK(player, actor))
			{
				return;
			}
			player.PlaceEnter(actor, indxPlace);
		}

		public virtual void placeLeaveRequest(IPlayer player, int indxPlace)
		{
			// Leaving the secondary place while a primary place exists is refused only by
			// NoReplacementPlace; any other leave goes through the general actor check with null.
			if (player.PlaceSecondary() == indxPlace && player.PlacePrimary() >= 0)
			{
				if (this.gameInterface.DifficultyGet().NoReplacementPlace)
				{
					return;
				}
			}
			else if (!this.selectActorDifficultyOK(player, null))
			{
				return;
			}
			player.PlaceLeave(indxPlace);
		}

		/// <summary>
		/// Access is valid only with an interface that is active and has a world. The gp wrappers
		/// that check it return a neutral value otherwise: null, 0, -1, "" or LandTypes.WATER,
		/// depending on the return type.
		/// </summary>
		public virtual bool gpIsValidAccess()
		{
			return this.gameInterface != null && this.gameInterface.IsActive() && this.gameInterface.World() != null;
		}

		public virtual object[] gpInvoke(object[] args)
		{
			return null;
		}

		/// <summary>
		/// These three server and battle queries call the interface without the validity check.
		/// </summary>
		public virtual bool gpIsServerSingle()
		{
			return this.gameInterface.IsServerSingle();
		}

		public virtual bool gpIsServerDedicated()
		{
			return this.gameInterface.IsServerDedicated();
		}

		public virtual bool gpBattleIsRun()
		{
			return this.gameInterface.BattleIsRun();
		}

		public virtual double gpTimeofDay()
		{
			if (!this.gpIsValidAccess())
			{
				return 0.0;
			}
			return this.gameInterface.TimeofDay();
		}

		public virtual ITime gpTime()
		{
			if (!this.gpIsValidAccess())
			{
				return null;
			}
			return this.gameInterface.Time();
		}

		public virtual DifficultySetting gpDifficultyGet()
		{
			if (!this.gpIsValidAccess())
			{
				return null;
			}
			return this.gameInterface.DifficultyGet();
		}

		public virtual ISectionFile gpConfigUserFile()
		{
			if (!this.gpIsValidAccess())
			{
				return null;
			}
			return this.gameInterface.ConfigUserFileRO();
		}

		public virtual Player gpPlayer()
		{
			if (!this.gpIsValidAccess())
			{
				return null;
			}
			return this.gameInterface.Player();
		}

		public virtual Player[] gpRemotePlayers()
		{
			if (!this.gpIsValidAccess())
			{
				return null;
			}
			return this.gameInterface.RemotePlayers();
		}

		public virtual bool gpActorIsValid(AiActor actor)
		{
			return this.gpIsValidAccess() && this.gameInterface.World().ActorIsValid(actor);
		}

		public virtual AiActor gpActorByName(string actorName)
		{
			if (!this.gpIsValidAccess())
			{
				return null;
			}
			return this.gameInterface.World().ActorByName(actorName);
		}

		public virtual int[] gpArmies()
		{
			if (!this.gpIsValidAccess())
			{
				return null;
			}
			return this.gameInterface.World().Armies();
		}

		public virtual string gpArmyName(int army)
		{
			if (!this.gpIsValidAccess())
			{
				return null;
			}
			return this.gameInterface.ArmyName(army);
		}

		public virtual AiBirthPlace[] gpBirthPlaces()
		{
			if (!this.gpIsValidAccess())
			{
				return null;
			}
			return this.gameInterface.World().BirthPlaces();
		}

		public virtual AiAirport[] gpAirports()
		{
			if (!this.gpIsValidAccess())
			{
				return null;
			}
			return this.gameInterface.World().Airports();
		}

		public virtual AiAirGroup[] gpAirGroups(int Army)
		{
			if (!this.gpIsValidAccess())
			{
				return null;
			}
			return this.gameInterface.World().AirGroups(Army);
		}

		public virtual GroundStationary[] gpGroundStationarys()
		{
			if (!this.gpIsValidAccess())
			{
				return null;
			}
			return this.gameInterface.World().GroundStationarys();
		}

		public virtual GroundStationary[] gpGroundStationarys(string Country)
		{
			if (!this.gpIsValidAccess())
			{
				return null;
			}
			return this.gameInterface.World().GroundStationarys(Country);
		}

		public virtual GroundStationary[] gpGroundStationarys(double x, double y, double r)
		{
			if (!this.gpIsValidAccess())
			{
				return null;
			}
			return this.gameInterface.World().GroundStationarys(x, y, r);
		}

		public virtual GroundStationary[] gpGroundStationarys(string Country, double x, double y, double r)
		{
			if (!this.gpIsValidAccess())
			{
				return null;
			}
			return this.gameInterface.World().GroundStationarys(Country, x, y, r);
		}

		public virtual GPUserLabel gpMakeUserLabel(Point2d pos, Player Player, string Text, double Time, int type)
		{
			if (!this.gpIsValidAccess())
			{
				return null;
			}
			return this.gameInterface.World().MakeUserLabel(pos, Player, Text, Time, type);
		}

		public virtual AiAirGroup gpMakeAirGroup(AiAircraft[] items, AiAirWayPoint[] way)
		{
			if (!this.gpIsValidAccess())
			{
				return null;
			}
			return this.gameInterface.World().MakeAirGroup(items, way);
		}

		public virtual AiAirGroup gpAiAirGroup(int ID, int army)
		{
			if (!this.gpIsValidAccess())
			{
				return null;
			}
			return this.gameInterface.World().AiAirGroup(ID, army);
		}

		public virtual AiGroundGroup[] gpGroundGroups(int Army)
		{
			if (!this.gpIsValidAccess())
			{
				return null;
			}
			return this.gameInterface.World().GroundGroups(Army);
		}

		public virtual AiTrigger gpGetTrigger(string name)
		{
			if (!this.gpIsValidAccess())
			{
				return null;
			}
			return this.gameInterface.World().GetTrigger(name);
		}

		public virtual AiAction gpGetAction(string name)
		{
			if (!this.gpIsValidAccess())
			{
				return null;
			}
			return this.gameInterface.World().GetAction(name);
		}

		public virtual bool gpFrontExist()
		{
			return this.gpIsValidAccess() && this.gameInterface.World().FrontExist();
		}

		public virtual int gpFrontArmy(double x, double y)
		{
			if (!this.gpIsValidAccess())
			{
				return 0;
			}
			return this.gameInterface.World().FrontArmy(x, y);
		}

		public virtual double gpFrontDistance(int army, double x, double y)
		{
			if (!this.gpIsValidAccess())
			{
				return -1.0;
			}
			return this.gameInterface.World().FrontDistance(army, x, y);
		}

		public virtual string gpSectorName(double x, double y)
		{
			if (!this.gpIsValidAccess())
			{
				return "";
			}
			return this.gameInterface.World().SectorName(x, y);
		}

		public virtual LandTypes gpLandType(double x, double y)
		{
			if (!this.gpIsValidAccess())
			{
				return LandTypes.WATER;
			}
			return this.gameInterface.World().LandType(x, y);
		}

		public virtual IRecalcPathParams gpFindPath(Point2d a, double ra, Point2d b, double rb, PathType type, int army)
		{
			if (!this.gpIsValidAccess())
			{
				return null;
			}
			return this.gameInterface.World().FindPath(a, ra, b, rb, type, army);
		}

		public int gpNextMissionNumber()
		{
			if (!this.gpIsValidAccess())
			{
				return -1;
			}
			return this.gameInterface.NextMissionNumber();
		}

		public virtual void gpPostMissionLoad(string fileName)
		{
			if (!this.gpIsValidAccess())
			{
				return;
			}
			this.gameInterface.PostMissionLoad(fileName);
		}

		public virtual void gpPostMissionLoad(ISectionFile file)
		{
			if (!this.gpIsValidAccess())
			{
				return;
			}
			this.gameInterface.PostMissionLoad(file);
		}

		public virtual void gpBattleStop()
		{
			if (!this.gpIsValidAccess())
			{
				return;
			}
			this.gameInterface.BattleStop();
		}

		public virtual void gpAviPlay(string args)
		{
		}

		public virtual void gpHUDLogCenter(string msg)
		{
			if (!this.gpIsValidAccess())
			{
				return;
			}
			this.gameInterface.HUDLogCenter(msg);
		}

		public virtual void gpHUDLogCenter(Player[] to, string msg)
		{
			if (!this.gpIsValidAccess())
			{
				return;
			}
			this.gameInterface.HUDLogCenter(to, msg);
		}

		public virtual void gpHUDLogCenter(Player[] to, string msg, object[] parms)
		{
			if (!this.gpIsValidAccess())
			{
				return;
			}
			this.gameInterface.HUDLogCenter(to, msg, parms);
		}

		public virtual void gpHUDLogCenter(Player[] to, string msg, object[] parms, double lifeTime)
		{
			if (!this.gpIsValidAccess())
			{
				return;
			}
			this.gameInterface.HUDLogCenter(to, msg, parms, lifeTime);
		}

		/// <summary>
		/// Both short overloads forward to the Player[] overload with null recipients; this one
		/// also passes null arguments.
		/// </summary>
		public virtual void gpLogServer(string format)
		{
			this.gpLogServer(null, format, null);
		}

		public virtual void gpLogServer(string format, object[] args)
		{
			this.gpLogServer(null, format, args);
		}

		public virtual void gpLogServer(Player[] to, string format, params object[] args)
		{
			if (!this.gpIsValidAccess())
			{
				return;
			}
			this.gameInterface.LogServer(to, format, args);
		}

		public virtual void gpLogServerBegin(Player[] to, string format)
		{
			if (!this.gpIsValidAccess())
			{
				return;
			}
			this.gameInterface.LogServerBegin(to, format);
		}

		public virtual void gpLogServerArg(bool newArg, string format, params object[] parms)
		{
			if (!this.gpIsValidAccess())
			{
				return;
			}
			this.gameInterface.LogServerArg(newArg, format, parms);
		}

		public virtual void gpLogServerEnd()
		{
			if (!this.gpIsValidAccess())
			{
				return;
			}
			this.gameInterface.LogServerEnd();
		}

		public virtual ISectionFile gpCreateSectionFile()
		{
			if (!this.gpIsValidAccess())
			{
				return null;
			}
			return this.gameInterface.SectionFileCreate();
		}

		public virtual ISectionFile gpCreateSectionFile(string line, out string firstWord)
		{
			if (!this.gpIsValidAccess())
			{
				firstWord = null;
				return null;
			}
			return this.gameInterface.SectionFileCreate(line, out firstWord);
		}

		public virtual ISectionFile gpLoadSectionFile(string fileName)
		{
			if (!this.gpIsValidAccess())
			{
				return null;
			}
			return this.gameInterface.SectionFileLoad(fileName);
		}

		public virtual void gpSetOrderMissionMenu(Player player, bool thisSubMenu, int ID, string[] keys, bool[] bSubMenu)
		{
			if (!this.gpIsValidAccess())
			{
				return;
			}
			this.gameInterface.SetOrderMissionMenu(player, thisSubMenu, ID, keys, bSubMenu);
		}

		/// <summary>
		/// Reads and writes the interface directly, with no validity check.
		/// </summary>
		public string gpDictionaryFilePath
		{
			get
			{
				return gameInterface.DictionaryFilePath;
			}
			set
			{
				gameInterface.DictionaryFilePath = value;
			}
		}
		public virtual string gpTranslate(string msg, string language, int debugLevel)
		{
			if (!this.gpIsValidAccess())
			{
				return null;
			}
			return this.gameInterface.Translate(msg, language, debugLevel);
		}

		public virtual void gpDrawUserLabel(GPUserLabel ul)
		{
			if (!this.gpIsValidAccess())
			{
				return;
			}
			this.gameInterface.gpDrawUserLabel(ul);
		}

		public virtual void gpDrawUserLabel(Player[] to, GPUserLabel ul)
		{
			if (!this.gpIsValidAccess())
			{
				return;
			}
			this.gameInterface.gpDrawUserLabel(to, ul);
		}

		public virtual void gpDrawUserLabel(int army, GPUserLabel ul)
		{
			if (!this.gpIsValidAccess())
			{
				return;
			}
			this.gameInterface.gpDrawUserLabel(army, ul);
		}

		public virtual void gpDeleteUserLabel(GPUserLabel ul)
		{
			if (!this.gpIsValidAccess())
			{
				return;
			}
			this.gameInterface.gpDeleteUserLabel(ul);
		}

		public virtual void gpDeleteUserLabel(Player[] to, GPUserLabel ul)
		{
			if (!this.gpIsValidAccess())
			{
				return;
			}
			this.gameInterface.gpDeleteUserLabel(to, ul);
		}

		public virtual void gpDeleteUserLabel(int army, GPUserLabel ul)
		{
			if (!this.gpIsValidAccess())
			{
				return;
			}
			this.gameInterface.gpDeleteUserLabel(army, ul);
		}

		/// <summary>
		/// Returning null gives this remoting object an unlimited lease, so it is not disconnected
		/// while idle.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}

		/// <summary>
		/// The interface given here is the one every member uses; nothing else in the class assigns
		/// it.
		/// </summary>
		public GameDef(GameIterface game)
		{
			this._gameInterface = game;
		}

		private GameIterface _gameInterface;
	}
}
