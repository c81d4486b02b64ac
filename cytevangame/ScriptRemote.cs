/*
 * Loads script assemblies behind IScriptRemote. loadBattleScript must run first, because it sets
 * the battle field that loadMissionScript hands each new "Mission" instance to. If
 * loadMissionScript runs first, the null battle throws and the exception message is returned. Both
 * methods return null on success and error text otherwise. InitializeLifetimeService returns null,
 * which under .NET remoting gives the object an unlimited lease.
 */
using System;
using System.Reflection;
using System.IO;

namespace cytevan.game
{
	public class ScriptRemote : MarshalByRefObject, IScriptRemote
	{
		private ABattle		battle = null;
		public IBattle Battle { get { return battle; } }

		public string loadBattleScript(string assemblyFileName, IGamePlay gamePlay)
		{
			if (assemblyFileName == null)
			{
				// With no assembly name, the base ABattle class runs the battle.
				battle = new ABattle();
				battle.Init(gamePlay);
			}
			else
			{
				try
				{
					if (File.Exists(assemblyFileName))
					{
						Assembly assembly = Assembly.LoadFrom(assemblyFileName);
						battle = assembly.CreateInstance("Battle") as ABattle;
						// With no global Battle, battle is null and Init throws into the catch below.
						battle.Init(gamePlay);
					}
					else
					{
						// Any non-null result means the load failed, and this text is what the
						// caller gets.
						return "File not found";
					}
				}
				catch (Exception exception)
				{
					return (exception.Message);
				}
			}
            return null;
		}

		public string loadMissionScript(string assemblyFileName, int missionNumber, string sScriptFileName)
		{
			try
			{
				Assembly	assembly = Assembly.LoadFrom(assemblyFileName);
				AMission	mission = assembly.CreateInstance("Mission") as AMission;
				// The battle takes ownership of the new mission, along with its number and script
				// file name.
				battle.creatingMissionScript(mission, missionNumber, sScriptFileName);
			}
			catch (Exception exception)
			{
				return (exception.Message);
			}
			return (null);
		}

		public sealed override Object InitializeLifetimeService()
		{
			return (null);
		}
	}
}
