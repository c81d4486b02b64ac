/*
 * Five values 0 to 4, the same count as the minimum size of the array that
 * AiAirGroup.calcDangerType fills.
 */
namespace cytevan.game.world
{
	public enum DangerType
	{
		VAL = 0, BOMB = 1, STORM = 2, FIGHT = 3, RECON = 4
	}
}
