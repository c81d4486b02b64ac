/*
 * Tool categories 0 to 3, where Unknown is the default value 0.
 */
namespace cytevan.game.world
{
	public enum AiDamageToolType
	{
		Unknown = 0,
		Cannon = 1,
		Ordance = 2,
		Collision = 3
	}
}
