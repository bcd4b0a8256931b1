// Stand-in for the ChemStation SDK assembly Agilent.ChemStation.Util.CpProxyLib (proxy to the ChemStation
// command processor), which cannot be had: system variables of the host, and Execute writes the command
// it is given to the console instead of running it.
using System;
using System.Collections.Generic;

namespace Agilent.ChemStation.Util.CpProxyLib
{
    /// <summary>
    /// Error of the command processor.
    /// </summary>
    public class CpProxyLibException : Exception
    {
        private string m_cpErrMsg;

        public CpProxyLibException(string cpErrMsg) : base(cpErrMsg)
        {
            m_cpErrMsg = cpErrMsg;
        }

        public string CpErrMsg
        {
            get { return m_cpErrMsg; }
        }
    }

    /// <summary>
    /// Proxy to the command processor of the host.
    /// </summary>
    public class CpProxy
    {
        private Dictionary<string, string> m_stringVars = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public CpProxy()
        {
            // the folder of the host executable, with its trailing separator
            m_stringVars["_EXEPATH$"] = AppDomain.CurrentDomain.BaseDirectory;
        }

        public void GetVarString(string name, ref string value)
        {
            if (!m_stringVars.TryGetValue(name, out value))
                throw new CpProxyLibException("Variable not found: " + name);
        }

        public void Execute(string command)
        {
            Console.WriteLine(command);
        }
    }
}
