using System;
namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// This class encapsulates the file header for the LC ch files
  /// </summary>
	public class CSLCDataFileHeader
	{
		
		#region Fields

		// Common
		private string	m_FileNumber;
		/// <summary>
		/// The string fields are first filled from the single-byte header. When FileType is 100 or
		/// more, the unicode values replace them.
		/// </summary>
		private string	m_FileString;
		private string	m_SampleName;
		private string  m_BarCode;
		private string  m_Operator;	
		/// <summary>
		/// Raw text. AcquisitionTime parses it with the invariant culture.
		/// </summary>
		private string  m_DateTime;
		private string  m_InstModel;
		private string  m_Inlet;
		private string  m_MethodFile;

		// Unique
		private int		m_FileType;
		/// <summary>
		/// The numeric fields are read big-endian. 16-bit values are widened to int with their
		/// sign.
		/// </summary>
		private int		m_SeqIndex;
		/// <summary>
		/// This is the value that SamplePosition returns.
		/// </summary>
		private int		m_AlsBottle;
		private int		m_Replicate;
		private int		m_DirEntType;
		private int		m_DirOffset;
		private int		m_DataOffset;
		private int		m_RunTableOffset;
		private int		m_NormOffset;
		private int		m_ExtraRecords;
		private int		m_NumRecords;
		/// <summary>
		/// StartTime and EndTime are divided by 60000 in CalculateTime to give X values. For
		/// example, 30000 becomes 0.5.
		/// </summary>
		private int		m_StartTime;
		private int		m_EndTime;
		private int		m_MaxSignal;
		private int		m_MinSignal;
		private int		m_MaxY;
		private int		m_MinY;
		private int		m_MaxZ;
		private int		m_MinZ;
		private int		m_Mode;
	
		

		#endregion
		
		#region Properties

     /// <summary>
     /// it has file type of the channel file
     /// </summary>
		public int	FileType
		{
			// A value below 100 makes the reader use the old signal header layout. Any other value
			// selects the unicode layout.
			get	{ return this.m_FileType; }
			set	{ this.m_FileType =	value; }
		}

    /// <summary>
    /// File number of Chromatogram File
    /// </summary>
		public string FileNumber
		{
			get	{ return this.m_FileNumber; }
			set	{ this.m_FileNumber =	value; }
		}

    /// <summary>
    /// File description string of Chromatogram File
    /// </summary>
		public string FileString
		{
			get	{ return this.m_FileString; }
			set	{ this.m_FileString =	value; }
		}

    /// <summary>
    /// Barcode of Chromatogram File
    /// </summary>
     	public string BarCode
		{
			get	{ return this.m_BarCode; }
			set	{ this.m_BarCode =	value; }
		}

    /// <summary>
    /// Sample name for chromatogram File
    /// </summary>
     	public string SampleName
		{
			get	{ return this.m_SampleName; }
			set	{ this.m_SampleName =	value; }
		}
    /// <summary>
    /// Date Time of Acquisition for chromatogram File
    /// </summary>
       	public string DateTime
		{
			get	{ return this.m_DateTime; }
			set	{ this.m_DateTime =	value; }
		}
    /// <summary>
    /// Method with which chromatogram data was acquired
    /// </summary>
     	public string MethodFile
		{
			get	{ return this.m_MethodFile; }
			set	{ this.m_MethodFile =	value; }
		}
    /// <summary>
    /// Instrument model for the chromatogram data
    /// </summary>
      	public string InstModel
		{
			get	{ return this.m_InstModel; }
			set	{ this.m_InstModel =	value; }
		}
    /// <summary>
    /// Inlet used for the chromatogram data
    /// </summary>
		public string Inlet
		{
			get	{ return this.m_Inlet; }
			set	{ this.m_Inlet =	value; }
		}
    /// <summary>
    /// name of the user  who acquired the sample
    /// </summary>
        	public string Operator
		{
			get	{ return this.m_Operator; }
			set	{ this.m_Operator =	value; }
		}
    /// <summary>
    /// Sequence index of the sample
    /// </summary>
		public  int SeqIndex
		{
			get	{ return this.m_SeqIndex; }
			set	{ this.m_SeqIndex =	value; }
		}
    /// <summary>
    /// Position at which the sample  was
    /// </summary>
        	public  int AlsBottle
		{
			get	{ return this.m_AlsBottle; }
			set	{ this.m_AlsBottle =	value; }
		}
    /// <summary>
    /// replication of acquisitionmethod  used for acquiring chromatogram data 
    /// </summary>
   		public  int Replicate
		{
			get	{ return this.m_Replicate; }
			set	{ this.m_Replicate =	value; }
		}
    /// <summary>
    /// Directory entry type
    /// </summary>
		public  int DirEntType
		{
			get	{ return this.m_DirEntType; }
			set	{ this.m_DirEntType =	value; }
		}
    /// <summary>
    /// Directory offset
    /// </summary>
		public  int DirOffset
		{
			get	{ return this.m_DirOffset; }
			set	{ this.m_DirOffset =	value; }
		}
    /// <summary>
    /// Data offset
    /// </summary>
		public  int DataOffset
		{
			// Stored only. The reader seeks to fixed data offsets instead of using this value.
			get	{ return this.m_DataOffset; }
			set	{ this.m_DataOffset =	value; }
		}
    /// <summary>
    /// Run table offset
    /// </summary>
		public  int RunTableOffset
		{
			get	{ return this.m_RunTableOffset; }
			set	{ this.m_RunTableOffset =	value; }
		}
    /// <summary>
    /// Normalization offset
    /// </summary>
		public  int NormOffset
		{
			get	{ return this.m_NormOffset; }
			set	{ this.m_NormOffset =	value; }
		}
    /// <summary>
    /// Number of extra records
    /// </summary>
		public  int ExtraRecords
		{
			get	{ return this.m_ExtraRecords; }
			set	{ this.m_ExtraRecords =	value; }
		}
    /// <summary>
    /// total records of the Chromatogram
    /// </summary>
   		public  int NumRecords
		{
			// Stored only. The reader counts records from the data itself until the terminating
			// record.
			get	{ return this.m_NumRecords; }
			set	{ this.m_NumRecords =	value; }
		}
    /// <summary>
    /// Acquisition StartTime of the chromatogram 
    /// </summary>
   		public  int StartTime
		{
			get	{ return this.m_StartTime; }
			set	{ this.m_StartTime =	value; }
		}
    /// <summary>
    /// Acquisition EndTime  of the chromatogram
    /// </summary>
   	    public  int EndTime
		{
			get	{ return this.m_EndTime; }
			set	{ this.m_EndTime =	value; }
		}
    /// <summary>
    /// Maximum signal of the chromatogram
    /// </summary>
		public  int MaxSignal
		{
			get	{ return this.m_MaxSignal; }
			set	{ this.m_MaxSignal =	value; }
		}
    /// <summary>
    /// Minimum signal of the chromatogram
    /// </summary>
		public  int MinSignal
		{
			get	{ return this.m_MinSignal; }
			set	{ this.m_MinSignal =	value; }
		}
    /// <summary>
    /// Maximum Y value
    /// </summary>
		public  int MaxY
		{
			get	{ return this.m_MaxY; }
			set	{ this.m_MaxY =	value; }
		}
    /// <summary>
    /// Minimum Y value
    /// </summary>
		public  int MinY
		{
			get	{ return this.m_MinY; }
			set	{ this.m_MinY =	value; }
		}
    /// <summary>
    /// Maximum Z value
    /// </summary>
		public  int MaxZ
		{
			get	{ return this.m_MaxZ; }
			set	{ this.m_MaxZ =	value; }
		}
    /// <summary>
    /// Minimum Z value
    /// </summary>
		public  int MinZ
		{
			get	{ return this.m_MinZ; }
			set	{ this.m_MinZ =	value; }
		}
    /// <summary>
    /// Acquisition mode
    /// </summary>
		public  int Mode
		{
			get	{ return this.m_Mode; }
			set	{ this.m_Mode =	value; }
		}

    #endregion
		
  }
}
