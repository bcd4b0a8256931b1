/*
 * Stores the file list, an absolute-location flag and an overwrite flag on top of the inherited
 * translation parameters. The copy constructor copies the inherited file name, overwrite, output
 * name, destination and auto-naming values from a source, then these three local values. The file
 * array is copied by reference, so both objects share it.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
	public class SQTranslationUserSettings : CSTranslationParams
    {
		string[] m_ChemstationFiles = null;// path to the .MS/.RAW file
		bool m_IsAbsolutePath = false;// whether outfolder is explicitly specified by user
		bool m_OverwriteFiles = false;

		public SQTranslationUserSettings()
        {
			m_ChemstationFiles = null;
			m_IsAbsolutePath = false;
        }

        /// <summary>
        /// The copy constructor
        /// </summary>
        /// <param name="source"></param>
        public SQTranslationUserSettings(SQTranslationUserSettings source)
        {
            // A null source throws ArgumentNullException before anything is copied. Every value is
            // assigned through a property setter, not through the fields.
            if (source != null)
            {
                // Copy all members of SQTranslationUserSettings
                this.FileName = source.FileName;                
                this.Overwrite = source.Overwrite; 
                this.OutputFileName = source.OutputFileName;
                this.DestinationPath = source.DestinationPath;
                this.AutoGenerateOutputFileName = source.AutoGenerateOutputFileName;
				this.IsAbsoluteLocation = source.IsAbsoluteLocation;

                // Copy member string array reference
                this.ChemStationFilesToTranslate = source.ChemStationFilesToTranslate;
				this.OverwriteFiles = source.OverwriteFiles;
            }
            else
            {
                throw new System.ArgumentNullException("Source object for copy constructor can not be null");
            }
        }

        public string[] ChemStationFilesToTranslate
		{
			get
			{
				return m_ChemstationFiles;
			}
			set
			{
				m_ChemstationFiles = value;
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
		/// Starts false and is carried over by the copy constructor. It is kept apart from the
		/// inherited Overwrite value, which is copied separately.
		/// </summary>
		public bool OverwriteFiles
		{
			get
			{
				return m_OverwriteFiles;
			}
			set
			{
				m_OverwriteFiles = value;
			}
		}
    }
}
