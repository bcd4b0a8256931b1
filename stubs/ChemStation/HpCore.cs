// Stand-in for the ChemStation SDK assembly Agilent.ChemStation.hpcoreApi (the core of the running
// ChemStation), which cannot be had: the singleton, its StartupEvent and the main command processor proxy.
using System;
using Agilent.ChemStation.Util.CpProxyLib;

namespace Agilent.ChemStation.hpcoreApi
{
    /// <summary>
    /// Arguments of a core event.
    /// </summary>
    public class CoreEventArgs : EventArgs
    {
    }

    public delegate void CoreEventHandler(object sender, CoreEventArgs evarg);

    /// <summary>
    /// The core of the running host.
    /// </summary>
    public class HpCore
    {
        private static HpCore m_instance;
        private CpProxy m_mainCpProxy = new CpProxy();

        /// <summary>
        /// Raised once the host has started.
        /// </summary>
        public event CoreEventHandler StartupEvent;

        private HpCore()
        {
        }

        public static HpCore getInstance()
        {
            if (m_instance == null)
                m_instance = new HpCore();
            return m_instance;
        }

        /// <summary>
        /// The proxy of the main command processor.
        /// </summary>
        public CpProxy MainCpProxy()
        {
            return m_mainCpProxy;
        }

        internal void RaiseStartupEvent()
        {
            if (StartupEvent != null)
                StartupEvent(this, new CoreEventArgs());
        }
    }
}
