/*
 * Runs a translation by loading a translator assembly named in an XML configuration file and
 * driving it through reflection. The caller sets the write-only properties for file type, source
 * path, destination and overwrite, then calls Translate. Translate validates and normalises the
 * paths, reads the assembly and class names for the file type from the configuration beside the
 * running executable, fills a parameters object by property name, then calls Initialize and
 * DoTranslation on a new translator instance. Failures in validation, configuration or reflection
 * reach the caller as exceptions.
 */
using System;
using System.Xml;
using System.IO;
using System.Reflection;
using System.Globalization;
using BaseCommon;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    class TranslatorAutomation
    {
        private string m_SourceFilePath = string.Empty;
        private string m_DestinationPath = string.Empty;
        /// <summary>
        /// Defaults to true when the caller never sets OverwriteOption.
        /// </summary>
        private bool m_OverwriteOption = true;
        /// <summary>
        /// Stays empty unless the file type is CHEMSTATION, in which case validation copies in the
        /// source file name.
        /// </summary>
        private string m_OutputFileName = string.Empty;
        private TranslationFileTypes m_FileType;

        /// <summary>
        /// These names must match public methods and properties on the configured classes exactly,
        /// since they are looked up by string at run time.
        /// </summary>
        private const string METHODNAME_INIT = "Initialize";
        private const string METHODNAME_TRANSLATE = "DoTranslation";
        private const string PROPNAME_FILENAME = "FileName";
        private const string PROPNAME_DESTPATH = "DestinationPath";
        private const string PROPNAME_OUTFILENAME = "OutputFileName";
        private const string PROPNAME_OVERWRITE = "Overwrite";

        /// <summary>
        /// Looked up beside the executing assembly, not in the working directory.
        /// </summary>
        private const string APPCONFIGXML = "TranslatorAutomationConfig.xml";
        private const string APPCONFIG_ROOTNODE_CS = "ChemStation";
        private const string APPCONFIG_ROOTNODE = "TranslatorAutomation";
        private const string APPCONFIG_ASSNAMENODE = "AssemblyName";
        private const string APPCONFIG_TRANSPARAMSCLASSNODE = "TransParamsClass";
        private const string APPCONFIG_TRANSCLASSNODE = "TranslatorClass";

        /// <summary>
        /// Filled by ReadConfigXml and empty until then; Translate depends on that call having run
        /// first.
        /// </summary>
        string m_AssemblyName = string.Empty;
        string m_TranslationParamsClassName = string.Empty;
        string m_TranslatorClassName = string.Empty;

        public TranslationFileTypes FileType
        {
            set { m_FileType = value; }
        }

        public string SourceFilePath
        {
            set { m_SourceFilePath = value; }
        }

        public string DestinationPath
        {
            set { m_DestinationPath = value; }
        }

        public bool OverwriteOption
        {
            set { m_OverwriteOption = value; }
        }

        /// <summary>
        /// Validate parameters required for translation
        /// and process parameters provided with defaults if required.
        /// </summary>
        /// <param name="errMesg">Returns an error message is validation fails</param>
        /// <returns>Returns true if validation succeeds, else false.</returns>
        private bool ValidateAndProcessTranslationParameters(out string errMesg)
        {
            errMesg = string.Empty;
            try
            {
                // ValidatePath takes the field by ref, so a valid source path is stored back with
                // forward slashes converted.
                if (!ValidatePath(ref m_SourceFilePath))
                {
                    errMesg = Resource.Err_InvalidSourceFile;
                    return false;
                }

                // With no destination, the source's directory is used, e.g. C:\data\run1.d gives
                // C:\data; the field is overwritten, so later Translate calls on the same instance
                // keep this derived destination.
                if (string.IsNullOrEmpty(m_DestinationPath))
                {
                    // No destination path provided. Obtain destination path from source path
                    // and set this to destination path.
                    m_DestinationPath = Path.GetDirectoryName(m_SourceFilePath);
                }
                else if (!ValidatePath(ref m_DestinationPath))
                {
                    errMesg = Resource.Err_InvalidDestPath;
                    return false;
                }

                // For other file types m_OutputFileName is left as it was, and ReadConfigXml
                // rejects them anyway.
                if (m_FileType == TranslationFileTypes.CHEMSTATION)
                {
                    // We will retain same file name for output files.
                    m_OutputFileName = Path.GetFileName(m_SourceFilePath);
                }
            }
            catch (Exception ex)
            {
                // Any exception here becomes a false result carrying its message rather than
                // propagating.
                errMesg = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Read values from the translate configuration XML file.
        /// </summary>
        private void ReadConfigXml()
        {
            string appConfigXmlFileFullPath = APPCONFIGXML;
            string rootNodeName;
            // Resolved before the file is touched, so an unsupported file type throws
            // ArgumentException even when the configuration file is missing.
            rootNodeName = GetRootNodeNameFromFileType(m_FileType);

            string executionPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            appConfigXmlFileFullPath = Path.Combine(executionPath, appConfigXmlFileFullPath);

            // Need to determine which assembly we want to use to translate based on the file type
            if (File.Exists(appConfigXmlFileFullPath))
            {
                try
                {
                    XmlDocument appConfigBody = new XmlDocument();
                    appConfigBody.Load(appConfigXmlFileFullPath);

                    // The XPath finds the file-type element anywhere under a TranslatorAutomation
                    // element, e.g. TranslatorAutomation/ChemStation, and the three values are
                    // read from its child elements.
                    XmlNode translatorAutomationNode = appConfigBody.SelectSingleNode(
                                            "//" + APPCONFIG_ROOTNODE + "//" + rootNodeName);
                    XmlNode childNode = null;

                    childNode = translatorAutomationNode.SelectSingleNode(APPCONFIG_ASSNAMENODE);
                    m_AssemblyName = childNode.InnerText;
                    childNode = translatorAutomationNode.SelectSingleNode(APPCONFIG_TRANSPARAMSCLASSNODE);
                    m_TranslationParamsClassName = childNode.InnerText;
                    childNode = translatorAutomationNode.SelectSingleNode(APPCONFIG_TRANSCLASSNODE);
                    m_TranslatorClassName = childNode.InnerText;
                }
                catch
                {
                    // A parse error, a missing element or a missing child all end up here, since
                    // SelectSingleNode returns null and the next member access throws; the caller
                    // sees only the corrupted-config message.
                    throw new IOException(BaseUtilities.GetResourceString("Err_CorruptedConfigFile", true));

                }
            }
            else
            {
                throw new FileNotFoundException(BaseUtilities.GetResourceString("Err_MissingConfigFile", true));
            }
        }

        private string GetRootNodeNameFromFileType(TranslationFileTypes fileType)
        {
            string rootNodeName;

            // Only CHEMSTATION has a configuration section; UNSPECIFIED or any other value throws.
            switch (fileType)
            {
                case TranslationFileTypes.CHEMSTATION:
                    rootNodeName = APPCONFIG_ROOTNODE_CS;
                    break;

                default:
                    throw new ArgumentException(String.Format(
                        CultureInfo.CurrentUICulture,
                        BaseUtilities.GetResourceString("Err_UnsupportedFileType", true),
                        fileType.ToString()));
            }

            return rootNodeName;
        }

        /// <summary>
        /// Validate an absolute path as provided by the MSC.
        /// </summary>
        /// <param name="pathString">Path to validate.</param>
        /// <returns>True or False</returns>
        private bool ValidatePath(ref string pathString)
        {
            // Worked cases: C:/data/x.d becomes C:\data\x.d and is valid; C:data and \data are
            // invalid; a bare C: skips the drive check because it is shorter than three characters
            // and passes as rooted.
            bool valid = true;

            try
            {
                // The literal is two backslashes, so UNC paths such as \\server\share and paths
                // with doubled slashes are rejected.
                if (pathString.Contains("\\\\") || pathString.Contains("//"))
                {
                    valid = false;
                }
                else
                {
                    // Replace '/' with '\\'
                    if (pathString.Contains("/"))
                    {
                        // Paths containing a forward slash skip the leading-separator and drive
                        // checks below and are judged only by IsPathRooted after conversion.
                        pathString = pathString.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
                    }
                    else
                    {
                        // An empty string throws on this index and is caught as invalid; a leading
                        // backslash means a path without a drive, which is refused.
                        if (pathString[0].Equals(Path.DirectorySeparatorChar))
                        {
                            valid = false;
                        }
                        else if (pathString.Length >= 3)
                        {
                            // Check for valid drives.
                            string[] drives = Directory.GetLogicalDrives();
                            foreach (string drive in drives)
                            {
                                // Rejects drive-relative paths: C:data matches drive C:\ on its
                                // first two characters but has no separator at index 2, while
                                // C:\data passes.
                                if (String.Compare(pathString.Substring(0, 2), drive.Substring(0, 2),
                                    true, CultureInfo.CurrentUICulture) == 0 &&
                                        pathString[2] != Path.DirectorySeparatorChar)
                                {
                                    valid = false;
                                    break;
                                }
                            }
                        }
                    }
                    // Check if path is rooted.
                    if (valid && (!Path.IsPathRooted(pathString)))
                        valid = false;
                }
            }
            catch
            {
                valid = false;
            }
            return valid;
        }

        public void Translate()
        {
            string errMesg;
            // Validation must come first because it fills the destination and output file name
            // that are passed to the translator below.
            if (!ValidateAndProcessTranslationParameters(out errMesg))
                throw new ArgumentException(errMesg);

            // Read configuration settings from TranslatorAutomationconfig.xml
            try
            {
                ReadConfigXml();
            }
            catch
            {
                // Configuration exceptions are rethrown unchanged, keeping their type and stack.
                throw;
            }

            // Determine translator to be used from translator automation configuration XML
            try
            {
                // Load the translator assembly by its full path next to the executing assembly.
                string appConfigXmlFileFullPath;
                string executionPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // m_AssemblyName is a file name relative to the executable's folder; LoadFile
                // needs this full path.
                appConfigXmlFileFullPath = executionPath + Path.DirectorySeparatorChar + m_AssemblyName;
                Assembly m_assemblyToExecute = Assembly.LoadFile(appConfigXmlFileFullPath);

                // Create an instance of the TranslationParameters
                Type typeTranslationParams =
                    m_assemblyToExecute.GetType(m_TranslationParamsClassName);
                // If the configured class name is not found, GetType returns null and creation
                // throws.
                object translationParams = Activator.CreateInstance(typeTranslationParams);

                // Set parameter values.
                PropertyInfo pi;
                pi = typeTranslationParams.GetProperty(PROPNAME_FILENAME);
                // Each property is found by name on the parameters type; a missing one leaves pi
                // null and SetValue throws.
                pi.SetValue(translationParams, m_SourceFilePath, null);

                pi = typeTranslationParams.GetProperty(PROPNAME_DESTPATH);
                pi.SetValue(translationParams, m_DestinationPath, null);

                string outFileName = m_OutputFileName;
                pi = typeTranslationParams.GetProperty(PROPNAME_OUTFILENAME);
                pi.SetValue(translationParams, outFileName, null);

                pi = typeTranslationParams.GetProperty(PROPNAME_OVERWRITE);
                // Overwrite receives a boolean, so the translator's property must accept one.
                pi.SetValue(translationParams, m_OverwriteOption, null);

                // Create an instance of the Translator
                Type typeTranslator = m_assemblyToExecute.GetType(m_TranslatorClassName);
                object translator = Activator.CreateInstance(typeTranslator);

                MethodInfo mi = typeTranslator.GetMethod(METHODNAME_INIT);
                object[] parameters2 = new object[1];
                parameters2[0] = null; // no callback routine!
                // Initialize runs before DoTranslation and is invoked with one null argument, so
                // the translator's Initialize must take a single parameter.
                mi.Invoke(translator, parameters2);

                // Invoke translate method
                mi = typeTranslator.GetMethod(METHODNAME_TRANSLATE);
                object[] parameters = new object[1];
                parameters[0] = translationParams;
                // Exceptions thrown inside the translator arrive wrapped in
                // TargetInvocationException by Invoke, and any return value is ignored.
                mi.Invoke(translator, parameters);
            }
            catch
            {
                throw;
            }
        }
    }
}
