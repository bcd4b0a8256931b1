using System;
using System.IO;
using System.Diagnostics;
using System.Globalization;
using ChemstationLCDataReader;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// Returns all the LC spectrum data which includes the spectrum count,
	/// spectrum data itself, PDA wavelength information, retention time etc
	/// </summary>
	public class LCDataSpectrumReader:ICSLCSpectrumInfo,ICSLCSampleInfo
	{
		/// <summary>
		/// To hold actual number of spectra
		/// </summary>
		private int m_NumOfSpectra;
		/// <summary>
		/// Array to hold retention time values of all the spectra
		/// </summary>
		private	double[]		m_SpectraRTValues;
		/// <summary>
		/// Array to hold all the spectra
		/// </summary>
		private	SingleLCDataSpectrum[]	m_Spectra;
		private SingleLCDataSpectrum	m_CurSpec;
		private BinaryReader m_binaryReader;
		private bool m_IsDataFileLoaded = false;
		private long m_FileSizeInBytes = 0;
		private int m_PrevValue = 0;
		private LCSpecFileHeader m_FileHeader;
		public LCDataSpectrumReader()
		{
		}
		/// <summary>
		/// Reads one spectrum record from the current stream position and pushes it onto the
		/// m_CurSpec list. Returns false at end of file or when the identifier begins with 'D',
		/// which ends the caller's loop.
		/// </summary>
		private bool ReadSpectrum(double coefficient, bool isMotorolaFormat)
		{
			byte[]	 bytVal;
			bool	 isSpectrumLoaded = false;
			bool	 bDelta = false;
			SingleLCDataSpectrum singleDataSpectrum =null;
			long lFilePos = m_binaryReader.BaseStream.Position;
			LCSpectrumRecordHeader	aHeader = new LCSpectrumRecordHeader();

			if (lFilePos < m_FileSizeInBytes)
			{
				Trace.WriteLine("Reading spectrum");
				singleDataSpectrum = new SingleLCDataSpectrum();

				bytVal = m_binaryReader.ReadBytes(1); // get seperator

				bytVal  = m_binaryReader.ReadBytes(1); // get id
				char chVal = (char)(Convert.ToChar(bytVal[0]));

				// A first identifier character of 'D' ends spectrum reading, even though the two
				// bytes have already been consumed.
				if (chVal != 'D') // identifier
				{
					// character is not specifier, create the string
					// out of the character read prior to this
					System.Text.StringBuilder str = new System.Text.StringBuilder();
					str.Append(chVal);
 
					// continue to accumulate the rest of the string
					bytVal  = m_binaryReader.ReadBytes(1) ;
					str.Append (Convert.ToChar(bytVal[0]));
					aHeader.Identifier =  str.ToString();
					aHeader.RecordLength =m_binaryReader.ReadUInt16();
					aHeader.RetentionTime = m_binaryReader.ReadInt32();
					UInt16 nTmpWlFrom = m_binaryReader.ReadUInt16();
					UInt16 nTmpWlTo = m_binaryReader.ReadUInt16();
					UInt16 nTmpWlStep = m_binaryReader.ReadUInt16();
					aHeader.SpecAttribute=(UInt16) m_binaryReader.ReadUInt16();
					aHeader.AddInfoLength= m_binaryReader.ReadUInt16();
					// The LC view of 3 fields below
					// are : SpecWLFrom -> WL.From
					//       SpecWLTo   -> WL.To
					//       SpecWLStep -> WL.Step
					// WLFrom, WLTo and WLStep are in nanometers
					if (isMotorolaFormat)
					{
						aHeader.WLFrom=Utilities.Swap16(nTmpWlFrom); 
						aHeader.WLTo=Utilities.Swap16(nTmpWlTo); 
						aHeader.WLStep=Utilities.Swap16(nTmpWlStep); 
					}
					else
					{
						aHeader.WLFrom=nTmpWlFrom; 
						aHeader.WLTo=nTmpWlTo; 
						aHeader.WLStep=nTmpWlStep; 
					}

					singleDataSpectrum.SpecWLFrom=aHeader.WLFrom;
					singleDataSpectrum.SpecWLTo=aHeader.WLTo;
					singleDataSpectrum.SpecWLStep=aHeader.WLStep;
					singleDataSpectrum.RTValue=aHeader.RetentionTime;
					// Records whose identifier starts with 'C' are delta-encoded. Each 16-bit
					// value is added to the previous point unless it is the escape value 0x8000,
					// which means a full 32-bit value follows. Any other identifier holds plain
					// 32-bit values.
					bDelta = aHeader.Identifier[0] == 'C';
					//skip additional info of spectrum header
					m_binaryReader.BaseStream.Seek(aHeader.AddInfoLength, SeekOrigin.Current);

					// move file pos past the spectrum record. nextRecPos is
					// used to continue from the next record if the timeseries
					// file has more than one spectrum
					lFilePos += aHeader.RecordLength;

					// Get the data
					int    SpecArrayLen = (aHeader.WLTo - aHeader.WLFrom) /
						aHeader.WLStep + 1;
					singleDataSpectrum.SpecData = new double[SpecArrayLen];
					int     k=0;
					Int16   shVal =0;
					int iVal=0;
					// The delta base is reset for each record, so the first delta of a spectrum
					// never builds on the last value of the spectrum before it.
					m_PrevValue = 0;
					while (m_binaryReader.BaseStream.Position < lFilePos) 
					{
						// Get the y value
						if (bDelta)
						{
							bool bDeltaFlag = false;
							shVal = m_binaryReader.ReadInt16();
							if (isMotorolaFormat)
							{
								shVal = Utilities.Swap16(shVal);
							}
							iVal = (int) shVal;
							try
							{
								string  strVal = shVal.ToString("X", CultureInfo.InvariantCulture);
								// Int16 hex formatting prints the 16-bit two's-complement pattern,
								// so only short.MinValue (-32768) gives "8000". Every other value,
								// negative deltas included, is treated as a delta.
								bDeltaFlag = strVal == "8000";
							}
							catch
							{
								bDeltaFlag = false;
							}
							if (bDeltaFlag)  /* get 'real' data */
							{
								iVal = m_binaryReader.ReadInt32();
								if (isMotorolaFormat)
								{
									iVal = Utilities.Swap32(iVal);
								}
							}
							else
							{
								// Example: with a previous value of 1000, a stored delta of -5
								// gives 995, and 995 becomes the base for the next point.
								iVal = iVal + m_PrevValue;             // add on y delta
							}
							
							m_PrevValue = iVal;
						}
						else 
						{
							// Get full y value
							iVal = m_binaryReader.ReadInt32();
							if (isMotorolaFormat)
							{
								iVal = Utilities.Swap32(iVal);
							}
						}
						// scale to floating point y value
						singleDataSpectrum.SpecData[k] = (iVal * coefficient);
						k++;
					}

					// SpecSize is the number of values actually read. A point past the array
					// length throws instead of being stored.
					singleDataSpectrum.SpecSize = k;
					//second linked list to organize spectrum data
					singleDataSpectrum.PrevSpectrum = m_CurSpec;
					m_CurSpec = singleDataSpectrum;
					isSpectrumLoaded = true;
				}
			}

			return isSpectrumLoaded;
		}
		#region ICSLCSampleInfo Members
		/// <summary>
		/// Each property below throws InvalidOperationException until LoadSpecData has succeeded
		/// once.
		/// </summary>
		public string BarCode
		{
			get
			{
				return m_IsDataFileLoaded? m_FileHeader.CommonHeader.BarCode:
					throw new System.InvalidOperationException(ChemstationLCDataReader.Resource.FileNotLoaded);
			}
		}
		public string SampleName
		{
			get
			{
				return m_IsDataFileLoaded? m_FileHeader.CommonHeader.SampleName:
					throw new System.InvalidOperationException(ChemstationLCDataReader.Resource.FileNotLoaded);
			}
		}
		public string OperatorName
		{
			get
			{
				return  m_IsDataFileLoaded? m_FileHeader.CommonHeader.Operator:
					throw new System.InvalidOperationException(ChemstationLCDataReader.Resource.FileNotLoaded);
			}
		}
		public string SamplePosition
		{
			get
			{
				return  m_IsDataFileLoaded? 
					m_FileHeader.CommonHeader.AlsBottle.ToString(CultureInfo.CurrentUICulture):
					throw new System.InvalidOperationException(ChemstationLCDataReader.Resource.FileNotLoaded);
			}
		}
		public System.DateTime AcquisitionTime
		{
			get
			{
				if( m_IsDataFileLoaded == false)
					throw new System.InvalidOperationException(ChemstationLCDataReader.Resource.FileNotLoaded);
				DateTime result;
				try
				{
					// A format failure propagates as FormatException.
					result = System.DateTime.Parse(m_FileHeader.CommonHeader.DateTime,CultureInfo.InvariantCulture);
				}
				catch
				{      
					throw;      
				}
				// The parsed time has unspecified kind, so ToUniversalTime treats it as local
				// time.
				return result.ToUniversalTime();
			}
		}
		public string InstrumentModel
		{
			get
			{
				return	m_IsDataFileLoaded? 
					m_FileHeader.CommonHeader.InstModel:
					throw new System.InvalidOperationException(ChemstationLCDataReader.Resource.FileNotLoaded);
			}
		}
		public string AcquisitionMethod
		{
			get
			{
				if (m_IsDataFileLoaded==false)
					throw new System.InvalidOperationException(ChemstationLCDataReader.Resource.FileNotLoaded);
				return  m_FileHeader.CommonHeader.MethodFile;
			}
		}
		public string Comments
		{
			get
			{
				return m_IsDataFileLoaded? 
					m_FileHeader.MiscInfo:
					throw new System.InvalidOperationException(ChemstationLCDataReader.Resource.FileNotLoaded);
			}
		}
		#endregion
		#region ICSLCSpectrumInfo Members
		/// <summary>
		/// The property exposes the Number of Spectra
		/// </summary>
		public int SpecCount 
		{
			get
			{
				if (m_IsDataFileLoaded==false) 
					throw new System.InvalidOperationException(ChemstationLCDataReader.Resource.FileNotLoaded);
				return m_NumOfSpectra;
			} 
		}
		/// <summary>
		/// Gets the spectrum size of the specified spectrum
		/// </summary>
		/// <param name="spectrum">Spectrum number</param>
		/// <returns>spectrum size</returns>
		public int GetSpecSize(int spectrum)
		{
			if (m_IsDataFileLoaded==false) 
				throw new System.InvalidOperationException(ChemstationLCDataReader.Resource.FileNotLoaded);
			// Spectrum indexes are zero-based in file order. An index out of range throws
			// IndexOutOfRangeException.
			return m_Spectra[spectrum].SpecSize;
		} 
		/// <summary>
		/// Gets the time at which the specified spectrum has
		/// been acquired.
		/// </summary>
		/// <param name="spectrum">Spectrum number</param>
		/// <returns>Time(retention time) of acquisition</returns>
		public double GetSpecTime(int spectrum)
		{
			if (m_IsDataFileLoaded==false) 
				throw new System.InvalidOperationException(ChemstationLCDataReader.Resource.FileNotLoaded);
			return m_SpectraRTValues[spectrum];
		}
		/// <summary>
		/// Loads the timeseries spectrum data file
		/// </summary>
		/// <param name="filePath">Full spec file path</param>
		/// <returns>true if spec file is loaded</returns>
		public bool LoadSpecData(string filePath)
		{
			int		n=0;
			SingleLCDataSpectrum atCurrentSpectrum;
			bool	result=true;
			m_FileHeader = new LCSpecFileHeader();
			if(File.Exists(filePath))
			{
				try
				{
					// load the file
					FileStream fileHandle=
						new FileStream(filePath,System.IO.FileMode.Open,System.IO.FileAccess.Read);

					m_binaryReader = new BinaryReader(fileHandle);

					m_FileSizeInBytes = m_binaryReader.BaseStream.Length;
					// read the common part of the file header - the first part is
					// identical for intel and motorola format files.        
					// Format for timeseries spectrum file is same as that of
					// spectrum file. So reading the spectrum file header to get
					// common header info
					Trace.WriteLine("Reading spectrum file header");
					m_FileHeader.CommonHeader.FileNumber     = Utilities.PascalToCString(m_binaryReader.ReadBytes(4));
					m_FileHeader.CommonHeader.FileString     = Utilities.PascalToCString(m_binaryReader.ReadBytes(20));
					m_FileHeader.CommonHeader.SampleName     = Utilities.PascalToCString(m_binaryReader.ReadBytes(60 + 2));
					m_FileHeader.CommonHeader.BarCode        = Utilities.PascalToCString(m_binaryReader.ReadBytes(60 + 2));
					m_FileHeader.CommonHeader.Operator       = Utilities.PascalToCString(m_binaryReader.ReadBytes(29 + 1));
					m_FileHeader.CommonHeader.DateTime       = Utilities.PascalToCString(m_binaryReader.ReadBytes(29 + 1));
					m_FileHeader.CommonHeader.InstModel      = Utilities.PascalToCString(m_binaryReader.ReadBytes(9  + 1));
					m_FileHeader.CommonHeader.Inlet          = Utilities.PascalToCString(m_binaryReader.ReadBytes(9  + 1));
					m_FileHeader.CommonHeader.MethodFile     = Utilities.PascalToCString(m_binaryReader.ReadBytes(18 + 2));
					m_FileHeader.CommonHeader.FileType       = Utilities.Swap32(m_binaryReader.ReadInt32());
					m_FileHeader.CommonHeader.SeqIndex       = Utilities.Swap16(m_binaryReader.ReadInt16());
					m_FileHeader.CommonHeader.AlsBottle      = Utilities.Swap16(m_binaryReader.ReadInt16());
					m_FileHeader.CommonHeader.Replicate      = Utilities.Swap16(m_binaryReader.ReadInt16());
					m_FileHeader.CommonHeader.DirEntType     = Utilities.Swap16(m_binaryReader.ReadInt16());
					m_FileHeader.CommonHeader.DirOffset      = Utilities.Swap32(m_binaryReader.ReadInt32());
					m_FileHeader.CommonHeader.DataOffset     = Utilities.Swap32(m_binaryReader.ReadInt32());
					m_FileHeader.CommonHeader.RunTableOffset = Utilities.Swap32(m_binaryReader.ReadInt32());
					m_FileHeader.CommonHeader.NormOffset     = Utilities.Swap32(m_binaryReader.ReadInt32());
					m_FileHeader.CommonHeader.ExtraRecords   = Utilities.Swap16(m_binaryReader.ReadInt16());
					m_FileHeader.CommonHeader.NumRecords     = Utilities.Swap32(m_binaryReader.ReadInt32());
					m_FileHeader.CommonHeader.StartTime      = Utilities.Swap32(m_binaryReader.ReadInt32());
					m_FileHeader.CommonHeader.EndTime        = Utilities.Swap32(m_binaryReader.ReadInt32());
					m_FileHeader.CommonHeader.MaxSignal      = Utilities.Swap32(m_binaryReader.ReadInt32());
					m_FileHeader.CommonHeader.MinSignal      = Utilities.Swap32(m_binaryReader.ReadInt32());
					m_FileHeader.CommonHeader.MaxY           = Utilities.Swap32(m_binaryReader.ReadInt32());
					m_FileHeader.CommonHeader.MinY           = Utilities.Swap32(m_binaryReader.ReadInt32());
					m_FileHeader.CommonHeader.MaxZ           = Utilities.Swap32(m_binaryReader.ReadInt32());
					m_FileHeader.CommonHeader.MinZ           = Utilities.Swap32(m_binaryReader.ReadInt32());
					m_FileHeader.CommonHeader.Mode           = Utilities.Swap32(m_binaryReader.ReadInt32());
					// FileType 131 selects the unicode header layout. The fixed byte counts in
					// both branches must match the file, because the first spectrum record is read
					// from wherever the header ends.
					if(m_FileHeader.CommonHeader.FileType != 131)
					{
						//Non-UNICODE format
						Trace.WriteLine("Non-unicode spectrum file detected");
						Trace.WriteLine("Reading fields that are specific to non-unicode format");
						m_FileHeader.ScaleFactor = Utilities.SwapDouble(m_binaryReader.ReadBytes(8));
						m_FileHeader.Units       = Utilities.PascalToCString(m_binaryReader.ReadBytes(16));
						m_FileHeader.Detector    = Utilities.Swap16(m_binaryReader.ReadInt16());
						m_FileHeader.MiscInfo    = Utilities.PascalToCString(m_binaryReader.ReadBytes(60 + 2));
						// Read only to move past the rest of the non-unicode header.
						string tmpStr = Utilities.PascalToCString(m_binaryReader.ReadBytes(106));
					}
					else
					{
						//UNICODE format
						Trace.WriteLine("Reading fields that are specific to unicode format");
						// These two values are read only to move the stream past them.
						int nTmp   = Utilities.Swap32(m_binaryReader.ReadInt32());
						nTmp       = Utilities.Swap32(m_binaryReader.ReadInt32());
						// The unicode layout repeats the text fields in wider form, and these
						// reads replace the values taken from the common part.
						m_FileHeader.CommonHeader.FileNumber     = Utilities.PascalUToCString(m_binaryReader.ReadBytes(20 + 1));
						m_FileHeader.CommonHeader.FileString     = Utilities.PascalUToCString(m_binaryReader.ReadBytes(510 + 1));
						m_FileHeader.CommonHeader.SampleName     = Utilities.PascalUToCString(m_binaryReader.ReadBytes(510 + 1));
						m_FileHeader.CommonHeader.BarCode        = Utilities.PascalUToCString(m_binaryReader.ReadBytes(510 + 1));
						m_FileHeader.CommonHeader.Operator       = Utilities.PascalUToCString(m_binaryReader.ReadBytes(510 + 1));
						m_FileHeader.CommonHeader.DateTime       = Utilities.PascalUToCString(m_binaryReader.ReadBytes(100 + 1));
						m_FileHeader.CommonHeader.InstModel      = Utilities.PascalUToCString(m_binaryReader.ReadBytes(40 + 1));
						m_FileHeader.CommonHeader.Inlet          = Utilities.PascalUToCString(m_binaryReader.ReadBytes(40 + 1));
						m_FileHeader.CommonHeader.MethodFile     = Utilities.PascalUToCString(m_binaryReader.ReadBytes(510 + 1));
						m_FileHeader.ScaleFactor = Utilities.SwapDouble(m_binaryReader.ReadBytes(8));
						m_FileHeader.Units       = Utilities.PascalUToCString(m_binaryReader.ReadBytes(40 + 1));
						m_FileHeader.Detector    = Utilities.Swap16(m_binaryReader.ReadInt16());
						m_FileHeader.MiscInfo    = Utilities.PascalUToCString(m_binaryReader.ReadBytes(510 + 1));
						// Read only to move past the rest of the unicode header.
						string tmpStr = Utilities.PascalToCString(m_binaryReader.ReadBytes(448 + 1));
					}
					//read the spectra
					m_CurSpec = null;
					// Spectrum records are read with isMotorolaFormat false, so no byte swapping
					// is done inside them, while the header numbers above always go through the
					// Swap helpers.
					while( ReadSpectrum(m_FileHeader.ScaleFactor, false) )
					{
						n++;
					}
					if(n>0)
					{
						//initialize all the arrays
						m_NumOfSpectra = n;
						m_Spectra= new SingleLCDataSpectrum[n];
						m_SpectraRTValues = new double[n];
						// The list runs newest-first, so the array is filled from index n - 1 down
						// to 0 to restore file order.
						n--;
						for( atCurrentSpectrum = m_CurSpec;
							atCurrentSpectrum != null; 
							atCurrentSpectrum = atCurrentSpectrum.PrevSpectrum)
						{
							//update spectrum
							m_Spectra[n]= atCurrentSpectrum;
							// update retention time
							double	rt = atCurrentSpectrum.RTValue/60000.0;
							m_SpectraRTValues[n]=rt;
							n--;
						}
					}
					result=true;
					m_IsDataFileLoaded=true;
				}
				catch(System.Exception)
				{
					// Any read failure makes the load return false without setting
					// m_IsDataFileLoaded, including a header longer than the file or a bad record
					// length or step.
					result=false;
					Trace.WriteLine("Error occured while reading spectrum data");
				}
				finally
				{
					// All spectra are already held in memory, so closing the reader here does not
					// affect the getters.
					if (m_binaryReader != null)
					{
						m_binaryReader.Close();
					}
				}
			}
			else
			{
				result=false;
			}

			return result;
		}
		/// <summary>
		/// Returns data values of scans in the spectrum file
		/// </summary>
		/// <param name="spectrum">Index of spectrum in the file</param>
		/// <returns>Spectrum data</returns>
		public double[] GetSpectrum(int spectrum)
		{
			if( m_IsDataFileLoaded==false) 
				throw new System.InvalidOperationException(ChemstationLCDataReader.Resource.FileNotLoaded);
			return m_Spectra[spectrum].SpecData ;
		}
		/// <summary>
		/// Returns the data value of specified point in a specified spectrum
		/// </summary>
		/// <param name="spectrum">Index of spectrum in the file</param>
		/// <param name="point">Index of data point to be read from the
		///						spectrum</param>
		/// <returns>The data value of the requested spectrum point</returns>
		public double ReadAPoint(int spectrum, int point)
		{
			if( m_IsDataFileLoaded==false) 
				throw new System.InvalidOperationException(ChemstationLCDataReader.Resource.FileNotLoaded);
			return m_Spectra[spectrum].SpecData[point] ;
		}
		/// <summary>
		/// Returns the wavelength of specified point in a specified spectrum
		/// </summary>
		/// <param name="spectrum">Index of spectrum in the file</param>
		/// <param name="point">Index of data point to be read from the
		///						spectrum</param>
		/// <returns>wavelength of the requested spectrum point</returns>
		public double GetWaveLength(int spectrum, int point)
		{
			if( m_IsDataFileLoaded==false) 
				throw new System.InvalidOperationException(ChemstationLCDataReader.Resource.FileNotLoaded);
			return m_Spectra[spectrum].GetWL(point) ;
		}
		/// <summary>
		/// Get all wavelengths in the spectrum.
		/// </summary>
		/// <param name="spectrum"> Spectrum index. </param>
		/// <param name="arrWavelengths"> Array to hold the wavelength. </param>
		/// <returns>Return the number of wavelengths. </returns>
		public int GetSpecWLs(int spectrum, out double[] arrWavelengths)
		{
			if( m_IsDataFileLoaded==false) 
				throw new System.InvalidOperationException(ChemstationLCDataReader.Resource.FileNotLoaded);
			try
			{
				SingleLCDataSpectrum currentSpectrum =m_Spectra[spectrum] ;
				// The array is sized by the number of points read, not by the wavelength range in
				// the header.
				arrWavelengths = new double[currentSpectrum.SpecSize];
				// Collect all wavelengths.
				for (int i = 0; i < currentSpectrum.SpecSize; ++i) 
				{
					arrWavelengths[i] = currentSpectrum.GetWL(i);
				}
				
				return currentSpectrum.SpecSize;
			}
			catch
			{
				throw;
			}
		}
		#endregion
	}
}
