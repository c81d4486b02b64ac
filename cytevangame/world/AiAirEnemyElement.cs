/*
 * Serializable record passed to AMission.OnAiAirNewEnemy, holding an air group ID, an army and a
 * state.
 */
using System;
using cytevan.GP;

namespace cytevan.game.world
{
	[Serializable]
	public class AiAirEnemyElement
	{
		public int agID;
		public int army;
		public int state;
	}
}
