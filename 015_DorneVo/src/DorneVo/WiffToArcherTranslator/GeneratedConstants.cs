using System;
using System.Runtime.InteropServices;

using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    //--------------------------------------------------
    /// <summary>
    /// Translate file interface
    /// </summary>
    [Guid("20146DEF-8A16-4ef6-B977-DF3048694177")]
    [ComVisible(true)]
    public interface ITranslateFile
    {
        /// <summary>
        /// Initialize method
        /// </summary>
        void Initialize(object additionalInfo);

        /// <summary>
        /// DoTranslation method
        /// </summary>
        void DoTranslation(object translationParams);
    }



    //--------------------------------------------------
    /// <summary>
    /// Interface used to pass information to Wiff translation object
    /// </summary>
    [Guid("35F87860-0F00-413a-927B-C2B9F649CC8F")]
    [ComVisible(true)]
    public interface IWiffTranslationParams
    {
        /// <summary>
        /// Property to access input archer FileName value
        /// </summary>
        string FileName { get; set; }

        /// <summary>
        /// Property to access DestinationPath value
        /// </summary>
        string DestinationPath { get; set; }

        /// <summary>
        /// Property to access AutoGenerateOutputFileName value
        /// </summary>
        bool AutoGenerateOutputFileName { get; set; }

        /// <summary>
        /// Property to access OutputFileName value
        /// </summary>
        string OutputFileName { get; set; }

        /// <summary>
        /// Property to access Overwrite value
        /// </summary>
        bool Overwrite { get; set; }

        /// <summary>
        /// Property to access CompressionScheme value
        /// </summary>
        long CompressionScheme { get; set; }

        /// <summary>
        /// Property to access SampleIndex value
        /// </summary>
        int SampleIndex { get; set; }

        /// <summary>
        /// Property to access PeakDetectProfileData value
        /// </summary>
        bool PeakDetectProfileData { get; set; }

        /// <summary>
        /// Property to access AbsThreshold value
        /// </summary>
        double AbsThreshold { get; set; }

        /// <summary>
        /// Property to access PctThreshold value
        /// </summary>
        double PctThreshold { get; set; }

        /// <summary>
        /// Property to access MaxPeakCount value
        /// </summary>
        int MaxPeakCount { get; set; }

        /// <summary>
        /// Property to access TranslateProfileAndPeak value
        /// </summary>
        bool TranslateProfileAndPeak { get; set; }

    }

}
