/*
 * Holds the options for translating mass-spectrometry files to mzXML and moves them between these
 * fields and an XML settings document. LoadMzXmlTransAppSettings walks the direct children of a
 * settings node and sends each recognised element name to a private setter. That setter either
 * copies the text or parses it into a field, and unparsable or missing values leave the default or
 * earlier value. SaveMZXMLTransAppSettings works the other way. It finds or creates the settings
 * root, then finds or creates one child element per option, adding an explanatory XML comment only
 * when it creates one, and writes the current value. Failures are reported through the out
 * message, not by throwing.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// One instance holds one set of options. The property setters store values without any
    /// validation, so the save writes out whatever text or number the caller put in.
    /// </summary>
    public class MzXmlTranslationAppSettings
    {
        #region Member variables
        /// <summary>
        /// Source folder paths. The load replaces this list wholesale only when the folder-list
        /// element has children. The save sorts it in place before writing it.
        /// </summary>
        private List<string> m_MzFileLocations = new List<string>();
        /// <summary>
        /// Written by the save as 1 for true and 0 for false under the always-overwrite element.
        /// </summary>
        private bool m_Option_OverwriteFile = false;
        /// <summary>
        /// Mirrors the attribute on the output-path element, where nonzero means true.
        /// </summary>
        private bool m_Option_DestinationLoc = false;
        private string m_DestinationLocation = string.Empty;
        /// <summary>
        /// Defaults are kept as text: 200, 0 and 1 are formatted with the current UI culture and
        /// 0.01 with the invariant culture, so the percentage default always uses a period as its
        /// decimal separator.
        /// </summary>
        private string m_StrAbsThreshold = Convert.ToString(200,System.Globalization.CultureInfo.CurrentUICulture);
        private string m_StrPerThreshold = Convert.ToString(0.01, System.Globalization.CultureInfo.InvariantCulture);
        private string m_StrLowRT = Convert.ToString(0, System.Globalization.CultureInfo.CurrentUICulture);
        private string m_StrHighRT = Convert.ToString(1, System.Globalization.CultureInfo.CurrentUICulture);
        /// <summary>
        /// Switch-like options are held as long values. The load accepts any integer that fits in
        /// 64 bits, and the save writes them as invariant integer text.
        /// </summary>
        private long m_AllowProfile = 1;
        private long m_AllowPeak = 1;
        private long m_MergeHigherOrder = 1;
        /// <summary>
        /// Convert.ToString(1.0) yields the text 1, not 1.0, so the default scale factor is saved
        /// as 1.
        /// </summary>
        private string m_StrMergeScaleFactor = Convert.ToString(1.0, System.Globalization.CultureInfo.CurrentUICulture);
        #endregion Member Variable declaration
        #region Consructor
        /// <summary>
        /// Default constructor
        /// </summary>
        public MzXmlTranslationAppSettings() { }
        #endregion Constructor
        #region public Properties
        /// <summary>
        /// Raw text of the scale factor. Neither this property nor the load or save parses it, so
        /// an invalid number passes through untouched.
        /// </summary>
        public string MergeScaleFactorValueString
        {
            get
            {
                return this.m_StrMergeScaleFactor;
            }
            set
            {
                this.m_StrMergeScaleFactor = value;
            }
        }
        /// <summary>
        /// Get/set overwrite option
        /// </summary>
        public bool Overwrite
        {
            get { return this.m_Option_OverwriteFile; }
            set { this.m_Option_OverwriteFile = value; }
        }
        /// <summary>
        /// Get/set destination location type
        /// </summary>
        public bool IsAbsolutePath
        {
            get { return this.m_Option_DestinationLoc; }
            set { this.m_Option_DestinationLoc = value; }
        }
        /// <summary>
        /// Get/Set path where translated files are saved
        /// </summary>
        public string DestinationPath
        {
            get { return this.m_DestinationLocation; }
            set { this.m_DestinationLocation = value; }
        }
        /// <summary>
        /// Get/set file Locations which are to be translated
        /// </summary>
        public List<string> FileLocations
        {
            // The getter hands out the stored list itself. Any change made through it, including
            // the in-place sort done by the save, is visible to every holder of that reference.
            get { return this.m_MzFileLocations; }
            set { this.m_MzFileLocations = value; }
        }
        /// <summary>
        /// Threshold and retention-time strings are copied verbatim in both directions; nothing
        /// here checks that they are numbers.
        /// </summary>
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
        public string LowRTValueString
        {
            get
            {
                return m_StrLowRT;
            }
            set
            {
                m_StrLowRT = value;
            }
        }
        public string HighRTValueString
        {
            get
            {
                return m_StrHighRT;
            }
            set
            {
                m_StrHighRT = value;
            }
        }
        public long AllowProfile
        {
            get { return this.m_AllowProfile; }
            set { this.m_AllowProfile = value; }
        }
        public long MergeHigherOrder
        {
            get { return this.m_MergeHigherOrder; }
            set { this.m_MergeHigherOrder = value; }
        }
        public long AllowPeak
        {
            get { return this.m_AllowPeak; }
            set { this.m_AllowPeak = value; }
        }
        #endregion
        #region public Functions
        /// <summary>
        /// Load MzXml translation settings values from Application Settings
        /// </summary>
        /// <param name="appSettings_MZXML"></param>
        /// <param name="errMesg"></param>
        public void LoadMzXmlTransAppSettings(XmlNode appSettings_MZXML, out string errMesg)
        {
            // The message is always empty after this method: the load reports nothing, and each
            // setter silently skips a value it cannot parse.
            errMesg = string.Empty;

            // Only direct children are examined, matched by exact case-sensitive element name.
            // Unknown elements are ignored, and if a name repeats, the last one wins because each
            // setter overwrites its field.
            foreach (XmlNode xmlNode in appSettings_MZXML.ChildNodes)
            {
                switch (xmlNode.Name)
                {
                    /// case of Absolute threshold
                    case MzXmlTranslationAppSettings.NODE_ABSTHRESHOLD:
                        SetAbsThreshold(xmlNode);
                        break;

                    /// case of Merge Higher Order Spectra
                    case MzXmlTranslationAppSettings.NODE_MERGEHIGHERORDER:
                        // Integer switches pass only the inner text to their setters. Setters that
                        // might need attributes receive the node itself, as the destination path
                        // does to read its absolute flag.
                        SetMergeHigherOrder(xmlNode.InnerText);
                        break;

                    /// case of low retention time
                    case MzXmlTranslationAppSettings.NODE_LOWRT:
                        SetLowRT(xmlNode);
                        break;
                    /// case of merge scale factor
                    case MzXmlTranslationAppSettings.NODE_MERGESCALEFACTOR:
                        SetMergeScaleFactor(xmlNode);
                        break;
                    /// case of file locations
                    case MzXmlTranslationAppSettings.NODE_FILELOCATIONS:
                        {
                            // An empty folder-list element keeps the current list instead of
                            // clearing it.
                            if (xmlNode.HasChildNodes)
                            {
                                SetMzXmlFileLocations(xmlNode);
                            }
                            break;
                        }

                    /// case of Destination path
                    case MzXmlTranslationAppSettings.NODE_OUTPUTPATH:
                        SetDestinationPath(xmlNode);
                        break;

                    /// case of overwrite option
                    case MzXmlTranslationAppSettings.NODE_OVERWRITE:
                        SetFileOverwriteOption(xmlNode.InnerText);
                        break;

                    /// case of Percentage Threshold
                    case MzXmlTranslationAppSettings.NODE_PCTTHRESHOLD:
                        SetPctThreshold(xmlNode);
                        break;
                    /// case of high retention time
                    case MzXmlTranslationAppSettings.NODE_HIGHRT:
                        SetHighRT(xmlNode);
                        break;

                    /// case of Allow profile option
                    case MzXmlTranslationAppSettings.NODE_ALLOWPROFILE:
                        SetAllowProfile(xmlNode.InnerText);
                        break;

                    /// case of Allow Peak option
                    case MzXmlTranslationAppSettings.NODE_ALLOWPEAK:
                        SetAllowPeak(xmlNode.InnerText);
                        break;
                }//End of switch
            }//End of foreach
        }//End of Load Function
        #region Save Function
        /// <summary>
        /// Saves the values in existing Application configuration file
        /// </summary>
        /// <param name="appSettingsDOM"></param>
        /// <param name="mzXmlSettingsPath"></param>
        /// <param name="errMesg"></param>
        public void SaveMZXMLTransAppSettings(XmlDocument appSettingsDOM, string mzXmlSettingsPath, out string errMesg)
        {
            // Each failing step assigns a fresh message, so when several steps fail only the last
            // message survives. Only a failure to create the root stops the save early; every
            // other step continues.
            errMesg = string.Empty;
            string strRoot = string.Empty;
            string rootNodePath;
            // An empty path selects the default location. For example, a document element named
            // Settings gives the path /Settings/MzXmlTranslationSettings.
            if (mzXmlSettingsPath == string.Empty)
            {
                rootNodePath = "/" + appSettingsDOM.DocumentElement.Name + "/"
                    + MzXmlTranslationAppSettings.ROOTNODE_MZXMLSETTINGS;
            }
            else
            {
                rootNodePath = mzXmlSettingsPath;
            }//End of mzXmlSettingsPath if else
            strRoot = rootNodePath;
            // The path is an absolute XPath, so it is evaluated from the document root.
            XmlNode xNodeRoot = appSettingsDOM.SelectSingleNode(strRoot);

            /// if does not exist create it
            if (null == xNodeRoot)
            {
                try
                {
                    // A missing root is always created under the document element with the mzXML
                    // settings name, whatever path was passed in.
                    XmlElement xElement = appSettingsDOM.CreateElement(MzXmlTranslationAppSettings.ROOTNODE_MZXMLSETTINGS);
                    xNodeRoot = appSettingsDOM.DocumentElement.AppendChild(xElement);
                }
                catch (XmlException)
                {
                    errMesg = "Error occured while saving MzXml translation application settings.";
                    return;
                }
            }
            //Check for existing file locations node
            strRoot = rootNodePath + "/" + MzXmlTranslationAppSettings.NODE_FILELOCATIONS;
            // The absolute path makes this lookup start at the document root even though it runs
            // on the settings node. If the list element is found or created, its old children and
            // attributes are cleared with RemoveAll before the current list is written. Stale
            // folders therefore never remain, and an empty list leaves an empty element.
            XmlNode xChildNode = xNodeRoot.SelectSingleNode(strRoot);

            /// if doesn't exist create node
            if (null == xChildNode)
            {
                try
                {
                    XmlElement xcElement = appSettingsDOM.CreateElement(MzXmlTranslationAppSettings.NODE_FILELOCATIONS);
                    xChildNode = xNodeRoot.AppendChild(xcElement);
                }
                catch (XmlException)
                {
                    errMesg = "Error occured while saving MzXml file location(s) in application settings.";
                }
            }
            /// If exists add children as needed
            if (null != xChildNode)
            {
                // Remove everything
                if (xChildNode.HasChildNodes)
                    xChildNode.RemoveAll();

                // Add new children
                if (FileLocations.Count > 0)
                {
                    // Sorts the shared list in place with the default string comparison, so the
                    // saved order is alphabetical, not insertion order.
                    FileLocations.Sort();
                    foreach (string strFile in FileLocations)
                    {
                        // Each path becomes its own Folder element; for paths B and A the output
                        // is two Folder elements holding A then B.
                        XmlElement xEle = appSettingsDOM.CreateElement(MzXmlTranslationAppSettings.NODE_FILELOCATION);
                        xEle.InnerText = strFile;
                        xChildNode.AppendChild(xEle);
                    }
                }
            }
            /// Add option of always overwritting existing translated files
            strRoot = rootNodePath + "/" + MzXmlTranslationAppSettings.NODE_OVERWRITE;
            // Every option below follows the same pattern: look the element up, create it with an
            // XML comment only if it is missing, then write the value whenever a node is
            // available.
            XmlNode xOverNode = xNodeRoot.SelectSingleNode(strRoot);

            if (null == xOverNode)
                try
                {
                    // create element
                    XmlElement xEOverWrite = appSettingsDOM.CreateElement(MzXmlTranslationAppSettings.NODE_OVERWRITE);
                    xOverNode = (XmlNode)xNodeRoot.AppendChild(xEOverWrite);

                    // create comment element
                    string strCmt = "0: Prompte before overwrite 1: Always overwrite without prompting ";
                    XmlComment xcmt = appSettingsDOM.CreateComment(strCmt);
                    // The explanatory comment is inserted just before the new element and only at
                    // creation, so repeated saves do not pile up comments.
                    xNodeRoot.InsertBefore(xcmt, xOverNode);
                }
                catch (XmlException)
                {
                    errMesg = "Error occured while saving overwrite option in MzXml translation settings";
                }

            if (null != xOverNode)
            {
                // Convert.ToInt32 on a bool gives 1 for true and 0 for false.
                int intOverWrite = Convert.ToInt32(this.Overwrite);
                xOverNode.InnerText = Convert.ToString(intOverWrite, System.Globalization.CultureInfo.InvariantCulture);
            }


            /// Add Option for location of where translated files are saved
            strRoot = rootNodePath + "/" + MzXmlTranslationAppSettings.NODE_OUTPUTPATH;
            XmlNode xlocNode = xNodeRoot.SelectSingleNode(strRoot);

            if (null == xlocNode)
                try
                {
                    // create element
                    XmlElement xEFileLoc = appSettingsDOM.CreateElement(MzXmlTranslationAppSettings.NODE_OUTPUTPATH);
                    xlocNode = (XmlNode)xNodeRoot.AppendChild(xEFileLoc);

                    // create comment element
                    string strCmt = "absolute=1: Destination path is not same as location of source file" + System.Environment.NewLine
                        + "absolute=0: Destination path is same as location of source file";
                    XmlComment xcmt = appSettingsDOM.CreateComment(strCmt);
                    xNodeRoot.InsertBefore(xcmt, xlocNode);
                }
                catch (XmlException)
                {
                    errMesg = "Error occured while saving Destination path in MzXml translation settings";
                }

            XmlAttribute xattrApplicable;
            if (null != xlocNode)
            {
                // The destination text is written as given, including an empty string.
                xlocNode.InnerText = this.DestinationPath;

                // get absolute attribute from the node
                xattrApplicable = xlocNode.Attributes[MzXmlTranslationAppSettings.ATTRIBNODE_ABSOLUTE];

                // If the absolute attribute doesn't exist then try to create it.
                if (xattrApplicable == null)
                {
                    try
                    {
                        // create attribute
                        xattrApplicable = (XmlAttribute)appSettingsDOM.CreateAttribute(MzXmlTranslationAppSettings.ATTRIBNODE_ABSOLUTE);
                        // The absolute attribute is created only when absent, so an existing one
                        // is reused and just receives a new value.
                        xlocNode.Attributes.Append(xattrApplicable);
                    }
                    catch (XmlException)
                    {
                        errMesg = "Error occured while saving Destination path in MzXml translation settings";
                    }
                }

                // set the absolute attribute value
                if (xattrApplicable != null)
                {
                    int intApp = Convert.ToInt32(this.IsAbsolutePath);
                    // The value is set by looking the attribute up by name; IsAbsolutePath true
                    // gives absolute equal to 1.
                    xlocNode.Attributes[MzXmlTranslationAppSettings.ATTRIBNODE_ABSOLUTE].Value = Convert.ToString(intApp, System.Globalization.CultureInfo.InvariantCulture);
                }
            }

            /// Absolute Threshold value
            strRoot = rootNodePath + "/" + MzXmlTranslationAppSettings.NODE_ABSTHRESHOLD;
            XmlNode xAbsNode = xNodeRoot.SelectSingleNode(strRoot);
            if (null == xAbsNode)
                try
                {
                    // create element
                    XmlElement xEAbsTheVal = appSettingsDOM.CreateElement(MzXmlTranslationAppSettings.NODE_ABSTHRESHOLD);
                    // The new element is appended after any existing children, so in a freshly
                    // created root the options appear in the order this method processes them.
                    xAbsNode = (XmlNode)xNodeRoot.AppendChild(xEAbsTheVal);

                    string strcmt = "Absolute Threshold value used in peak detection on profile data" + System.Environment.NewLine
                        + "applicable=0: Absolute Threshold is not applicable, value will be 0" + System.Environment.NewLine
                        + "applicable=1: Absolute Threshold value will be considered during translation";
                    XmlComment xcmt = appSettingsDOM.CreateComment(strcmt);
                    xNodeRoot.InsertBefore(xcmt, xAbsNode);
                }
                catch (XmlException)
                {
                    errMesg = "Error occured while saving absolute threshold in MzXml translation settings";
                }

            if (null != xAbsNode)
            {
                /// set the absolute thresold value
                xAbsNode.InnerText = this.AbsoluteThresholdValueString;

                // get applicable attribute from the node
                xattrApplicable = xAbsNode.Attributes[MzXmlTranslationAppSettings.ATTRIBNODE_APPLICABLE];

                // If the Applicable attribute doesn't exist then try to create it.
                if (xattrApplicable == null)
                {
                    try
                    {
                        // create attribute
                        xattrApplicable = appSettingsDOM.CreateAttribute(MzXmlTranslationAppSettings.ATTRIBNODE_APPLICABLE);
                        // This method assigns no value to the applicable attribute: a newly
                        // created one is empty and an existing one keeps its value.
                        xAbsNode.Attributes.Append(xattrApplicable);
                    }
                    catch (XmlException)
                    {
                        errMesg = "Error occured while saving absolute threshold in MzXml translation settings";
                    }
                }
            }

            /// Percentage Threshold value
            strRoot = rootNodePath + "/" + MzXmlTranslationAppSettings.NODE_PCTTHRESHOLD;
            XmlNode xPctNode = xNodeRoot.SelectSingleNode(strRoot);
            if (null == xPctNode)
                try
                {
                    // create element
                    XmlElement xEPerTheVal = appSettingsDOM.CreateElement(MzXmlTranslationAppSettings.NODE_PCTTHRESHOLD);
                    xPctNode = (XmlNode)xNodeRoot.AppendChild(xEPerTheVal);

                    string strcmt = "Percentage Threshold value used in peak detection on profile data" + System.Environment.NewLine
                        + "applicable=0: Percentage Threshold is not applicable, value will be 0" + System.Environment.NewLine
                        + "applicable=1: Percentage Threshold value will be considered during translation";
                    XmlComment xcmt = appSettingsDOM.CreateComment(strcmt);
                    xNodeRoot.InsertBefore(xcmt, xPctNode);
                }
                catch (XmlException)
                {
                    errMesg = "Error occured while saving Percentage threshold in MzXml translation settings";
                }

            if (null != xPctNode)
            {
                /// set the Percentage thresold value
                xPctNode.InnerText = this.PercentageThresholdValueString;

                // get applicable attribute from the node
                xattrApplicable = xPctNode.Attributes[MzXmlTranslationAppSettings.ATTRIBNODE_APPLICABLE];

                // If the Applicable attribute doesn't exist then try to create it.
                if (xattrApplicable == null)
                {
                    try
                    {
                        // create attribute
                        xattrApplicable = appSettingsDOM.CreateAttribute(MzXmlTranslationAppSettings.ATTRIBNODE_APPLICABLE);
                        xPctNode.Attributes.Append(xattrApplicable);
                    }
                    catch (XmlException)
                    {
                        errMesg = "Error occured while saving Percentage threshold in MzXml translation settings";
                    }
                }
            }
            /// low RT Value
            strRoot = rootNodePath + "/" + MzXmlTranslationAppSettings.NODE_LOWRT;
            XmlNode xlowRTNode = xNodeRoot.SelectSingleNode(strRoot);
            if (null == xlowRTNode)
                try
                {
                    // create element
                    XmlElement xElowRTVal = appSettingsDOM.CreateElement(MzXmlTranslationAppSettings.NODE_LOWRT);
                    xlowRTNode = (XmlNode)xNodeRoot.AppendChild(xElowRTVal);

                    // create comment element
                    string strCmt = "Low retention time value for the spectra";
                    XmlComment xcmt = appSettingsDOM.CreateComment(strCmt);
                    xNodeRoot.InsertBefore(xcmt, xlowRTNode);
                }
                catch (XmlException)
                {
                    errMesg = "Error occured while saving Low retention time in MzXml translation settings";
                }

            if (null != xlowRTNode)
            {
                /// set low retention time value
                xlowRTNode.InnerText = this.LowRTValueString;

                // get applicable attribute from the node
                xattrApplicable = xlowRTNode.Attributes[MzXmlTranslationAppSettings.ATTRIBNODE_APPLICABLE];

                // If the Applicable attribute doesn't exist then try to create it.
                if (xattrApplicable == null)
                {
                    try
                    {
                        // create attribute
                        xattrApplicable = appSettingsDOM.CreateAttribute(MzXmlTranslationAppSettings.ATTRIBNODE_APPLICABLE);
                        xlowRTNode.Attributes.Append(xattrApplicable);
                    }
                    catch (XmlException)
                    {
                        errMesg = "Error occured while saving Low retention time in MzXml translation settings";
                    }
                }
            }
            /// high retention time value
            strRoot = rootNodePath + "/" + MzXmlTranslationAppSettings.NODE_HIGHRT;
            XmlNode XHighRTNode = xNodeRoot.SelectSingleNode(strRoot);
            if (null == XHighRTNode)
                try
                {
                    // create element
                    XmlElement xEhighRTVal = appSettingsDOM.CreateElement(MzXmlTranslationAppSettings.NODE_HIGHRT);
                    XHighRTNode = (XmlNode)xNodeRoot.AppendChild(xEhighRTVal);

                    // create comment element
                    string strCmt = "High retention time value for the spectra";
                    XmlComment xcmt = appSettingsDOM.CreateComment(strCmt);
                    xNodeRoot.InsertBefore(xcmt, XHighRTNode);
                }
                catch (XmlException)
                {
                    errMesg = "Error occured while saving High retention time in MzXml translation settings";
                }

            if (null != XHighRTNode)
            {
                /// set high retention time value
                XHighRTNode.InnerText = this.HighRTValueString;

                // get applicable attribute from the node
                xattrApplicable = XHighRTNode.Attributes[MzXmlTranslationAppSettings.ATTRIBNODE_APPLICABLE];

                // If the Applicable attribute doesn't exist then try to create it.
                if (xattrApplicable == null)
                {
                    try
                    {
                        // create attribute
                        xattrApplicable = appSettingsDOM.CreateAttribute(MzXmlTranslationAppSettings.ATTRIBNODE_APPLICABLE);
                        XHighRTNode.Attributes.Append(xattrApplicable);
                    }
                    catch (XmlException)
                    {
                        errMesg = "Error occured while saving High retention time in MzXml translation settings";
                    }
                }
            }
            /// Allow profile option
            strRoot = rootNodePath + "/" + MzXmlTranslationAppSettings.NODE_ALLOWPROFILE;
            XmlNode xAllowProfileNode = xNodeRoot.SelectSingleNode(strRoot);
            // The switch elements for profile, peak and higher-order merging get no applicable
            // attribute, unlike the thresholds, retention times and scale factor.
            if (null == xAllowProfileNode)
                try
                {
                    // create element
                    XmlElement xAllowProfileVal = appSettingsDOM.CreateElement(MzXmlTranslationAppSettings.NODE_ALLOWPROFILE);
                    xAllowProfileNode = (XmlNode)xNodeRoot.AppendChild(xAllowProfileVal);

                    // create comment element
                    string strCmt = "0: Allow profile option is not applied" + System.Environment.NewLine
                         +"otherwise: Read profile data";
                    XmlComment xcmt = appSettingsDOM.CreateComment(strCmt);
                    xNodeRoot.InsertBefore(xcmt, xAllowProfileNode);
                }
                catch (XmlException)
                {
                    errMesg = "Error occured while saving Allow profile option in MzXml translation settings";
                }

            if (null != xAllowProfileNode)
            {
                /// set allow profile value
                xAllowProfileNode.InnerText = Convert.ToString(this.AllowProfile, System.Globalization.CultureInfo.InvariantCulture);
            }
            /// Allow peak option
            strRoot = rootNodePath + "/" + MzXmlTranslationAppSettings.NODE_ALLOWPEAK;
            XmlNode xAllowPeakNode = xNodeRoot.SelectSingleNode(strRoot);
            if (null == xAllowPeakNode)
                try
                {
                    // create element
                    XmlElement xAllowPeakVal = appSettingsDOM.CreateElement(MzXmlTranslationAppSettings.NODE_ALLOWPEAK);
                    xAllowPeakNode = (XmlNode)xNodeRoot.AppendChild(xAllowPeakVal);

                    // create comment element
                    string strCmt = "0: Allow peak option is not applied" + System.Environment.NewLine
                      + "otherwise: Read peak data";
                    XmlComment xcmt = appSettingsDOM.CreateComment(strCmt);
                    xNodeRoot.InsertBefore(xcmt, xAllowPeakNode);
                }
                catch (XmlException)
                {
                    errMesg = "Error occured while saving Allow peak option in MzXml translation settings";
                }

            if (null != xAllowPeakNode)
            {
                /// set allow peak value
                xAllowPeakNode.InnerText = Convert.ToString(this.AllowPeak, System.Globalization.CultureInfo.InvariantCulture);
            }
            /// Merge Higher Order Spectra option
            strRoot = rootNodePath + "/" + MzXmlTranslationAppSettings.NODE_MERGEHIGHERORDER;
            XmlNode xMergeHigherOrderNode = xNodeRoot.SelectSingleNode(strRoot);
            if (null == xMergeHigherOrderNode)
                try
                {
                    // create element
                    XmlElement xMergeHigherOrderVal = appSettingsDOM.CreateElement(MzXmlTranslationAppSettings.NODE_MERGEHIGHERORDER);
                    xMergeHigherOrderNode = (XmlNode)xNodeRoot.AppendChild(xMergeHigherOrderVal);

                    // create comment element
                    string strCmt = "0: Merge Higher order option is not applied" + System.Environment.NewLine
                        + "otherwise: Merge spectra with MS level higer than 2";
                    XmlComment xcmt = appSettingsDOM.CreateComment(strCmt);
                    xNodeRoot.InsertBefore(xcmt, xMergeHigherOrderNode);
                }
                catch (XmlException)
                {
                    errMesg = "Error occured while saving Merge Higher order option in MzXml translation settings";
                }

            if (null != xMergeHigherOrderNode)
            {
                /// set merge higher order value
                xMergeHigherOrderNode.InnerText = Convert.ToString(this.MergeHigherOrder, System.Globalization.CultureInfo.InvariantCulture);
            }
            /// merge scale factor value
            strRoot = rootNodePath + "/" + MzXmlTranslationAppSettings.NODE_MERGESCALEFACTOR;
            XmlNode xMergesfNode = xNodeRoot.SelectSingleNode(strRoot);
            if (null == xMergesfNode)
                try
                {
                    // create element
                    XmlElement xEmergesfVal = appSettingsDOM.CreateElement(MzXmlTranslationAppSettings.NODE_MERGESCALEFACTOR);
                    xMergesfNode = (XmlNode)xNodeRoot.AppendChild(xEmergesfVal);

                    // create comment element
                    string strCmt = "Merge Scale Factor value for the spectra";
                    XmlComment xcmt = appSettingsDOM.CreateComment(strCmt);
                    xNodeRoot.InsertBefore(xcmt, xMergesfNode);
                }
                catch (XmlException)
                {
                    errMesg = "Error occured while saving Merge Scale Factor in MzXml translation settings";
                }

            if (null != xMergesfNode)
            {
                /// set merge scale factor value
                xMergesfNode.InnerText = this.MergeScaleFactorValueString;
                // get applicable attribute from the node
                xattrApplicable = xMergesfNode.Attributes[MzXmlTranslationAppSettings.ATTRIBNODE_APPLICABLE];

                // If the Applicable attribute doesn't exist then try to create it.
                if (xattrApplicable == null)
                {
                    try
                    {
                        // create attribute
                        xattrApplicable = appSettingsDOM.CreateAttribute(MzXmlTranslationAppSettings.ATTRIBNODE_APPLICABLE);
                        xMergesfNode.Attributes.Append(xattrApplicable);
                    }
                    catch (XmlException)
                    {
                        errMesg = "Error occured while saving Merge Scale Factor in MzXml translation settings";
                    }
                }

            }

        }//End of Save Function
        #endregion Save Function
        #endregion public Functions
        #region private Functions
        /// <summary>
        /// Read value from node, spectral processing filter Absolute Threshold
        /// </summary>
        /// <param name="node"></param>
        private void SetAbsThreshold(XmlNode node)
        {
            // Copies the text verbatim, so an empty element sets the threshold to an empty string.
            AbsoluteThresholdValueString = node.InnerText;
        }

        /// <summary>
        /// Read value from node, spectral processing filter Percentage Threshold
        /// </summary>
        /// <param name="node"></param>
        private void SetPctThreshold(XmlNode node)
        {
            PercentageThresholdValueString = node.InnerText;
        }
        /// <summary>
        /// Read value from node, spectral processing filter Low RT
        /// </summary>
        /// <param name="node"></param>
        private void SetLowRT(XmlNode node)
        {
            try
            {
                // The text is stored without any conversion.
                LowRTValueString = node.InnerText;
            }
            catch (FormatException)
            {
            }
        }
        /// <summary>
        /// Read value from node, spectral processing filter High RT
        /// </summary>
        /// <param name="node"></param>
        private void SetHighRT(XmlNode node)
        {
            try
            {
                HighRTValueString = node.InnerText;
            }
            catch (FormatException)
            {
            }
        }

        /// <summary>
        /// Read value from node default merge scale factor value
        /// </summary>
        /// <param name="node"></param>
        private void SetMergeScaleFactor(XmlNode node)
        {
            try
            {
                MergeScaleFactorValueString = node.InnerText;
            }
            catch (FormatException)
            {
            }
        }
        /// <summary>
        /// Retrieve mzXml files (*.mzXml) to convert from directory where folder path is stored
        /// </summary>
        /// <param name="node"></param>
        private void SetMzXmlFileLocations(XmlNode node)
        {
            // A fresh list is built and swapped in, so the previous list object is left
            // unmodified. The inner text of every child is taken, including any comment or text
            // nodes among them.
            List<string> fileLocAry = new List<string>();

            /// Retrieve file path of directory storing *.mzXml files where translated file will be saved
            foreach (XmlNode loc in node.ChildNodes)
            {
                /// This node contains all previous Translations paths
                fileLocAry.Add(loc.InnerText);
            }
            FileLocations = fileLocAry;
        }

        /// <summary>
        /// Read and Set Destination path for mzXml translated files
        /// </summary>
        /// <param name="node"></param>
        private void SetDestinationPath(XmlNode node)
        {
            // An element with no attributes leaves IsAbsolutePath unchanged, but the path text is
            // still assigned below.
            if (node.Attributes.Count > 0)
                try
                {
                    // The first attribute is read whatever its name. Nonzero means absolute: 1 or
                    // 2 give true and 0 gives false. Non-numeric text is skipped, keeping the
                    // previous value.
                    int intDestType = Convert.ToInt32((node.Attributes[0].InnerText), System.Globalization.CultureInfo.InvariantCulture);
                    bool destinationLoc = Convert.ToBoolean(intDestType);
                    IsAbsolutePath = destinationLoc;
                }
                catch (FormatException)
                { }

            DestinationPath = node.InnerText;
        }

        /// <summary>
        /// Read and Set translation option when existing file found in the destination path.
        /// </summary>
        /// <param name="nodeValue"></param>
        private void SetFileOverwriteOption(string nodeValue)
        {
            try
            {
                // Any nonzero integer turns overwrite on. Text such as true is not an integer, so
                // it is skipped and the previous setting stays.
                int intOverwrite = Convert.ToInt32(nodeValue, System.Globalization.CultureInfo.InvariantCulture);
                bool overWrite = Convert.ToBoolean(intOverwrite);
                Overwrite = overWrite;
            }
            catch (FormatException)
            { }
        }
        /// <summary> 
        /// Read switch value from node, spectral processing filter Merge Higher order,
        /// to enforce merging of spectra of all levels.
        /// </summary>
        /// <param name="nodeValue"></param>
        private void SetMergeHigherOrder(string nodeValue)
        {
            try
            {
                // Parsed as a 64-bit integer with the invariant culture. Non-numeric or
                // out-of-range text keeps the previous value, so 1.5 leaves the default 1.
                long mergeMergeHigherOrder = Convert.ToInt64(nodeValue, System.Globalization.CultureInfo.InvariantCulture);
                MergeHigherOrder = mergeMergeHigherOrder;
            }
            catch (FormatException)
            { }
            catch (OverflowException)
            { }
        }
        /// <summary> 
        /// Read switch value from node, spectral processing filter AllowProfile,
        /// to enforce allowing of spectra of profile data.
        /// </summary>
        /// <param name="nodeValue"></param>
        private void SetAllowProfile(string nodeValue)
        {
            try
            {
                // Same parsing rule as the other switches: an integer replaces the value, anything
                // else keeps it.
                long tempAllowProfile = Convert.ToInt64(nodeValue, System.Globalization.CultureInfo.InvariantCulture);
                AllowProfile = tempAllowProfile;
            }
            catch (FormatException)
            { }
            catch (OverflowException)
            { }
        }
        /// <summary> 
        /// Read switch value from node, spectral processing filter AllowPeak,
        /// to enforce allowing of spectra of Peak data.
        /// </summary>
        /// <param name="nodeValue"></param>
        private void SetAllowPeak(string nodeValue)
        {
            try
            {
                // Any integer is accepted as-is, including negatives; no range is enforced.
                long tempAllowPeak = Convert.ToInt64(nodeValue, System.Globalization.CultureInfo.InvariantCulture);
                AllowPeak = tempAllowPeak;
            }
            catch (FormatException)
            { }
            catch (OverflowException)
            { }
        }
        #endregion private Functions
        #region Variables
        /// <summary>
        /// These names serve both reading and writing. Changing one changes what the load looks
        /// for, so a file written with the old name would no longer supply that option.
        /// </summary>
        private const String NODE_FILELOCATIONS = "FolderList";
        private const String NODE_FILELOCATION = "Folder";
        private const String NODE_OVERWRITE = "AlwaysOverwrite";
        private const String NODE_OUTPUTPATH = "OutputPath";
        private const String NODE_ABSTHRESHOLD = "AbsoluteThreshold";
        private const String NODE_PCTTHRESHOLD = "PercentageThreshold";
        /// <summary>
        /// Root element name used when the save gets an empty path, and whenever it has to create a
        /// missing root.
        /// </summary>
        private const String ROOTNODE_MZXMLSETTINGS = "MzXmlTranslationSettings"; //Mz Xml settings tag
        private const String NODE_LOWRT = "LowRT";
        private const String NODE_HIGHRT = "HighRT";
        private const String NODE_MERGEHIGHERORDER = "MergeHigherOrder"; // merge higher order spectra tag
        private const String NODE_MERGESCALEFACTOR = "MergeScaleFactor"; // merge scale factor tag
        private const String NODE_ALLOWPROFILE = "AllowProfile"; // allow profile spectra tag
        private const String NODE_ALLOWPEAK = "AllowPeak"; // allow peak spectra tag
        /// <summary>
        /// Attribute the save adds to the threshold, retention-time and scale-factor elements.
        /// </summary>
        private const String ATTRIBNODE_APPLICABLE = "applicable";
        /// <summary>
        /// Attribute written on the output-path element; the load reads the first attribute instead
        /// of looking this name up.
        /// </summary>
        private const String ATTRIBNODE_ABSOLUTE = "absolute";
        #endregion Variables
    }
}
