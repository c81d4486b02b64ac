/*
 * Keeps one shared instance for registering callbacks on a configuration change. The static
 * pOnConfigChange multicast delegate holds every registration, and OnConfigChange calls them in
 * registration order.
 */
using System;

namespace cytevan.core
{
    public class WTerrainTextureSize
    {
        private static readonly WTerrainTextureSize m_Instance = new WTerrainTextureSize();

        public delegate void delegateOnConfigChange();

        private static delegateOnConfigChange pOnConfigChange = null;

        public static WTerrainTextureSize Instance
        {
            get { return m_Instance; }
        }

        public void AddOnConfigChange(delegateOnConfigChange listener)
        {
            pOnConfigChange = (delegateOnConfigChange)Delegate.Combine(pOnConfigChange, listener);
        }

        public void RemoveOnConfigChange(delegateOnConfigChange listener)
        {
            pOnConfigChange = (delegateOnConfigChange)Delegate.Remove(pOnConfigChange, listener);
        }

        public static void OnConfigChange()
        {
            // Without the null check, calling with no listeners would throw
            // NullReferenceException. An exception from one listener stops the later ones from
            // running.
            if (pOnConfigChange != null)
            {
                pOnConfigChange();
            }
        }

        private WTerrainTextureSize(WTerrainTextureSize other)
        {
        }

        private WTerrainTextureSize()
        {
        }
    }
}
