// Stand-in of the engine's world objects that scripts are handed: actors, air groups and aircraft,
// persons and players, airports, ground groups, AI chiefs (ship groups) and their units, bridges
// and actions. They hold plain public state the host sets; what they send out goes to Game.Send.
using System;
using System.Collections.Generic;
using cytevan.GP;
using cytevan.game;
using cytevan.game.world;

namespace engine
{
	public class Actor : MarshalByRefObject, AiActor
	{
		public readonly Game Game;
		public string FullName;
		public int ArmyNo;
		public Point3d Position;
		public bool Alive = true, Valid = true, TaskComplete = true;
		public AiGroup OwnerGroup;

		/// <summary>Registers the actor with the game under its full name ("mission:short").</summary>
		public Actor(Game game, string name, int army, Point3d pos)
		{
			Game = game;
			FullName = name;
			ArmyNo = army;
			Position = pos;
			game.Actors.Add(this);
		}

		public override object InitializeLifetimeService() { return null; }
		public override string ToString() { return FullName; }

		public object Tag { get; set; }
		public bool IsValid() { return Valid; }
		public bool IsAlive() { return Alive; }
		public bool IsTaskComplete() { return TaskComplete; }
		public int Army() { return ArmyNo; }
		public string Name() { return FullName; }
		public AiGroup Group() { return OwnerGroup; }
		public virtual Point3d Pos() { return Position; }
	}

	public class Group : Actor, AiGroup
	{
		public List<AiActor> Items = new List<AiActor>();
		public AiWayPoint[] Way = new AiWayPoint[0];
		public int CurrentWayPoint;

		public Group(Game game, string name, int army, Point3d pos) : base(game, name, army, pos) { }

		public bool Idle { get; set; }
		public AiActor[] GetItems() { return Items.ToArray(); }
		public AiWayPoint[] GetWay() { return Way; }
		public int GetCurrentWayPoint() { return CurrentWayPoint; }

		/// <summary>The group takes the new way from its start and is busy until the host marks it done.</summary>
		public void SetWay(AiWayPoint[] way)
		{
			Way = way;
			CurrentWayPoint = 0;
			TaskComplete = false;
			Idle = false;
			string s = "SetWay " + FullName + ":";
			foreach (AiWayPoint w in way)
				s += string.Format(System.Globalization.CultureInfo.InvariantCulture, " ({0:0.#} {1:0.#} {2:0.#})", w.P.x, w.P.y, w.P.z);
			Game.Send(s);
		}
	}

	public class AirGroup : Group, AiAirGroup
	{
		public int Id;
		public Vector3d Velocity;
		public AircraftType Type;
		public AiAirGroupTask Task = AiAirGroupTask.FLY_WAYPOINT;
		public AiAirGroup TaskArg, Mother, Client, Leader;
		public AiActor Goal;
		public List<AiAirGroup> Candidates = new List<AiAirGroup>(), Enemies = new List<AiAirGroup>(),
			Attached = new List<AiAirGroup>(), Daughters = new List<AiAirGroup>();

		public AirGroup(Game game, int id, int army, string name, Point3d pos, Vector3d v, int count, AircraftType type)
			: base(game, name, army, pos)
		{
			Id = id;
			Velocity = v;
			NOfAirc = InitNOfAirc = count;
			Type = type;
		}

		/// <summary>n aircraft of the group are lost.</summary>
		public void Lose(int n)
		{
			NOfAirc -= n;
			DiedAircrafts += n;
		}

		public int NOfAirc { get; set; }
		public int DiedAircrafts { get; set; }
		public int InitNOfAirc { get; set; }
		public int ID() { return Id; }
		public int getArmy() { return ArmyNo; }
		public AiAirGroup motherGroup() { return Mother; }
		public AiAirGroup clientGroup() { return Client; }
		public AiAirGroup leaderGroup() { return Leader; }
		public AiAirGroup[] candidates() { return Candidates.ToArray(); }
		public AiAirGroup[] enemies() { return Enemies.ToArray(); }
		public AiAirGroup[] attachedGroups() { return Attached.ToArray(); }
		public AiAirGroup[] daughterGroups() { return Daughters.ToArray(); }
		public Vector3d Vwld() { return Velocity; }
		public bool isAircraftType(AircraftType t) { return (Type & t) != 0; }
		public int aircraftEnginesNum() { return 1; }
		public bool hasBombs() { return false; }
		public bool hasRockets() { return false; }
		public bool hasCourseCannon() { return false; }
		public bool hasCourseWeapon() { return false; }
		public bool hasCourseTracers() { return false; }
		public bool hasPayload() { return false; }
		public bool hasBombsInInternalBays() { return false; }
		public bool hasTorpedos() { return false; }

		/// <summary>Each DangerType slot is 1 when the group's aircraft type has that role; VAL when any has.</summary>
		public void calcDangerType(double[] dt)
		{
			dt[(int)DangerType.BOMB] = isAircraftType(AircraftType.Bomber | AircraftType.DiveBomber | AircraftType.TorpedoBomber) ? 1 : 0;
			dt[(int)DangerType.STORM] = isAircraftType(AircraftType.Sturmovik | AircraftType.JaBo) ? 1 : 0;
			dt[(int)DangerType.FIGHT] = isAircraftType(AircraftType.Fighter | AircraftType.BNZFighter | AircraftType.TNBFighter | AircraftType.HeavyFighter) ? 1 : 0;
			dt[(int)DangerType.RECON] = isAircraftType(AircraftType.Scout) ? 1 : 0;
			dt[(int)DangerType.VAL] = Math.Min(1, dt[1] + dt[2] + dt[3] + dt[4]);
		}

		public AiAirGroupTask getTask() { return Task; }

		public void setTask(AiAirGroupTask task, AiAirGroup taskArg)
		{
			Task = task;
			TaskArg = taskArg;
		}

		public void changeGoalTarget(AiActor taskArg)
		{
			Goal = taskArg;
			Game.Send("changeGoalTarget " + FullName + " -> " + taskArg);
		}

		void Say(string what, EnemyAirInterf e)
		{
			Game.Send(string.Format(System.Globalization.CultureInfo.InvariantCulture,
				"Radio {0}: {1} group {2} army {3} at {4:0} {5:0} {6:0}, {7} aircraft, ident {8}",
				FullName, what, e.ID_, e.army_, e.P_.x, e.P_.y, e.P_.z, e.nOfAirc_, e.ident_));
		}

		public void SayNewEnemyGroup(EnemyAirInterf EE) { Say("new enemy", EE); }
		public void SayEnemyGroupChangedCourse(EnemyAirInterf EE) { Say("course changed", EE); }
		public void SayEnemyGroupChangedHeight(EnemyAirInterf EE) { Say("height changed", EE); }
		public void SayEnemyGroupChangedIdent(EnemyAirInterf EE) { Say("identified", EE); }
	}

	/// <summary>A vehicle with seats: each place has a crew function, maybe a person and maybe a player.</summary>
	public class Cart : Actor, AiCart
	{
		public string TypeName;
		public CrewFunction[] Functions;
		public AiPerson[] Persons;
		public cytevan.game.Player[] Players;
		public int CarterPlace;

		public Cart(Game game, string name, int army, Point3d pos, string typeName, CrewFunction[] places)
			: base(game, name, army, pos)
		{
			TypeName = typeName;
			Functions = places;
			Persons = new AiPerson[places.Length];
			Players = new cytevan.game.Player[places.Length];
		}

		public int Carter() { return CarterPlace; }
		public int Places() { return Functions.Length; }
		public CrewFunction CrewFunctionPlace(int place) { return Functions[place]; }
		public bool ExistCabin(int place) { return place >= 0 && place < Functions.Length; }
		public AiPerson Person(int place) { return Persons[place]; }
		public cytevan.game.Player Player(int place) { return Players[place]; }
		public void Destroy() { Alive = false; }
		public string InternalTypeName() { return TypeName; }
	}

	public class Aircraft : Cart, AiAircraft
	{
		public bool Airborne = true;
		public int FuelPercent = 100;

		/// <summary>An aircraft of an air group, counted among its items; its places have the given crew functions.</summary>
		public Aircraft(Game game, AirGroup group, string name, string typedName, params CrewFunction[] places)
			: base(game, name, group.ArmyNo, group.Position, typedName, places)
		{
			OwnerGroup = group;
			group.Items.Add(this);
		}

		public override Point3d Pos() { return OwnerGroup != null ? OwnerGroup.Pos() : Position; }
		public bool IsKilled() { return !Alive; }
		public Regiment Regiment() { return null; }
		public string HullNumber() { return ""; }
		public string CallSign() { return ""; }
		public int CallSignNumber() { return 0; }
		public string TypedName() { return TypeName; }
		public string VariantName() { return TypeName; }
		public AircraftType Type() { return ((AirGroup)OwnerGroup).Type; }
		public bool IsAirborne() { return Airborne; }
		public AiAirGroup AirGroup() { return OwnerGroup as AiAirGroup; }
		public void RearmPlane(bool gunsOnly) { }
		public void RefuelPlane(int percentage) { FuelPercent = percentage; }
		public int GetMinimumFuelInPercent() { return 0; }
		public double GetFuelCapacity() { return 0; }
		public double GetCurrentFuelQuantity() { return 0; }
		public int GetCurrentFuelQuantityInPercent() { return FuelPercent; }
		public void hitLimb(part.LimbNames limb, double value) { }
		public void cutLimb(part.LimbNames limb) { }
		public void hitNamed(part.NamedDamageTypes type) { }
		public double getParameter(part.ParameterTypes type, int subtype) { return 0; }
		public void SayToGroup(AiAirGroup group, string msg) { Game.Send("Radio " + FullName + " to " + group + ": " + msg); }
	}

	public class Person : Actor, AiPerson
	{
		public AiCart InCart;
		public int PlaceIndex;
		public float HealthValue = 1;

		/// <summary>A person seated in place of cart.</summary>
		public Person(Game game, Cart cart, int place, string name) : base(game, name, cart.ArmyNo, cart.Position)
		{
			InCart = cart;
			PlaceIndex = place;
			cart.Persons[place] = this;
		}

		public string Id { get; set; }
		public float Health { get { return HealthValue; } }
		public AiCart Cart() { return InCart; }
		public int Place() { return PlaceIndex; }
		public cytevan.game.Player Player() { return InCart == null ? LeftPlayer : InCart.Player(PlaceIndex); }

		/// <summary>The person leaves its cart and keeps the player who sat in its place.</summary>
		public void LeaveCart()
		{
			LeftPlayer = Player();
			InCart = null;
		}

		cytevan.game.Player LeftPlayer;
		public void SayNiceKill() { Game.Send("SayNiceKill " + FullName); }
	}

	public class NetPlayer : MarshalByRefObject, cytevan.game.Player
	{
		public string PlayerName;
		public int ArmyNo;
		public AiActor PlaceActor;
		public int Primary = -1;

		public NetPlayer(string name, int army)
		{
			PlayerName = name;
			ArmyNo = army;
		}

		public override object InitializeLifetimeService() { return null; }
		public override string ToString() { return PlayerName; }

		public string Name() { return PlayerName; }
		public bool IsConnected() { return true; }
		public int Channel() { return 0; }
		public string ConnectAddress() { return ""; }
		public int ConnectPort() { return 0; }
		public int Army() { return ArmyNo; }
		public AiActor Place() { return PlaceActor; }
		public int PlacePrimary() { return Primary; }
		public int PlaceSecondary() { return -1; }
		public AiPerson PersonPrimary() { Cart c = PlaceActor as Cart; return c == null || Primary < 0 ? null : c.Person(Primary); }
		public AiPerson PersonSecondary() { return null; }
		public bool AutopilotPrimary() { return false; }
		public bool AutopilotSecondary() { return false; }
		public bool IsExpelArmy(int army) { return false; }
		public bool IsExpelUnit(AiActor unit) { return false; }
		public void SelectArmy(int army) { ArmyNo = army; }

		/// <summary>The player takes place indxPlace of actor (a cart's seat).</summary>
		public void PlaceEnter(AiActor actor, int indxPlace)
		{
			PlaceActor = actor;
			Primary = indxPlace;
			Cart c = actor as Cart;
			if (c != null)
				c.Players[indxPlace] = this;
		}

		public void PlaceLeave(int indxPlace)
		{
			Cart c = PlaceActor as Cart;
			if (c != null && c.Players[indxPlace] == this)
				c.Players[indxPlace] = null;
			PlaceActor = null;
			Primary = -1;
		}

		public int Ping() { return 0; }
		public string LanguageName() { return "en"; }
	}

	public class Airport : Actor, AiAirport
	{
		public double Field, Coverage;

		public Airport(Game game, string name, int army, Point3d pos, double fieldR) : base(game, name, army, pos)
		{
			Field = fieldR;
			Coverage = fieldR;
		}

		public int Type() { return AiAirportType.GROUND; }
		public double FieldR() { return Field; }
		public double CoverageR() { return Coverage; }
		public int StripCount() { return 0; }
		public int StripState(int indxStrip) { return AiAirportStripState.EMPTY; }
		public double StripWidth(int indxStrip) { return 0; }
		public double StripLength(int indxStrip) { return 0; }
		public double StripDirection(int indxStrip) { return 0; }
		public int ParkCountAll() { return 0; }
		public int ParkCountFree() { return 0; }
		public AiActor[] QueueTakeoff() { return new AiActor[0]; }
		public AiActor[] QueueLanding() { return new AiActor[0]; }
	}

	public class GroundGroup : Group, AiGroundGroup
	{
		public string Id;
		public AiGroundGroupType Kind;

		/// <summary>id is the group's kind of units, e.g. "LightTruck" or "FreightWagon".</summary>
		public GroundGroup(Game game, string name, string id, int army, Point3d pos, AiGroundGroupType kind)
			: base(game, name, army, pos)
		{
			Id = id;
			Kind = kind;
		}

		public void GetPos(out Point3d pos) { pos = Pos(); }
		public AiGroundGroupType GroupType() { return Kind; }
		public string ID() { return Id; }
	}

	/// <summary>An AI chief: a ground or ship group with a field radius; its items may be groups.</summary>
	public class Chief : GroundGroup, AiAIChief
	{
		public double Field;

		public Chief(Game game, string name, string id, int army, Point3d pos, AiGroundGroupType kind, double fieldR)
			: base(game, name, id, army, pos, kind)
		{
			Field = fieldR;
		}

		public double FieldR() { return Field; }
	}

	public class GroundActor : Cart, AiGroundActor
	{
		public AiGroundActorType Kind;
		public int FuelValue = 100;
		public double HealthValue = 1;

		/// <summary>A unit of a ground group (or alone when group is null), with the given seats.</summary>
		public GroundActor(Game game, Group group, string name, int army, Point3d pos, AiGroundActorType kind, params CrewFunction[] places)
			: base(game, name, army, pos, kind.ToString(), places)
		{
			Kind = kind;
			OwnerGroup = group;
			if (group != null)
				group.Items.Add(this);
		}

		public AiGroundActorType Type() { return Kind; }
		public int Fuel() { return FuelValue; }
		public double Health() { return HealthValue; }
	}

	public class Bridge : Actor, AiBridge
	{
		public Bridge(Game game, string name, Point3d pos) : base(game, name, 0, pos) { }

		public void LifeChanged(bool bLive)
		{
			Alive = bLive;
			Game.Send("Bridge " + FullName + (bLive ? " repaired" : " destroyed"));
		}
	}

	public class Stationary : MarshalByRefObject, GroundStationary
	{
		/// <summary>A static object of the map (gun, radar, house...), listed by gpGroundStationarys.</summary>
		public Stationary(Game game, string name, string title, string country, Point3d pos, AiGroundActorType type)
		{
			Name = name;
			Title = title;
			this.country = country;
			this.pos = pos;
			Type = type;
			IsAlive = true;
			game.Stationaries.Add(this);
		}

		public override object InitializeLifetimeService() { return null; }
		public string Title { get; private set; }
		public string Name { get; private set; }
		public string country { get; private set; }
		public string Category { get { return Type.ToString(); } }
		public Point3d pos { get; private set; }
		public AiGroundActorType Type { get; private set; }
		public bool IsAlive { get; private set; }
		public void Destroy() { IsAlive = false; }
	}

	public class GameAction : MarshalByRefObject, AiAction
	{
		readonly Game game;

		/// <summary>An action of a mission, found by gpGetAction under its full name.</summary>
		public GameAction(Game game, string name)
		{
			this.game = game;
			Name = name;
			game.Actions.Add(name, this);
		}

		public override object InitializeLifetimeService() { return null; }
		public string Name { get; private set; }
		public int CounterOperations { get; private set; }

		public void Do()
		{
			CounterOperations++;
			game.Send("Action " + Name);
		}
	}
}
