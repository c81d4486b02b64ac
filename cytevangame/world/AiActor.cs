/*
 * Base of world objects: validity, life and task state, army, name, group, position, and a
 * settable Tag.
 */
using cytevan.GP;

namespace cytevan.game.world
{
	public interface AiActor
	{
		object Tag { get; set; }

		bool IsValid();

		bool IsAlive();

		bool IsTaskComplete();

		int Army();

		string Name();

		AiGroup Group();

		Point3d Pos();
	}
}
