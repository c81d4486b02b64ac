namespace part
{
	/// <summary>
	/// Named damages the engine reports with a damage event; the value travels as the event's int
	/// argument.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true) ]
	public enum NamedDamageTypes
	{
		Cutted
		, CarBlackSmoke
		, TrackBroken
		, Buoyancy
		, ShipSinking
		, Jammed
		, GroundFire
		, TankSmoke
		, HorseBlackSmoke
		, ShipSmoke
	}
}
