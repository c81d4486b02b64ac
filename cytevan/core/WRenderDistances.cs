/*
 * Provides a single instance through which listeners subscribe to a configuration-change
 * notification. The listener list is a static multicast delegate, so every subscription is shared.
 * OnConfigChange invokes the listeners in the order they were added and does nothing when none
 * remain.
 */
using System;

namespace cytevan.core
{
    public class WRenderDistances
    {
        private static readonly WRenderDistances m_Instance = new WRenderDistances();

        public delegate void delegateOnConfigChange();

        private static delegateOnConfigChange pOnConfigChange = null;

        public static WRenderDistances Instance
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
            if (pOnConfigChange != null)
            {
                pOnConfigChange();
            }
        }

        /// <summary>
        /// Both constructors are private, so m_Instance is the only instance.
        /// </summary>
        private WRenderDistances(WRenderDistances other)
        {
        }

        private WRenderDistances()
        {
        }
    }
}
