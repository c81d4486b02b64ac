/*
 * A player as seen by scripts: name, connection address, port, channel and ping, army, the actor
 * occupied with its primary and secondary places, persons and autopilot, expulsion checks, and
 * commands to select an army or a seat.
 */
namespace cytevan.game
{
	public interface Player
	{
		string	Name();
		bool	IsConnected();
		int		Channel();
		string	ConnectAddress();
		int		ConnectPort();
		int		Army();
		world.AiActor		Place();
		int		PlacePrimary();
		int		PlaceSecondary();
		world.AiPerson		PersonPrimary();
		world.AiPerson		PersonSecondary();
		bool	AutopilotPrimary();
		bool	AutopilotSecondary();
		bool	IsExpelArmy(int army);
		bool	IsExpelUnit(world.AiActor unit);
		void	SelectArmy(int army);
		void	PlaceEnter(world.AiActor actor, int indxPlace);
		void	PlaceLeave(int indxPlace);
		int		Ping();
		string	LanguageName();
	}
}
