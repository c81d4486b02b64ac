/*
 * Read-only enemy air contact: ID, army, identification level, position, 2-D velocity and aircraft
 * count. In value, ALL equals TYPE | MARK, that is 1 | 2 = 3.
 */
using cytevan.GP;

namespace cytevan.game.world
{
	public enum IDState {
		NONE = 0, TYPE = 1, MARK = 2, ALL = 3
	};

	public interface EnemyAirInterf
	{
		int	ID_	{ get; }
		int army_ { get; }
		IDState ident_ { get; }
		Point3d P_ { get; }
		Vector2d V_ { get; }
		int nOfAirc_ { get; }
	}
}
