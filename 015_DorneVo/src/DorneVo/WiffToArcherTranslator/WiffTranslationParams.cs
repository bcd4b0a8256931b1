using System;
using System.Runtime.InteropServices;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Parameters of a WIFF translation: the common translation parameters plus the WIFF ones
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class WiffTranslationParams : TranslationParameters, IWiffTranslationParams
    {
        private long m_CompressionScheme;
        private int m_SampleIndex;
        private bool m_PeakDetectProfileData;
        private double m_AbsThreshold;
        private double m_PctThreshold;
        private int m_MaxPeakCount;
        private bool m_TranslateProfileAndPeak;

        /// <summary>
        /// Compression of the profile spectra: 0 none, 1 compressed
        /// </summary>
        public long CompressionScheme
        {
            get { return m_CompressionScheme; }
            set { m_CompressionScheme = value; }
        }

        /// <summary>
        /// Index of the sample to translate (a negative index: the first sample)
        /// </summary>
        public int SampleIndex
        {
            get { return m_SampleIndex; }
            set { m_SampleIndex = value; }
        }

        /// <summary>
        /// Translate profile data as peak detected spectra
        /// </summary>
        public bool PeakDetectProfileData
        {
            get { return m_PeakDetectProfileData; }
            set { m_PeakDetectProfileData = value; }
        }

        /// <summary>
        /// Absolute abundance threshold of the peaks
        /// </summary>
        public double AbsThreshold
        {
            get { return m_AbsThreshold; }
            set { m_AbsThreshold = value; }
        }

        /// <summary>
        /// Threshold of the peaks in percent of the highest peak
        /// </summary>
        public double PctThreshold
        {
            get { return m_PctThreshold; }
            set { m_PctThreshold = value; }
        }

        /// <summary>
        /// Greatest number of peaks kept per spectrum (0: all)
        /// </summary>
        public int MaxPeakCount
        {
            get { return m_MaxPeakCount; }
            set { m_MaxPeakCount = value; }
        }

        /// <summary>
        /// Translate both the profile and the peak detected spectra
        /// </summary>
        public bool TranslateProfileAndPeak
        {
            get { return m_TranslateProfileAndPeak; }
            set { m_TranslateProfileAndPeak = value; }
        }
    }
}
