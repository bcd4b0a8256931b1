/*
 * Extends the mzXML settings with two ion-trap switches, translate-non-MS and translate-in-place,
 * both longs defaulting to 1. Loading first runs the base load over the same node to read all
 * shared options, then makes a second pass for the two extra element names. Saving calls the base
 * save with the ion-trap root path and renames MzXml to IonTrap in any base error text. It then
 * finds or creates the two extra elements and writes their values.
 */
using System;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// One object carries both the shared options and the ion-trap ones, so the base load and save
    /// can still be called on their own.
    /// </summary>
    public class IonTrapTranslationAppSettings : MzXmlTranslationAppSettings
    {
        #region Member variables
        /// <summary>
        /// Both switches are saved as invariant integer text.
        /// </summary>
        private long m_TranslateNonMs = 1;
        private long m_TranslateInPlace = 1;
        #endregion Member Variable declaration
        #region Consructor
        /// <summary>
        /// Default constructor
        /// </summary>
        public IonTrapTranslationAppSettings() 
        {}
        #endregion Constructor
        #region public Properties
        public long TranslateNonMs
        {
            get { return m_TranslateNonMs; }
            set { m_TranslateNonMs = value; }
        }
        public long TranslateInPlace
        {
            get { return m_TranslateInPlace; }
            set { m_TranslateInPlace = value; }
        }
        #endregion
        #region public Functions
        /// <summary>
        /// Load IonTrap translation settings values from Application Settings
        /// </summary>
        /// <param name="appSettings_IonTrap"></param>
        /// <param name="errMesg"></param>
        public void LoadIonTrapTransAppSettings(XmlNode appSettings_IonTrap, out string errMesg)
        {
            // Overwritten straight away by the base load, which always returns an empty message.
            errMesg = string.Empty;
           LoadMzXmlTransAppSettings(appSettings_IonTrap, out errMesg);

           // A second pass over the same children. Names the base already handled match no case
           // here, and unknown names are ignored.
           foreach (XmlNode xmlNode in appSettings_IonTrap.ChildNodes)
            {
                switch (xmlNode.Name)
                {
                    /// case of translate in place option
                    case NODE_TRANSLATEINPLACE:
                        SetTranslateInPlace(xmlNode.InnerText);
                        break;

                    /// case of translate non MS option
                    case NODE_TRANSLATENONMS:
                        SetTranslateNonMs(xmlNode.InnerText);
                        break;

                }
            }
        }//End of Load Function
        #region Save Function
        /// <summary>
        /// Saves the values in existing Application configuration file
        /// </summary>
        /// <param name="appSettingsDOM"></param>
        /// <param name="errMesg"></param>
        public void SaveIonTrapTransAppSettings(XmlDocument appSettingsDOM, out string errMesg)
        {
            errMesg = string.Empty;
            string strRoot = string.Empty;
   
            // Always built from the document element; a root named Settings gives
            // /Settings/IonTrapTranslationSettings.
            string rootNodePath = "/" + appSettingsDOM.DocumentElement.Name +"/"+ IonTrapTranslationAppSettings.ROOTNODE_IONTRAPSETTINGS;
            SaveMZXMLTransAppSettings(appSettingsDOM, rootNodePath, out errMesg);
            if (errMesg != null)
            {
                // Base messages name MzXml, so an error about MzXml file location(s) is reported
                // as one about IonTrap file location(s). Replace is case-sensitive, so lower-case
                // mzXml text is left untouched.
                if (errMesg.Contains("MzXml"))
                {
                    errMesg = errMesg.Replace("MzXml", "IonTrap");
                }//End of if (errMesg.Contains("MzXml"))
            }//End of if (errMesg != null)
            strRoot = rootNodePath;
            // Looked up again after the base save, which may already have created a root during
            // its own run.
            XmlNode xNodeRoot = appSettingsDOM.SelectSingleNode(strRoot);
        
            /// if does not exist create it
            if (null == xNodeRoot)
            {
                try
                {
                    XmlElement xElement = appSettingsDOM.CreateElement(IonTrapTranslationAppSettings.ROOTNODE_IONTRAPSETTINGS);
                    xNodeRoot = (XmlNode)appSettingsDOM.DocumentElement.AppendChild(xElement);
                }
                catch (XmlException)
                {
                    errMesg = "Error occured while saving IonTrap translation application settings.";
                    return;
                }
            }
            /// Add and save Translate Non Ms option
            strRoot = rootNodePath + "/" + NODE_TRANSLATENONMS;
            // Absolute path, evaluated from the document root whatever node it is run on.
            XmlNode xTransNodeMs = xNodeRoot.SelectSingleNode(strRoot);
            if (null == xTransNodeMs)
                try
                {
                    // create element
                    XmlElement xEElem = appSettingsDOM.CreateElement(NODE_TRANSLATENONMS);
                    xTransNodeMs = (XmlNode)xNodeRoot.AppendChild(xEElem);

                    // create comment element
                    string strCmt = "0: Translate NonMs option is not applied" + System.Environment.NewLine
                        + "otherwise: Read Translate NonMs data";
                    XmlComment xcmt = appSettingsDOM.CreateComment(strCmt);
                    xNodeRoot.InsertBefore(xcmt, xTransNodeMs);
                }
                catch (XmlException)
                {
                    // This message is set after the rename step and keeps its mzXml wording.
                    errMesg = "Error occured while saving Translate NonMs option in mzXml translation settings";
                }

            if (null != xTransNodeMs)
            {
                /// set translate non MS value
                xTransNodeMs.InnerText = Convert.ToString(TranslateNonMs, System.Globalization.CultureInfo.InvariantCulture);
            }
            // Finds or creates the element in one expression. No explanatory comment is added and
            // no XmlException is caught around this step.
            XmlNode xInPlaceNode = xNodeRoot.SelectSingleNode(rootNodePath + "/" + NODE_TRANSLATEINPLACE) ?? xNodeRoot.AppendChild(appSettingsDOM.CreateElement(NODE_TRANSLATEINPLACE));
            xInPlaceNode.InnerText = Convert.ToString(TranslateInPlace, System.Globalization.CultureInfo.InvariantCulture);
        }//End of Save Function
        #endregion Save Function
        #endregion public Functions

        #region private Functions
  
        /// <summary> 
        /// Read switch value from node, spectral processing filter TranslateNonMs.
        /// </summary>
        /// <param name="nodeValue"></param>
        private void SetTranslateNonMs(string nodeValue)
        {
            try
            {
                // Non-numeric or out-of-range text keeps the previous value, so the default 1
                // survives a bad entry.
                long translateNonMs = Convert.ToInt64(nodeValue, System.Globalization.CultureInfo.InvariantCulture);
                TranslateNonMs = translateNonMs;
            }
            catch (FormatException)
            { }
            catch (OverflowException)
            { }
        }
        /// <summary> 
        /// Read switch value from node, option TranslateInPlace.
        /// </summary>
        /// <param name="nodeValue"></param>
        private void SetTranslateInPlace(string nodeValue)
        {
            try
            {
                // Same rule: only text that parses as a 64-bit integer replaces the stored value.
                long translateInPlace = Convert.ToInt64(nodeValue, System.Globalization.CultureInfo.InvariantCulture);
                TranslateInPlace = translateInPlace;
            }
            catch (FormatException)
            { }
            catch (OverflowException)
            { }
        }

        #endregion private Functions
        #region Variables
        /// <summary>
        /// Element names read by the load's second pass and written by the save.
        /// </summary>
        private const String NODE_TRANSLATENONMS = "TranslateNonMs"; // translate non MS tag
        private const String NODE_TRANSLATEINPLACE = "TranslateInPlace";
        private const String ROOTNODE_IONTRAPSETTINGS = "IonTrapTranslationSettings"; //IonTrap settings tag
        #endregion Variables
    }
}
