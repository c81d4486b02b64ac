using System;

namespace cytevan.game.world
{
	/// <summary>
	/// Each value from 0x001 to 0x4000 is a distinct bit, so one value can combine several roles,
	/// while UNKNOWN, at 0, sets none.
	/// </summary>
	[Flags]
	public enum AircraftType
	{
		UNKNOWN = 0x000,
		Fighter = 0x001,
		BNZFighter = 0x002,
		TNBFighter = 0x004,
		HeavyFighter = 0x008,
		JaBo = 0x010,
		Sturmovik = 0x020,
		Bomber = 0x040,
		DiveBomber = 0x080,
		TorpedoBomber = 0x100,
		AmphibiousPlane = 0x200,
		Glider = 0x400,
		SailPlane = 0x800,
		Scout = 0x1000,
		Transport = 0x2000,
		Blenheim = 0x4000
	}
}
