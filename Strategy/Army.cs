/*
 * Runs one side's logistics and air picture. War objects are updated one per call in round-robin
 * order, and one whose update fails is removed with every transport touching it; transports link
 * pairs of war objects by ground, rail or water. resourceRequest searches outward by weighted cost
 * from the object that needs a resource over transports with an idle vehicle group, then sends
 * groups leg by leg from a donor toward it, using each WarObject's cost and tran fields as scratch
 * state that it resets afterwards. updateEnemy keeps the enemy list current and schedules reports
 * that update() delivers to every friendly group.
 */
using System;
using System.Collections.Generic;

using cytevan.game;
using cytevan.GP;
using cytevan.game.world;

namespace cytevan.game.world
{
	internal class Army
	{
		private Strategy strat;
		internal int army;
		/// <summary>
		/// Index of the war object that the next update() call will update; wrapped to 0 when it
		/// runs past the list.
		/// </summary>
		private int curWarObj;
		internal List<WarObject> warObjects = new List<WarObject>();
		internal List<Transport> transports = new List<Transport>();
		internal EnemyAirForceList enemy = new EnemyAirForceList();
		internal FriendlyAirForceList own = new FriendlyAirForceList();

		internal Army(Strategy s)
		{
			strat = s;
		}


		internal void release()
		{
			warObjects.Clear();
			transports.Clear();
			enemy.Clear();
			own.Clear();
		}


		
		internal void createWarObjects()
		{
		}


		
		internal void createTransports()
		{			
			PathType[] paths = new PathType[] { PathType.GROUND, PathType.RAIL, PathType.WATER };
			foreach (PathType t in paths)
			{			
				// Each unordered pair is tried once per path type: 4 objects give 6 pairs, so 18
				// attempts over the three types; CreateTransport may return null for a pair.
				for (int i = 0; i < warObjects.Count - 1; i++)
				{
					for (int j = i + 1; j < warObjects.Count; j++)
					{
						Transport tr = Transport.CreateTransport(this, warObjects[i], warObjects[j], t);
						if (tr != null)
						{
							tr.calcLen();
							transports.Add(tr);
						}
					}
				}
			}
		}



		internal bool checkTransport(Point2d P1, double R1, Point2d P2, double R2, PathType t, int army, ref double len, List<AiBridge> bridges, List<Point2d> way)
		{
			return false;
		}




		internal void update()
		{
			{
				// The enemy and friendly lists are purged only every 64 ticks, and each purge
				// drops at most one entry per list.
				if (Strategy.THIS.Time.tickCounter() % 64 == 0)
				{
					enemy.delEmpty();
					own.delEmpty();
				}
				checkMsgAboutEnemy();
			}
			int n = warObjects.Count;
			if (n == 0)
				return;
			if (curWarObj >= n)
				curWarObj = 0;
			// When the object's update fails, its transports go first and the object is removed;
			// curWarObj is not advanced because the next object shifts into its slot.
			if (!warObjects[curWarObj].update())
			{
				WarObject wo = warObjects[curWarObj];
				for (int i = 0; i < transports.Count; i++)
				{
					Transport tr = transports[i];
					// The i-- keeps the loop from skipping the transport that moves into the
					// removed slot.
					if (tr.obj1 == wo || tr.obj2 == wo)
						transports.RemoveAt(i--);
				}
				warObjects.RemoveAt(curWarObj);
			}
			else
				curWarObj++;
		}

		/// <summary>
		/// Looks in the technics of each end of the transport, obj1 first, for an alive ground
		/// group that has completed its task and whose type fits the path: vehicles for ground,
		/// trains for rail, ships for water. with_car receives the war object that supplied the
		/// group; null comes back for AVIA links or when none is found.
		/// </summary>
		private AiGroup FindGroupForTransport(Transport tr, string ID, Resource r, out WarObject with_car)
		{
			with_car = null;
			if (tr.type == PathType.AVIA)
				return null;
			// With no ID given, the set name is chosen by resource kind; for any other resource ID
			// stays null.
			if (ID == null)
			{
				if (r is Staff)
					ID = "Bus_Car_PassengerWagon";
				else if (r is Food)
					ID = "LightTruck_FreightWagon";
			}
			WarObject[] objs = new WarObject[2] { tr.obj1, tr.obj2 };
			AiGroup group = null;
			for (int i = 0; i < 2 && group == null; i++)
			{
				WarObject wo = objs[i];
				// A negative tech index means the object holds no technics resource to draw from.
				if (wo.tech < 0)
					continue;
				List<TechSet> techSets = (wo.resources[wo.tech] as Technics).GetTechSets(ID);
				if (techSets == null)
					continue;
				foreach (TechSet ts in techSets)
				{
					if (ts == null || ts.Instances.Count == 0)
						continue;
					foreach (AiActor a in ts.Instances)
					{
						if (!(a is AiGroundGroup) || !a.IsAlive() || !a.IsTaskComplete())
							continue;
						AiGroundGroup gg = a as AiGroundGroup;
						// A continue inside this switch moves to the next instance of the
						// enclosing foreach, so a group of the wrong type is skipped.
						switch (tr.type)
						{
							case PathType.GROUND:
								if (gg.GroupType() != AiGroundGroupType.Vehicle)
									continue;
								break;
							case PathType.RAIL:
								if (gg.GroupType() != AiGroundGroupType.Train)
									continue;
								break;
							case PathType.WATER:
								if (gg.GroupType() != AiGroundGroupType.Ship)
									continue;
								break;
						}
						group = a as AiGroup;
			
						if (group.IsTaskComplete())
						{
							with_car = wo;
							break;
						}
					}
					if (group != null) break;
				}
				if (group != null)
					break;
			}
			return group;
		}



		/// <summary>
		/// Leaves the request alone while the group tagged on the resource is alive and still
		/// tagged back to it. Otherwise costs start at 1E300, the acceptor at 0, and objects are
		/// relaxed from a first-in-first-out queue; an object can re-enter the queue whenever its
		/// cost drops.
		/// </summary>
		internal void resourceRequest(WarObject acceptor, Resource r)
		{
			AiGroup G = r.Tag as AiGroup;
			if (G != null && LocalAppDomainTag.getTag(G) == r && G.IsAlive())
				return;
			G = null;

			for (int i = 0; i < warObjects.Count; i++)
				warObjects[i].cost = 1E300;

			List<WarObject> queue = new List<WarObject>();
			List<Transport> way = new List<Transport>();

			acceptor.cost = 0;
			queue.Add(acceptor);
			int cnt = 0;
			WarObject donor = null;
			// cnt counts enqueues, so the search stops once more than 255 objects have been
			// queued, even if the queue is not empty.
			while (queue.Count > 0 && cnt <= 255)
			{
				WarObject w = queue[0];
				queue.Remove(w);
				// The count is taken once, so transports added to a bridge during this pass are
				// not visited until a later pass.
				int transN = transports.Count;
				for (int i = 0; i < transN; i++)
				{
					// Every transport is checked, but only those with w at one end relax a
					// neighbour; for a TECHNICS resource, AVIA links are skipped.
					if (r.type != ResourceType.TECHNICS || transports[i].type != PathType.AVIA)
					{
						WarObject with_car;
						AiGroup group = FindGroupForTransport(transports[i], null, r, out with_car);
						if (group == null)
							continue;
						// An end still holding a positive waitTimer from an earlier dispatch
						// cannot supply a group yet.
						if (with_car.waitTimer > 0)
							continue;
						AiBridge br;

						if (!transports[i].CheckAlive(out br, false))
						{
							// A blocking bridge that has no tag yet becomes a war object of radius
							// 75 at its position, tagged so it is made only once, with new
							// transports from each end of the broken link to it.
							if (br != null && LocalAppDomainTag.getTag(br) == null)
							{
								Bridge bridge = new Bridge(this, br);
								Point3d P = br.Pos();
								bridge.P = new Point2d(P.x, P.y);
								bridge.R = 75;
								LocalAppDomainTag.setTag(br, bridge);
								warObjects.Add(bridge);
								Transport tr = transports[i];
								Transport tr1 = tr.CreateTransportToBridge(tr.obj1, bridge);
								if (tr1 != null)
								{
									tr1.calcLen();
									transports.Add(tr1);
								}
								tr1 = tr.CreateTransportToBridge(tr.obj2, bridge);
								if (tr1 != null)
								{
									tr1.calcLen();
									transports.Add(tr1);
								}
							}
						}
						else
						{
							WarObject wo = null;
							if (transports[i].obj1 == w)
								wo = transports[i].obj2;
							if (transports[i].obj2 == w)
								wo = transports[i].obj1;
							if (wo != null && wo != acceptor)
							{
								// donor is overwritten by each donor met, so the last one examined
								// is kept.
								if (wo.donorOf(r))
									donor = wo;
								double cost = w.cost + transports[i].calcCost();
								// Changing path type at w costs an extra 10000: reaching w by rail
								// at cost 50 and leaving by a ground link of cost 20 gives 10070,
								// not 70.
								if (w.tran != null && w.tran.type != transports[i].type)
									cost += 10000;
								if (cost < wo.cost)
								{
									wo.cost = cost;
									// tran records the transport by which wo was reached at its
									// lowest cost, and the walk from the donor follows these
									// links.
									wo.tran = transports[i];
									if (!queue.Contains(wo))
									{
										queue.Add(wo);
										cnt++;
									}
								}
							}
						}
					}
				}
			}

			if (donor != null)
			{
				// Collects, starting at the donor, each transport that has a non-empty path until
				// the acceptor or a null is reached.
				for (WarObject wo = donor; wo != acceptor && wo != null; wo = wo.getOppositeWarObj())
				{
					if (wo.tran != null && wo.tran.path != null && wo.tran.path.Count > 0)
					{
						way.Add(wo.tran);
					}
				}
			}

			// cur tracks the end each leg starts from; with no donor, way is empty and nothing is
			// sent.
			WarObject cur = donor;
			foreach (Transport tr in way)
			{
				WarObject with_car;
				G = FindGroupForTransport(tr, null, r, out with_car);
				if (G == null)
					break;

				// r.Tag is overwritten on each leg, so after the loop it names the last group
				// sent; the check at the top of this method relies on that tag.
				r.Tag = G;
				cur.importance++;

				List<AiWayPoint> wp;
				// Going from obj1 to obj2 uses the path as stored; the other direction uses a
				// reversed copy.
				if (cur == tr.obj1)
				{
					wp = new List<AiWayPoint>(tr.path.Count);
					foreach (AiWayPoint wpoint in tr.path)
					{
						wp.Add(wpoint);
					}
					// Only the forward direction gets the rebuilt waypoint, keeping its position,
					// speed and road width; a one-point path is left unchanged.
					if (wp.Count > 1) 	
					{
						AiGroundWayPoint beforeLast = wp[wp.Count - 2] as AiGroundWayPoint;
						if (beforeLast != null)
						{
							// Makes the second-to-last waypoint wait 5.
							wp[wp.Count - 2] = new AiGroundWayPoint(ref beforeLast.P, beforeLast.Speed, 5, beforeLast.roadWidth);
						}
					}
					cur = tr.obj2;  
				}
				else
				{
					wp = new List<AiWayPoint>(tr.path.Count);
					for (int j = tr.path.Count - 1; j >= 0; j--)
					{
						wp.Add(tr.path[j]);
					}
					cur = tr.obj1;
				}
				// A positive timer makes the search above pass over this object's groups.
				with_car.waitTimer = 30;
				LocalAppDomainTag.setTag(G, r);
				G.SetWay(wp.ToArray());
			}
			// Clears the search state so the next request starts from fresh costs and no
			// predecessor links.
			for (int i = 0; i < warObjects.Count; i++)
			{
				warObjects[i].cost = 1E300;
				warObjects[i].tran = null;
			}
		}
		
		
		
		/// <summary>
		/// Adds an unseen enemy group with a noisy estimate, or refreshes a known one and schedules
		/// a report when its drift, altitude or identification changes enough.
		/// </summary>
		internal void updateEnemy(AirGroupID ID, IDState ident)
		{			
			AiAirGroup ag = ID.get();

			// Groups with no aircraft are neither added nor updated.
			if (ag.NOfAirc < 1) return;

			int index = enemy.IndexOf(ag);

			EnemyAirForce EG;

			if (index == -1)
			{
				enemy.Add(ag);

				index = enemy.Count - 1;

				EG = enemy.getElem(index);

				EG.ident = ident;
				Point3d PP = ag.Pos();
				EG.P.set(ref PP);
				// Position, velocity and count are blurred by randVal(), so a poorly identified
				// group is recorded with more error.
				EG.randomizeP();
				if (ag.NOfAirc > 0)
				{
					EG.V.set(ag.Vwld().x, ag.Vwld().y);
					EG.randomizeV();
					EG.V.normalize();
				}
				EG.nOfAirc = ag.NOfAirc;
				EG.randomizeN();

				AiAirGroup mother = ag.motherGroup();

				// A group with a mother is reported after 70 only when the mother is already
				// tracked and more than 10000 units away (squared distance over 1E8); a group
				// without one is reported after 50; otherwise no report is set.
				if (mother != null)
				{
					if (enemy.Contains(mother))
					{
						Point3d M = mother.Pos();
						if (ag.Pos().distanceSquared(ref M) > 100000000)
						{
							EG.setMessage(Strategy.THIS.Time.current() + 70, MsgAboutEnemy.NEW);
						}
					}
				}
				else
				{
					EG.setMessage(Strategy.THIS.Time.current() + 50, MsgAboutEnemy.NEW);
				}
			}
			else
			{
				EG = enemy.getElem(index);

				EG.visState = EnemyAirForce.VisState.VISIBLE;

				// Groups whose task ranks at INTERCEPT or above in the enum are marked visible but
				// not re-estimated.
				if (ag.getTask() >= AiAirGroupTask.INTERCEPT)
					return;

				AiAirGroup mother = ag.motherGroup();
				if (mother != null)
				{
					if (enemy.Contains(mother))
					{
						Point3d M = mother.Pos();
						// A group within 10000 units of a tracked mother is not re-estimated.
						if (ag.Pos().distanceSquared(ref M) < 100000000)
							return;
					}
				}

				// The estimate is refreshed only while the group has no candidates and no enemies.
				if (ag.candidates().Length + ag.enemies().Length == 0)
				{
					Vector2d v = new Vector2d(ag.Pos().x - EG.P.x, ag.Pos().y - EG.P.y);
					if (v.lengthSquared() > 100000000)
					{
						v.normalize();
						// Both vectors are unit length, so a dot product below 0.7 means the
						// heading turned by more than about 45.6 degrees; smaller drifts move the
						// position without a course report.
						if (v.dot(ref EG.V) < 0.7)
						{
							EG.V.set(ref v);
							EG.setMessage(Strategy.THIS.Time.current() + 30, MsgAboutEnemy.COURSE);
						}
						EG.P.x = ag.Pos().x;
						EG.P.y = ag.Pos().y;
					}
					// Altitude is tracked separately: a change of more than 500 updates z and
					// schedules a height report.
					if (Math.Abs(ag.Pos().z - EG.P.z) > 500)
					{
						EG.P.z = ag.Pos().z;
						EG.setMessage(Strategy.THIS.Time.current() + 30, MsgAboutEnemy.HEIGHT);
					}
					// Identification only rises; a lower ident leaves the stored one and sends no
					// report.
					if (EG.ident < ident)
					{
						EG.ident = ident;
						EG.setMessage(Strategy.THIS.Time.current() + 30, MsgAboutEnemy.IDENT);
					}
				}
			}
			return;
		}

		/// <summary>
		/// For each enemy with danType[0] above 0.9 and no interceptors yet, asks for groups on the
		/// listed goal types within 50000 of the enemy's estimated position, retargets each one
		/// found and records it in antiAG, so that enemy is skipped on later calls.
		/// </summary>
		internal void airForceCommander()
		{
			for (int i = 0; i < enemy.Count; i++)
			{
				EnemyAirForce eaf = enemy.getElem(i);
				if (eaf.danType[0] > 0.9 && eaf.antiAG.Count == 0)
				{
					if (eaf.danType[3] > 0)
					{
						AiAirGroup enemyGroup = enemy[i];
						Point3d P = eaf.P;
						double r = 50000;
						AiAirGroup ag = getGroupByGoal(AiAirWayPointType.BOMBER_STRAFING, ref P, r, TargDef.NOT_DEF);
						if (ag != null)
						{
							ag.changeGoalTarget(enemyGroup);
							eaf.antiAG.Add(ag);
						}
						ag = getGroupByGoal(AiAirWayPointType.ASSAULT_AREA, ref P, r, TargDef.NOT_DEF);
						if (ag != null)
						{
							ag.changeGoalTarget(enemyGroup);
							eaf.antiAG.Add(ag);
						}
						ag = getGroupByGoal(AiAirWayPointType.FIGHTER_SWEEP, ref P, r, TargDef.NOT_DEF);
						if (ag != null)
						{
							ag.changeGoalTarget(enemyGroup);
							eaf.antiAG.Add(ag);
						}
						ag = getGroupByGoal(AiAirWayPointType.NORMFLY, ref P, r, TargDef.NOT_DEF);
						if (ag != null)
						{
							ag.changeGoalTarget(enemyGroup);
							eaf.antiAG.Add(ag);
						}
					}
					if (eaf.danType[1] > 0)
					{
						AiAirGroup enemyGroup = enemy[i];
						Point3d P = eaf.P;
						double r = 50000;
						AiAirGroup ag = getGroupByGoal(AiAirWayPointType.BOMBER_RUN, ref P, r, TargDef.NOT_DEF);
						if (ag != null)
						{
							ag.changeGoalTarget(enemyGroup);
							eaf.antiAG.Add(ag);
						}
						ag = getGroupByGoal(AiAirWayPointType.BOMBER_TORPEDO, ref P, r, TargDef.NOT_DEF);
						if (ag != null)
						{
							ag.changeGoalTarget(enemyGroup);
							eaf.antiAG.Add(ag);
						}
						ag = getGroupByGoal(AiAirWayPointType.ASSAULT_AREA, ref P, r, TargDef.NOT_DEF);
						if (ag != null)
						{
							ag.changeGoalTarget(enemyGroup);
							eaf.antiAG.Add(ag);
						}
					}
				}
			}
		}

		internal AiAirGroup getGroupByGoal(AiAirWayPointType t, ref Point3d P, double r, TargDef TD)
		{
			return null;
		}

		/// <summary>
		/// A report is sent once its time has passed; every friendly group hears it and the type is
		/// then reset to NONE, so it goes out only once, even with no friendly groups.
		/// </summary>
		internal void checkMsgAboutEnemy()
		{
			for (int i = 0; i < enemy.Count; i++)
			{
				EnemyAirForce eaf = enemy.getElem(i);
				if (eaf.msgType > MsgAboutEnemy.NONE && eaf.msgTime < Strategy.THIS.Time.current())
				{
					for (int j = 0; j < own.Count; j++)
					{
						switch (eaf.msgType)
						{
							case MsgAboutEnemy.NEW:
								own[j].SayNewEnemyGroup(eaf);
								break;
							case MsgAboutEnemy.COURSE:
								own[j].SayEnemyGroupChangedCourse(eaf);
								break;
							case MsgAboutEnemy.HEIGHT:
								own[j].SayEnemyGroupChangedHeight(eaf);
								break;
							case MsgAboutEnemy.IDENT:
								own[j].SayEnemyGroupChangedIdent(eaf);
								break;
						}
					}
					eaf.msgType = MsgAboutEnemy.NONE;
				}
			}

		}

	}
}
