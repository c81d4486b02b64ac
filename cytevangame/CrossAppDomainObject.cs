/*
 * Base class for remoting objects whose null lease keeps them alive without expiry.
 */
using System;
using System.Runtime.Remoting.Lifetime;

namespace cytevan.game
{
  public abstract class CrossAppDomainObject : MarshalByRefObject
  {
    public sealed override object InitializeLifetimeService()
    {
      return null;
    }
  }
}
