/*
 * Bridge actor that can be told through LifeChanged that its life state changed.
 */
using cytevan.GP;

namespace cytevan.game.world
{
	public interface AiBridge : AiActor
	{
		void LifeChanged(bool bLive);
	}
}
