/*
 * Ground waypoint that adds a wait time and a road width to the base position and speed.
 */
using System;

namespace cytevan.game.world
{
	[Serializable]
	public class AiGroundWayPoint : AiWayPoint
	{
		public double roadWidth;
		public double waitTime;

		public AiGroundWayPoint(ref cytevan.GP.Point3d p, double speed, double waitTime, double roadWidth)
			: base(ref p, speed)
		{
			this.waitTime = waitTime;
			this.roadWidth = roadWidth;
		}

		public int BridgeIdx
		{
			// -(int)roadWidth - 1, where the cast truncates toward zero: -1.0 gives 0, -3.0 gives
			// 2, -2.5 gives 1, and any non-negative width gives a negative index.
			get { return -(int)roadWidth - 1; }
		}
	}
}
