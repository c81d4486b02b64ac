/*
 * Map label with a position, player, text, time and an int type. The GPUserIconType values are
 * implicit and follow declaration order from 0 to 7, so reordering them changes their numbers.
 */
using cytevan.GP;

namespace cytevan.game.world
{
	public enum GPUserIconType
	{
		Waypoint = 0,
		Plane,
		AAGun,
		Ship,
		Factory,
		Tank,
		Car,
		Label
	}

	public interface GPUserLabel
	{
		Point2d pos { get; set; }
		Player Player { get; set; }
		string Text { get; set; }
		double time { get; set; }
		int type { get; set; }
	}
}
