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
        public PluginAttribute(string name, string description, int majorVersion, int minorVersion)
        {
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
