using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// Signal info holder for both the old and the unicode signal header layouts
	/// </summary>
	public class SignalInfoUnicode
	{
		#region Fields

		/// <summary>
		/// True when the file uses the old signal header layout
		/// </summary>
		public bool OldType;

		/// <summary>
		/// Signal header up to Rev C
		/// </summary>
		public SignalInfo OldInfo;

		/// <summary>
		/// Signal header starting from Rev D
		/// </summary>
		public UnicodeSignalInfo Infounicode;

		#endregion

		#region <Contructor>
		/// <summary>
		/// Initializes all structures for the LCSignalInfo data type
		/// </summary>
		public SignalInfoUnicode()
		{
			// Both layouts are allocated up front so that either branch of LoadChromData can fill
			// its part in place. OldType selects which one GetSignalInfo reads.
			OldType = false;
			// OldInfo and Infounicode are struct fields. LoadChromData assigns their nested
			// members directly, which compiles only while they remain fields and not properties.
			// The bool argument exists only to reach a constructor; its value is ignored.
			OldInfo = new SignalInfo(true);
			Infounicode = new UnicodeSignalInfo(true);
		}
		#endregion
	}

	/// <summary>
	/// Signal info structure starting from RevD of Agilent LC Chemstation/HPLC Chemstation
	/// </summary>
    public struct UnicodeSignalInfo
     {
        #region Fields
		
		/// <summary>
        /// Size of the UV signal information header block (6144 bytes for UNIX and 10240 for Rev D)
        /// </summary>
		public int HeaderSize;

		/// <summary>
        /// Version  of the UV header structure rev. 03 (UNIX) / 04(Rev D)
        /// </summary>
		public int HeaderVersion;

		/// <summary>
        /// Up to 8 signal channels with appended wavelengths
        /// </summary>
		public Signals[] Signals;

		/// <summary>
        /// Intensity scaling factors for Y axis
        /// </summary>
		public Scalings SignalScaling;

		/// <summary>
		///  Conatins checksums for sequence, batch, program, and library check
		/// </summary>
		public FileCheckSums[] FileCheckSums;
		
		/// <summary>
        /// Unused space
        /// </summary>
		public String UnusedFiller;

        #endregion

        #region <Contructor>
       /// <summary>
	   /// Initializes all structures of the signal header
	   /// </summary>
        public UnicodeSignalInfo(bool value)
        {
			// These stay 0 for files that use the old layout.
			HeaderSize = 0;
			HeaderVersion = 0;
            // These array lengths set how many entries LoadChromData reads. Changing MAX_SIGNALS
            // or MAX_SUMCOUNT shifts every later field of the signal header.
            Signals = new Signals[Constants.MAX_SIGNALS];
            SignalScaling = new Scalings(true);
            // The entry strings stay null until the file is read.
            FileCheckSums = new FileCheckSums[Constants.MAX_SUMCOUNT];
			// UnusedFiller is set to the empty string here and holds it until a file is read.
			UnusedFiller = string.Empty;
        }
       #endregion
     }
	   
    /// <summary>
    /// Signal info structure up to Rev C of Agilent LC Chemstation/HPLC Chemstation
	/// </summary>   
	public struct	SignalInfo 
    {
        #region Fields

        /// <summary>
        /// Up to 8 signal channels with appended wavelengths
        /// </summary>
        public Signals[]  Signals;
		
		/// <summary>
        /// Intensity scaling factors for Y axis
        /// </summary>
		public Scalings  SignalScaling;

		/// <summary>
		///  Conatins checksums for sequence, batch, program, and library check
		/// </summary>
		public FileCheckSums[] FileCheckSums;

		/// <summary>
        /// Unused space
        /// </summary>
		public String UnusedFiller;

        #endregion

        #region Contructor
        /// <summary>
        /// Same allocation rules as UnicodeSignalInfo. The array lengths decide how many entries
        /// are read.
        /// </summary>
        public SignalInfo(bool value)
        {
			Signals = new Signals[Constants.MAX_SIGNALS];
			SignalScaling = new Scalings(true);
			FileCheckSums = new FileCheckSums[Constants.MAX_SUMCOUNT];
			UnusedFiller = string.Empty;
        }
        #endregion
    }

    /// <summary>
    /// The Scalings structure contains intensity scaling factors for Y axis.
    /// </summary>
	public struct	Scalings 
    {
        #region Fields
		
		/// <summary>
        /// Used for tracking signal linearity
        /// </summary>
		public String	Units;
		
		/// <summary>
        /// Label for labeling the plot
        /// </summary>
		public String  	SignalDesc;
		
		/// <summary>
        /// Used for tracking signal linearity
        /// </summary>
		public Double 	Intercept;
		
		/// <summary>
        /// Scaling factor that converts data to readout units
        /// </summary>
		public Double 	Slope;

        #endregion

        #region Contructor
        /// <summary>
        /// The strings start empty, so GetSignalInfo gets empty text instead of null before a read.
        /// Slope starts at 0, which would turn every Y into the intercept.
        /// </summary>
        public Scalings(bool value)
        {
			Units = string.Empty;
			SignalDesc = string.Empty;
			Intercept = 0.0;
			Slope = 0.0;
        }
        #endregion
    }

    /// <summary>
    /// The file checksum entry of the signal header
    /// </summary>
	public struct	FileCheckSums 
    {
        #region Fields

		/// <summary>
        /// Extension of the checked file
        /// </summary>
		public String FileExtension;

		/// <summary>
        /// Checksum of the checked file
        /// </summary>
		public String CheckSum;

        #endregion
    }

    /// <summary>
    /// The signals array contains the present parameter of each signal in the UV file.
    /// </summary>
    public struct	Signals 
    {
        #region Fields
		
		/// <summary>
        /// Each signal has its own present parameter
        /// </summary>
		public byte Present;
		
		/// <summary>
        /// This parameter is used to ensure integer boundaries
		/// </summary>
		public byte WordAlign;

		/// <summary>
        /// Detector or channel number as stored in method header
		/// </summary>
		public String Detector;
		
		/// <summary>
        /// Method name
		/// </summary>
		public String MethodName;
		
		/// <summary>
        /// This parameter defines the zero offset for average spectral intensities
        /// Set to the lowest possible minimum intensity or more precise to the lowest encountered minimum
		/// </summary>
		public int Zero;
		
		/// <summary>
        /// This parameter defines the lowest possible minimum intensity of an absorbance peak or more precise to the lowest encountered minimum.
        /// </summary>
		public int Min;
		
		/// <summary>
        /// This parameter defines the highest possible maximum intensity of an absorbance peak or more precise to the highest encounterd maximum
		/// </summary>
		public int Max;
		
		/// <summary>
        /// Power function parameter that must be added up to the largest bunch power of all other encoded absorbance values;
        /// or more precise: that needs to be added to the largest bunch power of all other encoded absorbance values encountered so far
		/// </summary>
		public int BunchPower;
		
		/// <summary>
        /// The scaled Min and Max values of the compressed UV signal; Min and Max limits for complete spectrum (usually very wide)
		/// </summary>
		public Double PeakWidth;
		
		/// <summary>
        /// Compressed signal value; usually U.Int values.
		/// </summary>
		public int Version;

        #endregion
    }
}
