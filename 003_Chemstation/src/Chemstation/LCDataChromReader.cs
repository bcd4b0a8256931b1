/*
 * Decodes a Chemstation LC chromatogram file into parallel time and intensity arrays plus sample
 * metadata. LoadChromData must run first. It reads the fixed header and picks the old or Unicode
 * layout from FileType. It then reads the signal header for the slope and intercept and repeatedly
 * calls ReadSignalRecord, which delta-decodes raw values into scaled Y points. Finally
 * CalculateTime spaces the X values evenly between the header's start and end times. The file is
 * read once and closed. The metadata properties, ChromSize and GetChromatogram throw until a load
 * succeeds, while GetXY and GetSignalInfo read whatever the fields hold.
 */
#region Using directives

using System;
using System.IO;
using System.Diagnostics;
using System.Globalization;

#endregion

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// Reader of Chemstation LC chromatogram (.ch) data files.
	/// </summary>
	public class LCDataChromReader : ICSLCChromInfo, ICSLCSampleInfo
	{
		#region Fields

		/// <summary>
		/// Open only inside LoadChromData and closed in its finally block; ReadSignalRecord reads
		/// through it during that time.
		/// </summary>
		private System.IO.BinaryReader m_BinaryReader;
		private CSLCDataFileHeader m_ChromFileHeader;
		private SignalInfoUnicode m_SignalInfo;
		private double m_Slope;
		private double m_Intercept;
		/// <summary>
		/// Number of valid entries in m_Xpoints and m_Ypoints; the arrays are usually longer
		/// because they grow in fixed steps.
		/// </summary>
		private int m_NumOFChromPoints;
		private int m_NumOfRecords;
		private double[] m_Xpoints;
		private double[] m_Ypoints;
		/// <summary>
		/// Last decoded raw value, the base to which the next difference is added.
		/// </summary>
		private int m_PrevValue;
		/// <summary>
		/// Set only after a complete successful load and never cleared afterwards.
		/// </summary>
		private bool m_IsDataFileLoaded;
		#endregion

		#region Constructor
		public LCDataChromReader()
		{
		}
		#endregion

		#region CSChromatogram Methods and properties

		/// <summary>
		/// This method reads a signal record from the data block.
		/// </summary>
		private bool ReadSignalRecord(double slope, double intercept)
		{
			bool retValue = false;
			// Each record opens with a big-endian word; Swap16 reverses the bytes that
			// BinaryReader reads little-endian.
			ushort aword = (ushort)Utilities.Swap16(m_BinaryReader.ReadUInt16());
			// The low 12 bits give the point count, and any set upper bit marks a data record. For
			// 0x1005 the count is 5 and differs from aword, so five values follow. For 0x0005 they
			// are equal, nothing more is read, and the method returns false, which ends the
			// caller's loop.
			int numPoints = (int)(aword & 4095);
			if (numPoints != aword)
			{
				{
					for (int scanpoint = 1; scanpoint <= numPoints; scanpoint++)
					{
						// Each value is normally a signed 16-bit difference from the previous raw
						// value.
						short sidx = Utilities.Swap16(m_BinaryReader.ReadInt16());
						int idx = (int)sidx;
						bool isException = false;
						try
						{
							// Formatting as hex matches only the short value -32768 (0x8000),
							// which flags that a full 32-bit big-endian absolute value follows
							// instead of a difference.
							string strSidx = sidx.ToString("X", System.Globalization.CultureInfo.InvariantCulture);
							isException = (strSidx == "8000");
						}
						catch { }

						if (isException)
						{
							// The absolute value replaces the running total instead of being added
							// to it.
							idx = Utilities.Swap32(m_BinaryReader.ReadInt32());
						}
						else
							idx += m_PrevValue;

						// Resize the Chromatogram array if it's full
						if (m_NumOFChromPoints == m_Ypoints.Length)
						{
							// The check comes before the write so the index never passes the end.
							// Both arrays grow together by CHROM_ARYSIZE, so X and Y keep the same
							// length for CalculateTime.
							System.Array.Resize(ref m_Xpoints, m_Xpoints.Length + Constants.CHROM_ARYSIZE);
							System.Array.Resize(ref m_Ypoints, m_Ypoints.Length + Constants.CHROM_ARYSIZE);
						}

						// m_PrevValue carries across records and is reset only in LoadChromData,
						// so differences chain through the whole data block. For example, a
						// previous raw value of 100 and a difference of -3 give 97.
						m_PrevValue = idx;
						// Raw 200 with slope 0.5 and intercept 1.0 gives 101.0. X is left unset
						// here and filled later by CalculateTime.
						m_Ypoints[m_NumOFChromPoints] = (double)idx * slope + intercept;

						m_NumOFChromPoints++;
					}
				}
			}
			retValue = (numPoints != aword);
			return retValue;
		}

		#region ICSLCChromInfo Members

		/// <summary>
		/// This methods calculates the time points from the xPoints array
		/// </summary>
		private void CalculateTime()
		{
			// Header times are divided by 60000, and the points are spaced evenly from start to
			// end.
			double startTime = m_ChromFileHeader.StartTime / 60000.0;
			double increment;            
			try
			{
				// BigMul forms the product as a long so a large point count cannot overflow int.
				// For example, StartTime 0, EndTime 600000 and 11 points give 600000 / (10 *
				// 60000) = 1.0, so X runs 0, 1, ..., 10. With one point the divisor is zero, and
				// the double division makes the single X value NaN instead of throwing.
				long bigsummand = System.Math.BigMul((int)(m_NumOFChromPoints - 1), (int)60000);
				increment = (double)(m_ChromFileHeader.EndTime - m_ChromFileHeader.StartTime) / bigsummand;
			}
			catch
			{
				throw;
			}

			for (int i = 0; i < m_NumOFChromPoints; i++)
			{
				m_Xpoints[i] = startTime + i * increment;
			}
		}

		/// <summary>
		/// This property retrieves the bar code for the sample
		/// </summary>
		public string BarCode
		{
			get
			{
				// Every header-backed property uses this guard. Because the flag is never cleared,
				// a later failed load leaves these returning whatever the header object then
				// holds.
				if (!m_IsDataFileLoaded)
					throw new System.InvalidOperationException(ChemstationLCDataReader.Resource.FileNotLoaded);

				return this.m_ChromFileHeader.BarCode;
			}
		}

		/// <summary>
		/// This property retrieves the sample name for the sample
		/// </summary>
		public string SampleName
		{
			get
			{
				if (!m_IsDataFileLoaded)
					throw new System.InvalidOperationException(ChemstationLCDataReader.Resource.FileNotLoaded);

				return this.m_ChromFileHeader.SampleName;
			}
		}
		/// <summary>
		/// This property retrieves the operator name
		/// </summary>
		public string OperatorName
		{
			get
			{
				if (!m_IsDataFileLoaded)
					throw new System.InvalidOperationException(ChemstationLCDataReader.Resource.FileNotLoaded);

				return this.m_ChromFileHeader.Operator;
			}

		}
		/// <summary>
		/// This property retrieves the sample position
		/// </summary>
		public string SamplePosition
		{
			get
			{
				if (!m_IsDataFileLoaded)
					throw new System.InvalidOperationException(ChemstationLCDataReader.Resource.FileNotLoaded);

				// AlsBottle is an int read from the header and formatted with the current UI
				// culture.
				return m_ChromFileHeader.AlsBottle.ToString(CultureInfo.CurrentUICulture); ;
			}

		}
		/// <summary>
		/// This property retrieves the sample acquisition time
		/// </summary>
		public System.DateTime AcquisitionTime
		{
			get
			{
				if (!m_IsDataFileLoaded)
					throw new System.InvalidOperationException(ChemstationLCDataReader.Resource.FileNotLoaded);

				System.DateTime datetime = new System.DateTime();
				try
				{
					// The header text is parsed with the invariant culture, and a parse failure
					// propagates to the caller. ToUniversalTime treats the parsed value, normally
					// of unspecified kind, as local time.
					datetime = System.DateTime.Parse(m_ChromFileHeader.DateTime, CultureInfo.InvariantCulture);
				}
                catch
				{
					throw;
				}
				return datetime.ToUniversalTime();
			}
		}
		/// <summary>
		/// This property retrieves the instrument mode
		/// </summary>
		public string InstrumentModel
		{
			get
			{
				if (!m_IsDataFileLoaded)
					throw new System.InvalidOperationException(ChemstationLCDataReader.Resource.FileNotLoaded);

				return this.m_ChromFileHeader.InstModel;
			}
		}

		/// <summary>
		/// This property retrieves the acquisition method name
		/// </summary>
		public string AcquisitionMethod
		{
			get
			{
				if (!m_IsDataFileLoaded)
					throw new System.InvalidOperationException(ChemstationLCDataReader.Resource.FileNotLoaded);

				return this.m_ChromFileHeader.MethodFile;
			}
		}

		/// <summary>
		/// This property retrieves the comments if any
		/// </summary>
		public string Comments
		{
			get 
			{
				if (!m_IsDataFileLoaded)
					throw new System.InvalidOperationException(ChemstationLCDataReader.Resource.FileNotLoaded);

				// No header field feeds this, so it returns an empty string once a file is loaded.
				return string.Empty;
			}
		}


        /// <summary>
        /// This method copies xy points for a chromatogram
        /// </summary>
        /// <param name="xPoints"></param>
        /// <param name="yPoints"></param>
        /// <returns></returns>
		public int GetXY(double[] xPoints, double[] yPoints)
		{
			try
			{
				// There is no loaded check here; before any load the count is 0 and nothing is
				// copied. Both buffers must hold at least ChromSize elements, or the loop throws
				// IndexOutOfRangeException.
				if (xPoints == null || yPoints == null)
					throw new System.ArgumentNullException(ChemstationLCDataReader.Resource.UnAllocatedBuffers);

				for (int i = 0; i < m_NumOFChromPoints; i++)
				{
					xPoints[i] = m_Xpoints[i];
					yPoints[i] = m_Ypoints[i];
				}
				return m_NumOFChromPoints;
			}
            catch
			{
				throw;
			}

		}

		/// <summary>
		/// This method retrieves the whole chromatogram
		/// </summary>
		/// <param name="xPoints"></param>
		/// <param name="yPoints"></param>
		/// <returns></returns>
		public int GetChromatogram(out double[] xPoints, out double[] yPoints)
		{
			if (!m_IsDataFileLoaded)
				throw new System.InvalidOperationException(ChemstationLCDataReader.Resource.FileNotLoaded);

			try
			{
				// The out parameters first point at the reader's own arrays, and Array.Resize
				// swaps in trimmed copies only when a buffer is longer than the count. With
				// exactly 1000 points the caller gets the internal arrays themselves, so writing
				// to them changes later results.
				xPoints = m_Xpoints;
				yPoints = m_Ypoints;
				if (xPoints.Length > m_NumOFChromPoints)
					System.Array.Resize(ref xPoints, m_NumOFChromPoints);

				if (yPoints.Length > m_NumOFChromPoints)
					System.Array.Resize(ref yPoints, m_NumOFChromPoints);

				return m_NumOFChromPoints;
			}
            catch
			{
				throw;
			}

		}

		/// <summary>
		/// This property retrieves the chromatogram size
		/// </summary>
		public int ChromSize
		{
			get
			{
				if (!m_IsDataFileLoaded)
					throw new System.InvalidOperationException(ChemstationLCDataReader.Resource.FileNotLoaded);

				return m_NumOFChromPoints;
			}
		}

		/// <summary>
		/// This method loads the signal chromatogram data into memory
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		public bool LoadChromData(System.String filePath)
		{
			bool retValue = false;

			// A missing file returns false without touching any field.
			if (System.IO.File.Exists(filePath))
			{
				try
				{
					m_SignalInfo = new SignalInfoUnicode();
					System.IO.FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
					m_BinaryReader = new BinaryReader(fileStream);
					System.Diagnostics.Trace.WriteLine("Reading chromatogram file header");
					
                    m_ChromFileHeader = new CSLCDataFileHeader();

					// Header strings are length-prefixed single-byte strings in fixed-size slots.
					// Reading the whole slot keeps the stream on the next field even when the text
					// is shorter, so the order and sizes of these reads define the layout.
					m_ChromFileHeader.FileNumber = Utilities.PascalToCString(m_BinaryReader.ReadBytes(4));
					m_ChromFileHeader.FileString = Utilities.PascalToCString(m_BinaryReader.ReadBytes(20));
					m_ChromFileHeader.SampleName = Utilities.PascalToCString(m_BinaryReader.ReadBytes(62));
					m_ChromFileHeader.BarCode = Utilities.PascalToCString(m_BinaryReader.ReadBytes(62));
					m_ChromFileHeader.Operator = Utilities.PascalToCString(m_BinaryReader.ReadBytes(30));
					m_ChromFileHeader.DateTime = Utilities.PascalToCString(m_BinaryReader.ReadBytes(30));
					m_ChromFileHeader.InstModel = Utilities.PascalToCString(m_BinaryReader.ReadBytes(10));
					m_ChromFileHeader.Inlet = Utilities.PascalToCString(m_BinaryReader.ReadBytes(10));
					m_ChromFileHeader.MethodFile = Utilities.PascalToCString(m_BinaryReader.ReadBytes(20));

					// Numbers are stored big-endian; Swap16 and Swap32 reverse the bytes of the
					// little-endian reads.
					m_ChromFileHeader.FileType = (int)Utilities.Swap32(m_BinaryReader.ReadInt32());
					
					m_ChromFileHeader.SeqIndex = Utilities.Swap16(m_BinaryReader.ReadInt16());
					m_ChromFileHeader.AlsBottle = Utilities.Swap16(m_BinaryReader.ReadInt16());
					m_ChromFileHeader.Replicate = Utilities.Swap16(m_BinaryReader.ReadInt16());
					m_ChromFileHeader.DirEntType = Utilities.Swap16(m_BinaryReader.ReadInt16());
					m_ChromFileHeader.DirOffset = (int)Utilities.Swap32(m_BinaryReader.ReadInt32());
					m_ChromFileHeader.DataOffset = (int)Utilities.Swap32(m_BinaryReader.ReadInt32());
					m_ChromFileHeader.RunTableOffset = (int)Utilities.Swap32(m_BinaryReader.ReadInt32());
					m_ChromFileHeader.NormOffset = (int)Utilities.Swap32(m_BinaryReader.ReadInt32());
					m_ChromFileHeader.ExtraRecords = Utilities.Swap16(m_BinaryReader.ReadInt16());
					m_ChromFileHeader.NumRecords = (int)Utilities.Swap32(m_BinaryReader.ReadInt32());
					m_ChromFileHeader.StartTime =  (int)Utilities.Swap32(m_BinaryReader.ReadInt32());
					m_ChromFileHeader.EndTime =  (int)Utilities.Swap32(m_BinaryReader.ReadInt32());
					m_ChromFileHeader.MaxSignal =  (int)Utilities.Swap32(m_BinaryReader.ReadInt32());
					m_ChromFileHeader.MinSignal =  (int)Utilities.Swap32(m_BinaryReader.ReadInt32());
					m_ChromFileHeader.MaxY =  (int)Utilities.Swap32(m_BinaryReader.ReadInt32());
					m_ChromFileHeader.MinY =  (int)Utilities.Swap32(m_BinaryReader.ReadInt32());
					m_ChromFileHeader.MaxZ =  (int)Utilities.Swap32(m_BinaryReader.ReadInt32());
					m_ChromFileHeader.MinZ =  (int)Utilities.Swap32(m_BinaryReader.ReadInt32());
					m_ChromFileHeader.Mode = (int)Utilities.Swap32(m_BinaryReader.ReadInt32());

					// A FileType below 100 selects the older layout, with the signal header at
					// byte 512 and data at 1024. Any other value selects the Unicode layout, with
					// the header at 4096 and data at 6144.
					if (m_ChromFileHeader.FileType < 100)
					{
						System.Diagnostics.Trace.WriteLine("Chromatogram File type < 100 detected");


						m_BinaryReader.BaseStream.Seek(512, SeekOrigin.Begin);
						//Read the signal header
						m_SignalInfo.OldType = true;
						// Reads one fixed-size entry into each of the MAX_SIGNALS preallocated
						// slots. Present and WordAlign are single bytes and need no swap.
						for (int signalCtr = m_SignalInfo.OldInfo.Signals.Length, index = 0; index < signalCtr; index++)
						{
							m_SignalInfo.OldInfo.Signals[index].Present = m_BinaryReader.ReadByte();
							m_SignalInfo.OldInfo.Signals[index].WordAlign = m_BinaryReader.ReadByte();
							m_SignalInfo.OldInfo.Signals[index].Detector = Utilities.PascalToCString(m_BinaryReader.ReadBytes(2));
							m_SignalInfo.OldInfo.Signals[index].MethodName = Utilities.PascalToCString(m_BinaryReader.ReadBytes(2));

							m_SignalInfo.OldInfo.Signals[index].Zero = Utilities.Swap32(m_BinaryReader.ReadInt32());
							m_SignalInfo.OldInfo.Signals[index].Min = Utilities.Swap32(m_BinaryReader.ReadInt32());
							m_SignalInfo.OldInfo.Signals[index].Max = Utilities.Swap32(m_BinaryReader.ReadInt32());
							m_SignalInfo.OldInfo.Signals[index].BunchPower = Utilities.Swap32(m_BinaryReader.ReadInt32());
							m_SignalInfo.OldInfo.Signals[index].PeakWidth = Utilities.SwapDouble(m_BinaryReader.ReadBytes(8));
							m_SignalInfo.OldInfo.Signals[index].Version = Utilities.Swap32(m_BinaryReader.ReadInt32());
						}
						// These assignments compile only because OldInfo and SignalScaling are
						// fields reached through the SignalInfoUnicode class; as properties they
						// would return struct copies.
						m_SignalInfo.OldInfo.SignalScaling.Units = Utilities.PascalToCString(m_BinaryReader.ReadBytes(16));
						m_SignalInfo.OldInfo.SignalScaling.SignalDesc = Utilities.PascalToCString(m_BinaryReader.ReadBytes(40));
						m_SignalInfo.OldInfo.SignalScaling.Intercept = Utilities.SwapDouble(m_BinaryReader.ReadBytes(8));
						m_SignalInfo.OldInfo.SignalScaling.Slope = Utilities.SwapDouble(m_BinaryReader.ReadBytes(8));

						for (int sumCtr = m_SignalInfo.OldInfo.FileCheckSums.Length, index = 0; index < sumCtr; index++)
						{
							m_SignalInfo.OldInfo.FileCheckSums[index].FileExtension = Utilities.PascalToCString(m_BinaryReader.ReadBytes(4));
							m_SignalInfo.OldInfo.FileCheckSums[index].CheckSum = Utilities.PascalToCString(m_BinaryReader.ReadBytes(8));
						}
						// The filler is read only to advance the stream; the Seek that follows
						// sets the data position explicitly anyway.
						m_SignalInfo.OldInfo.UnusedFiller = Utilities.PascalToCString(m_BinaryReader.ReadBytes(180));

						// ReadSignalRecord uses these copies to scale every raw value.
						m_Slope = m_SignalInfo.OldInfo.SignalScaling.Slope;
						m_Intercept = m_SignalInfo.OldInfo.SignalScaling.Intercept;

						//Start reading	actual chrom data from this byte
						m_BinaryReader.BaseStream.Seek(1024, SeekOrigin.Begin);
					}
					else
					{
						System.Diagnostics.Trace.WriteLine("Chromatogram File type > 100 detected");
						// Two 32-bit values are read and discarded to move on to the Unicode
						// header strings.
						Utilities.Swap32(m_BinaryReader.ReadInt32());
						Utilities.Swap32(m_BinaryReader.ReadInt32());

						// These reads overwrite the single-byte strings read above. Each slot
						// holds a length byte followed by UTF-16 units, so 511 bytes fit up to 255
						// characters and 21 bytes fit 10.
						m_ChromFileHeader.FileNumber = Utilities.PascalUToCString(m_BinaryReader.ReadBytes(21));
						m_ChromFileHeader.FileString = Utilities.PascalUToCString(m_BinaryReader.ReadBytes(511));
						m_ChromFileHeader.SampleName = Utilities.PascalUToCString(m_BinaryReader.ReadBytes(511));
						m_ChromFileHeader.BarCode = Utilities.PascalUToCString(m_BinaryReader.ReadBytes(511));
						m_ChromFileHeader.Operator = Utilities.PascalUToCString(m_BinaryReader.ReadBytes(511));
						m_ChromFileHeader.DateTime = Utilities.PascalUToCString(m_BinaryReader.ReadBytes(101));
						m_ChromFileHeader.InstModel = Utilities.PascalUToCString(m_BinaryReader.ReadBytes(41));
						m_ChromFileHeader.Inlet = Utilities.PascalUToCString(m_BinaryReader.ReadBytes(41));
						m_ChromFileHeader.MethodFile = Utilities.PascalUToCString(m_BinaryReader.ReadBytes(511));

						m_BinaryReader.BaseStream.Seek(4096, SeekOrigin.Begin);

						//Read the signal header
						m_SignalInfo.OldType = false;
						System.Diagnostics.Trace.WriteLine("Reading signal header");
						m_SignalInfo.Infounicode.HeaderSize = Utilities.Swap32(m_BinaryReader.ReadInt32());
						m_SignalInfo.Infounicode.HeaderVersion = Utilities.Swap32(m_BinaryReader.ReadInt32());

						for (int signalCtr = m_SignalInfo.Infounicode.Signals.Length, index = 0; index < signalCtr; index++)
						{
							m_SignalInfo.Infounicode.Signals[index].Present = m_BinaryReader.ReadByte();
							m_SignalInfo.Infounicode.Signals[index].WordAlign = m_BinaryReader.ReadByte();
							m_SignalInfo.Infounicode.Signals[index].Detector = Utilities.PascalToCString(m_BinaryReader.ReadBytes(2));
							m_SignalInfo.Infounicode.Signals[index].MethodName = Utilities.PascalToCString(m_BinaryReader.ReadBytes(2));

							m_SignalInfo.Infounicode.Signals[index].Zero = Utilities.Swap32(m_BinaryReader.ReadInt32());
							m_SignalInfo.Infounicode.Signals[index].Min = Utilities.Swap32(m_BinaryReader.ReadInt32());
							m_SignalInfo.Infounicode.Signals[index].Max = Utilities.Swap32(m_BinaryReader.ReadInt32());
							m_SignalInfo.Infounicode.Signals[index].BunchPower = Utilities.Swap32(m_BinaryReader.ReadInt32());
							m_SignalInfo.Infounicode.Signals[index].PeakWidth = Utilities.SwapDouble(m_BinaryReader.ReadBytes(8));
							m_SignalInfo.Infounicode.Signals[index].Version = Utilities.Swap32(m_BinaryReader.ReadInt32());
						}
						m_SignalInfo.Infounicode.SignalScaling.Units = Utilities.PascalUToCString(m_BinaryReader.ReadBytes(41));
						m_SignalInfo.Infounicode.SignalScaling.SignalDesc = Utilities.PascalUToCString(m_BinaryReader.ReadBytes(511));
						m_SignalInfo.Infounicode.SignalScaling.Intercept = Utilities.SwapDouble(m_BinaryReader.ReadBytes(8));
						m_SignalInfo.Infounicode.SignalScaling.Slope = Utilities.SwapDouble(m_BinaryReader.ReadBytes(8));

						for (int sumCtr = m_SignalInfo.Infounicode.FileCheckSums.Length, index = 0; index < sumCtr; index++)
						{
							// Extensions use the Unicode string form, while checksums stay
							// single-byte.
							m_SignalInfo.Infounicode.FileCheckSums[index].FileExtension = Utilities.PascalUToCString(m_BinaryReader.ReadBytes(41));
							m_SignalInfo.Infounicode.FileCheckSums[index].CheckSum = Utilities.PascalToCString(m_BinaryReader.ReadBytes(8));
						}
						m_SignalInfo.Infounicode.UnusedFiller = Utilities.PascalToCString(m_BinaryReader.ReadBytes(620));
						m_Slope = m_SignalInfo.Infounicode.SignalScaling.Slope;
						m_Intercept = m_SignalInfo.Infounicode.SignalScaling.Intercept;
						//Start reading	actual chrom data from this byte
						m_BinaryReader.BaseStream.Seek(6144, SeekOrigin.Begin);
					}

					// Counters, the difference base and the buffers are reset so a second load on
					// the same reader neither appends to nor chains from the previous file.
					m_NumOFChromPoints = 0;
					m_NumOfRecords = 0;
					m_PrevValue = 0;
					m_Xpoints = new double[Constants.CHROM_ARYSIZE];
					m_Ypoints = new double[Constants.CHROM_ARYSIZE];

					System.Diagnostics.Trace.WriteLine("Reading actual chromatogram data points");

					//Read the Signal data
					while (ReadSignalRecord(m_Slope, m_Intercept))
					{
						// Counts records that carried points. If the data ends before a word with
						// its upper four bits clear, ReadUInt16 throws at end of stream and the
						// whole load returns false.
						m_NumOfRecords = m_NumOfRecords + 1;
					}

					// Runs after all records are read, so the final point count sets the time
					// spacing.
					CalculateTime();
					m_IsDataFileLoaded = true;
					retValue = true;
				}
				catch
				{
					// Any read or parse error lands here and is reported only through the return
					// value and a trace message; m_IsDataFileLoaded keeps its earlier value.
					retValue = false;
					System.Diagnostics.Trace.WriteLine("Error occured while reading signal data");
				}
				finally
				{
					// Closing the BinaryReader also closes its FileStream, so the file is released
					// after success or failure.
					if (m_BinaryReader != null)
						m_BinaryReader.Close();
				}
			}
			return retValue;
		}

		/// <summary>
		/// This method retrieves the signal description and the units
		/// </summary>
		/// <param name="channelname"></param>
		/// <param name="description"></param>
		/// <param name="unit"></param>
		/// <returns></returns>
        public bool GetSignalInfo(out string channelname,out string description, out string unit)
		{
			bool retVal = false;			
			
			// Outputs start empty, so every path returns defined strings, including calls before
			// any load when m_SignalInfo is null.
			description = string.Empty;
			unit = string.Empty;
			channelname = string.Empty;

			try
			{
				if (m_SignalInfo != null)
				{
					// OldType, set by LoadChromData, selects which header the text comes from.
					if (m_SignalInfo.OldType)
					{
						description = m_SignalInfo.OldInfo.SignalScaling.SignalDesc;
						unit = m_SignalInfo.OldInfo.SignalScaling.Units;
					}
					else
					{
						description = m_SignalInfo.Infounicode.SignalScaling.SignalDesc;
						unit = m_SignalInfo.Infounicode.SignalScaling.Units;
					}


					// The comma must sit after position 0 so a character exists before it. For
					// "A,Signal-1" the channel is "A" and the description "Signal-1". Without such
					// a comma the method returns false, yet description and unit still hold the
					// raw header text.
					if (description != string.Empty && description.IndexOf(',') > 0)  // A,Signal-1
					{
						// Only the single character just before the first comma becomes the
						// channel name.
						channelname = description.Substring(description.IndexOf(',')-1,1).Trim();
						description = description.Substring(description.IndexOf(',')+1).Trim();							
						retVal = true;
					}
				}
			}
            catch
			{
				retVal = false;
			}
			return retVal;
		}
		#endregion
		#endregion
	}
}
