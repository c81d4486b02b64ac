using cytevan.game;
using cytevan.GP;
using cytevan.game.world;
using cytevan.game.play;

public class Battle : cytevan.game.world.Strategy
{
	public Battle()
	{
	}
}
