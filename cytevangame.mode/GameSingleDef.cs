/*
 * Narrows the game base to a GameSingleIterface host, returning the stored interface cast to that
 * type.
 */
namespace cytevan.game
{
public abstract class GameSingleDef : GameDef, IGameSingle, IGame, IGamePlay
{
   public GameSingleIterface game {
      get { return (GameSingleIterface) gameInterface; }
   }

   public GameSingleDef(GameSingleIterface game)
      : base(game)
   {
   }
}
}
