using System;

namespace cytevan.game.world
{
	[Serializable]
	public partial class AiGroundWayPoint : AiWayPoint
	{
		/// <summary>
		/// Derived from roadWidth, truncated to int. For example, roadWidth -3 gives -(-3) - 1 = 2,
		/// and -1 gives 0.
		/// </summary>
		public int BridgeIdx
		{
			get { return -(int)roadWidth - 1; }
		}
	}
}
