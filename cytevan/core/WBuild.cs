/*
 * Build constants (version 5.42.0, Release) plus an exact version check: IsCompatible returns true
 * only for 5, 42 and 0, so 5.42.1 fails. The private constructor blocks instances.
 */
using System.Runtime.InteropServices;
namespace cytevan.core;

public class WBuild
{
	public enum Configuration
	{
		Debug,
		Release,
		Tfsmoddable,
		Tfsmoddable_Debug
	}

	public const int MajorVersion = 5;

	public const int MinorVersion = 42;

	public const int Revision = 0;

	public const Configuration Config = Configuration.Release;

	[return: MarshalAs(UnmanagedType.I1)]
	public static bool IsCompatible(Configuration config, int majorVersion, int minorVersion, int revision)
	{
		return majorVersion == MajorVersion && minorVersion == MinorVersion && revision == Revision;
	}

	private WBuild()
	{
	}
}
