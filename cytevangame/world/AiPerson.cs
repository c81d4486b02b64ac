/*
 * Person actor with a settable Id, health, the cart and place occupied, and the player.
 */
namespace cytevan.game.world
{
	public interface AiPerson : AiActor
	{
		string Id { get; set; }

		float Health { get; }

		AiCart Cart();

		int Place();

		Player Player();

		void SayNiceKill();
	}
}
