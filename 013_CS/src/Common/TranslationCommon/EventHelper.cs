using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Raises events to their subscribers
    /// </summary>
    public static class EventHelper
    {
        /// <summary>
        /// Calls each subscriber of an event in turn and waits for it
        /// </summary>
        /// <param name="eventDelegate">The event (null when nobody subscribed)</param>
        /// <param name="args">Arguments of the event: sender and event data</param>
        public static void FireEventSynchronously(Delegate eventDelegate, object[] args)
        {
            if (eventDelegate != null)
                eventDelegate.DynamicInvoke(args);
        }
    }
}
