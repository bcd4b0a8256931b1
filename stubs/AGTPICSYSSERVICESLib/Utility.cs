// Stand-in for the AGTPICSYSSERVICESLib COM system services server whose Utility 010's DevicesManager
// asks for the MassHunter schemas folder. No MassHunter installation is here, so GetSchemasDefaultFolder
// throws as the server does when it is missing, and DevicesManager falls back to its own folder.
using System.Runtime.InteropServices;

namespace AGTPICSYSSERVICESLib
{
    /// <summary>
    /// Utility interface of the system services server.
    /// </summary>
    public interface Utility
    {
        /// <summary>Returns the folder of the installed MassHunter schemas and example files</summary>
        string GetSchemasDefaultFolder();
    }

    /// <summary>
    /// Utility class of the system services server.
    /// </summary>
    public class UtilityClass : Utility
    {
        public string GetSchemasDefaultFolder()
        {
            throw new COMException("The MassHunter system services are not installed: no schemas folder.");
        }
    }
}
