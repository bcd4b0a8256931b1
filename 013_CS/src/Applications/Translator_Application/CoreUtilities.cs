using System;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Folders of the user and of the customer data
    /// </summary>
    public static class CoreUtilities
    {
        /// <summary>
        /// Gets the folder that keeps the user's settings of an assembly version,
        /// i.e. &lt;user application data&gt;/Agilent/&lt;assembly&gt;/&lt;version&gt;; creates it when missing
        /// </summary>
        /// <param name="assemblyName">Name of the assembly</param>
        /// <param name="assemblyVersion">Version of the assembly</param>
        /// <returns>Path of the folder</returns>
        public static string GetUserSettingsSubDirForAssembly(string assemblyName, string assemblyVersion)
        {
            string subDir = Path.Combine(Path.Combine(Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Agilent"), assemblyName), assemblyVersion);
            Directory.CreateDirectory(subDir);
            return subDir;
        }

        /// <summary>
        /// Gets the customer's home folder, where translated data files go by default
        /// </summary>
        public static string GetCustomerHomePath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }
    }
}
