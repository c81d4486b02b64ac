/*
 * Stationary ground object with a title, name, country, category, position, ground type and alive
 * state, which a script can destroy.
 */
using System;
using cytevan.GP;

namespace cytevan.game.world
{
	public interface GroundStationary
	{
		string Title { get; }

		string Name { get; }

		string country { get; }

		string Category { get; }

		Point3d pos { get; }

		AiGroundActorType Type { get; }

		void Destroy();

		bool IsAlive { get; }
	}
}
