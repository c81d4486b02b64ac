namespace part
{
	/// <summary>
	/// Parameters a machine animates by; the subtype selects the instance, as the wheel number.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true) ]
	public enum ParameterTypes
	{
		A_UndercarriageWheel
	}
}
