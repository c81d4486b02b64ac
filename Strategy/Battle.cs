/*
 * Public Battle type deriving from Strategy with only an empty constructor.
 */
using cytevan.game;
using cytevan.GP;
using cytevan.game.world;

public class Battle : cytevan.game.world.Strategy
{
	public Battle()
	{
	}
}
