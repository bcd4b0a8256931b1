/*
 * Holds translation settings for WIFF and CSV input, plus the shared choice of input file type,
 * and moves them between memory and an XML settings document. Each class starts from its field
 * defaults. Its Load method walks the children of a given element and dispatches on each element
 * name to a private setter; a setter that cannot parse its text leaves the current value in place.
 * Each Save method finds or creates a section element directly under the document root, then finds
 * or creates one child element per setting, inserting an explanatory XML comment before any child
 * it creates, and finally overwrites the child's text and attributes from the current properties.
 * Problems are reported only through the errMesg out parameter: Load always leaves it empty, and
 * Save overwrites it with the most recent failure.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    #region WIFF
    /// <summary>
    /// Keeps the WIFF translation options: source folders, the overwrite and output-path choices, a
    /// compression value, the profile translation mode, and three peak-detection limits, each
    /// paired with an applicable flag. LoadWIFFTransAppSettings fills these from a
    /// WiffTranslationSettings element and SaveWIFFTransAppSettings writes them back under the same
    /// element names. The constants below are therefore the only link between files written earlier
    /// and the values read later.
    /// </summary>
    public class WIFFTranslationAppSettings
    {
        #region Conststants

        /// <summary>
        /// These element names are matched exactly by the Load switch and written by Save. Changing
        /// one means settings files saved under the old name are no longer read for that option.
        /// </summary>
        private const string NODE_FILELOCATIONS = "FolderList";
        private const string NODE_FILELOCATION = "Folder";
        private const string NODE_OVERWRITE = "AlwaysOverwrite";
        private const string NODE_OUTPUTPATH = "OutputPath";
        private const string NODE_COMPRESSIONSCHEME = "CompressionScheme";
        private const string NODE_PROFILEDATATRANSLATIONFOMRAT = "ProfileDataTranslationFormat";
        private const string NODE_ABSTHRESHOLD = "AbsoluteThreshold";
        private const string NODE_PCTTHRESHOLD = "PercentageThreshold";
        private const string NODE_MAXPKCNT = "MaximumPeakCount";
        

        /// <summary>
        /// Section element placed directly under the document root; Save locates it through an
        /// XPath built from the root's name and this constant.
        /// </summary>
        private const string ROOTNODE_WIFFSETTINGS = "WiffTranslationSettings";

        /// <summary>
        /// Save writes attributes under these names. The load setters do not look them up by name;
        /// they read Attributes[0] instead.
        /// </summary>
        private const string ATTRIBNODE_APPLICABLE = "applicable";
        private const string ATTRIBNODE_ABSOLUTE = "absolute";

        #endregion

        #region Members

        #region Private members

        /// <summary>
        /// On load, SetWiffFileLocations replaces this list wholesale rather than appending to it.
        /// On save it is sorted in place before being written out.
        /// </summary>
        private List<string> m_WiffFileLocations = new List<string>();
        /// <summary>
        /// Save writes this as 1 or 0. Load turns any nonzero integer into true.
        /// </summary>
        private bool m_Option_OverwriteFile = false;
        /// <summary>
        /// Stored as the absolute attribute on OutputPath. The help text written by Save says 1
        /// means the destination differs from the source file's location.
        /// </summary>
        private bool m_Option_DestinationLoc = false;
        private string m_DestinationLocation = string.Empty;
        /// <summary>
        /// Accepts any 64-bit value and defaults to 1. The help comment Save writes says 0 means no
        /// compression and any other value means compression is used.
        /// </summary>
        private long m_Scheme_Compression = 1L;
        /// <summary>
        /// The three limits are kept as text and never parsed in this class; Load stores the
        /// element text and Save writes it back verbatim. Defaults are formatted with the current
        /// UI culture, so the decimal separator in the 0.01 default follows that culture.
        /// </summary>
        private string m_StrAbsThreshold = Convert.ToString(200, CultureInfo.CurrentUICulture);
        private string m_StrPerThreshold = Convert.ToString(0.01, CultureInfo.CurrentUICulture);
        private string m_StrMaxPkCount = Convert.ToString(100, CultureInfo.CurrentUICulture);

        /// <summary>
        /// Save writes this default as 2.
        /// </summary>
        private ProfileTranslationMode m_ProfileTranslationMode = ProfileTranslationMode.ProfileAndPeak;

        /// <summary>
        /// Defaults to false, so the peak count limit is not applicable until a MaximumPeakCount
        /// element's first attribute holds a nonzero integer.
        /// </summary>
        private bool m_LimitPeakCount = false;

        /// <summary>
        /// Both thresholds default to applicable, unlike the peak count, which defaults to not
        /// applicable.
        /// </summary>
        private bool m_IsAbsThresholdApplicable = true;
        private bool m_IsPctThresholdApplicable = true;
        #endregion
        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor
        /// Default values are already initialized, so no need to perform anything extra on the memembers
        /// </summary>
        public WIFFTranslationAppSettings()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Written to CompressionScheme in invariant form. SetCompressionScheme changes it only
        /// when the element text parses as an Int64.
        /// </summary>
        public long CompressDataFiles
        {
            get
            {
                return m_Scheme_Compression;
            }
            set
            {
                m_Scheme_Compression = value;
            }
        }

        public bool Overwrite
        {
            get
            {
                return m_Option_OverwriteFile;
            }
            set
            {
                m_Option_OverwriteFile = value;
            }
        }

        /// <summary>
        /// True when output goes to DestinationPath rather than beside the source file, per the
        /// help text Save writes. It is persisted as absolute=1 or absolute=0 on the OutputPath
        /// element.
        /// </summary>
        public bool IsAbsolutePath
        {
            get
            {
                return m_Option_DestinationLoc;
            }
            set
            {
                m_Option_DestinationLoc = value;
            }
        }

        public string DestinationPath
        {
            get
            {
                return m_DestinationLocation;
            }
            set
            {
                m_DestinationLocation = value;
            }
        }

        /// <summary>
        /// The setter stores the caller's list reference, so that list is shared rather than
        /// copied. A later Save sorts it in place, which reorders the caller's list as well.
        /// </summary>
        public List<string> FileLocations
        {
            get
            {
                return m_WiffFileLocations;
            }
            set
            {
                m_WiffFileLocations = value;
            }
        }

        /// <summary>
        /// Stored and saved as raw text; nothing here checks that it is a number.
        /// </summary>
        public string MaxPeakCountValueString
        {
            get
            {
                return m_StrMaxPkCount;
            }
            set
            {
                m_StrMaxPkCount = value;
            }
        }

        public string AbsoluteThresholdValueString
        {
            get
            {
                return m_StrAbsThreshold;
            }
            set
            {
                m_StrAbsThreshold = value;
            }
        }

        public string PercentageThresholdValueString
        {
            get
            {
                return m_StrPerThreshold;
            }
            set
            {
                m_StrPerThreshold = value;
            }
        }

        public bool IsAbsoluteThresholdApplicable
        {
            get
            {
                return m_IsAbsThresholdApplicable;
            }
            set
            {
                m_IsAbsThresholdApplicable = value;
            }
        }

        public bool IsPercentageThresholdApplicable
        {
            get
            {
                return m_IsPctThresholdApplicable;
            }
            set
            {
                m_IsPctThresholdApplicable = value;
            }
        }

        public bool IsMaxPeakCountApplicable
        {
            get
            {
                return m_LimitPeakCount;
            }
            set
            {
                m_LimitPeakCount = value;
            }
        }

        /// <summary>
        /// Load maps 0, 1 and 2 to ProfileOnly, OnlyPeak and ProfileAndPeak, and Save maps them
        /// back. A mode other than OnlyPeak or ProfileAndPeak is saved as 0.
        /// </summary>
        public ProfileTranslationMode ProfileDataTranslationMode
        {
            get
            {
                return m_ProfileTranslationMode;
            }
            set
            {
                m_ProfileTranslationMode = value;
            }
        }
        #endregion

        #region Methods

        #region XML Read write
        /// <summary>
        /// Reads WIFF translation setting element from config XML
        /// </summary>
        /// <param name="appSettings_WIFF">XML node which has WIFF settings</param>
        /// <param name="errMesg">Error message</param>
        /// <remarks>Error Message won't be populated in any situation</remarks>
        public void LoadWIFFTransAppSettings(XmlNode appSettings_WIFF, out string errMesg)
        {
            //Exception should not be thrown to caller function
            errMesg = string.Empty;

            // Each child is handled by its element name, and names not in the switch are skipped.
            // If an element appears twice, the later one wins because every setter overwrites the
            // earlier value.
            foreach (XmlNode node in appSettings_WIFF.ChildNodes)
            {
                switch (node.Name)
                {
                    case NODE_ABSTHRESHOLD:
                        SetAbsThreshold(node);
                        break;
                    case NODE_COMPRESSIONSCHEME:
                        SetCompressionScheme(node.InnerText);
                        break;
                    case NODE_MAXPKCNT:
                        SetMaxPeakCount(node);
                        break;
                    // A FolderList with no children keeps the current list instead of replacing it
                    // with an empty one.
                    case NODE_FILELOCATIONS:
                        //Empty node is a default node
                        if (node.HasChildNodes)
                        {
                            SetWiffFileLocations(node);
                        }
                        break;
                    case NODE_OUTPUTPATH:
                        SetDestinationPath(node);
                        break;
                    case NODE_OVERWRITE:
                        // These setters receive only the element text, so any attributes on
                        // AlwaysOverwrite or CompressionScheme are not read.
                        SetFileOverwriteOption(node.InnerText);
                        break;
                    case NODE_PCTTHRESHOLD:
                        SetPctThreshold(node);
                        break;
                    case NODE_PROFILEDATATRANSLATIONFOMRAT:
                        SetTranslationDataFormatOption(node.InnerText);
                        break;
                }
            }
        }

        /// <summary>
        /// Saves WIFF Translation settings using path of the XML document object
        /// </summary>
        /// <param name="appSettingsDOM">Application settings XML Document object</param>
        /// <param name="errMesg">Error message to be thrown in case of any error</param>
        public void SaveWIFFTransAppSettings(XmlDocument appSettingsDOM, out string errMesg)
        {
            errMesg = string.Empty;
            string strXPath = string.Empty;

            // Builds an absolute XPath from the root's actual name, e.g.
            // /Settings/WiffTranslationSettings for a root named Settings, so the section is found
            // whatever the root is called. DocumentElement must exist, or dereferencing it here
            // throws.
            string strRootXPath = "/" + appSettingsDOM.DocumentElement.Name + "/" + ROOTNODE_WIFFSETTINGS;
            strXPath = strRootXPath;

            //Main/Root node whether its existing or not
            XmlNode existingWIFFAppSettings = appSettingsDOM.SelectSingleNode(strXPath);

            //New root node for WIFF file settings if it already does not exist
            if (null == existingWIFFAppSettings)
            {
                //Create a new root node
                try
                {
                    // A missing section is appended as the root's last child. If creating it
                    // fails, the method returns immediately because every later step needs this
                    // node as the parent.
                    XmlElement xEle = appSettingsDOM.CreateElement(ROOTNODE_WIFFSETTINGS);
                    existingWIFFAppSettings = appSettingsDOM.DocumentElement.AppendChild(xEle);
                }
                catch (XmlException)
                {
                    errMesg = "Error occured while saving WIFF translation application settings.";
                    return;
                }
            }

            //File locations list itself
            strXPath = strRootXPath + "/" + NODE_FILELOCATIONS;
            // The XPath is absolute, so selecting from the section node still resolves from the
            // document root. It finds a section created just above because that section was
            // already appended to the document.
            XmlNode existingWIFFFileLocation = existingWIFFAppSettings.SelectSingleNode(strXPath);
            if (null == existingWIFFFileLocation)
            {
                //Create it because it does not exist
                try
                {
                    XmlElement xEle = appSettingsDOM.CreateElement(NODE_FILELOCATIONS);
                    existingWIFFFileLocation = existingWIFFAppSettings.AppendChild(xEle);
                }
                catch (XmlException)
                {
                    //Log this message
                    errMesg = "Error occured while saving WIFF file location(s) in application settings.";
                }
            }
            // Skipped when the element could not be created, so the remaining settings are still
            // saved.
            if (null != existingWIFFFileLocation)
            {
                //Replace existing WIFF file locations
                if (existingWIFFFileLocation.HasChildNodes)
                {
                    // RemoveAll clears every child and attribute, so the saved list mirrors
                    // FileLocations exactly rather than merging with older entries.
                    existingWIFFFileLocation.RemoveAll();
                }
                //Add new WIFF file locations
                if (FileLocations.Count > 0)
                {
                    // Sorts the live list in place with the default string comparer, so after a
                    // save FileLocations itself is ordered. For example, a list of [b, a] is
                    // written as a then b and stays [a, b] in memory.
                    FileLocations.Sort();
                    foreach (string strFilePath in FileLocations)
                    {
                        XmlElement xEle = appSettingsDOM.CreateElement(NODE_FILELOCATION);
                        xEle.InnerText = strFilePath;
                        existingWIFFFileLocation.AppendChild(xEle);
                    }
                }
            }

            //Overwrite option
            strXPath = strRootXPath + "/" + NODE_OVERWRITE;
            XmlNode existingOverwrite = existingWIFFAppSettings.SelectSingleNode(strXPath);
            // The help comment is inserted only when the element is newly created, so repeated
            // saves do not add duplicate comments.
            if (null == existingOverwrite)
            {
                //Create a new overwrite option
                try
                {
                    XmlElement xEle = appSettingsDOM.CreateElement(NODE_OVERWRITE);
                    existingOverwrite = existingWIFFAppSettings.AppendChild(xEle);

                    string infoOption = "0: Prompte before overwrite 1: Always overwrite without prompting ";
                    XmlComment infoComment = appSettingsDOM.CreateComment(infoOption);
                    existingWIFFAppSettings.InsertBefore(infoComment, existingOverwrite);
                }
                catch (XmlException)
                {
                    // Do nothing but application level setting will be used for overwrite option
                    errMesg = "Error occured while saving overwrite option in WIFF translation settings";
                }
            }
            if (null != existingOverwrite)
            {
                // Convert.ToInt32 on a bool gives 1 for true and 0 for false, which matches the
                // nonzero test used on load.
                int overwriteOption = Convert.ToInt32(Overwrite);
                existingOverwrite.InnerText = Convert.ToString(overwriteOption, CultureInfo.InvariantCulture);
            }

            //Destination path
            strXPath = strRootXPath + "/" + NODE_OUTPUTPATH;
            XmlNode existingDestPath = existingWIFFAppSettings.SelectSingleNode(strXPath);
            if (null == existingDestPath)
            {
                //Create a new destination path
                try
                {
                    XmlElement xEle = appSettingsDOM.CreateElement(NODE_OUTPUTPATH);
                    existingDestPath = existingWIFFAppSettings.AppendChild(xEle);

                    string infoOption = "absolute=1: Destination path is not same as location of source file" 
                        + Environment.NewLine 
                        + "absolute=0: Destination path is same as location of source file";
                    XmlComment infoComment = appSettingsDOM.CreateComment(infoOption);
                    existingWIFFAppSettings.InsertBefore(infoComment, existingDestPath);
                }
                catch (XmlException)
                {
                    errMesg = "Error occured while saving Destination path in WIFF translation settings";
                }
            }
            if (null != existingDestPath)
            {
                // The path text is written whatever IsAbsolutePath is, so an unused path still
                // survives a save.
                existingDestPath.InnerText = DestinationPath;

                //Attribute
                XmlAttribute xAttribDest = existingDestPath.Attributes[ATTRIBNODE_ABSOLUTE];
                // An element that already exists without the attribute gets one added here. The
                // value is then set through the name indexer, which finds either the existing
                // attribute or the newly appended one.
                if (null == xAttribDest)
                {
                    try
                    {
                        xAttribDest = appSettingsDOM.CreateAttribute(ATTRIBNODE_ABSOLUTE);
                        existingDestPath.Attributes.Append(xAttribDest);
                    }
                    catch (XmlException)
                    {
                        errMesg = "Error occured while saving Destination path in WIFF translation settings";
                    }
                }
                if (null != xAttribDest)
                {
                    // Stores the flag as 1 or 0 in invariant form, which SetDestinationPath turns
                    // back into a bool with its nonzero test.
                    int destPathOption = Convert.ToInt32(IsAbsolutePath);
                    existingDestPath.Attributes[ATTRIBNODE_ABSOLUTE].Value = Convert.ToString(destPathOption, CultureInfo.InvariantCulture);
                }
            }
            //Create new compression scheme
            strXPath = strRootXPath + "/" + NODE_COMPRESSIONSCHEME;
            XmlNode existingCompressionScheme = existingWIFFAppSettings.SelectSingleNode(strXPath);
            if (null == existingCompressionScheme)
            {
                try
                {
                    XmlElement xEle = appSettingsDOM.CreateElement(NODE_COMPRESSIONSCHEME);
                    existingCompressionScheme = existingWIFFAppSettings.AppendChild(xEle);

                    string infoOption = "0: No compression scheme is applied" 
                    + Environment.NewLine 
                    + "otherwise:Use compression scheme during translation";
                    XmlComment infoComment = appSettingsDOM.CreateComment(infoOption);
                    existingWIFFAppSettings.InsertBefore(infoComment, existingCompressionScheme);
                }
                catch (XmlException)
                {
                    errMesg = "Error occured while saving compression scheme in WIFF translation settings";
                }
            }
            if (null != existingCompressionScheme)
            {
                // Invariant formatting keeps the text readable by SetCompressionScheme, which
                // parses it with the invariant culture.
                existingCompressionScheme.InnerText = Convert.ToString(CompressDataFiles, CultureInfo.InvariantCulture);
            }

            //Translation data format
            strXPath = strRootXPath + "/" + NODE_PROFILEDATATRANSLATIONFOMRAT;
            XmlNode existingTranFormat = existingWIFFAppSettings.SelectSingleNode(strXPath);
            if (null == existingTranFormat)
            {
                try
                {
                    XmlElement xEle = appSettingsDOM.CreateElement(NODE_PROFILEDATATRANSLATIONFOMRAT);
                    existingTranFormat = existingWIFFAppSettings.AppendChild(xEle);

                    string infoOption = "Data Format to translate profile data";
                    infoOption += Environment.NewLine + "0 ... Translate in profile format only";
                    infoOption += Environment.NewLine + "1 ... Translate in peak detected format only";
                    infoOption += Environment.NewLine + "2 ... Translate in both profile and peak detected format";

                    XmlComment infoComment = appSettingsDOM.CreateComment(infoOption);
                    existingWIFFAppSettings.InsertBefore(infoComment, existingTranFormat);
                }
                catch (XmlException)
                {
                    errMesg = "Error occured while saving Translation data format option in WIFF translation settings.";
                }
            }
            if (null != existingTranFormat)
            {
                // Starts at 0, so ProfileOnly, or any mode the switch does not list, is written as
                // 0.
                int intTranslationOption = 0;
                switch (ProfileDataTranslationMode)
                {
                    case ProfileTranslationMode.OnlyPeak:
                        {
                            intTranslationOption = 1;
                        }
                        break;
                    case ProfileTranslationMode.ProfileAndPeak:
                        {
                            intTranslationOption = 2;
                        }
                        break;
                }
                existingTranFormat.InnerText = Convert.ToString(intTranslationOption, CultureInfo.InvariantCulture);
            }


            //Absolute threshold value
            strXPath = strRootXPath + "/" + NODE_ABSTHRESHOLD;
            // Absolute threshold, percentage threshold and peak count each follow the same
            // sequence: find or create the element, write the value text, then find or add the
            // applicable attribute and set it to 1 or 0.
            XmlNode existingAbsoluteThreshold = existingWIFFAppSettings.SelectSingleNode(strXPath);

            if (null == existingAbsoluteThreshold)
            {
                try
                {
                    XmlElement xEle = appSettingsDOM.CreateElement(NODE_ABSTHRESHOLD);
                    existingAbsoluteThreshold = existingWIFFAppSettings.AppendChild(xEle);

                    string infoOption = "Absolute Threshold value used in peak detection on profile data"
                        + Environment.NewLine
                        + "applicable=0: Absolute Threshold is not applicable, value will be 0"
                        + Environment.NewLine
                        + "applicable=1: Absolute Threshold value will be considered during translation";
                    XmlComment infoComment = appSettingsDOM.CreateComment(infoOption);
                    existingWIFFAppSettings.InsertBefore(infoComment, existingAbsoluteThreshold);
                }
                catch (XmlException)
                {
                    errMesg = "Error occured while saving absolute threshold in WIFF translation settings";
                }
            }
            if (null != existingAbsoluteThreshold)
            {
                // The threshold text is written verbatim without parsing, so whatever Load read or
                // a caller assigned is what the file receives.
                existingAbsoluteThreshold.InnerText = AbsoluteThresholdValueString;

                //Attribute
                XmlAttribute xAbs_Applicable = existingAbsoluteThreshold.Attributes[ATTRIBNODE_APPLICABLE];
                if (null == xAbs_Applicable)
                {
                    try
                    {
                        xAbs_Applicable = appSettingsDOM.CreateAttribute(ATTRIBNODE_APPLICABLE);
                        existingAbsoluteThreshold.Attributes.Append(xAbs_Applicable);
                    }
                    catch (XmlException)
                    {
                        errMesg = "Error occured while saving absolute threshold in WIFF translation settings";
                    }
                }
                if (null != xAbs_Applicable)
                {
                    // Here destPathOption holds the applicable flag for the absolute threshold as
                    // 1 or 0, not a destination option.
                    int destPathOption = Convert.ToInt32(IsAbsoluteThresholdApplicable);
                    existingAbsoluteThreshold.Attributes[ATTRIBNODE_APPLICABLE].Value = Convert.ToString(destPathOption, CultureInfo.InvariantCulture);
                }
            }

            //Percentage threshold value
            strXPath = strRootXPath + "/" + NODE_PCTTHRESHOLD;
            XmlNode existingPctThreshold = existingWIFFAppSettings.SelectSingleNode(strXPath);
            if (null == existingPctThreshold)
            {
                try
                {
                    XmlElement xEle = appSettingsDOM.CreateElement(NODE_PCTTHRESHOLD);
                    existingPctThreshold = existingWIFFAppSettings.AppendChild(xEle);

                    string infoOption = "Percentage Threshold value used in peak detection on profile data"
                        + Environment.NewLine
                        + "applicable=0: Percentage Threshold is not applicable, value will be 0"
                        + Environment.NewLine
                        + "applicable=1: Percentage Threshold value will be considered during translation";
                    XmlComment infoComment = appSettingsDOM.CreateComment(infoOption);
                    existingWIFFAppSettings.InsertBefore(infoComment, existingPctThreshold);
                }
                catch (XmlException)
                {
                    errMesg = "Error occured while saving Percentage threshold in WIFF translation settings";
                }
            }
            if (null != existingPctThreshold)
            {
                // Written verbatim, like the absolute threshold text.
                existingPctThreshold.InnerText = PercentageThresholdValueString;

                //Attribute
                XmlAttribute xPct_Applicable = existingPctThreshold.Attributes[ATTRIBNODE_APPLICABLE];
                if (null == xPct_Applicable)
                {
                    try
                    {
                        xPct_Applicable = appSettingsDOM.CreateAttribute(ATTRIBNODE_APPLICABLE);
                        existingPctThreshold.Attributes.Append(xPct_Applicable);
                    }
                    catch (XmlException)
                    {
                        errMesg = "Error occured while saving Percentage threshold in WIFF translation settings";
                    }
                }
                if (null != xPct_Applicable)
                {
                    int destPathOption = Convert.ToInt32(IsPercentageThresholdApplicable);
                    existingPctThreshold.Attributes[ATTRIBNODE_APPLICABLE].Value = Convert.ToString(destPathOption, CultureInfo.InvariantCulture);
                }
            }

            //Max Peak count value
            strXPath = strRootXPath + "/" + NODE_MAXPKCNT;
            XmlNode existingMaxPkCount = existingWIFFAppSettings.SelectSingleNode(strXPath);
            if (null == existingMaxPkCount)
            {
                try
                {
                    XmlElement xEle = appSettingsDOM.CreateElement(NODE_MAXPKCNT);
                    existingMaxPkCount = existingWIFFAppSettings.AppendChild(xEle);

                    string infoOption = "Maximum peak count value used in peak detection on profile data"
                        + Environment.NewLine
                        + "applicable=0: Maximum peak count is not applicable, value will be 0"
                        + Environment.NewLine
                        + "applicable=1: Maximum peak count value will be considered during translation";
                    XmlComment infoComment = appSettingsDOM.CreateComment(infoOption);
                    existingWIFFAppSettings.InsertBefore(infoComment, existingMaxPkCount);
                }
                catch (XmlException)
                {
                    errMesg = "Error occured while saving maximum peak count in WIFF translation settings";
                }
            }
            if (null != existingMaxPkCount)
            {
                // The peak count text is written as stored; its applicable attribute below records
                // whether the limit is used.
                existingMaxPkCount.InnerText = MaxPeakCountValueString;

                //Attribute
                XmlAttribute xMaxPk_Applicable = existingMaxPkCount.Attributes[ATTRIBNODE_APPLICABLE];
                if (null == xMaxPk_Applicable)
                {
                    try
                    {
                        xMaxPk_Applicable = appSettingsDOM.CreateAttribute(ATTRIBNODE_APPLICABLE);
                        existingMaxPkCount.Attributes.Append(xMaxPk_Applicable);
                    }
                    catch (XmlException)
                    {
                        errMesg = "Error occured while saving maximum peak count in WIFF translation settings";
                    }
                }
                if (null != xMaxPk_Applicable)
                {
                    int destPathOption = Convert.ToInt32(IsMaxPeakCountApplicable);
                    existingMaxPkCount.Attributes[ATTRIBNODE_APPLICABLE].Value = Convert.ToString(destPathOption, CultureInfo.InvariantCulture);
                }
            }
        }
        #endregion

        /// <summary>
        /// Sets absolute threshold element when user changed absolute threshold
        /// </summary>
        /// <param name="node"> XML node value of absolute threshold</param>
        private void SetAbsThreshold(XmlNode node)
        {
            // Takes the first attribute whatever its name. When Save creates these elements, it
            // gives them only the applicable attribute.
            if (node.Attributes.Count > 0)
            {
                try
                {
                    // Integer text becomes a flag through ToBoolean: 0 gives false and any other
                    // integer, such as 2 or -1, gives true. Text that is not an integer raises
                    // FormatException, and the flag keeps its prior value.
                    int intOption = Convert.ToInt32(node.Attributes[0].InnerText, CultureInfo.InvariantCulture);
                    bool boolOption = Convert.ToBoolean(intOption);
                    IsAbsoluteThresholdApplicable = boolOption;
                }
                catch (FormatException)
                {
                    //Don't throw, use default value
                }
            }
            // The value text is taken even when the flag could not be parsed, and it is not
            // checked as a number.
            AbsoluteThresholdValueString = node.InnerText;
        }

        /// <summary>
        /// Sets Percentage threshold element when user changed percentage threshold
        /// </summary>
        /// <param name="node"> XML node value of percentage threshold</param>
        private void SetPctThreshold(XmlNode node)
        {
            if (node.Attributes.Count > 0)
            {
                try
                {
                    // Same rule as for the absolute threshold: a nonzero first attribute makes the
                    // percentage threshold applicable, and a parse failure keeps the current flag.
                    int intOption = Convert.ToInt32(node.Attributes[0].InnerText, CultureInfo.InvariantCulture);
                    bool boolOption = Convert.ToBoolean(intOption);
                    IsPercentageThresholdApplicable = boolOption;
                }
                catch (FormatException)
                {
                    //Don't throw, use default value
                }
            }
            PercentageThresholdValueString = node.InnerText;
        }

        /// <summary>
        /// Sets Max peak detected count value when user changed max peak detected count
        /// </summary>
        /// <param name="node">XML node value of Max peak detected count</param>
        private void SetMaxPeakCount(XmlNode node)
        {
            if (node.Attributes.Count > 0)
            {
                try
                {
                    // A nonzero first attribute marks the peak count limit as applicable, for
                    // example applicable=1. A value of 0 turns it off.
                    int intOption = Convert.ToInt32(node.Attributes[0].InnerText, CultureInfo.InvariantCulture);
                    bool boolOption = Convert.ToBoolean(intOption);
                    IsMaxPeakCountApplicable = boolOption;
                }
                catch (FormatException)
                {
                    //Don't throw, use default value
                }
            }
            // Stored as raw text, so an empty element clears the stored count to an empty string.
            MaxPeakCountValueString = node.InnerText;
        }

        /// <summary>
        /// Sets list wiff filelocations in memory
        /// </summary>
        /// <param name="node">XML node value of wiff file locations</param>
        private void SetWiffFileLocations(XmlNode node)
        {
            // Every child's text is taken regardless of its element name. The new list replaces
            // the old one instead of extending it, and duplicates are kept.
            List<string> lstStrLocations = new List<string>();
            foreach (XmlNode xmlLocNode in node.ChildNodes)
            {
                lstStrLocations.Add(xmlLocNode.InnerText);
            }
            FileLocations = lstStrLocations;
        }

        /// <summary>
        /// Sets destination path in memory
        /// </summary>
        /// <param name="node">XML node value of destination path</param>
        private void SetDestinationPath(XmlNode node)
        {
            if (node.Attributes.Count > 0)
            {
                try
                {
                    // The parsed integer becomes IsAbsolutePath, with nonzero meaning true. The
                    // absolute attribute is expected to come first, as in elements Save creates.
                    int intOption = Convert.ToInt32(node.Attributes[0].InnerText, CultureInfo.InvariantCulture);
                    bool boolOption = Convert.ToBoolean(intOption);
                    IsAbsolutePath = boolOption;
                }
                catch (FormatException)
                {
                    //Don't throw, use default value
                }
            }
            // The path is taken even if it is empty, so an empty OutputPath clears any previously
            // loaded path.
            DestinationPath = node.InnerText;
        }

        /// <summary>
        /// Sets translation data format type in memory
        /// </summary>
        /// <param name="nodeValue">Node value of translation data format</param>
        /// <remarks>
        /// ProfileOnly = 0, OnlyPeak = 1 and ProfileAndPeak = 2
        /// </remarks>
        private void SetTranslationDataFormatOption(string nodeValue)
        {
            try
            {
                int intOption = Convert.ToInt32(nodeValue, CultureInfo.InvariantCulture);
                // Integers outside 0 to 2, such as 5, match no case and leave the mode unchanged.
                // Non-integer text is caught below with the same result.
                switch (intOption)
                {
                    case 0:
                        {
                            ProfileDataTranslationMode = ProfileTranslationMode.ProfileOnly;
                        }
                        break;
                    case 1:
                        {
                            ProfileDataTranslationMode = ProfileTranslationMode.OnlyPeak;
                        }
                        break;
                    case 2:
                        {
                            ProfileDataTranslationMode = ProfileTranslationMode.ProfileAndPeak;
                        }
                        break;
                }
            }
            catch (FormatException)
            {
                //Use default (No need to handle this, at very least application defaults are already initialized
            }
        }

        /// <summary>
        /// Sets File Overwrite configuration option
        /// </summary>
        /// <param name="nodeValue">Node value of file overwrite configuration</param>
        private void SetFileOverwriteOption(string nodeValue)
        {
            try
            {
                // For example, "1" gives true and "0" gives false. Non-integer text keeps the
                // current Overwrite value.
                int intOption = Convert.ToInt32(nodeValue, CultureInfo.InvariantCulture);
                bool boolOption = Convert.ToBoolean(intOption);
                Overwrite = boolOption;
            }
            catch (FormatException)
            {
                //Use default (No need to handle this, at very least application defaults are already initialized
            }
        }

        /// <summary>
        /// Sets Compression Scheme to be performed during translation.
        /// </summary>
        /// <param name="nodeValue">Node value of Compression Scheme</param>
        private void SetCompressionScheme(string nodeValue)
        {
            try
            {
                // Text that is not a number, or that lies outside the Int64 range, is ignored and
                // the previous value stays.
                Int64 intCompVal = Convert.ToInt64(nodeValue, CultureInfo.InvariantCulture);
                CompressDataFiles = intCompVal;
            }
            catch (FormatException)
            {
                //Use default (No need to handle this, at very least application defaults are already initialized)
            }
            catch (OverflowException)
            {
                //Use default (No need to handle this, at very least application defaults are already initialized)
            }
        }
        #endregion
    }
    #endregion

    #region Common settings

    /// <summary>
    /// Holds the one setting shared across input types: which file type is currently selected. It
    /// is read and written as a FileType element under a CommonSettings section, using the same
    /// find-or-create pattern as the translation setting classes.
    /// </summary>
    public class CommonAppSettings
    {
        #region Constants

        private const string NODE_FILETYPE = "FileType";

        private const string ROOTNODE_COMMSETTINGS = "CommonSettings";
        #endregion

        #region Members

        /// <summary>
        /// Stays WIFF unless a FileType element holds the numeric value of a known type.
        /// </summary>
        private TranslationFileTypes m_CurrentlySelectedFileType = TranslationFileTypes.WIFF;

        #endregion

        #region Constructor

        public CommonAppSettings()
        {
        }

        #endregion

        #region Properties

        public TranslationFileTypes CurrentFileType
        {
            get
            {
                return m_CurrentlySelectedFileType;
            }
            set
            {
                m_CurrentlySelectedFileType = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets currently selected file type
        /// </summary>
        /// <param name="fileTypeString">Currently selected file type</param>
        private void SetCurrentlySelectedFileType(string fileTypeString)
        {
            try
            {
                // Compared against the enum's numeric values, so only integers equal to WIFF or
                // CHEMSTATION change the type. Any other integer, or text that does not parse or
                // is out of range, leaves the current type.
                int intOption = Convert.ToInt32(fileTypeString, CultureInfo.InvariantCulture);
                switch (intOption)
                {
                    case (int)TranslationFileTypes.WIFF:
                        {
                            CurrentFileType = TranslationFileTypes.WIFF;
                        }
                        break;
                    case (int)TranslationFileTypes.CHEMSTATION:
                        {
                            CurrentFileType = TranslationFileTypes.CHEMSTATION;
                        }
                        break;
                }
            }
            catch (FormatException)
            {
                //Use default file type
            }
            catch (OverflowException)
            {
                //Use default file type
            }
        }

        #region XML Load save
        public void LoadCommomAppSettings(XmlNode appSettings_Common, out string errMesg)
        {
            //Exception should not be thrown to caller function
            errMesg = string.Empty;

            // Only FileType is recognised; other children are ignored.
            foreach (XmlNode node in appSettings_Common.ChildNodes)
            {
                switch (node.Name)
                {
                    case NODE_FILETYPE:
                        SetCurrentlySelectedFileType(node.InnerText);
                        break;
                }
            }
        }

        public void SaveCommomAppSettings(XmlDocument appSettingsDOM, out string errMesg)
        {
            errMesg = string.Empty;
            string strXPath = string.Empty;

            // Absolute path built from the root's actual name; it needs DocumentElement to be
            // present.
            strXPath = "/" + appSettingsDOM.DocumentElement.Name + "/" + ROOTNODE_COMMSETTINGS;

            //Main/Root node whether its existing or not
            XmlNode existingCommonAppSettings = appSettingsDOM.SelectSingleNode(strXPath);

            //New root node for Common settings if it already does not exist
            if (null == existingCommonAppSettings)
            {
                //Create a new root node
                try
                {
                    XmlElement xEle = appSettingsDOM.CreateElement(ROOTNODE_COMMSETTINGS);
                    // If the section cannot be created, the method returns at once because the
                    // FileType node needs it as its parent.
                    existingCommonAppSettings = appSettingsDOM.DocumentElement.AppendChild(xEle);
                }
                catch (XmlException)
                {
                    errMesg = "Error occured while saving common application settings.";
                    return;
                }
            }

            //File type node
            string nodeExp_FileType = "/" + appSettingsDOM.DocumentElement.Name + "/" + ROOTNODE_COMMSETTINGS + "/" + NODE_FILETYPE;
            // The expression is absolute, so it resolves from the document root even though it is
            // evaluated from the section node.
            XmlNode existingFileType = existingCommonAppSettings.SelectSingleNode(nodeExp_FileType);
            if (null == existingFileType)
            {
                //Create a new file type node
                try
                {
                    XmlElement xEle = appSettingsDOM.CreateElement(NODE_FILETYPE);
                    existingFileType = existingCommonAppSettings.AppendChild(xEle);

                    // The help comment is added only when FileType is first created, placed just
                    // before it.
                    string infoOption = "0: WIFF files" + Environment.NewLine + "1: ChemStation files";
                    XmlComment infoComment = appSettingsDOM.CreateComment(infoOption);
                    existingCommonAppSettings.InsertBefore(infoComment, existingFileType);
                }
                catch (XmlException)
                {
                    // Do nothing but write some log info
                    errMesg = "Error occred while saving currently selected file type";
                }
            }
            if (null != existingFileType)
            {
                // Writes the enum's underlying integer in invariant form, which
                // SetCurrentlySelectedFileType reads back and compares with the enum values.
                existingFileType.InnerText = Convert.ToString(Convert.ToInt32(CurrentFileType, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            }
            
        }
        #endregion
        #endregion
    }
    
    #endregion

    #region CSV settings
    /// <summary>
    /// Holds the subset of settings used for CSV input: folders, the overwrite option and the
    /// output path. They are stored under their own CSVTranslationSettings section with the same
    /// child element names as the WIFF section, so the two input types keep independent values.
    /// </summary>
    public class CSVTranslationAppSettings
    {
        #region Constants

        private const string NODE_FILELOCATIONS = "FolderList";
        private const string NODE_FILELOCATION = "Folder";
        private const string NODE_OVERWRITE = "AlwaysOverwrite";
        private const string NODE_OUTPUTPATH = "OutputPath";

        private const string ATTRIBNODE_ABSOLUTE = "absolute";

        private const string ROOTNODE_CSVSETTINGS = "CSVTranslationSettings";

        #endregion

        #region Members

        #region Private members

        /// <summary>
        /// Replaced wholesale on load and sorted in place on save, just like the WIFF list.
        /// </summary>
        private List<string> m_CSVFileLocations = new List<string>();
        /// <summary>
        /// Saved as 1 or 0. On load, any nonzero integer becomes true.
        /// </summary>
        private bool m_Option_OverwriteFile = false;
        /// <summary>
        /// Persisted as the absolute attribute on OutputPath rather than as element text.
        /// </summary>
        private bool m_Option_DestinationLoc = false;
        private string m_DestinationLocation = string.Empty;

        #endregion
        #endregion

        #region Constructor

        /// <summary>
        /// Default constructor
        /// Default values are already initialized, so no need to perform anything extra on the memembers
        /// </summary>
        public CSVTranslationAppSettings()
        {
        }

        #endregion

        #region Properties

        public bool Overwrite
        {
            get
            {
                return m_Option_OverwriteFile;
            }
            set
            {
                m_Option_OverwriteFile = value;
            }
        }

        public bool IsAbsolutePath
        {
            get
            {
                return m_Option_DestinationLoc;
            }
            set
            {
                m_Option_DestinationLoc = value;
            }
        }

        public string DestinationPath
        {
            get
            {
                return m_DestinationLocation;
            }
            set
            {
                m_DestinationLocation = value;
            }
        }

        /// <summary>
        /// The setter keeps the caller's reference, so the in-place Sort during Save reorders the
        /// caller's list too.
        /// </summary>
        public List<string> FileLocations
        {
            get
            {
                return m_CSVFileLocations;
            }
            set
            {
                m_CSVFileLocations = value;
            }
        }

        #endregion

        #region Methods

        #region XML load and save settings
        public void LoadCSVTransAppSettings(XmlNode appSettings_CSV, out string errMesg)
        {
            //Exception should not be thrown to caller function
            errMesg = string.Empty;

            // Each child is dispatched by name. A repeated element overwrites the value set by an
            // earlier one.
            foreach (XmlNode node in appSettings_CSV.ChildNodes)
            {
                switch (node.Name)
                {
                    // An empty FolderList leaves the current list unchanged rather than clearing
                    // it.
                    case NODE_FILELOCATIONS:
                        //Empty node is a default node
                        if (node.HasChildNodes)
                        {
                            SetCSVFileLocations(node);
                        }
                        break;
                    case NODE_OUTPUTPATH:
                        SetDestinationPath(node);
                        break;
                    case NODE_OVERWRITE:
                        SetFileOverwriteOption(node.InnerText);
                        break;
                    default:
                        //If configeration file has any other node than the listed options
                        //Just ignore it
                        break;
                }
            }
        }

        public void SaveCSVTransAppSettings(XmlDocument appSettingsDOM, out string errMesg)
        {
            errMesg = string.Empty;
            string strXPath = string.Empty;

            // For example, a root named Settings gives /Settings/CSVTranslationSettings. The
            // section is looked up fresh on every save.
            string strRootXPath = "/" + appSettingsDOM.DocumentElement.Name + "/" + ROOTNODE_CSVSETTINGS;
            strXPath = strRootXPath;

            //Main/Root node whether its existing or not
            XmlNode existingCSVAppSettings = appSettingsDOM.SelectSingleNode(strXPath);

            //New root node for CSV file settings if it already does not exist
            if (null == existingCSVAppSettings)
            {
                //Create a new root node
                try
                {
                    XmlElement xEle = appSettingsDOM.CreateElement(ROOTNODE_CSVSETTINGS);
                    // Appended as the root's last child. A failure returns immediately, since
                    // every later element needs this parent.
                    existingCSVAppSettings = appSettingsDOM.DocumentElement.AppendChild(xEle);
                }
                catch (XmlException)
                {
                    errMesg = "Error occured while saving CSV translation application settings.";
                    return;
                }
            }

            //File locations list itself
            strXPath = strRootXPath + "/" + NODE_FILELOCATIONS;
            // The absolute XPath resolves from the document root even though it is called on the
            // section node.
            XmlNode existingCSVFileLocation = existingCSVAppSettings.SelectSingleNode(strXPath);
            if (null == existingCSVFileLocation)
            {
                //Create it because it does not exist
                try
                {
                    XmlElement xEle = appSettingsDOM.CreateElement(NODE_FILELOCATIONS);
                    existingCSVFileLocation = existingCSVAppSettings.AppendChild(xEle);
                }
                catch (XmlException)
                {
                    //Log this message
                    errMesg = "Error occured while saving CSV file location(s) in application settings.";
                }
            }
            // Skipped if FolderList could not be created, so the overwrite and path settings are
            // still saved.
            if (null != existingCSVFileLocation)
            {
                //Replace existing CSV file locations
                if (existingCSVFileLocation.HasChildNodes)
                {
                    // Clears the old children and attributes so the element ends up listing
                    // exactly the current FileLocations.
                    existingCSVFileLocation.RemoveAll();
                }
                //Add new CSV file locations
                if (FileLocations.Count > 0)
                {
                    // Sorts the in-memory list in place before writing, so the file and the
                    // property end up in the same order.
                    FileLocations.Sort();
                    foreach (string strFilePath in FileLocations)
                    {
                        XmlElement xEle = appSettingsDOM.CreateElement(NODE_FILELOCATION);
                        xEle.InnerText = strFilePath;
                        existingCSVFileLocation.AppendChild(xEle);
                    }
                }
            }

            //Overwrite option
            strXPath = strRootXPath + "/" + NODE_OVERWRITE;
            XmlNode existingOverwrite = existingCSVAppSettings.SelectSingleNode(strXPath);
            // The help comment is written only for a newly created element, which keeps repeated
            // saves free of duplicate comments.
            if (null == existingOverwrite)
            {
                //Create a new overwrite option
                try
                {
                    XmlElement xEle = appSettingsDOM.CreateElement(NODE_OVERWRITE);
                    existingOverwrite = existingCSVAppSettings.AppendChild(xEle);

                    string infoOption = "0: Prompte before overwrite 1: Always overwrite without prompting ";
                    XmlComment infoComment = appSettingsDOM.CreateComment(infoOption);
                    existingCSVAppSettings.InsertBefore(infoComment, existingOverwrite);
                }
                catch (XmlException)
                {
                    // Do nothing but application level setting will be used for overwrite option
                    errMesg = "Error occured while saving overwrite option in CSV translation settings";
                }
            }
            if (null != existingOverwrite)
            {
                // Converting a bool gives 1 or 0; the format provider does not change the result.
                int overwriteOption = Convert.ToInt32(Overwrite, CultureInfo.InvariantCulture);
                existingOverwrite.InnerText = Convert.ToString(overwriteOption, CultureInfo.InvariantCulture);
            }

            //Destination path
            strXPath = strRootXPath + "/" + NODE_OUTPUTPATH;
            XmlNode existingDestPath = existingCSVAppSettings.SelectSingleNode(strXPath);
            if (null == existingDestPath)
            {
                //Create a new destination path
                try
                {
                    XmlElement xEle = appSettingsDOM.CreateElement(NODE_OUTPUTPATH);
                    existingDestPath = existingCSVAppSettings.AppendChild(xEle);

                    string infoOption = "absolute=1: Destination path is different than the location of source file"
                        + Environment.NewLine
                        + "absolute=0: Destination path is same as location of source file";
                    XmlComment infoComment = appSettingsDOM.CreateComment(infoOption);
                    existingCSVAppSettings.InsertBefore(infoComment, existingDestPath);
                }
                catch (XmlException)
                {
                    errMesg = "Error occured while saving Destination path in CSV translation settings";
                }
            }
            if (null != existingDestPath)
            {
                // The path is written even when IsAbsolutePath is false.
                existingDestPath.InnerText = DestinationPath;

                //Attribute
                XmlAttribute xAttribDest = existingDestPath.Attributes[ATTRIBNODE_ABSOLUTE];
                // Adds the absolute attribute if an existing OutputPath lacks it. The name indexer
                // below then finds it.
                if (null == xAttribDest)
                {
                    try
                    {
                        xAttribDest = appSettingsDOM.CreateAttribute(ATTRIBNODE_ABSOLUTE);
                        existingDestPath.Attributes.Append(xAttribDest);
                    }
                    catch (XmlException)
                    {
                        errMesg = "Error occured while saving Destination path in CSV translation settings";
                    }
                }
                if (null != xAttribDest)
                {
                    int destPathOption = Convert.ToInt32(IsAbsolutePath);
                    existingDestPath.Attributes[ATTRIBNODE_ABSOLUTE].Value = Convert.ToString(destPathOption, CultureInfo.InvariantCulture);
                }
            }
        }
        #endregion

        /// <summary>
        /// Sets CSV filelocations element from config XML into memory
        /// </summary>
        /// <param name="node">Reference to the XML node which has list of all CSV file locations</param>
        private void SetCSVFileLocations(XmlNode node)
        {
            // Takes every child's text regardless of element name and replaces the whole list,
            // keeping order and duplicates as found.
            List<string> lstStrLocations = new List<string>();
            foreach (XmlNode xmlLocNode in node.ChildNodes)
            {
                lstStrLocations.Add(xmlLocNode.InnerText);
            }
            FileLocations = lstStrLocations;
        }

        /// <summary>
        /// Sets destination path element from config XML into memory
        /// </summary>
        /// <param name="node">Reference to the XML node which has destination path</param>
        private void SetDestinationPath(XmlNode node)
        {
            if (node.Attributes.Count > 0)
            {
                try
                {
                    // Reads the first attribute whatever its name. A nonzero integer makes
                    // IsAbsolutePath true, and non-integer text keeps the current flag while the
                    // path text is still taken.
                    int intOption = Convert.ToInt32(node.Attributes[0].InnerText, CultureInfo.CurrentUICulture);
                    bool boolOption = Convert.ToBoolean(intOption);
                    IsAbsolutePath = boolOption;
                }
                catch (FormatException)
                {
                    //Don't throw, use default value
                }
            }
            DestinationPath = node.InnerText;
        }

        /// <summary>
        /// Sets File Overwrite option element from config XML into memory
        /// </summary>
        /// <param name="nodeValue">Node value which has values for file overwrite option</param>
        private void SetFileOverwriteOption(string nodeValue)
        {
            try
            {
                // For example, "1" gives true and "0" gives false. Text that does not parse as an
                // integer leaves Overwrite unchanged.
                int intOption = Convert.ToInt32(nodeValue, CultureInfo.CurrentUICulture);
                bool boolOption = Convert.ToBoolean(intOption);
                Overwrite = boolOption;
            }
            catch (FormatException)
            {
                //Use default (No need to handle this, at very least application defaults are already initialized
            }
        }
        #endregion
    }
    #endregion
}
