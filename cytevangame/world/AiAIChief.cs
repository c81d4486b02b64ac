/*
 * Ground group interface that adds a field radius, plus a ground type constant.
 */
using cytevan.GP;

namespace cytevan.game.world
{
	public static class AiAIChiefType
	{
		public const int GROUND = 1;
	}

	public interface AiAIChief : AiGroundGroup
	{
		double FieldR();
	}
}
