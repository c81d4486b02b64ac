/*
 * Place roles numbered 0 to 12, returned by AiCart.CrewFunctionPlace, with Nil as the default
 * value 0.
 */
namespace cytevan.game.world
{
	/// <summary>
	/// Crew Functions
	/// </summary>
	public enum CrewFunction
	{
		Nil = 0, Pilot = 1, CoPilot = 2, Bombardier = 3, Radioman = 4, Engineer = 5, Observer = 6,
		Gunner = 7, NoseGunner = 8, TopGunner = 9, WaistGunner = 10, VentralGunner = 11, RearGunner = 12
	}
}
