/*
 * Named trigger that can be enabled or disabled, with active and multiple flags.
 */
namespace cytevan.game.world
{
	public interface AiTrigger
	{
		string Name { get; }

		bool Enable { get; set; }

		bool Active { get; }

		bool Multiple { get; }
	}
}
