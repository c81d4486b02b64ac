/*
 * Actor with indexed places. For each place it gives the crew function, whether a cabin exists,
 * and the person and player there, and it can also be destroyed.
 */
using part;
using cytevan.GP;

namespace cytevan.game.world
{
	public interface AiCart : AiActor
	{
		int Carter();

		int Places();

		CrewFunction CrewFunctionPlace(int place);

		bool ExistCabin(int place);

		AiPerson Person(int place);

		Player Player(int place);

		void Destroy();

		string InternalTypeName();
	}
}
