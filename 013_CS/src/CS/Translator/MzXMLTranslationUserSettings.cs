/*
 * Stores mzXML translation settings on top of the inherited output parameters: the file path list,
 * an absolute-location flag, an overwrite flag, a merge scale factor, a merge-higher-level flag,
 * profile and centroid flags, absolute and relative peak height thresholds, and low and high
 * retention-time bounds. The copy constructor copies each of these fields from a source, along
 * with the inherited file name, overwrite, output name, destination and auto-naming values, and it
 * shares the file array reference. No property here checks its value, so a LowRT above HighRT or a
 * negative threshold is kept exactly as given.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class MzXMLTranslationUserSettings : TranslationParameters
    {
        /// <summary>
        /// Has no initializer, so the default constructor leaves it at 0. The thresholds and
        /// retention-time bounds below also start at 0, and the three flags start false.
        /// </summary>
        double m_MergeScaleFactor;
        string[] m_MzXmlFiles = null;// path to the .mzXML files
        /// <summary>
        /// Exposed as IsAbsoluteLocation. It is already false from its initializer, so resetting it
        /// in the default constructor does not change it.
        /// </summary>
        bool m_IsAbsolutePath = false;// whether outfolder is explicitly specified by user
        bool m_OverwriteFiles = false;

        // MzXML specific settings
        private bool m_MergeHigherLevel;
        private bool m_TranslateProfile;
        private bool m_TranslateCentroid;
        private double m_AbsolutePeakHeightThreshold;
        private double m_RelativePeakHeightThreshold;
        private double m_LowRT;
        private double m_HighRT;

        public MzXMLTranslationUserSettings()
        {
            m_MzXmlFiles = null;
            m_IsAbsolutePath = false;
        }

        /// <summary>
        /// The copy constructor
        /// </summary>
        /// <param name="source"></param>
        public MzXMLTranslationUserSettings(MzXMLTranslationUserSettings source)
        {
            // A null source throws ArgumentNullException. Otherwise each value goes through this
            // object's property setters rather than straight into the fields.
            if (source != null)
            {
                // Copy all members of MzXMLTranslationUserSettings
                this.FileName = source.FileName;
                this.Overwrite = source.Overwrite;
                this.OutputFileName = source.OutputFileName;
                this.DestinationPath = source.DestinationPath;
                this.AutoGenerateOutputFileName = source.AutoGenerateOutputFileName;
                this.IsAbsoluteLocation = source.IsAbsoluteLocation;
                
                // Copy member string array reference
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
                throw new System.ArgumentNullException("Source object for copy constructor can not be null");
            }
        }

        /// <summary>
        /// Track the files for translation
        /// </summary>
        public string[] MzXmlFilesToTranslate
        {
            get
            {
                return m_MzXmlFiles;
            }
            set
            {
                m_MzXmlFiles = value;
            }
        }

        /// <summary>
        /// True is location of Data file was specified by user 
        /// </summary>
        public bool IsAbsoluteLocation
        {
            get
            {
                return m_IsAbsolutePath;
            }
            set
            {
                m_IsAbsolutePath = value;
            }
        }

        /// <summary>
        /// Stored as given with no range check. The copy constructor carries it over together with
        /// MergeHigherLevel.
        /// </summary>
        public double MergeScaleFactor
        {
            get
            {
                return m_MergeScaleFactor;
            }
            set
            {
                m_MergeScaleFactor = value;
            }
        }
       

        /// <summary>
        /// Flag to indicate to overwrite existing file default = false
        /// </summary>
        public bool OverwriteFiles
        {
            get { return m_OverwriteFiles; }
            set { this.m_OverwriteFiles = value; }
        }


        
        /// <summary>
        /// HighRT and LowRT are separate doubles, and nothing checks that LowRT is below HighRT. A
        /// new object starts with both at 0, which gives an empty range until a caller sets them.
        /// </summary>
        public double HighRT
        {
            get
            {
                return m_HighRT;
            }
            set
            {
                m_HighRT = value;
            }
        }

        public double LowRT
        {
            get
            {
                return m_LowRT;
            }
            set
            {
                m_LowRT = value;
            }
        }

        /// <summary>
        /// The relative and absolute peak height thresholds are stored independently. Nothing here
        /// links them or limits their range, and both start at 0.
        /// </summary>
        public double RelativePeakHeightThreshold
        {
            get
            {
                return m_RelativePeakHeightThreshold;
            }
            set
            {
                m_RelativePeakHeightThreshold = value;
            }
        }

        public double AbsolutePeakHeightThreshold
        {
            get
            {
                return m_AbsolutePeakHeightThreshold;
            }
            set
            {
                m_AbsolutePeakHeightThreshold = value;
            }
        }

        /// <summary>
        /// TranslateCentroid and TranslateProfile are separate flags that both start false. A new
        /// object therefore has neither mode on until a caller sets one.
        /// </summary>
        public bool TranslateCentroid
        {
            get
            {
                return m_TranslateCentroid;
            }
            set
            {
                m_TranslateCentroid = value;
            }
        }

        public bool TranslateProfile
        {
            get
            {
                return m_TranslateProfile;
            }
            set
            {
                m_TranslateProfile = value;
            }
        }

        /// <summary>
        /// Starts false and is copied by the copy constructor along with the merge scale factor.
        /// </summary>
        public bool MergeHigherLevel
        {
            get
            {
                return m_MergeHigherLevel;
            }
            set
            {
                m_MergeHigherLevel = value;
            }
        }

    }
}
