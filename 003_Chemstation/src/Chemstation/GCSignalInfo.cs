/*
 * Data holders for the signal section of a file header in two layouts, an older one (GCSignalInfo)
 * and a unicode one (GCSignalInfoUnicode). Both layouts share SignalInfo for per-signal values but
 * use their own scale and checksum types, which have identical members yet cannot be assigned to
 * each other. SignalInfoUnicode picks the layout: setting OldType creates an empty instance of the
 * chosen one. Each layout's constructor pre-fills its arrays, so entries can be indexed and filled
 * straight away.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
	using System;

	internal class SignalInfo
	{
		private int m_Min;
		private int m_Max;
		private int m_Zero;
		private int m_Version;
		/// <summary>
		/// Present and WordAlign are single bytes, so they hold only 0 to 255.
		/// </summary>
		private byte m_Present;
		private byte m_WordAlign;
		private int m_BunchPower;
		private string m_Detector;
		private double m_PeakWidth;
		private string m_MethodName;
		

		public int Min
		{
			get { return m_Min; }
			set { m_Min = value; }
		}
		public int Max
		{
			get { return m_Max; }
			set { m_Max = value; }
		}
		public int Zero
		{
			get { return m_Zero; }
			set { m_Zero = value; }
		}
		public int Version
		{
			get { return m_Version; }
			set { m_Version = value; }
		}
		public byte Present
		{
			get { return m_Present; }
			set { m_Present = value; }
		}
		public int BunchPower
		{
			get { return m_BunchPower; }
			set { m_BunchPower = value; }
		}
		public byte WordAlign
		{
			get { return m_WordAlign; }
			set { m_WordAlign = value; }
		}
		public string Detector
		{
			get { return m_Detector; }
			set { m_Detector = value; }
		}
		public double PeakWidth
		{
			get { return m_PeakWidth; }
			set { m_PeakWidth = value; }
		}
		public string MethodName
		{
			get { return m_MethodName; }
			set { m_MethodName = value; }
		}
	}

	internal class SignalInfoUnicode
	{
		private bool m_OldType;
		private GCSignalInfo m_OldInfo;
		private GCSignalInfoUnicode m_Infounicode;
		
		public SignalInfoUnicode()
		{
		}
		/// <summary>
		/// Only clears the two references; it frees no other resource.
		/// </summary>
		~SignalInfoUnicode()
		{
			m_OldInfo = null;
			m_Infounicode = null;
		}
		public bool OldType
		{
			get { return m_OldType;}
			// Every assignment builds a new, empty object for the chosen layout and replaces any
			// earlier one of that layout, discarding its contents. The other layout's field is
			// left alone: setting true and then false leaves both OldInfo and Infounicode
			// non-null. Until OldType is first set, both are null.
			set 
			{
				m_OldType = value;
				if(true == OldType)
				{
					this.m_OldInfo = new GCSignalInfo();
				}
				else
				{
					this.m_Infounicode = new GCSignalInfoUnicode();
				}
			}
		}
		public GCSignalInfo OldInfo
		{
			get{return m_OldInfo;}
			set {m_OldInfo = value;}
		}
		public GCSignalInfoUnicode Infounicode
		{
			get { return m_Infounicode;}
			set { m_Infounicode = value;}
		}
	}

	/// <summary>
	/// Slope and Intercept are only stored; nothing in this class applies them to a value.
	/// </summary>
	internal class SignalScaleInfo
	{
		private string m_Units;
		private string m_SignalDesc;
		private double m_Intercept;
		private double m_Slope;
		
		public string Units
		{
			get { return m_Units; }
			set { m_Units = value; }
		}
		public string SignalDesc
		{
			get { return m_SignalDesc; }
			set { m_SignalDesc = value; }
		}
		public double Intercept
		{
			get { return m_Intercept; }
			set { m_Intercept = value; }
		}
		public double Slope
		{
			get { return m_Slope; }
			set { m_Slope = value; }
		}
	}
	/// <summary>
	/// Same members as SignalScaleInfo, but a separate type, so the two layouts cannot share an
	/// instance.
	/// </summary>
	internal class SignalScaleInfoUnicode
	{
		private string m_Units;
		private string m_SignalDesc;
		private double m_Intercept;
		private double m_Slope;

		public string Units
		{
			get { return m_Units; }
			set { m_Units = value; }
		}
		public string SignalDesc
		{
			get { return m_SignalDesc; }
			set { m_SignalDesc = value; }
		}
		public double Intercept
		{
			get { return m_Intercept; }
			set { m_Intercept = value; }
		}
		public double Slope
		{
			get { return m_Slope; }
			set { m_Slope = value; }
		}
	}
	internal class GCSignalInfo
	{
		private SignalInfo[] m_Signals;
		private SignalScaleInfo m_SignalScaling;
		private FileChecksumInfo[] m_FileCheckSums;
		private string m_UnusedFiller;

		/// <summary>
		/// Allocates two SignalInfo entries (indexes 0 and 1) and sixteen checksum entries (0 to
		/// 15), each a new empty object, so callers can write into them without null checks;
		/// UnusedFiller stays null.
		/// </summary>
		public GCSignalInfo()
		{
			this.m_Signals = new SignalInfo[2];
			for(int i=0;i<m_Signals.Length;i++)
			{
				m_Signals[i] = new SignalInfo();
			}
			this.m_SignalScaling = new SignalScaleInfo();
			this.m_FileCheckSums = new FileChecksumInfo[16];
			for(int i=0;i<m_FileCheckSums.Length;i++)
			{
				m_FileCheckSums[i] = new FileChecksumInfo();
			}
		}
		~GCSignalInfo()
		{
			m_Signals = null;
			m_SignalScaling = null;
			m_FileCheckSums = null;
		}

		public SignalInfo[] Signals
		{
			get { return m_Signals; }
			set { m_Signals = value; }
		}

		public SignalScaleInfo SignalScaling
		{
			get { return m_SignalScaling; }
			set { m_SignalScaling = value; }
		}

		public FileChecksumInfo[] FileCheckSums
		{
			get { return m_FileCheckSums; }
			set { m_FileCheckSums = value; }
		}
		public string UnusedFiller
		{
			get { return m_UnusedFiller; }
			set { m_UnusedFiller = value; }
		}
	}
	internal class GCSignalInfoUnicode
	{
		/// <summary>
		/// Size and version are kept only in the unicode layout; GCSignalInfo has no such fields.
		/// </summary>
		private int m_HeaderSize;
		private int m_HeaderVersion;
		private SignalInfo[] m_Signals;
		private SignalScaleInfoUnicode m_SignalScaling;
		private FileChecksumInfoUnicode[] m_FileCheckSums;
		private string m_UnusedFiller;
		
		/// <summary>
		/// Same allocation as GCSignalInfo, two signals and sixteen checksum entries, but using the
		/// unicode scale and checksum types.
		/// </summary>
		public GCSignalInfoUnicode()
		{
			this.m_Signals = new SignalInfo[2];
			for(int i=0;i<m_Signals.Length;i++)
			{
				m_Signals[i] = new SignalInfo();
			}
			this.m_SignalScaling = new SignalScaleInfoUnicode();
			this.m_FileCheckSums = new FileChecksumInfoUnicode[16];
			for(int i=0;i<m_FileCheckSums.Length;i++)
			{
				m_FileCheckSums[i] = new FileChecksumInfoUnicode();
			}
		}
		~GCSignalInfoUnicode()
		{
			m_Signals = null;
			m_SignalScaling = null;
			m_FileCheckSums = null;
		}
		public int HeaderVersion
		{
			get { return m_HeaderVersion; }
			set { m_HeaderVersion = value; }
		}
		public int HeaderSize
		{
			get { return m_HeaderSize; }
			set { m_HeaderSize = value; }
		}
		public SignalInfo[] Signals
		{
			get { return m_Signals; }
			set { m_Signals = value; }
		}

		public SignalScaleInfoUnicode SignalScaling
		{
			get { return m_SignalScaling; }
			set { m_SignalScaling = value; }
		}

		public FileChecksumInfoUnicode[] FileCheckSums
		{
			get { return m_FileCheckSums; }
			set { m_FileCheckSums = value; }
		}
		public string UnusedFiller
		{
			get { return m_UnusedFiller; }
			set { m_UnusedFiller = value; }
		}
	}

	/// <summary>
	/// Both values are kept as strings; the widths FILEEXTESN_NONUNICODE 4 and CHECKSUM_NONUNICODE
	/// 8 in CSFileConstants are not enforced here.
	/// </summary>
	internal class FileChecksumInfo
	{
		private string m_FileExtension;
		private string m_CheckSum;

		public string FileExtension
		{
			get { return m_FileExtension; }
			set { m_FileExtension = value; }
		}
		public string CheckSum
		{
			get { return m_CheckSum; }
			set { m_CheckSum = value; }
		}
	}
	internal class FileChecksumInfoUnicode
	{
		private string m_FileExtension;
		private string m_CheckSum;

		public string FileExtension
		{
			get { return m_FileExtension; }
			set { m_FileExtension = value; }
		}
		public string CheckSum
		{
			get { return m_CheckSum; }
			set { m_CheckSum = value; }
		}
	}
}
