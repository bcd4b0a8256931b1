/*
 * Stores translation settings for WIFF files: the file list, an absolute-location flag and an
 * overwrite flag, on top of the inherited thresholds, compression, peak count and sample index.
 * The copy constructor copies those inherited values and the local fields from a source, and it
 * shares the file array reference. A write-only mode property turns one ProfileTranslationMode
 * value into the two inherited flags, TranslateProfileAndPeak and PeakDetectProfileData.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	public class WIFFTranslationUserSettings : WiffTranslationParams
    {
		string[] m_WiffFiles = null;// path to the .wiff or .wiff.scan file(s)
		bool m_IsAbsolutePath = false;// whether outfolder is explicitly specified by user
		/// <summary>
		/// This is a public field with no property wrapper, unlike the other two fields. The copy
		/// constructor therefore reads it directly from the source's field.
		/// </summary>
		public bool m_OverwriteFiles = false;

		public WIFFTranslationUserSettings()
        {
			m_WiffFiles = null;
			m_IsAbsolutePath = false;
			m_OverwriteFiles = false;
        }	

        /// <summary>
        /// The copy constructor
        /// </summary>
        /// <param name="source"></param>
        public WIFFTranslationUserSettings(WIFFTranslationUserSettings source)
        {
            // A null source throws ArgumentNullException. Otherwise the overwrite field is copied
            // first, the inherited values are copied through their setters, and the file list
            // reference is shared last.
            if (source != null)
            {
                // Copy all members of WIFFTranslationUserSettings
                m_OverwriteFiles = source.m_OverwriteFiles;
                this.AbsThreshold = source.AbsThreshold;
                this.AutoGenerateOutputFileName = source.AutoGenerateOutputFileName;
                this.CompressionScheme = source.CompressionScheme;
                this.DestinationPath = source.DestinationPath;
                this.FileName = source.FileName;
                this.IsAbsoluteLocation = source.IsAbsoluteLocation;
                this.MaxPeakCount = source.MaxPeakCount;
                this.OutputFileName = source.OutputFileName;
                this.Overwrite = source.Overwrite;
                this.PctThreshold = source.PctThreshold;
                this.PeakDetectProfileData = source.PeakDetectProfileData;
                this.TranslateProfileAndPeak = source.TranslateProfileAndPeak;
                this.SampleIndex = source.SampleIndex;

                // Copy member string array reference
                this.WIFFFilesToTranslate = source.WIFFFilesToTranslate;
            }
            else
            {
                throw new System.ArgumentNullException("Source object for copy constructor can not be null");
            }
        }

        public string[] WIFFFilesToTranslate
		{
			get
			{
				return m_WiffFiles;
			}
			set
			{
				m_WiffFiles = value;
			}
		}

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
        /// The property has no getter, so the chosen mode can be recovered only from the two flags
        /// it sets. For example, OnlyPeak leaves TranslateProfileAndPeak false and sets
        /// PeakDetectProfileData true.
        /// </summary>
        public ProfileTranslationMode ProfileDataTranslationMode
        {
            set
            {
                // ProfileOnly clears both flags, so no peak detection runs on profile data.
                if (value == ProfileTranslationMode.ProfileOnly)
                {
                    this.TranslateProfileAndPeak = false;
                    this.PeakDetectProfileData = false;
                }
                else if (value == ProfileTranslationMode.OnlyPeak)
                {
                    this.TranslateProfileAndPeak = false;
                    this.PeakDetectProfileData = true;
                }
                else
                {
                    // Any value other than ProfileOnly or OnlyPeak sets both flags true. This
                    // includes enum values that are not defined.
                    this.TranslateProfileAndPeak = true;
                    this.PeakDetectProfileData = true;
                }
            }
        }
	}
}
