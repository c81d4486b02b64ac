/*
 * Serializable building data: a title and a position.
 */
using System;
using cytevan.GP;

namespace cytevan.game.world
{
	[Serializable]
	public class GroundBuilding
	{
		public string Title;
		public Point3d pos;
	}
}
