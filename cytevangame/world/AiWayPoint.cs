/*
 * Serializable route point holding a position and a speed, and the base of the air and ground
 * waypoint types.
 */
using System;
using cytevan.GP;

namespace cytevan.game.world
{
	[Serializable]
	public class AiWayPoint
	{
		public Point3d P;
		public double Speed = 0;
		public AiWayPoint(ref Point3d p, double speed)
		{
			P = p;
			Speed = speed;
		}
	}

}
