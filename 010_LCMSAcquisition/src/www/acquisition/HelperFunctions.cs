using Agilent.MassSpectrometry.LCMSAcquisition.AgtVoyTrace;

namespace Agilent.MassSpectrometry.Acquisition
{
    class HelperFunctions
    {
        #region Private Data

        /// <summary>A string that specifies the TraceKey of LCDataWriter</summary>
        private const string TRACEKEY_LCDATAWRITER = "LCDW";
        #endregion

        #region Constructor / Destructor
        /// <summary>
        /// Private, so the class is never instantiated and only its static members are used; the
        /// trace module name is set by whichever caller first runs TraceMe.TR_SET_MODULE.
        /// </summary>
        private HelperFunctions()
        {
            TraceMe.TR_SET_MODULE(TRACEKEY_LCDATAWRITER);

            TraceMe.Entry(1, "HelperFunctions::HelperFunctions");


            TraceMe.Exit(1, "HelperFunctions::HelperFunctions");
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// This function adds a double back slash ("\\") to the end of the directory name if it requires.
        /// </summary>
        /// <param name="DirName">A string that specifies the directory name to append double back slash (\)</param>
        /// <returns>a string that specifies the directory name with a double back slash (\) appended at the end of directory name</returns>
        public static string AppendDoubleBackSlash(string DirName)
        {
            TraceMe.Entry(1, "HelperFunctions::AppendDoubleBackSlash");

            // Adds one platform separator character only when it is missing, so "C:\Data" becomes
            // "C:\Data\" and "C:\Data\" stays unchanged. A null DirName throws before anything is
            // traced.
            if (!DirName.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                DirName += System.IO.Path.DirectorySeparatorChar;
            }
            TraceMe.TracePrint(1, "", "Dir Name:- " + DirName);

            TraceMe.Exit(1, "HelperFunctions::AppendDoubleBackSlash");

            return DirName;

        }

        #endregion

    }
}
