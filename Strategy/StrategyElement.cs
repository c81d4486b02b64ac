/*
 * Models supply and logistics for strategic war objects. Each WarObject keeps a list of Resource
 * stocks, caches their list positions in int fields, and on update() advances every stock by the
 * time elapsed since the previous call. Stocks drain food or ammo through the owner's dec methods.
 * When a stock is low and the owner's waitTimer has run out, it asks the Army for resupply through
 * resourceRequest. Transport holds a route between two war objects from the game's path finder,
 * tracks the bridges it crosses, and can poll a new search across calls when a bridge is
 * destroyed.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using System.IO;
using GP = cytevan.GP;
using cytevan.GP;
using cytevan.game;
namespace cytevan.game.world
{
	/// <summary>
	/// One stock of a WarObject: initVal is the starting amount, curVal the current amount, and
	/// valForReq the level below which update asks for resupply. donor marks a stock that donorOf
	/// will count as available to give.
	/// </summary>
	class Resource
	{
		internal WarObject wo;
		internal ResourceType type;
		internal string ID;
		internal double initVal;
		internal double curVal;
		internal double valForReq;
		internal double receiveTime;
		internal bool donor;
		/// <summary>
		/// Free slot for caller data; Staff.update clears it each time it sends a request.
		/// </summary>
		internal object Tag
		{
			get{ return tag;}
			set{tag = value;}
		}
		private object tag;
		
		internal Resource(WarObject wo_)
		{
			wo = wo_;
		}

		internal Resource(WarObject wo_, bool d)
		{
			wo = wo_;
			donor = d;
		}
		
		/// <summary>
		/// Also resets curVal to the initial amount, so calling it after consumption refills the
		/// stock.
		/// </summary>
		internal virtual void setInitials(double iv, double vfr)
		{
			initVal = iv; 
			valForReq = vfr;
			curVal = initVal;
		}
		
		/// <summary>
		/// Requests wait until the owner's waitTimer is at or below zero; after that, a low stock
		/// requests again on every tick.
		/// </summary>
		internal virtual void update(double dt)
		{
			if(curVal < valForReq && wo.waitTimer <= 0)
				wo.resourceRequest(this);
		}
	}
	
	class Crew : Resource
	{
		internal Crew(WarObject wo_) : base(wo_) 
		{
			type = ResourceType.CREW;
		}

		/// <summary>
		/// Each tick also eats food in proportion to headcount: decFood gets dt*curVal
		/// person-seconds, so 32 crew over 3600 s eat 32*3600*3/86400 = 4 kg.
		/// </summary>
		internal override void update(double dt)
		{
			base.update(dt);
			wo.decFood(dt*curVal);
		}
	}
	
	class Staff : Resource
	{
		internal Staff(WarObject wo_) : base(wo_) 
		{
			type = ResourceType.STAFF;
		}
		
		/// <summary>
		/// Requests when the stock is low and the timer has expired, or with a 10% chance per tick,
		/// ignoring the timer, while below 1.5 times initVal. With initVal 64, random requests
		/// continue until 96. It then eats food like Crew.
		/// </summary>
		internal override void update(double dt)
		{
			if((wo.waitTimer <= 0 && curVal < valForReq) ||
			   (StratRnd.nextDouble(0,1) > 0.9 && curVal < initVal * 1.5))
			{
				wo.resourceRequest(this);
				Tag = null;
			}
			
			wo.decFood(dt*curVal);
		}
	}
	
	class Food : Resource
	{
		/// <summary>
		/// Sizes the stock from people() at construction, so CREW and STAFF stocks must be added
		/// first. For 96 people the stock is 96*3*5 = 1440 kg (five days), and requests start below
		/// two days' worth, 576 kg.
		/// </summary>
		internal Food(WarObject wo_) : base(wo_) 
		{
			type = ResourceType.FOOD;
			initVal = wo.people()*WarObject.foodNorma * WarObject.day * 5;
			valForReq = wo.people()*WarObject.foodNorma * WarObject.day * 2;
			curVal = initVal;
		}
		
		internal override void update(double dt)
		{
			base.update(dt);
			// hunger counts the seconds spent with an empty store; any nonzero stock resets it.
			// decFood clamps at 0, so the exact comparison is reached.
			if(curVal == 0.0)
			{
				wo.hunger += dt;
			}
			else
			{
				wo.hunger = 0.0;
			}
		}
	}
	
	class Ammo : Resource
	{
	    internal Ammo(WarObject wo_) : base(wo_) 
		{
			type = ResourceType.AMMO;
		}
	}
	
	class Fuel : Resource
	{
		internal Fuel(WarObject wo_) : base(wo_) 
		{
			type = ResourceType.FUEL;
		}
	}

	class TechSet
	{
		internal string ID;
		internal System.Collections.ArrayList Instances = new System.Collections.ArrayList();
	}

	class Technics : Resource
	{
		List<TechSet> sets = new List<TechSet>();

		internal Technics(WarObject wo_) : base(wo_) 
		{
			type = ResourceType.TECHNICS;
		}
		
		/// <summary>
		/// Returns every set with a null ID, plus sets whose ID is a substring of id; for id "AB",
		/// a set "B" matches. With id null, only null-ID sets match. Returns null instead of an
		/// empty list.
		/// </summary>
		internal List<TechSet> GetTechSets(string id)
		{
			List<TechSet> ts = new List<TechSet>();
			foreach(TechSet ti in sets)
			{
				if(ti.ID == null)
				{
					ts.Add(ti);
				}
				else if(((id == null || ti.ID == null) && id == ti.ID) || (id != null && id.Contains(ti.ID)))
				{
					ts.Add(ti);
				}
			}
			if(ts.Count <= 0)
			{
				return null;
			}
			return ts;
		}

		/// <summary>
		/// Reuses the set with an equal ID (null equals null) or creates one, so each ID has a
		/// single set.
		/// </summary>
		internal void Add(string ID, AiActor tech_instance)
		{
			TechSet set = null;
			foreach(TechSet ti in sets)
			{
				if(String.Equals(ti.ID, ID))
				{
					set = ti;
					break;
				}
			}
			if(set == null)
			{
				set = new TechSet(); set.ID = ID; sets.Add(set);
			}
			set.Instances.Add(tech_instance);
		}

		/// <summary>
		/// Ground contact drains ammo at the per-ID rate times the set's instance count; air
		/// contact drains AAA ammo. With TechData's 0.1 and 0.01, 10 instances over 60 s use 60
		/// ammo and 6 AAA ammo. Each drain is skipped when the owner's matching index is -1.
		/// </summary>
		internal override void update(double dt)
		{
			if(wo.groundContact)
			{
				for(int i = 0; i < sets.Count; i++)
				{
					double ammoConsumption = TechData.ammoConsumption(sets[i].ID);
					if(ammoConsumption > 0)
					{
						wo.decAmmo(dt*ammoConsumption*sets[i].Instances.Count);
					}
				}
			}
			if(wo.airContact)
			{
				for(int i = 0; i < sets.Count; i++)
				{
					double ammoConsumption = TechData.aaa_ammoConsumption(sets[i].ID);
					if(ammoConsumption > 0)
					{
						wo.decAAA_Ammo(dt*ammoConsumption*sets[i].Instances.Count);
					}
				}
			}
		}
	}

	/// <summary>
	/// A route of one PathType between obj1 and obj2, with its length, waypoints and crossed
	/// bridges; recalcPathParam holds a search still in progress.
	/// </summary>
	class Transport 
	{
		Army army;
		internal WarObject obj1;
		internal WarObject obj2;
		internal cytevan.game.PathType type;
		internal double len;
		internal List<AiBridge> bridges;
		internal List<AiWayPoint> path;
		internal cytevan.game.IRecalcPathParams recalcPathParam = null;

		/// <summary>
		/// Returns false when there is no path or a search has not yet succeeded. A destroyed
		/// bridge is reported in damaged_bridge. Without bRecalc this returns false at once. With
		/// bRecalc a search is tried: FAILED also clears path, WAIT returns false, and SUCCESS
		/// continues the loop.
		/// </summary>
		internal bool CheckAlive(out AiBridge damaged_bridge, bool bRecalc)
		{
			damaged_bridge = null;
			if(path == null || path.Count == 0 || (recalcPathParam != null && recalcPathParam.State != cytevan.game.RecalcPathState.SUCCESS))
			{
				return false;
			}
			if(bridges != null)
			{
				foreach(AiBridge b in bridges)
				 {
					if(!b.IsAlive())
					{
						damaged_bridge = b;
						if(!bRecalc)
						{
							return false;
						}
						switch(this.TryRecalcPath())
						{
							case cytevan.game.RecalcPathState.FAILED:
								path = null;
								return false;
						    case cytevan.game.RecalcPathState.WAIT:
						        return false;
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Returns null rather than an empty list when no bridge is down.
		/// </summary>
		internal List<AiBridge> GetDamagedBridges()
		{
			if(bridges == null)
			{
				return null;
			}
			List<AiBridge> damaged_bridges = new List<AiBridge>();
			foreach(AiBridge b in bridges)
			{
				if(!b.IsAlive())
				{
					damaged_bridges.Add(b);
				}
			}
			if(damaged_bridges.Count == 0)
			{
				return null;
			}
			return damaged_bridges;
		}
		
		/// <summary>
		/// The first call starts a search between the endpoints' P and R. On success, the path,
		/// length and bridges are copied, with an empty bridge array stored as null, and the
		/// request is cleared.
		/// </summary>
		internal cytevan.game.RecalcPathState TryRecalcPath()
		{
			if(recalcPathParam == null)
			{
				cytevan.game.IRecalcPathParams pathParams = Strategy.THIS.GamePlay.gpFindPath(obj1.P, obj1.R, obj2.P, obj2.R, type, army.army);
				if(pathParams == null || pathParams.State == cytevan.game.RecalcPathState.FAILED)
				{
					return cytevan.game.RecalcPathState.FAILED;
				}
				recalcPathParam = pathParams;
			}
			// The search may finish on a later call; until then this returns WAIT and keeps
			// recalcPathParam so the same request is polled.
			if(recalcPathParam.State == cytevan.game.RecalcPathState.SUCCESS)
			{
				path = new List<AiWayPoint>(recalcPathParam.Path);
				len = recalcPathParam.Length;
				AiBridge[] bl = recalcPathParam.Bridges;
				if(bl.Length == 0)
				{
					bridges = null;
				}
				else
				{
					bridges = new List<AiBridge>(bl);
				}
				recalcPathParam = null;
				return cytevan.game.RecalcPathState.SUCCESS;
			}
			// A search that failed is dropped, so the next call starts a new one.
			if(recalcPathParam.State == cytevan.game.RecalcPathState.FAILED)
			{
				recalcPathParam = null;
				return cytevan.game.RecalcPathState.FAILED;
			}
			return cytevan.game.RecalcPathState.WAIT;
		}
		
		/// <summary>
		/// Rejects endpoints more than 50000 apart, comparing squared distances. It then blocks the
		/// calling thread, polling every 20 ms. Counter values 0 to 19 pass and 20 gives up, so at
		/// most 21 sleeps (about 420 ms) occur before null is returned.
		/// </summary>
		internal static Transport CreateTransport(Army a, WarObject o1, WarObject o2, cytevan.game.PathType t)
		{
			double max_dist = 50000.0 * 50000.0;
			if(o1.P.distanceSquared(ref o2.P) > max_dist)
			{
				return null;
			}
			cytevan.game.IRecalcPathParams pathParams = Strategy.THIS.GamePlay.gpFindPath(o1.P, o1.R, o2.P, o2.R, t, a.army);
			if(pathParams == null || pathParams.State == cytevan.game.RecalcPathState.FAILED)
			{
				return null;
			}
			int waiting_timeout = 0;
			while(pathParams.State == cytevan.game.RecalcPathState.WAIT)
			{
				Thread.Sleep(20);
				if(pathParams.State == cytevan.game.RecalcPathState.FAILED)
				{
					return null;
				}
				if(waiting_timeout++ >= 20)
				{
					return null;
				}
			}
			Transport tr = new Transport(a, o1, o2, t);
			tr.len = pathParams.Length;
			tr.path = new List<AiWayPoint>(pathParams.Path);
			AiBridge[] bl = pathParams.Bridges;
			if(bl.Length == 0)
			{
				tr.bridges = null;
			}
			else
			{
				tr.bridges = new List<AiBridge>(bl);
			}
			return tr;
		}

		/// <summary>
		/// Builds a route from whichever endpoint o1 is, walking waypoints from that end. The first
		/// waypoint with BridgeIdx &gt;= 0 is replaced by a copy with final argument 20 and ends
		/// the route. newlen sums the segment lengths walked. Returns null for AVIA or when o1 is
		/// neither endpoint; the result has no bridge list.
		/// </summary>
		internal Transport CreateTransportToBridge(WarObject o1, Bridge bridge)
		{
			if(type == PathType.AVIA)
			{
				return null;
			}
			List<AiWayPoint> newp = new List<AiWayPoint>();
			double newlen = 0;
			Point3d p = Point3d.invalid;
			if(obj1 == o1)
			{
				foreach(AiGroundWayPoint p1 in path)
				{
					if(p.isValid())
					{
						newlen += p.distance(ref p1.P);
					}
					p = p1.P;
					if(p1.BridgeIdx >= 0)
					{
						newp.Add(new AiGroundWayPoint(ref p1.P, p1.Speed, p1.waitTime, 20));
						break;
					}
					newp.Add(p1);
				}
			}
			else if(obj2 == o1)
			{
				for(int i = path.Count - 1; i >= 0; i--)
				{
					AiGroundWayPoint p1 = path[i] as AiGroundWayPoint;
					if(p.isValid())
					{
						newlen += p.distance(ref p1.P);
					}
					p = p1.P;
					if(p1.BridgeIdx >= 0)
					{
						newp.Add(new AiGroundWayPoint(ref p1.P, p1.Speed, p1.waitTime, 20));
						break;
					}
					newp.Add(p1);
				}
			}
			else
			{
				return null;
			}

			Transport tp = new Transport(army, o1, bridge, type);
			tp.path = newp;
			tp.len = newlen;
			return tp;
		}
		
		private Transport(Army a, WarObject o1, WarObject o2, cytevan.game.PathType t)
		{
			army = a;
			obj1 = o1;
			obj2 = o2;
			type = t;
		}
		
		internal double calcLen()
		{
			return len;
		}
		
		/// <summary>
		/// Weights length by mode; 1000 by rail costs 200, by air 10000. Any other type costs the
		/// same as GROUND.
		/// </summary>
		internal double calcCost()
		{
			switch(type)
			{
			    case PathType.GROUND:
				    return len * 1;
			    case PathType.RAIL:
			 	    return len * 0.2;
			    case PathType.WATER:
					return len * 0.1;
				case PathType.AVIA:
					return len * 10;
			}
			return len * 1;
		}
	}
	
	/// <summary>
	/// The int fields are positions in resources, with -1 meaning the stock is absent, which the
	/// dec methods then skip. cost starts at 1e300.
	/// </summary>
	class WarObject
	{
		internal static double day = 24*60*60;
		/// <summary>
		/// Kilograms per person per second, since day is in seconds.
		/// </summary>
		internal static double foodNorma = 3/day; //3kg per day for one people
		private Army army;
		private int ID;
		internal GP.Point2d P;
		internal double R;
		internal double health;
		internal double hunger;//0 - normal state, >0 - time in starving, degradation interest
		internal double importance;
		internal double lastTime;		
		internal double waitTimer;

		internal bool airContact;
		internal bool groundContact;
		internal List <Resource> resources = new List<Resource>();
		internal int crew = -1;
		internal int staff = -1;
		internal int ammo = -1;
		internal int aaa_ammo = -1;
		internal int food = -1;
		internal int fuel = -1;

		internal int tech = -1;

		internal Transport tran;
		internal double cost = 1e300;

		internal WarObject(Army a)
		{
			army = a;
		}

		/// <summary>
		/// Sums stocks whose type precedes or equals PEOPLE in the enum (CREW, STAFF, PEOPLE), so
		/// enum order matters.
		/// </summary>
		internal virtual double people()
		{
			double sum = 0.0;
			for(int i = 0;i < resources.Count; i++)
			{
				if(resources[i].type <= ResourceType.PEOPLE)
				{
					sum += resources[i].curVal;			
				}
			}
			return sum;
		}
		
		/// <summary>
		/// lastTime starts at 0, so the first call passes the whole elapsed game time. waitTimer
		/// may go negative. Bridge's override returns false to signal completion.
		/// </summary>
		internal virtual bool update()
		{
			double period = Strategy.THIS.Time.current() - lastTime;
			lastTime = Strategy.THIS.Time.current();
			if(waitTimer > 0)
			    waitTimer -= period;
			
			for(int i = 0; i < resources.Count; i++)
			{
				resources[i].update(period);
			}
			
			return true;
		}
		internal void resourceRequest(Resource r)
		{
			army.resourceRequest(this, r);
		}
		/// <summary>
		/// True when a donor stock of the same type holds more than r's shortfall. A stock at 4000
		/// of 100000 needs 96000, so a donor with 100000 qualifies.
		/// </summary>
		internal bool donorOf(Resource r)
		{
			double need = r.initVal - r.curVal;
			for(int i = 0; i < resources.Count; i++)
			{
				if(resources[i].type == r.type && resources[i].donor && resources[i].curVal > need)
				{
					return true;
				}
			}
			return false;
		}
		internal void decAmmo(double dec)
		{
			if(ammo > -1)
			{
				resources[ammo].curVal-=dec;
				if(resources[ammo].curVal < 0)
				{
					resources[ammo].curVal = 0;
				}
			}
		}
		internal void decAAA_Ammo(double dec)
		{
			if(aaa_ammo > -1)
			{
				resources[aaa_ammo].curVal-=dec;
				if(resources[aaa_ammo].curVal < 0)
				{
					resources[aaa_ammo].curVal = 0;
				}
			}
		}
		/// <summary>
		/// dec is in person-seconds and becomes kilograms through foodNorma; the stock never drops
		/// below zero.
		/// </summary>
		internal void decFood(double dec)
		{
			if(food > -1)
			{
				resources[food].curVal-=dec*foodNorma;
				if(resources[food].curVal < 0)
				{
					resources[food].curVal = 0;
				}
			}
		}

		/// <summary>
		/// Returns obj1 whenever this object is not tran.obj1, including when it is neither end.
		/// </summary>
		internal WarObject getOppositeWarObj()
		{
			if(tran == null)
			{
				return null;
			}
			if(tran.obj1 == this)
			   {return tran.obj2;}
			else
			   {return tran.obj1;}
		}
	}
	
	class GroundObject : WarObject
	{
		internal GroundObject(Army a) : base(a)
		{	
		}
	}
	
	/// <summary>
	/// Crew 32 and staff 64 come before Food, which therefore starts at 1440 kg with requests below
	/// 576 kg.
	/// </summary>
	class Airdrome : GroundObject
	{		
		public Airdrome(Army a) : base(a)
		{
			Resource r = new Crew(this);
			r.setInitials(32, 16);
			resources.Add(r); crew = resources.IndexOf(r);
			r = new Staff(this);
			r.setInitials(64, 32);
			resources.Add(r); staff = resources.IndexOf(r);
			r = new Food(this);
			resources.Add(r); food = resources.IndexOf(r);
			r = new Fuel(this);
			r.setInitials(100000, 10000);
			resources.Add(r); fuel = resources.IndexOf(r);
			r = new Ammo(this);
			r.setInitials(100000, 10000);
			resources.Add(r); ammo = resources.IndexOf(r);
		}		
	}

	class Radar : WarObject
	{
		internal Radar(Army a) : base(a)
		{
			Resource r = new Crew(this);
			r.setInitials(32, 16);
			resources.Add(r); crew = resources.IndexOf(r);
			r = new Staff(this);
			r.setInitials(64, 32);
			resources.Add(r); staff = resources.IndexOf(r);
			r = new Food(this);
			resources.Add(r); food = resources.IndexOf(r);
			r = new Fuel(this);
			r.setInitials(100000, 10000);
			resources.Add(r); fuel = resources.IndexOf(r);
			r = new Ammo(this);
			r.setInitials(100000, 10000);
			resources.Add(r); ammo = resources.IndexOf(r);
		}
	}

	/// <summary>
	/// Starts with an empty food stock whose target and request level are both 32, and health -1.
	/// Requests continue while it is below 32. Once it equals exactly 32, update clears the bridge
	/// tag, calls LifeChanged(true) and returns false.
	/// </summary>
	class Bridge : WarObject
	{
		private AiBridge ai_bridge;
		internal Bridge(Army a, AiBridge ai_bridge) : base(a)
		{
			this.ai_bridge = ai_bridge;
			Resource r = new Food(this);
			r.setInitials(32, 32);
			r.curVal = 0;
			resources.Add(r); food = resources.IndexOf(r);
			health = -1;
		}

		internal override bool update()
		{
			base.update();
			Resource r = resources[food];
			if(r.curVal == r.valForReq)
			{
				cytevan.game.LocalAppDomainTag.setTag(ai_bridge, null);
				ai_bridge.LifeChanged(true);
				return false;
			}
			return true;
		}
	}
	
	/// <summary>
	/// With 1024 staff, Food starts at 15360 kg and requests below 6144. Fuel and ammo are marked
	/// donor for donorOf.
	/// </summary>
	class Port : WarObject
	{
		internal Port(Army a) : base(a)
		{
			Resource r = new Staff(this);
			r.setInitials(1024, 512);
			resources.Add(r); staff = resources.IndexOf(r);
			r = new Food(this);
			resources.Add(r); food = resources.IndexOf(r);
			r = new Fuel(this);
			r.setInitials(100000, 10000);
			r.donor = true;
			resources.Add(r); fuel = resources.IndexOf(r);
			r = new Ammo(this);
			r.setInitials(100000, 10000);
			r.donor = true;
			resources.Add(r); ammo = resources.IndexOf(r);
		}		
	}


	/// <summary>
	/// Order matters: people() counts every type up to PEOPLE.
	/// </summary>
	enum ResourceType
	{
	    CREW,
		STAFF,
		PEOPLE,
		FUEL,
		FOOD,
		BOMBS,
		AIR_AMMO,
		AAA_AMMO,
		AMMO,
		AIRCRAFT,

		TECHNICS,
	}
	public enum MsgAboutEnemy
	{
		NONE,
		HEIGHT,
		COURSE,
		IDENT,
		NEW
	}
	enum TargDef
	{
		NOT_DEF,
		DEFINED,
		INDIF
	}
	/// <summary>
	/// Rates are fixed and ignore the ID.
	/// </summary>
	class TechData
	{
		internal static double ammoConsumption(string ID)
		{
			return 0.1;
		}

		internal static double aaa_ammoConsumption(string ID)
		{
			return 0.01;
		}
	}
}
