/*
 * Regiment data: army, name, emblem file, country, speech, id and gruppe number.
 */
namespace cytevan.game.world
{
	public interface Regiment
	{
		int army();
		string name();
		string fileNameEmblem();
		string country();
		string speech();
		string id();
		int gruppeNumber();
	}
}
