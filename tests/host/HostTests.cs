/*
 * Runs the host program on sample.txt with console output captured. It then checks the exit code,
 * checks that no output line begins with "line ", and checks that a fixed list of lines appears in
 * order.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests.host
{
	public class HostTests
	{
		/// <summary>The start plays the sample through Strategy.dll in a script domain, as the README runs it.</summary>
		[Fact]
		public void TheSampleRunPrintsTheBattlesAnswersInTickOrder()
		{
			TextWriter stdout = Console.Out;
			StringWriter output = new StringWriter();
			int code;
			Console.SetOut(output);
			try
			{
				code = global::host.Program.Main(new[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.txt") });
			}
			finally
			{
				// The console is restored in finally so a throwing Main does not leave it
				// redirected.
				Console.SetOut(stdout);
			}
			string[] lines = output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None);

			Assert.Equal(0, code);
			Assert.DoesNotContain(lines, l => l.StartsWith("line "));
			string[] expected = {
				"Log: A new group of 2 Blue aircraft identified as 1:Blue.0 was reported. [to Bob]",
				"Log: Battle begins!",
				"Log: Bob will fly for the Red forces.",
				"Log: AI in a 1:Blue.0(Bf-109) was destroyed by Bob’s 0:Red.0(Spitfire).",
				"@45 GetDamageVictims", "  = 1:Blue.0.Pilot, 1:Blue.0",
				"@45 GetDamageInitiators 1:Blue.0", "  = 0:Red.0 (Bob) 0.6",
				"@45 ComputePlayerScore Bob 1:Blue.0", "  = 1",
				"Radio 0:Red: new enemy group 2 army 1 at 38302 12423 3000, 2 aircraft, ident TYPE",
				"HUD: Mission succeeded.",
				"@100 GetEnemyAirGroupIDs Bob", "  = 1:Blue",
				"Log: Bob returned to base.",
				"HUD: Press Esc to end mission.",
			};
			int at = 0;
			foreach (string e in expected)
			{
				// Each search starts at the previous match, so the lines must appear in this
				// order, but other lines may come between them. The failure message carries the
				// whole output.
				at = Array.IndexOf(lines, e, at);
				Assert.True(at >= 0, "missing or out of order: " + e + Environment.NewLine + output);
			}
		}
	}
}
