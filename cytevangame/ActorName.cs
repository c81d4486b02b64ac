/*
 * Converts between full actor names of the form "missionNumber:shortName" and their two parts,
 * always splitting at the first colon.
 */
using System;
using cytevan.game.world;

namespace cytevan.game
{
  public static class ActorName
  {
    public static bool IsShort(string actorName)
    {
      return actorName.IndexOf(':') < 0;
    }

    public static string Full(int missionNumber, string shortActorName)
    {
      return missionNumber + ":" + shortActorName;
    }

    /// <summary>
    /// A name without a colon, or one whose prefix is not an integer, gives mission 0. For example,
    /// "3:tank:1" gives 3 and "tank:1".
    /// </summary>
    public static void Parce(string fullActorName, out int missionNumber, out string shortName)
    {
      int colon = fullActorName.IndexOf(':');
      if (colon < 0)
      {
        missionNumber = 0;
        shortName = fullActorName;
      }
      else
      {
        int num;
        if (int.TryParse(fullActorName.Substring(0, colon), out num))
        {
          missionNumber = num;
        }
        else
        {
          missionNumber = 0;
        }
        shortName = fullActorName.Substring(colon + 1);
      }
    }

    /// <summary>
    /// Keeps everything after the first colon, or the whole name if there is none.
    /// </summary>
    public static string Short(string fullActorName)
    {
      int colon = fullActorName.IndexOf(':');
      if (colon < 0)
        return fullActorName;
      else
        return fullActorName.Substring(colon + 1);
    }

    public static int MissionNumber(string fullActorName)
    {
      int colon = fullActorName.IndexOf(':');
      // colon <= 0 also catches a leading colon, whose empty prefix returns 0.
      if (colon <= 0)
        return 0;
      int num;
      if (int.TryParse(fullActorName.Substring(0, colon), out num))
        return num;
      return 0;
    }
  }
}
