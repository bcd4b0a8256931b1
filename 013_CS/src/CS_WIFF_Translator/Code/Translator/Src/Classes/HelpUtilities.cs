using System;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Locates the help files of the application
    /// </summary>
    public static class HelpUtilities
    {
        /// <summary>
        /// Gets the path of a help file in a sub folder of the application folder
        /// </summary>
        /// <param name="helpFileName">Name of the help file</param>
        /// <param name="helpSubDir">Sub folder that holds the help files</param>
        /// <returns>Path of the help file</returns>
        public static string GetHelpFile(string helpFileName, string helpSubDir)
        {
            return Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, helpSubDir), helpFileName);
        }
    }
}
