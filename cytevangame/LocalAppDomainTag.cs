/*
 * Keeps an arbitrary object on an actor or birth place by storing it inside a wrapper placed in
 * that object's Tag, and reads it back through the same wrapper.
 */
using System;
using System.Runtime.Remoting.Lifetime;
using cytevan.game.world;

namespace cytevan.game
{
  public class LocalAppDomainTag : MarshalByRefObject
  {
    [NonSerialized]
    private Object Tag;

    public sealed override object InitializeLifetimeService()
    {
      return null;
    }

    public static object getTag(AiActor actor)
    {
      // A Tag of another type holds no wrapper, so it gives null.
      return (actor.Tag as LocalAppDomainTag)?.Tag;
    }

    /// <summary>
    /// Reuses an existing wrapper. With none, a null tag does nothing and a non-null tag creates
    /// one. A null tag on an existing wrapper clears its value but leaves the wrapper in place.
    /// </summary>
    public static void setTag(AiActor actor, object tag)
    {
      LocalAppDomainTag ldt = actor.Tag as LocalAppDomainTag;
      if (ldt == null)
      {
        if (tag == null)
          return;
        ldt = new LocalAppDomainTag();
        actor.Tag = ldt;
      }
      ldt.Tag = tag;
    }

    public static object getTag(AiBirthPlace birthPlace)
    {
      return (birthPlace.Tag as LocalAppDomainTag)?.Tag;
    }

    public static void setTag(AiBirthPlace birthPlace, object tag)
    {
      LocalAppDomainTag ldt = birthPlace.Tag as LocalAppDomainTag;
      if (ldt == null)
      {
        if (tag == null)
          return;
        ldt = new LocalAppDomainTag();
        birthPlace.Tag = ldt;
      }
      ldt.Tag = tag;
    }
  }
}
