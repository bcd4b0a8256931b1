namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Translation parameters of the mzXML and mzData translator (mzXMLToArcher).
    /// </summary>
    public class mzXMLTranslationParams : TranslationParameters
    {
        private bool m_MergeHigherOrder;
        private double m_MergeScaleFactor;
        private bool m_TranslateProfile;
        private bool m_TranslateCentroid;
        private double m_AbsolutePeakHeightThreshold;
        private double m_RelativePeakHeightThreshold;
        private double m_LowRT;
        private double m_HighRT;

        public mzXMLTranslationParams() : base()
        {
            MergeHigherOrder = false;
            MergeScaleFactor = 1;
            TranslateProfile = true;
            TranslateCentroid = true;
            AbsolutePeakHeightThreshold = 0;
            RelativePeakHeightThreshold = 0;
            LowRT = double.MinValue;
            HighRT = double.MaxValue;
        }

        public bool MergeHigherOrder
        {
            get { return m_MergeHigherOrder; }
            set { m_MergeHigherOrder = value; }
        }

        public double MergeScaleFactor
        {
            get { return m_MergeScaleFactor; }
            set { m_MergeScaleFactor = value; }
        }

        public bool TranslateProfile
        {
            get { return m_TranslateProfile; }
            set { m_TranslateProfile = value; }
        }

        public bool TranslateCentroid
        {
            get { return m_TranslateCentroid; }
            set { m_TranslateCentroid = value; }
        }

        public double AbsolutePeakHeightThreshold
        {
            get { return m_AbsolutePeakHeightThreshold; }
            set { m_AbsolutePeakHeightThreshold = value; }
        }

        public double RelativePeakHeightThreshold
        {
            get { return m_RelativePeakHeightThreshold; }
            set { m_RelativePeakHeightThreshold = value; }
        }

        public double LowRT
        {
            get { return m_LowRT; }
            set { m_LowRT = value; }
        }

        public double HighRT
        {
            get { return m_HighRT; }
            set { m_HighRT = value; }
        }
    }
}
