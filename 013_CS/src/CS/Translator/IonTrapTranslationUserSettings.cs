/*
 * Holds translation options for ion trap data on top of the inherited mzXML settings. It adds
 * flags for in-place translation and for non-MS data, plus the list of ion trap files to
 * translate. The copy constructor copies the general and mzXML-specific settings from another
 * instance, one member at a time. The remaining members are plain get/set accessors over private
 * fields.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class IonTrapTranslationUserSettings : MzXMLTranslationUserSettings
    {
        #region Member variables
        bool m_TranslateInPlace = false;
        private bool m_TranslateNonMSData = false;
        /// <summary>
        /// Stays null until a caller assigns a list; nothing in this class checks for a null or
        /// empty array.
        /// </summary>
        string[] m_IonTrapFiles = null;// path to the ion trap data file(s)
        #endregion

        public IonTrapTranslationUserSettings()
        {
            m_IonTrapFiles = null;
        }

        /// <summary>
        /// The ion trap file array is assigned by reference, so the copy and the source share one
        /// array, and changes to its elements show in both.
        /// </summary>
        public IonTrapTranslationUserSettings(IonTrapTranslationUserSettings source)
        {
            if (source != null)
            {
                this.FileName = source.FileName;
                this.Overwrite = source.Overwrite;
                this.OutputFileName = source.OutputFileName;
                this.DestinationPath = source.DestinationPath;
                this.AutoGenerateOutputFileName = source.AutoGenerateOutputFileName;
                this.IsAbsoluteLocation = source.IsAbsoluteLocation;
                // These two flags are declared in this class, so they are written straight to the
                // fields, while inherited values go through the base properties.
                this.m_TranslateInPlace = source.TranslateInPlace;
                this.m_TranslateNonMSData = source.TranslateNonMSData;
                this.IonTrapFilesToTranslate = source.IonTrapFilesToTranslate;
                this.MzXmlFilesToTranslate = source.MzXmlFilesToTranslate;
                this.OverwriteFiles = source.OverwriteFiles;

                // mzXML specific
                this.AbsolutePeakHeightThreshold = source.AbsolutePeakHeightThreshold;
                this.RelativePeakHeightThreshold = source.RelativePeakHeightThreshold;
                this.TranslateCentroid = source.TranslateCentroid;
                this.TranslateProfile = source.TranslateProfile;
                this.MergeScaleFactor = source.MergeScaleFactor;
                this.MergeHigherLevel = source.MergeHigherLevel;
                this.HighRT = source.HighRT;
                this.LowRT = source.LowRT;
            }
            else
            {
                // A null source throws instead of producing a default-initialized copy.
                throw new System.ArgumentNullException("Source object for copy constructor can not be null");
            }
        }

        /// <summary>
        /// True if non-MS data needs to be translated too
        /// </summary>
        public bool TranslateNonMSData
        {
            get
            {
                return m_TranslateNonMSData;
            }
            set
            {
                m_TranslateNonMSData = value;
            }
        }

        /// <summary>
        /// True if translation needs to be done at the same location
        /// </summary>
        public bool TranslateInPlace
        {
            get
            {
                return m_TranslateInPlace;
            }
            set
            {
                m_TranslateInPlace = value;
            }
        }

        /// <summary>
        /// Track the files for translation
        /// </summary>
        public string[] IonTrapFilesToTranslate
        {
            get
            {
                return m_IonTrapFiles;
            }
            // Stores the given array as it is, null included, without copying it.
            set
            {
                m_IonTrapFiles = value;
            }
        }
    }
}
