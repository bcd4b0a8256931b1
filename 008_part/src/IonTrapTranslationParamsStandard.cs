/*
 * Holds the settings for an ion trap translation as plain read-write properties, with defaults set
 * in the constructor. By default both profile and centroid data are translated, non-MS data is
 * included and higher orders are not merged. The merge scale factor is 1, both peak height
 * thresholds are 0, and the retention time window runs from double.MinValue to double.MaxValue. No
 * setter checks its value, so relations such as LowRT not exceeding HighRT are not enforced here.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class IonTrapTranslationParams : TranslationParameters
    {
        private bool privateMergeHigherOrder;
        private double privateMergeScaleFactor;
        private bool privateTranslateProfile;
        private bool privateTranslateCentroid;
        private double privateAbsolutePeakHeightThreshold;
        private double privateRelativePeakHeightThreshold;
        private double privateLowRT;
        private double privateHighRT;
        private bool privateTranslateInPlace;
        private bool privateTranslateNonMSData;

        /// <summary>
        /// The base constructor runs first, then every property is given its default through its
        /// setter.
        /// </summary>
        public IonTrapTranslationParams() : base()
        {
            MergeHigherOrder = false;
            MergeScaleFactor = 1;
            TranslateProfile = true;
            TranslateCentroid = true;
            AbsolutePeakHeightThreshold = 0;
            RelativePeakHeightThreshold = 0;
            // Together with HighRT, this uses the widest double range, so any finite retention
            // time, such as 0 or 1e6, lies between the two bounds.
            LowRT = double.MinValue;
            HighRT = double.MaxValue;
            TranslateInPlace = false;
            TranslateNonMSData = true;
        }

        public bool MergeHigherOrder
        {
            get { bool result = privateMergeHigherOrder; return result; }
            set { privateMergeHigherOrder = value; }
        }

        public double MergeScaleFactor
        {
            get { double result = privateMergeScaleFactor; return result; }
            set { privateMergeScaleFactor = value; }
        }

        public bool TranslateProfile
        {
            get { bool result = privateTranslateProfile; return result; }
            set { privateTranslateProfile = value; }
        }

        public bool TranslateCentroid
        {
            get { bool result = privateTranslateCentroid; return result; }
            set { privateTranslateCentroid = value; }
        }

        /// <summary>
        /// Stored as given, including negative values; no lower or upper limit is applied.
        /// </summary>
        public double AbsolutePeakHeightThreshold
        {
            get { double result = privateAbsolutePeakHeightThreshold; return result; }
            set { privateAbsolutePeakHeightThreshold = value; }
        }

        /// <summary>
        /// Stored as given; no range such as 0 to 1 or 0 to 100 is enforced.
        /// </summary>
        public double RelativePeakHeightThreshold
        {
            get { double result = privateRelativePeakHeightThreshold; return result; }
            set { privateRelativePeakHeightThreshold = value; }
        }

        /// <summary>
        /// Lower bound of the retention time window; nothing here stops it from being set above
        /// HighRT.
        /// </summary>
        public double LowRT
        {
            get { double result = privateLowRT; return result; }
            set { privateLowRT = value; }
        }

        /// <summary>
        /// Upper bound of the retention time window, kept independently of LowRT.
        /// </summary>
        public double HighRT
        {
            get { double result = privateHighRT; return result; }
            set { privateHighRT = value; }
        }

        public bool TranslateInPlace
        {
            get { bool result = privateTranslateInPlace; return result; }
            set { privateTranslateInPlace = value; }
        }

        public bool TranslateNonMSData
        {
            get { bool result = privateTranslateNonMSData; return result; }
            set { privateTranslateNonMSData = value; }
        }
    }
}
