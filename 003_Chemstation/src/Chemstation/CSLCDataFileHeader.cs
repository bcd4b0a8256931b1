/*
 * Mutable holder for the values of a data file header, with text fields as strings and counts,
 * offsets and ranges as int or Int16. Each property reads and writes its own backing field with no
 * checks or conversion. LCSpecFileHeader creates one of these as its CommonHeader but keeps its
 * own separate MaxY, MinY, MaxZ, MinZ and Mode, so setting these values on one class leaves the
 * other's unchanged.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
	using System;

	internal class CSLCDataFileHeader
	{
		/// <summary>
		/// No length limit is applied to these strings, although CSFileConstants gives fixed widths
		/// such as SAMPLENAMELEN 62, or 511 in the unicode layout.
		/// </summary>
		private string m_FileNumber;
		private string m_FileString;
		private string m_SampleName;
		private string m_BarCode;
		private string m_Operator;
		private string m_DateTime;
		private string m_InstModel;
		private string m_Inlet;
		private string m_MethodFile;
		private int m_FileType;
		/// <summary>
		/// Int16 fields hold only -32768 to 32767, so an int must be cast explicitly to be stored
		/// here; an unchecked cast of 40000 would wrap to -25536.
		/// </summary>
		private Int16 m_SeqIndex;
		private Int16 m_AlsBottle;
		private Int16 m_Replicate;
		private Int16 m_DirEntType;
		/// <summary>
		/// Offsets are stored as given; nothing here checks them against each other or against a
		/// file length.
		/// </summary>
		private int m_DirOffset;
		private int m_DataOffset;
		private int m_RunTableOffset;
		private int m_NormOffset;
		private Int16 m_ExtraRecords;
		private int m_NumRecords;
		private int m_StartTime;
		private int m_EndTime;
		private int m_MaxSignal;
		private int m_MinSignal;
		private int m_MaxY;
		private int m_MinY;
		private int m_MaxZ;
		private int m_MinZ;
		private int m_mode;

		public string FileNumber
		{
			get { return m_FileNumber; }
			set { m_FileNumber = value; }
		}

		public string FileString
		{
			get { return m_FileString; }
			set { m_FileString = value; }
		}
	
		public string SampleName
		{
			get { return m_SampleName; }
			set { m_SampleName= value; }
		}

		public string BarCode
		{
			get { return m_BarCode; }
			set { m_BarCode = value; }
		}

		public string Operator
		{
			get { return m_Operator; }
			set { m_Operator = value; }
		}

		/// <summary>
		/// Because this property is named DateTime, inside this class the bare name DateTime refers
		/// to the property, so the framework type has to be written as System.DateTime.
		/// </summary>
		public string DateTime
		{
			get { return m_DateTime; }
			set { m_DateTime = value; }
		}

		public string InstModel
		{
			get { return m_InstModel; }
			set { m_InstModel = value; }
		}

		public string Inlet
		{
			get { return m_Inlet; }
			set { m_Inlet = value; }
		}

		public string MethodFile
		{
			get { return m_MethodFile; }
			set { m_MethodFile = value; }
		}

		public int FileType
		{
			get { return m_FileType; }
			set { m_FileType = value; }
		}

		public Int16 SeqIndex
		{
			get { return m_SeqIndex; }
			set { m_SeqIndex = value; }
		}

		public Int16 AlsBottle
		{
			get { return m_AlsBottle; }
			set { m_AlsBottle = value; }
		}

		public Int16 Replicate
		{
			get { return m_Replicate; }
			set { m_Replicate = value; }
		}

		public Int16 DirEntType
		{
			get { return m_DirEntType; }
			set { m_DirEntType = value; }
		}

		public int DirOffset
		{
			get { return m_DirOffset; }
			set { m_DirOffset = value; }
		}

		public int DataOffset
		{
			get { return m_DataOffset; }
			set { m_DataOffset = value; }
		}

		public int RunTableOffset
		{
			get { return m_RunTableOffset; }
			set { m_RunTableOffset = value; }
		}

		public int NormOffset
		{
			get { return m_NormOffset; }
			set { m_NormOffset = value; }
		}

		public Int16 ExtraRecords
		{
			get { return m_ExtraRecords; }
			set { m_ExtraRecords = value; }
		}

		public int NumRecords
		{
			get { return m_NumRecords; }
			set { m_NumRecords = value; }
		}

		public int StartTime
		{
			get { return m_StartTime; }
			set { m_StartTime = value; }
		}

		public int EndTime
		{
			get { return m_EndTime; }
			set { m_EndTime = value; }
		}

		public int MaxSignal
		{
			get { return m_MaxSignal; }
			set { m_MaxSignal = value; }
		}

		public int MinSignal
		{
			get { return m_MinSignal; }
			set { m_MinSignal = value; }
		}

		public int MaxY
		{
			get { return m_MaxY; }
			set { m_MaxY = value; }
		}

		public int MinY
		{
			get { return m_MinY; }
			set { m_MinY = value; }
		}

		public int MaxZ
		{
			get { return m_MaxZ; }
			set { m_MaxZ = value; }
		}

		public int MinZ
		{
			get { return m_MinZ; }
			set { m_MinZ = value; }
		}
		public int Mode
		{
			get { return m_mode; }
			set { m_mode = value; }
		}
	}
}
