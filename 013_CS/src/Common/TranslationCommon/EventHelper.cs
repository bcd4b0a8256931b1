using System;
using System.ComponentModel;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Raises events to their subscribers
    /// </summary>
    public static class EventHelper
    {
        /// <summary>
        /// Calls each subscriber of an event in turn and waits for it; a subscriber that is a
        /// control of another thread is called on its own thread
        /// </summary>
        /// <param name="eventDelegate">The event (null when nobody subscribed)</param>
        /// <param name="args">Arguments of the event: sender and event data</param>
        public static void FireEventSynchronously(Delegate eventDelegate, object[] args)
        {
            if (eventDelegate == null)
                return;
            foreach (Delegate subscriber in eventDelegate.GetInvocationList())
            {
                ISynchronizeInvoke target = subscriber.Target as ISynchronizeInvoke;
                if (target != null && target.InvokeRequired)
                    target.Invoke(subscriber, args);
                else
                    subscriber.DynamicInvoke(args);
            }
        }
    }
}
