// Stand-in for the ChemStation SDK assembly Agilent.ChemStation.Util.PluginServices (plug-in contract),
// which cannot be had: only the members the LoadStartMacroPlugin (011) uses.
using System;

namespace Agilent.ChemStation.Util.PluginServices
{
    /// <summary>
    /// Marks a class the host creates as a plug-in.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PluginAttribute : Attribute
    {
        private string m_name;
        private string m_description;
        private int m_majorVersion;
        private int m_minorVersion;

        public PluginAttribute(string name, string description, int majorVersion, int minorVersion)
        {
            m_name = name;
            m_description = description;
            m_majorVersion = majorVersion;
            m_minorVersion = minorVersion;
        }

        public string Name
        {
            get { return m_name; }
        }
    }

    /// <summary>
    /// A plug-in the host installs at start-up.
    /// </summary>
    public interface ICommandPlugin
    {
        void Install();
    }
}
