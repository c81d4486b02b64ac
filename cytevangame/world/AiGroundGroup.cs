/*
 * Ground group with a position, a group type and a string ID. The type values start at 1, so
 * default(AiGroundGroupType), which is 0, matches no named member.
 */
using cytevan.GP;

namespace cytevan.game.world
{
	public enum AiGroundGroupType
	{
		Vehicle = 1,
		Train = 2,
		Ship = 3,
		Artillery = 4,
		Town = 5
	}

	public interface AiGroundGroup : AiGroup
	{
		void GetPos(out Point3d pos);
		AiGroundGroupType GroupType();
		string ID();
	}
}
