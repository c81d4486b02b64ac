/*
 * Narrows the game base to a GameServerIterface host and records whether it is dedicated. By
 * default it accepts init and uploads, ignores answers and add-in messages, and calls ConnectAsk
 * for each new channel.
 */
namespace cytevan.game
{
public abstract class GameServerDef : GameDef, IGameServer, IGame, IGamePlay
{
   public GameServerIterface game {
      // The cast cannot fail: the constructor hands only this type to the base.
      get { return (GameServerIterface) gameInterface; }
   }

   public string addInName {
      get; set;
   }

   private bool _dedicated;

   public bool dedicated {
      get { return _dedicated; }
   }

   public virtual bool init(string password) {
      return true;
   }

   public virtual void connectNew(int channel, string address, int port) {
      this.game.ConnectAsk(channel);
   }

   public virtual void connectAnswer(int channel, string message) {
   }

   public virtual bool isUploadFile(IPlayer toPlayer, string filePath) {
      return true;
   }

   public virtual void clientAddInMsg(IPlayer fromPlayer, byte[] msg) {
   }


   public GameServerDef(GameServerIterface game, bool dedicated)
      : base(game)
   {
      _dedicated = dedicated;
   }
}
}
