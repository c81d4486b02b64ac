/*
 * Ground cart that adds a ground type, fuel and health.
 */
using cytevan.GP;

namespace cytevan.game.world
{
	public interface AiGroundActor : AiCart
	{

		AiGroundActorType Type();

		int Fuel();

		double Health();
	}
}
