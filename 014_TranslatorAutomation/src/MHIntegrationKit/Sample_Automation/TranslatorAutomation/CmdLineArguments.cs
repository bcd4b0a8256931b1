/*
 * Parses translator command-line switches of the form /x:value into settings the caller reads back
 * through properties. Parse first treats a lone /? as a help request, then runs
 * ValidateCommandLine over every argument for shape, known switch and the required /s, and only
 * then walks the arguments again to store each value. Parse must be called before the properties
 * mean anything; until then the file type is UNSPECIFIED, the destination is null and overwrite is
 * true. Both /t and /r set the same file type, and when a switch repeats the last occurrence wins.
 */
using System;
using System.Globalization;
using System.IO;
using BaseCommon;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    class CmdLineArguments
    {
        /// <summary>
        /// Compared against the lower-cased /t or /r value, so CS and Cs are accepted too.
        /// </summary>
        const string FILETYPE_CS = "cs";
        const string OVERWRITE_YES = "y";
        const string OVERWRITE_NO = "n";

        private string[] m_CmdLineArgs;
        private string m_SourceFilePath = string.Empty;
        private string m_DestinationPath;
        /// <summary>
        /// Stays true unless an /o:n switch is parsed.
        /// </summary>
        private bool m_OverwriteOption = true;
        private TranslationFileTypes m_FileType;
        private string[] m_SupportedSwitches;
        private string[] m_MandatorySwitches;
        private bool m_ReprocessingFlag;
        private bool m_DoTranslation;

        /// <summary>
        /// Only stores the array and the switch lists; no checking happens until Parse.
        /// </summary>
        public CmdLineArguments(string[] args)
        {
            m_CmdLineArgs = args;
            // Switch matching is case-sensitive, so /S:file is rejected as an unknown argument.
            m_SupportedSwitches = new string[] { "/t", "/s", "/d", "/o", "/r" };
            m_MandatorySwitches = new string[] { "/s" };
        }

        /// <summary>
        /// Returns false with a message in cmdLineErrMesg on help, invalid syntax, an unsupported
        /// file type, a bad overwrite value or any exception while parsing; the help text comes
        /// back through the same error parameter.
        /// </summary>
        public bool Parse(out string cmdLineErrMesg)
        {
            bool parseSucceeded = true;
            cmdLineErrMesg = string.Empty;
            string errMesg = string.Empty;
            // Both flags are reset on each call so a repeated Parse does not keep them from an
            // earlier run; the path, type and overwrite fields are not reset.
            m_DoTranslation = false;
            m_ReprocessingFlag = false;

            // If cmdlne arg is a single /? then we treat it as a help request inside
            // the TA code.            
            if (m_CmdLineArgs.Length == 1 && m_CmdLineArgs[0] == "/?")
            {
                parseSucceeded = false;
                cmdLineErrMesg = Resource.HelpDescription;
                return parseSucceeded;
            }

            // Perform general command line syntax check.
            if (!ValidateCommandLine(out errMesg))
            {
                parseSucceeded = false;
                cmdLineErrMesg = errMesg;
                return parseSucceeded;
            }

            try
            {  
                // Start parsing individual switches.
                string swtch;
                string swtchVal;
                foreach (string arg in m_CmdLineArgs)
                {
                    // ValidateCommandLine has already ensured each argument is at least four
                    // characters with ':' at index 2, so these substrings cannot run past the end.
                    swtch = arg.Substring(0, 2);
                    // Example: /d:"D:\out" yields swtchVal D:\out with the surrounding quotes
                    // removed.
                    swtchVal = arg.Substring(3, arg.Length - 3).Trim('"');

                    switch (swtch)
                    {
                        case "/t":
                            ValidateAndSetFileType(swtchVal);
                            if (m_FileType == TranslationFileTypes.UNSPECIFIED)
                            {
                                parseSucceeded = false;
                                cmdLineErrMesg = String.Format(CultureInfo.CurrentUICulture,
                                    BaseUtilities.GetResourceString("Err_UnsupportedFileType", true),
                                    swtchVal);
                                return parseSucceeded;
                            }
                            else
                            {
                                // Translation is requested only when /t names a supported type.
                                m_DoTranslation = true;
                            }
                            break;

                        case "/s":
                            // On Windows, forward slashes become backslashes and trailing
                            // separators are dropped, so C:/data/run1.d/ becomes C:\data\run1.d;
                            // the destination below keeps any trailing separator.
                            m_SourceFilePath = swtchVal.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar).TrimEnd(Path.DirectorySeparatorChar);
                            break;

                        case "/d":
                            m_DestinationPath = swtchVal.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
                            break;

                        case "/r":
                            ValidateAndSetFileType(swtchVal);
                            if (m_FileType == TranslationFileTypes.UNSPECIFIED)
                            {
                                parseSucceeded = false;
                                cmdLineErrMesg = String.Format(CultureInfo.CurrentUICulture,
                                    BaseUtilities.GetResourceString("Err_UnsupportedFileType", true),
                                    swtchVal);
                                return parseSucceeded;
                            }
                            else
                            {
                                // /r sets the same file type as /t but marks reprocessing instead;
                                // with both switches present, both flags end up true.
                                m_ReprocessingFlag = true;
                            }
                            break;

                        case "/o":
                            if (!ValidateAndSetOverwriteOption(swtchVal))
                            {
                                parseSucceeded = false;
                                cmdLineErrMesg = String.Format(CultureInfo.CurrentUICulture,
                                    BaseUtilities.GetResourceString("Err_InvalidOverwriteOption", true),
                                    swtchVal);
                                return parseSucceeded;
                            }
                            break;

                        // Reached only if a switch is added to m_SupportedSwitches without a case
                        // here, since validation already rejects anything else.
                        default:
                            parseSucceeded = false;
                            cmdLineErrMesg = String.Format(CultureInfo.CurrentUICulture,
                                BaseUtilities.GetResourceString("Err_InvalidSwitch", true),
                                swtch);
                            return parseSucceeded;
                    } // switch 
                }  // foreach
            }  // try
            catch
            {
                cmdLineErrMesg = Resource.Err_ParseCmdLine;
                parseSucceeded = false;
            }

            return parseSucceeded;
        }


        /// <summary>
        /// Validates command line syntax.
        /// </summary>
        /// <param name="errMesg">Error message is returned, 
        /// if command line syntax is not valid.</param>
        /// <returns>True or False</returns>
        private bool ValidateCommandLine(out string errMesg)
        {
            bool valid = true;
            errMesg = string.Empty;
            try
            {
                // At least two arguments are required, so /s alone fails here even though it is
                // the only mandatory switch; a lone /? was handled before this is called.
                if (m_CmdLineArgs == null ||  m_CmdLineArgs.Length <= 1)
                {
                    valid = false;
                    errMesg = Resource.Err_InvalidNoOfCmdLineArg;
                    return valid;
                }

                string[] switches = new string[m_CmdLineArgs.Length];
                int i = 0;
                string swtchstr;
                foreach (string arg in m_CmdLineArgs)
                {
                    // Four characters is the shortest accepted form: two for the switch, one colon
                    // and at least one value character.
                    if (arg.Length < 4)
                    {
                        valid = false;
                        errMesg = String.Format(CultureInfo.CurrentUICulture,
                            BaseUtilities.GetResourceString("Err_InvalidCmdLineArg", true), arg);
                        return valid;
                    }
                    // found ends true when the first two characters match none of the supported
                    // switches, which is the rejection case below.
                    bool found = true;
                    swtchstr = arg.Substring(0, 2);
                    foreach (string swtch in m_SupportedSwitches)
                    {
                        // swtchstr is always two characters, as is each supported switch, so this
                        // Contains amounts to an exact, case-sensitive comparison.
                        if (swtchstr.Contains(swtch))
                        {
                            found = false;
                            break;
                        }
                    }
                    if (found)
                    {
                        valid = false;
                        errMesg = String.Format(CultureInfo.CurrentUICulture,
                                    BaseUtilities.GetResourceString("Err_InvalidCmdLineArg", true), arg);
                        return valid;
                    }

                    if (arg[2] != ':')
                    {
                        valid = false;
                        errMesg = String.Format(CultureInfo.CurrentUICulture,
                                    BaseUtilities.GetResourceString("Err_InvalidCmdLineArg", true), arg);
                        return valid;
                    }

                    // The collected prefixes feed the mandatory-switch check; the array is sized
                    // to the argument count and every slot is filled if the loop completes.
                    switches[i] = swtchstr;
                    i++;
                }

                bool mandatorySwitchFound;
                // Each entry of m_MandatorySwitches must appear at least once; the first one
                // missing ends validation with its name in the message.
                foreach (string mandatorySwitch in m_MandatorySwitches)
                {
                    mandatorySwitchFound = false;
                    foreach (string swtch in switches)
                    {
                        if (mandatorySwitch == swtch)
                        {
                            mandatorySwitchFound = true;
                            break;
                        }
                    }
                    if (!mandatorySwitchFound)
                    {
                        valid = false;
                        errMesg = String.Format(CultureInfo.CurrentUICulture,
                                    BaseUtilities.GetResourceString("Err_MissingCmdLineArg", true), mandatorySwitch);
                        return valid;
                    }
                }

                valid = true;
            }
            catch
            {
                // Any unexpected exception is reported as a general invalid command line instead
                // of propagating.
                valid = false;
                errMesg = Resource.Err_InvalidCmdLine;
            }
            return valid;
        }

        /// <summary>
        /// Validate given file type string.
        /// If valid, set Task type enum and flags.
        /// </summary>
        /// <param name="fileTypeString">File type string.</param>
        private void ValidateAndSetFileType(string fileTypeString)
        {
            // Only cs, in any letter case, maps to CHEMSTATION; every other value leaves the type
            // UNSPECIFIED, which Parse turns into an error.
            if (fileTypeString.ToLower(CultureInfo.InvariantCulture) == FILETYPE_CS)
            {
                m_FileType = TranslationFileTypes.CHEMSTATION;
            }
            else
            {
                m_FileType = TranslationFileTypes.UNSPECIFIED;
            }
        }

        private bool ValidateAndSetOverwriteOption(string overwriteString)
        {
            // Accepts y or n in any letter case; anything else returns false and leaves the
            // previous overwrite setting untouched.
            string opt = overwriteString.ToLower(CultureInfo.InvariantCulture);
            if (opt == OVERWRITE_YES)
            {
                m_OverwriteOption = true;
            }
            else if (opt == OVERWRITE_NO)
            {
                m_OverwriteOption = false;
            }
            else
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// File Type
        /// </summary>
        public TranslationFileTypes FileType
        {
            get { return m_FileType; }
        }

        /// <summary>
        /// Source File Path
        /// </summary>
        public string SourceFilePath
        {
            get
            {
                return m_SourceFilePath;
            }
        }

        /// <summary>
        /// Destination Path
        /// </summary>
        public string DestinationPath
        {
            get { return m_DestinationPath; }
        }

        /// <summary>
        /// Overwrite Option
        /// </summary>
        public bool OverwriteOption
        {
            get { return m_OverwriteOption; }
        }

        /// <summary>
        /// True after Parse has accepted an /r switch.
        /// </summary>
        public bool Reprocessing
        {
            get { return m_ReprocessingFlag; }
        }
        /// <summary>
        /// True after Parse has accepted a /t switch.
        /// </summary>
        public bool NeedToTranslate
        {
            get { return m_DoTranslation; }
        }

    }

}
