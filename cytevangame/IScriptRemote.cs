/*
 * Remote contract for loading battle and mission assemblies and exposing the loaded battle.
 */
namespace cytevan.game
{
	public interface IScriptRemote
	{
		IBattle Battle{get;}
		string loadBattleScript(string assemblyFileName, IGamePlay gamePlay);
		string loadMissionScript(string assemblyFileName, int missionNumber, string sScriptFileName);
	}
}
