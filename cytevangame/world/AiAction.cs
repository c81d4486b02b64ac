/*
 * A named action that scripts run with Do, which also exposes an operation counter.
 */
using cytevan.GP;

namespace cytevan.game.world
{
	public interface AiAction
	{
		string Name { get; }

		void Do();

		int CounterOperations { get; }
	}
}
