/*
 * Loads and saves translator UI settings in an XML file whose path comes from the executing
 * assembly's name and version. The constructor fixes which translation file type this instance
 * handles and creates a default settings object for the common section and for each file type.
 * LoadAppSettings and SaveAppSettings both start with CreateDOMAndValidateSettings, which loads
 * the file into m_AppSettings_DOM and checks its root and version. After that, only the common
 * section and the one section for the chosen file type are read or written. Errors are reported
 * through an out string, and each public method returns true only when that string is still empty.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    using System;
    using System.IO;
    using System.Xml;
    using System.Windows.Forms;
using System.Xml.XPath;
using System.Reflection;
using Agilent.MassSpectrometry.DataAnalysis;

    public class TranslatorUIAppSettings
    {
        /// <summary>
        /// Starts with the platform directory separator so it can be appended directly to the
        /// settings subdirectory returned by CoreUtilities, with no Path.Combine step.
        /// </summary>
        private static string m_TransAppSettingsXmlFileName = Path.DirectorySeparatorChar + "TranslatorAppSettings.xml";
        /// <summary>
        /// Holds the Version value last parsed from the file, set by ValidateAppSettings and again
        /// by SaveAppSettings; it stays 0.00 until a file has been read.
        /// </summary>
        private double m_AppSettingsVersionInFile = 0.00;
        /// <summary>
        /// Computed once in the constructor and used as the target of every Save;
        /// CreateDOMAndValidateSettings computes the path again for reading instead of using this
        /// field.
        /// </summary>
        private string m_AppSettingsXMLFilePath = string.Empty;
        public CommonAppSettings m_AppSettings_Common;
        public WIFFTranslationAppSettings m_AppSettings_WIFF;
        public CSVTranslationAppSettings m_AppSettings_CSV;
        /// <summary>
        /// In-memory copy of the whole settings file, shared by load and save; it is replaced on
        /// every CreateDOMAndValidateSettings call and set to null when a save fails.
        /// </summary>
        private XmlDocument m_AppSettings_DOM;
        /// <summary>
        /// Picks the single file-type section that LoadAppSettings and SaveAppSettings touch; the
        /// other sections are neither read nor written.
        /// </summary>
        private TranslationFileTypes fileTypeToProcess;
        public MzXmlTranslationAppSettings m_AppSettings_MZXML;
        public IonTrapTranslationAppSettings m_AppSettings_IONTRAP;

        // root node for application settings file
        const string ROOTNODE = "TranslatorUISettings";
        
        // application settings file has nodes for common settings and for each translation file type
        const string ROOTNODE_COMMSETTINGS = "CommonSettings";
        const string ROOTNODE_WIFFSETTINGS = "WiffTranslationSettings";
        const string ROOTNODE_MZXMLSETTINGS = "MzXmlTranslationSettings";
        const string ROOTNODE_IONTRAPSETTINGSS = "IonTrapTranslationSettings";
        const string ROOTNODE_CSVSETTINGS = "CSVTranslationSettings";
        
        // application settings version node name
        const string NODE_APPSETTINGSVER = "Version";

        /// <summary>
        /// Together with INITIALAPPSETTINGSVER this bounds the accepted file versions to the closed
        /// range 1.0 to 1.1; a file with 1.0 passes validation and is rewritten to 1.1 on the next
        /// save.
        /// </summary>
        const double CURRENTAPPSETTINGSVER = 1.1;
        const double INITIALAPPSETTINGSVER = 1.0;

        /// <summary>
        /// Every file-type settings object is created here whatever the selected type, so the
        /// public fields are never null and hold defaults until a load replaces them.
        /// </summary>
        public TranslatorUIAppSettings(TranslationFileTypes selectedFileType)
        {
            this.fileTypeToProcess = selectedFileType;
            m_AppSettings_Common = new CommonAppSettings();
            m_AppSettings_WIFF = new WIFFTranslationAppSettings();
            m_AppSettings_CSV = new CSVTranslationAppSettings();
            m_AppSettings_MZXML = new MzXmlTranslationAppSettings();
            m_AppSettings_IONTRAP = new IonTrapTranslationAppSettings();
            m_AppSettingsXMLFilePath = GetAppSettingsXmlFilePath();
            
        }

        /// <summary>
        /// Static, so callers can locate the settings file without an instance; the result is the
        /// per-assembly user settings subdirectory plus the file name.
        /// </summary>
        public static string GetAppSettingsXmlFilePath()
        {
            string assemblyName;
            string assemblyVersion;
            string appSettingsXmlFilePath;
            string appSettingsSubDir;

            assemblyName = Assembly.GetExecutingAssembly().GetName().Name;
            // The full four-part version string is passed on together with the assembly name, so
            // the subdirectory CoreUtilities returns may differ between builds.
            assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            appSettingsSubDir = CoreUtilities.GetUserSettingsSubDirForAssembly(assemblyName, assemblyVersion);
            appSettingsXmlFilePath = appSettingsSubDir + m_TransAppSettingsXmlFileName;

            return appSettingsXmlFilePath;
        }
        /// <summary>
        /// Accepts the loaded document only if it has the root element, a Version child under it,
        /// and a version that parses and lies between INITIALAPPSETTINGSVER and
        /// CURRENTAPPSETTINGSVER.
        /// </summary>
        private bool ValidateAppSettings()
        {
            string xpathQuery;
            XmlNode rootNode;
            XmlNode versionNode;
            // get the root node
            xpathQuery = "/" + ROOTNODE;
            rootNode = m_AppSettings_DOM.SelectSingleNode(xpathQuery);
            // if root node is null return without processing
            if (null == rootNode)
                return false;

            // Get the version node 
            xpathQuery = string.Empty;
            xpathQuery = "/" + ROOTNODE + "/" + NODE_APPSETTINGSVER;
            versionNode = m_AppSettings_DOM.SelectSingleNode(xpathQuery);
            if (null == versionNode)
                return false;

            try
            {
                // Read the version
                m_AppSettingsVersionInFile = Convert.ToDouble(versionNode.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                // application settings version is not valid
                if ((m_AppSettingsVersionInFile < INITIALAPPSETTINGSVER) || (m_AppSettingsVersionInFile > CURRENTAPPSETTINGSVER))
                    return false;
            }
            catch (System.FormatException)
            {
                // Invalid settings version
                return false;
            }
            catch (System.OverflowException)
            {
                // Invalid settings version
                return false;
            }
            
            return true;
        }
        /// <summary>
        /// Shared first step of load and save: it returns false with a user-facing message when the
        /// file is missing, unparsable or fails validation, and on success leaves m_AppSettings_DOM
        /// holding the file.
        /// </summary>
        private bool CreateDOMAndValidateSettings(out string errMesg)
        {
            string xmlFile;

            errMesg = string.Empty;
            // The path is computed again here instead of reading m_AppSettingsXMLFilePath.
            xmlFile = GetAppSettingsXmlFilePath();
            // If user application settings are not available then report it
            if (!File.Exists(xmlFile))
            {
                errMesg = "Application settings not found, loading default UI settings.";
                return false;
            }

            // Only XmlException is caught, so I/O or access errors from Load reach the caller. A
            // parse failure leaves m_AppSettings_DOM as a new document that Load did not fill.
            try
            {
                // create XML document that reflects entire application settings file in memory
                m_AppSettings_DOM = new XmlDocument();
                // load the application settings xml file
                m_AppSettings_DOM.Load(xmlFile);
            }
            catch (XmlException)
            {
                // Error while loading application settings, settings file
                // was badly formed (or) is corrupt
                errMesg = "Error occured while loading application settings, default settings loaded.";
                return false;
            }
            // Validation runs only after a successful Load, because ValidateAppSettings queries
            // m_AppSettings_DOM directly.
            if (!ValidateAppSettings())
            {
                errMesg = "Invalid application settings detected, setting default UI settings.";
                return false;
            }
            return true;
        }
        /// <summary>
        /// Fills the common settings and the selected file type's settings from the file. It
        /// returns false with the message from CreateDOMAndValidateSettings when the file can't be
        /// used, in which case the constructor defaults remain.
        /// </summary>
        public bool LoadAppSettings(out string errMesg)
        {
            string xpathQuery;
            XmlNode commonSettingsRootNode, fileFormatRootNode;
            
            errMesg = string.Empty;
            xpathQuery = string.Empty;

            // Create xml document (if application setting file exist) and load all setting from file
            if (CreateDOMAndValidateSettings(out errMesg) != true)
            {
                return false;
            }
            // We have valid version node hence continue loading both common and file type specific application settings

            // get the common settings node
            xpathQuery = "/" + ROOTNODE + "/" + ROOTNODE_COMMSETTINGS;
            commonSettingsRootNode = m_AppSettings_DOM.SelectSingleNode(xpathQuery);
            // A missing common section is not fatal. Loading still goes on to the file-type
            // section, and the common object keeps its defaults.
            if (null != commonSettingsRootNode)
            {
                m_AppSettings_Common.LoadCommomAppSettings(commonSettingsRootNode, out errMesg);
            }
            else
            {
                errMesg = "Currently selected file type information not found in application settings," +
                        "settings default file type (WIFF )." ;
            }
            // Each branch assigns errMesg, either through the out parameter of the type's load
            // method or with a not-found message, and the value left after the switch decides the
            // return value.
            switch (this.fileTypeToProcess)
            {
                case TranslationFileTypes.WIFF:

                    xpathQuery = string.Empty;
                    xpathQuery = "/" + ROOTNODE + "/" + ROOTNODE_WIFFSETTINGS;
                    fileFormatRootNode = m_AppSettings_DOM.SelectSingleNode(xpathQuery);
                    // When the section is absent, the WIFF object keeps the defaults it got in the
                    // constructor, and only the message is set.
                    if (null != fileFormatRootNode)
                    {
                        m_AppSettings_WIFF.LoadWIFFTransAppSettings(fileFormatRootNode, out errMesg);
                    }
                    else
                    {
                        errMesg = "WIFF translation settings not found in application settings," +
                            "settings default values";
                    }
                    break;

                // The CHEMSTATION file type is served by the CSV settings object and the
                // CSVTranslationSettings section.
                case TranslationFileTypes.CHEMSTATION:

                    xpathQuery = string.Empty;
                    xpathQuery = "/" + ROOTNODE + "/" + ROOTNODE_CSVSETTINGS;
                    fileFormatRootNode = m_AppSettings_DOM.SelectSingleNode(xpathQuery);
                    if (null != fileFormatRootNode)
                    {
                        m_AppSettings_CSV.LoadCSVTransAppSettings(fileFormatRootNode, out errMesg);
                    }
                    else
                    {
                        errMesg = "CSV translation settings not found in application settings," +
                            "settings default values";
                    }

                    break;
                case TranslationFileTypes.MZXML:
                    xpathQuery = string.Empty;
                    xpathQuery = "/" + ROOTNODE + "/" + ROOTNODE_MZXMLSETTINGS;
                    fileFormatRootNode = m_AppSettings_DOM.SelectSingleNode(xpathQuery);
                    if (null != fileFormatRootNode)
                    {
                        m_AppSettings_MZXML.LoadMzXmlTransAppSettings(fileFormatRootNode, out errMesg);
                    }
                    else
                    {
                        errMesg = "MZXML translation settings not found in application settings," +
                            "settings default values";
                    }

                    break;
                case TranslationFileTypes.IONTRAP:
                    xpathQuery = string.Empty;
                    xpathQuery = "/" + ROOTNODE + "/" + ROOTNODE_IONTRAPSETTINGSS;
                     fileFormatRootNode = m_AppSettings_DOM.SelectSingleNode(xpathQuery);
                     if (null != fileFormatRootNode)
                     {
                         m_AppSettings_IONTRAP.LoadIonTrapTransAppSettings(fileFormatRootNode, out errMesg);
                     }
                     else
                     {
                         errMesg = "IonTrap translation settings not found in application settings," +
                             "settings default values";
                     }
                   break;
                // A file type with no case here makes the method return false, even though the
                // common settings may already have been loaded.
                default:
                    errMesg = fileTypeToProcess.ToString() + "file type is not supported";
                    break;
            }
            // true only when every step left errMesg empty.
            if (errMesg.Equals(string.Empty))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Writes the common section and the selected file type's section into the settings file,
        /// creating the file with a root and current Version node first if it is missing or
        /// invalid. The file on disk is rewritten after each stage that succeeds.
        /// </summary>
        public bool SaveAppSettings(out string errMesg)
        {
            string tempErrMsg;
            string xpathQuery;
            XmlNode rootNode;

            errMesg = string.Empty ;
            tempErrMsg = string.Empty;
            xpathQuery = string.Empty ;

            // The reason for failure is deliberately ignored. A missing, corrupt or wrongly
            // versioned file is treated alike and replaced by a fresh document, which drops any
            // other sections the old file held.
            if (CreateDOMAndValidateSettings(out tempErrMsg) != true)
            {
                // Recreate new settings
                m_AppSettings_DOM = null;
                m_AppSettings_DOM = new XmlDocument();
                try
                {

                    // Create new root node element and append to XmlDocument element
                    XmlNode rootNode1 = m_AppSettings_DOM.CreateElement(ROOTNODE);
                    m_AppSettings_DOM.AppendChild(rootNode1);

                    // Create new child node of root node (with value) and append to root node element
                    XmlElement versionNode = m_AppSettings_DOM.CreateElement(NODE_APPSETTINGSVER);
                    // The version is written with the invariant culture so that
                    // ValidateAppSettings can parse it back on any locale.
                    versionNode.InnerText = Convert.ToString(CURRENTAPPSETTINGSVER,System.Globalization.CultureInfo.InvariantCulture);

                    m_AppSettings_DOM.DocumentElement.AppendChild(versionNode);

                    // The new skeleton is written to disk at once, so later stages find an
                    // existing root element. Only XmlException is caught here, so I/O errors from
                    // Save reach the caller.
                    m_AppSettings_DOM.Save(m_AppSettingsXMLFilePath);
                }
                catch (XmlException)
                {
                    errMesg = "Error occured while saving application settings.";
                    m_AppSettings_DOM = null;
                    return false;
                }
            }

            // Check if version node in current application settings file is modified then save the version with current version
            tempErrMsg = string.Empty;
            // Runs for both the fresh and the loaded document; a fresh one already holds
            // CURRENTAPPSETTINGSVER and is not saved again here.
            xpathQuery = "/" + ROOTNODE + "/" + NODE_APPSETTINGSVER;
            try
            {
                XmlNode versionNode = m_AppSettings_DOM.SelectSingleNode(xpathQuery);
                if (null != versionNode)
                {
                    // Read the version from the existing node
                    m_AppSettingsVersionInFile = Convert.ToDouble(versionNode.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                    // A valid older file, for example Version 1.0, is stamped 1.1 and saved before
                    // any section is written.
                    if (m_AppSettingsVersionInFile != CURRENTAPPSETTINGSVER)
                    {
                        // node exsists but version is not the current one then save current one
                        versionNode.InnerText = Convert.ToString(CURRENTAPPSETTINGSVER,System.Globalization.CultureInfo.InvariantCulture);
                        m_AppSettings_DOM.Save(m_AppSettingsXMLFilePath);
                    }
                }
                
            }
            catch (System.Xml.XPath.XPathException )
            {
                // On any failure in this method, m_AppSettings_DOM is cleared, so a later save
                // starts by loading the file again.
                errMesg = "Error occured while saving application settings.";
                m_AppSettings_DOM = null;
                return false;
            }
            catch (XmlException)
            {
                errMesg = "Error occured while saving application settings.";
                m_AppSettings_DOM = null;
                return false;
            }



            // Save common application settings
            tempErrMsg =string.Empty;
            xpathQuery = "/" + ROOTNODE + "/" + ROOTNODE_COMMSETTINGS;
            // The common settings object writes into the shared document itself. The document goes
            // to disk only if that write reports no error, and an error is kept in errMesg while
            // saving continues with the file-type section.
            m_AppSettings_Common.SaveCommomAppSettings(m_AppSettings_DOM, out tempErrMsg);
            if (!tempErrMsg.Equals(string.Empty))
            {
                errMesg = tempErrMsg;
            }
            else
            {
                // Save the XML document data onto the disk xml file
                m_AppSettings_DOM.Save(m_AppSettingsXMLFilePath);
            }
            //Save file type specific translation application settings
            tempErrMsg = string.Empty;
            // tempErrMsg is cleared just before this, so a common-section error doesn't stop the
            // file-type section from being saved. errMesg still carries that error unless a branch
            // below replaces it.
            switch (this.fileTypeToProcess)
            {
                case TranslationFileTypes.WIFF:
                    xpathQuery = "/" + ROOTNODE + "/" + ROOTNODE_WIFFSETTINGS;
                    rootNode = m_AppSettings_DOM.SelectSingleNode(xpathQuery);
                    // The section element is created under the document root before the
                    // type-specific save. This keeps a section element for the selected type in
                    // the document before its save method runs.
                    if (null == rootNode)
                    {
                        // WIFF Translation Setting node does not exist, so create one
                        try
                        {
                            // Create new child node of root node (with value) and append to root node element
                            XmlElement newChildNode = m_AppSettings_DOM.CreateElement(ROOTNODE_WIFFSETTINGS);

                            m_AppSettings_DOM.DocumentElement.AppendChild(newChildNode);

                            m_AppSettings_DOM.Save(m_AppSettingsXMLFilePath);
                        }
                        catch
                        {
                            tempErrMsg = "Error occured while saving WIFF translation application settings.";
                        }
                    }
                    if (tempErrMsg.Equals(string.Empty))
                    {
                        m_AppSettings_WIFF.SaveWIFFTransAppSettings(m_AppSettings_DOM, out tempErrMsg);
                    }
                    // errMesg is overwritten only when this branch fails, and the document is
                    // saved to disk again only when it succeeds.
                    if (!tempErrMsg.Equals(string.Empty))
                    {
                        errMesg = tempErrMsg;
                    }
                    else
                    {
                        // Save the XML document data onto the disk xml file
                        m_AppSettings_DOM.Save(m_AppSettingsXMLFilePath);
                    }
                    break;
                // As in loading, the CHEMSTATION file type is stored in the CSV settings section.
                case TranslationFileTypes.CHEMSTATION:
                    xpathQuery = "/" + ROOTNODE + "/" + ROOTNODE_CSVSETTINGS;
                    rootNode = m_AppSettings_DOM.SelectSingleNode(xpathQuery);
                    if (null == rootNode)
                    {
                        // CSV Translation Setting node does not exist, so create one
                        try
                        {
                            // Create new child node of root node (with value) and append to root node element
                            XmlElement newChildNode = m_AppSettings_DOM.CreateElement(ROOTNODE_CSVSETTINGS);

                            m_AppSettings_DOM.DocumentElement.AppendChild(newChildNode);

                            m_AppSettings_DOM.Save(m_AppSettingsXMLFilePath);
                        }
                        catch
                        {
                            tempErrMsg = "Error occured while saving CSV translation application settings.";
                        }
                    }
                    if (tempErrMsg.Equals(string.Empty))
                    {
                        m_AppSettings_CSV.SaveCSVTransAppSettings(m_AppSettings_DOM, out tempErrMsg);
                    }
                    if (!tempErrMsg.Equals(string.Empty))
                    {
                        errMesg = tempErrMsg;
                    }
                    else
                    {
                        // Save the XML document data onto the disk xml file
                        m_AppSettings_DOM.Save(m_AppSettingsXMLFilePath);
                    }
                    break;
                case TranslationFileTypes.MZXML:

                    xpathQuery = "/" + ROOTNODE + "/" + ROOTNODE_MZXMLSETTINGS;
                    rootNode = m_AppSettings_DOM.SelectSingleNode(xpathQuery);
                    if (null == rootNode)
                    {
                        // MZXML Translation Setting node does not exist, so create one
                        try
                        {
                            // Create new child node of root node (with value) and append to root node element
                            XmlElement newChildNode = m_AppSettings_DOM.CreateElement(ROOTNODE_MZXMLSETTINGS);

                            m_AppSettings_DOM.DocumentElement.AppendChild(newChildNode);

                            m_AppSettings_DOM.Save(m_AppSettingsXMLFilePath);
                        }
                        catch
                        {
                            tempErrMsg = "Error occured while saving MZXML translation application settings.";
                        }
                    }
                    if (tempErrMsg.Equals(string.Empty))
                    {
                        // Unlike the other types, the MZXML save method takes an extra argument,
                        // and string.Empty is passed for it here.
                        m_AppSettings_MZXML.SaveMZXMLTransAppSettings(m_AppSettings_DOM, string.Empty, out tempErrMsg);
                    }
                    if (!tempErrMsg.Equals(string.Empty))
                    {
                        errMesg = tempErrMsg;
                    }
                    else
                    {
                        // Save the XML document data onto the disk xml file
                        m_AppSettings_DOM.Save(m_AppSettingsXMLFilePath);
                    }
                    break;
                case TranslationFileTypes.IONTRAP:
                    xpathQuery = "/" + ROOTNODE + "/" + ROOTNODE_IONTRAPSETTINGSS;
                    rootNode = m_AppSettings_DOM.SelectSingleNode(xpathQuery);
                    if (null == rootNode)
                    {
                        // IonTrap Translation Setting node does not exist, so create one
                        try
                        {
                            // Create new child node of root node (with value) and append to root node element
                            XmlElement newChildNode = m_AppSettings_DOM.CreateElement(ROOTNODE_IONTRAPSETTINGSS);

                            m_AppSettings_DOM.DocumentElement.AppendChild(newChildNode);

                            m_AppSettings_DOM.Save(m_AppSettingsXMLFilePath);
                        }
                        catch
                        {
                            tempErrMsg = "Error occured while saving IonTrap translation application settings.";
                        }
                    }
                    if (tempErrMsg.Equals(string.Empty))
                    {
                        m_AppSettings_IONTRAP.SaveIonTrapTransAppSettings(m_AppSettings_DOM, out tempErrMsg);
                    }
                    if (!tempErrMsg.Equals(string.Empty))
                    {
                        errMesg = tempErrMsg;
                    }
                    else
                    {
                        // Save the XML document data onto the disk xml file
                        m_AppSettings_DOM.Save(m_AppSettingsXMLFilePath);
                    }
                    break;
                // An unsupported file type is reported only after the common section has already
                // been written to disk.
                default:
                    errMesg = fileTypeToProcess.ToString() + "translation file type is not supported";
                    break;
            }
            // true only if neither the common save nor the file-type save left a message in
            // errMesg.
            if (errMesg.Equals(string.Empty))
            {
                return true;
            }
            else
            {
                return false;
            }

        }
    }
}
