/*
 * Serializable bomb explosion data: title, mass and position.
 */
using System;
using cytevan.GP;

namespace cytevan.game.world
{
	[Serializable]
	public class GroundBombExplosion
	{
		public string Title;
		public double Mass;
		public Point3d pos;
	}
}
