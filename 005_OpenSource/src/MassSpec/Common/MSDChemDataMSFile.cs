/*
 * Reads a binary mass spectrometry signal file. OpenRead opens the stream, takes a signal index
 * from the file name and decodes the fixed-length header blocks FH1 and FH2, plus an extended FH3
 * when the low file-type word is 100. It then turns the stored offsets into zero-based byte
 * positions and parses the acquisition date. The FileStream and BinaryReader stay open, and
 * GetSpectrumByIndex1Based uses GetDirectoryRecord1Based to seek to a 12-byte directory entry and
 * then to the spectrum it points at, so OpenRead must come first and Close last.
 * CalculateStorageModeFromScanData classifies a decoded scan as profile or peak data from its m/z
 * spacing, and the header properties prefer FH3 text when it was read.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Globalization;
namespace Agilent.MassSpectrometry.DataAnalysis
{
  class MSDChemDataMSFile
  {
      // manifest constants
      public const int FILENUMBERLEN     = 4;
      /// <summary>
      /// These lengths are byte counts for the FH1 text fields, read back to back from the start of
      /// the file. FILENUMBERLEN through METHODFILELEN add up to 4+20+62+62+30+30+10+10+20 = 248
      /// bytes, so FH2 begins at byte 248.
      /// </summary>
      public const int FILESTRINGLEN     = 20;
      public const int DATANAMELEN       = 62;
      public const int MISCINFOLEN       = 62;
      public const int OPERATORLEN       = 30;
      public const int DATETIMELEN       = 30;
      public const int INSTMODELLEN      = 10;
      public const int INLETLEN          = 10;
      public const int METHODFILELEN     = 20;
      /// <summary>
      /// Besides its own use, BARCODELEN (16) is the shift amount used throughout to join a high
      /// and a low 16-bit word into one int.
      /// </summary>
      public const int BARCODELEN        = 16;
      /// <summary>
      /// Integer division makes this 20 / 2 = 10.
      /// </summary>
      public const int FILTERLEN         = METHODFILELEN / 2;
      // class members
      private string m_strFileName;
      /// <summary>
      /// FH1 and FH2 are always created by the constructor, while FH3 stays null unless OpenRead
      /// finds the extended header. The string properties test FH3 for null to choose their source.
      /// </summary>
      private FILEHEADER1 m_FH1;
      private FILEHEADER2 m_FH2;
      private FILEHEADER3 m_FH3;
      /// <summary>
      /// This flag is set only in OpenRead, and only when FH2's low file-type word equals 100.
      /// </summary>
      private bool m_bUsesExtendedHeaderFormat;
      
      /// <summary>
      /// The stream and reader are shared by every read method. Each method seeks to an absolute
      /// position before reading, so the reader's current position carries nothing between calls.
      /// </summary>
      private System.IO.FileStream m_fileStream = null;
      private System.IO.BinaryReader m_binaryReader = null;
      /// <summary>
      /// These hold zero-based byte positions, already converted from the 1-based 2-byte-unit
      /// values stored in the header.
      /// </summary>
      private int m_iDirOffsetInBytesZeroBased;
      private int m_iDataOffsetInBytesZeroBased;
      /// <summary>
      /// The start and end retention times are the raw joined header words, without the minute
      /// conversion applied to directory entries.
      /// </summary>
      private int m_iStartRetentionTime;
      private int m_iEndRetentionTime;
      private MSStorageMode m_StorageMode;
      private int m_SignalIndex;
      private int m_MethodIndex;
      private double m_FragmentorVoltage;
      private bool m_IsFragmentorVoltageDynamic;
      private DateTime m_AcquisitionTime;

      /// <summary>
      /// default constructor
      /// </summary>
      public MSDChemDataMSFile()
      {
          // FH3 is deliberately not created here, because a null FH3 is how the rest of the class
          // recognises a file without the extended header.
          m_FH1 = new FILEHEADER1();
          m_FH2 = new FILEHEADER2();
      }
      /// <summary>
      /// default destructor
      /// </summary>
      
      ~MSDChemDataMSFile()
      {
          // The finalizer closes the reader and stream only while m_fileStream is non-null. Close
          // sets the stream to null, so a file closed explicitly is not closed again here.
          m_FH1 = null;
          m_FH2 = null;
          m_FH3 = null;
          if (m_fileStream != null)
          {
              if (m_binaryReader != null)
                  m_binaryReader.Close();
              m_fileStream.Close();
          }
      }

      public bool OpenRead(string filename,DateTime toUniversalTime)
      {
        // This flag becomes true when the invariant-culture Parse of the FH1 date text throws,
        // which switches to the fallback extraction below.
        bool isGenericDateFormat = false;
        byte[] byteFileString = new byte[256];
			 
        try
        {
            // Only an IOException turns into a false return. Any other exception from the
            // FileStream constructor propagates to the caller.
            m_fileStream = new FileStream(filename, FileMode.Open);
        }
        catch (IOException) {return false;}
        m_strFileName = filename;

        try
        {
            string nameNoExtension = Path.GetFileNameWithoutExtension(m_strFileName);
            // The last character of the file name without its extension must be a digit, for
            // example a name ending in 3 gives signal index 3. Any failure here becomes an
            // ArgumentException. The field is written directly, so the 1–4 range check in the
            // SignalIndex setter does not apply.
            m_SignalIndex = Convert.ToInt32(nameNoExtension.Substring(nameNoExtension.Length - 1, 1), CultureInfo.InvariantCulture );
        }
        catch
        {
            throw new System.ArgumentException("Invalid MS signal file name: " + m_strFileName);
        }

        m_binaryReader = new BinaryReader(m_fileStream);
        
        // Each ReadBytes call advances the stream, so the order of these reads must match the
        // on-disk layout exactly. Every fixed-width field is passed through PascalToCString before
        // it is stored.
        byteFileString = m_binaryReader.ReadBytes(FILENUMBERLEN);
        m_FH1.m_strFileNumber       = CTranslateUtilities.PascalToCString(byteFileString);
        byteFileString = m_binaryReader.ReadBytes(FILESTRINGLEN);
        m_FH1.m_strFileString       = CTranslateUtilities.PascalToCString(byteFileString);
        byteFileString = m_binaryReader.ReadBytes(DATANAMELEN);
        m_FH1.m_strDataName         = CTranslateUtilities.PascalToCString(byteFileString);
        byteFileString = m_binaryReader.ReadBytes(MISCINFOLEN);
        m_FH1.m_strMiscInfo         = CTranslateUtilities.PascalToCString(byteFileString);
        byteFileString = m_binaryReader.ReadBytes(OPERATORLEN);
        m_FH1.m_strOperator         = CTranslateUtilities.PascalToCString(byteFileString);
        byteFileString = m_binaryReader.ReadBytes(DATETIMELEN);
        m_FH1.m_strDateTime         = CTranslateUtilities.PascalToCString(byteFileString);
        byteFileString = m_binaryReader.ReadBytes(INSTMODELLEN);
        m_FH1.m_strInstModel        = CTranslateUtilities.PascalToCString(byteFileString);
        byteFileString = m_binaryReader.ReadBytes(INLETLEN);
        m_FH1.m_strInlet            = CTranslateUtilities.PascalToCString(byteFileString);
        byteFileString = m_binaryReader.ReadBytes(METHODFILELEN);
        m_FH1.m_strMethodFile       = CTranslateUtilities.PascalToCString(byteFileString);
        // The FH2 values are read by BinaryReader in little-endian order and then passed through
        // Swap16. There are 36 two-byte values, 72 bytes in all, so FH2 ends at byte 320.
        m_FH2.m_wHiFileType         = CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());
        m_FH2.m_wLoFileType         = CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());
        m_FH2.m_nSeqIndex           = CTranslateUtilities.Swap16(m_binaryReader.ReadInt16());
        m_FH2.m_nAlsBottle          = CTranslateUtilities.Swap16(m_binaryReader.ReadInt16());
        m_FH2.m_nReplicate          = CTranslateUtilities.Swap16(m_binaryReader.ReadInt16());
        m_FH2.m_nDirEntryType       = CTranslateUtilities.Swap16(m_binaryReader.ReadInt16());
        m_FH2.m_wHiDirOffset        = CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());
        m_FH2.m_wLoDirOffset        = CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());
        m_FH2.m_wHiDataOffset       = CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());
        m_FH2.m_wLoDataOffset       = CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());
        m_FH2.m_wHiRunTableOffset   = CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());
        m_FH2.m_wLoRunTableOffset   = CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());
        m_FH2.m_wHiNormOffset       = CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());
        m_FH2.m_wLoNormOffset       = CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());
        m_FH2.m_nExtraRecords       = CTranslateUtilities.Swap16(m_binaryReader.ReadInt16());
        m_FH2.m_wHiDataRecords      = CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());
        m_FH2.m_wLoDataRecords      = CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());
        m_FH2.m_wHiStartRetTime     = CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());
        m_FH2.m_wLoStartRetTime     = CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());
        m_FH2.m_wHiEndRetTime       = CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());
        m_FH2.m_wLoEndRetTime       = CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());
        m_FH2.m_wHiMaxSignal        = CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());
        m_FH2.m_wLoMaxSignal        = CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());
        m_FH2.m_wHiMinSignal        = CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());
        m_FH2.m_wLoMinSignal        = CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());
        m_FH2.m_wHiMinY             = CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());
        m_FH2.m_wLoMinY             = CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());
        m_FH2.m_wHiMaxY             = CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());
        m_FH2.m_wLoMaxY             = CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());
        m_FH2.m_wHiMinZ             = CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());
        m_FH2.m_wLoMinZ             = CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());
        m_FH2.m_wHiMaxZ             = CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());
        m_FH2.m_wLoMaxZ             = CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());
        m_FH2.m_sMode               = CTranslateUtilities.Swap16(m_binaryReader.ReadInt16());
        m_FH2.m_wHiTimeStamp        = CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());
        m_FH2.m_wLoTimeStamp        = CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());

        // The low file-type word, after its Swap16, decides the layout. A value of exactly 100
        // means the extended FH3 block follows FH2 immediately.
        m_bUsesExtendedHeaderFormat = (100 == m_FH2.m_wLoFileType);
        // read FH3 if needed
        if (m_bUsesExtendedHeaderFormat)
        {
            m_FH3 = new FILEHEADER3();
            // Unlike FH2, the FH3 numbers are kept exactly as BinaryReader reads them
            // (little-endian), with no Swap16 step.
            m_FH3.m_wHiFileType = m_binaryReader.ReadUInt16();
            m_FH3.m_wLoFileType = m_binaryReader.ReadUInt16();
            m_FH3.m_nSeqIndex = m_binaryReader.ReadInt16();
            m_FH3.m_nAlsBottle = m_binaryReader.ReadInt16();
            m_FH3.m_nReplicate = m_binaryReader.ReadInt16();
            m_FH3.m_wHiDirOffset = m_binaryReader.ReadUInt16();
            m_FH3.m_wLoDirOffset = m_binaryReader.ReadUInt16();
            m_FH3.m_wHiDataOffset = m_binaryReader.ReadUInt16();
            m_FH3.m_wLoDataOffset = m_binaryReader.ReadUInt16();
            m_FH3.m_wHiExtraRecordsOffset = m_binaryReader.ReadUInt16();
            m_FH3.m_wLoExtraRecordsOffset = m_binaryReader.ReadUInt16();
            m_FH3.m_wHiDataRecords = m_binaryReader.ReadUInt16();
            m_FH3.m_wLoDataRecords = m_binaryReader.ReadUInt16();
            m_FH3.m_wHiStartRetTime = m_binaryReader.ReadUInt16();
            m_FH3.m_wLoStartRetTime = m_binaryReader.ReadUInt16();
            m_FH3.m_wHiEndRetTime = m_binaryReader.ReadUInt16();
            m_FH3.m_wLoEndRetTime = m_binaryReader.ReadUInt16();
            m_FH3.m_wHiMaxSignal = m_binaryReader.ReadUInt16();
            m_FH3.m_wLoMaxSignal = m_binaryReader.ReadUInt16();
            m_FH3.m_wHiMinSignal = m_binaryReader.ReadUInt16();
            m_FH3.m_wLoMinSignal = m_binaryReader.ReadUInt16();
            m_FH3.m_wHiBasePeakOffset = m_binaryReader.ReadUInt16();
            m_FH3.m_wLoBasePeakOffset = m_binaryReader.ReadUInt16();
            // The date structure reads itself from the shared reader, so it consumes its own bytes
            // at this point in the sequence.
            m_FH3.m_stDateTime.Read(m_binaryReader);
            m_FH3.m_iTimeZone = m_binaryReader.ReadInt32();
            m_FH3.m_dwLanguageID = m_binaryReader.ReadUInt32();
            // ReadChars counts decoded characters rather than bytes, using the reader's encoding.
            // Each width here is a character count.
            m_FH3.m_wstrFileString = new string(m_binaryReader.ReadChars(40));
            m_FH3.m_wstrInstModel = new string(m_binaryReader.ReadChars(64));
            m_FH3.m_wstrInlet = new string(m_binaryReader.ReadChars(20));
            m_FH3.m_wstrMethPath = new string(m_binaryReader.ReadChars(255));
            m_FH3.m_wstrMethName = new string(m_binaryReader.ReadChars(255));
            m_FH3.m_wstrTuneFilePath = new string(m_binaryReader.ReadChars(255));
            m_FH3.m_wstrTuneFileName = new string(m_binaryReader.ReadChars(255));
            m_FH3.m_wstrDataFilePath = new string(m_binaryReader.ReadChars(255));
            m_FH3.m_wstrDataFileName = new string(m_binaryReader.ReadChars(255));
            m_FH3.m_wstrComputerName = new string(m_binaryReader.ReadChars(20));
            m_FH3.m_wstrUserAcctName = new string(m_binaryReader.ReadChars(20));
            m_FH3.m_wstrUserName = new string(m_binaryReader.ReadChars(40));
            m_FH3.m_wstrOperator = new string(m_binaryReader.ReadChars(40));
            m_FH3.m_wstrExpBarCode = new string(m_binaryReader.ReadChars(80));
            m_FH3.m_wstrActBarCode = new string(m_binaryReader.ReadChars(80));
            m_FH3.m_wstrDataName = new string(m_binaryReader.ReadChars(255));
            m_FH3.m_wstrMiscInfo = new string(m_binaryReader.ReadChars(255));
            m_FH3.m_wstrHashAcq = new string(m_binaryReader.ReadChars(64));
            m_FH3.m_wstrHashTune = new string(m_binaryReader.ReadChars(64));
            m_FH3.m_wstrHashExtra1 = new string(m_binaryReader.ReadChars(64));
            m_FH3.m_wstrHashExtra2 = new string(m_binaryReader.ReadChars(64));

            // Shift binds tighter than |, so this reads as lo | (hi << 16). For example, hi = 1
            // and lo = 16 give 65552.
            m_iDirOffsetInBytesZeroBased = m_FH3.m_wLoDirOffset | m_FH3.m_wHiDirOffset << MSDChemDataMSFile.BARCODELEN;
            m_iDataOffsetInBytesZeroBased = m_FH3.m_wLoDataOffset | m_FH3.m_wHiDataOffset << MSDChemDataMSFile.BARCODELEN;
            m_iStartRetentionTime = m_FH3.m_wLoStartRetTime | m_FH3.m_wHiStartRetTime << MSDChemDataMSFile.BARCODELEN;
            m_iEndRetentionTime = m_FH3.m_wLoEndRetTime | m_FH3.m_wHiEndRetTime << MSDChemDataMSFile.BARCODELEN;

        }
        else
        {
            // This is the same high/low joining as in the FH3 branch, taken from the FH2 words
            // instead.
            m_iDirOffsetInBytesZeroBased = m_FH2.m_wLoDirOffset | m_FH2.m_wHiDirOffset << MSDChemDataMSFile.BARCODELEN;
            m_iDataOffsetInBytesZeroBased = m_FH2.m_wLoDataOffset | m_FH2.m_wHiDataOffset << MSDChemDataMSFile.BARCODELEN;
            m_iStartRetentionTime = (int)m_FH2.m_wLoStartRetTime | m_FH2.m_wHiStartRetTime << MSDChemDataMSFile.BARCODELEN;
            m_iEndRetentionTime = m_FH2.m_wLoEndRetTime | m_FH2.m_wHiEndRetTime << MSDChemDataMSFile.BARCODELEN;
        }

        // The stored offset is a 1-based count of 2-byte units, so subtracting one and doubling
        // gives a zero-based byte position. For example, 65552 becomes 65551 * 2 = 131102.
        m_iDirOffsetInBytesZeroBased--;  
        m_iDirOffsetInBytesZeroBased += m_iDirOffsetInBytesZeroBased;
        m_iDataOffsetInBytesZeroBased--;  
        m_iDataOffsetInBytesZeroBased += m_iDataOffsetInBytesZeroBased;

        // An empty date string leaves m_AcquisitionTime at its default DateTime value.
        if(m_FH1.m_strDateTime.Length > 0)
        {
            try
            {
                m_AcquisitionTime = Parse(m_FH1.m_strDateTime , CultureInfo.InvariantCulture);
                
            }
            catch
            {
                isGenericDateFormat = true;
            }
            if (isGenericDateFormat)
            {
                string StdDateTime = string.Empty;
                // This case is when the system culture date is different, we are extracting only the date ---D PART--- THEN GMT PART IS NOT BEING EXTRACTED.
                if (m_FH1.m_strDateTime.Contains("+"))
                {
                    int stdDateStartPos = m_FH1.m_strDateTime.IndexOf("+");
                    StdDateTime = m_FH1.m_strDateTime.Substring(0, stdDateStartPos - 1);
                }
                else if (m_FH1.m_strDateTime.Contains("-"))
                {
                    int stdDateStartPos = m_FH1.m_strDateTime.LastIndexOf("-");
                    StdDateTime = m_FH1.m_strDateTime.Substring(0, stdDateStartPos - 1);
                }
                //No Variation in date time then used to get the total date
                else
                {
                    // With no sign in the text at all, the caller-supplied toUniversalTime value,
                    // formatted in the invariant culture, becomes the acquisition time.
                    StdDateTime = toUniversalTime.ToString(CultureInfo.InvariantCulture);
                }
                if (!string.IsNullOrEmpty(StdDateTime))
                {
                    m_AcquisitionTime = DateTime.Parse(StdDateTime, CultureInfo.InvariantCulture);
                }

            }
            m_AcquisitionTime.ToUniversalTime();
            
        }

        double retentionTime;
        // Reading spectrum 1 here checks the directory and the first record while the file is
        // being opened. A file whose FH2 record count is zero makes GetDirectoryRecord1Based throw
        // IndexOutOfRangeException from OpenRead.
        GetSpectrumByIndex1Based(1, out retentionTime);
        
        return true;
      }
      /// <summary>
      /// Get one mass spectrum by iSpectrumNumber1Based,
      /// </summary>
      /// <param name="iSpectrumNumber1Based"> 1-based index into list of mass spectra</param>
      /// <returns>provides the data of the spectrum requested as a float array of m/z and abundance pairs</returns>
      public float[] GetSpectrumByIndex1Based(int iSpectrumNumber1Based, out double dRetentionTime)
      {      
        // obtain index of record requested
        int iOffsetInBytesZeroBased       = 0;
        int iTotalResponse                = 0;
        dRetentionTime                    = 0.0;
        GetDirectoryRecord1Based(iSpectrumNumber1Based, ref iOffsetInBytesZeroBased, ref dRetentionTime, ref iTotalResponse);
        // obtain spectrum header at iOffset
        m_fileStream.Seek(iOffsetInBytesZeroBased, System.IO.SeekOrigin.Begin);
        CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());
        CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());
        CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());
        CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());
        CTranslateUtilities.Swap16(m_binaryReader.ReadInt16());
        CTranslateUtilities.Swap16(m_binaryReader.ReadInt16());
        ushort wNPoints             = CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());
        CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());
        ushort wScale               = CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16());
        CTranslateUtilities.UnpackAbundance((short)wScale);

        // The result holds two floats per point, with m/z at even indexes and abundance at odd
        // indexes.
        float[] Results = new float[wNPoints + wNPoints];
        // n starts at 2 * wNPoints and steps down by 2, so the first pair in the file fills the
        // last two slots. With 3 points: n = 6 fills [4] and [5], n = 4 fills [2] and [3], and n =
        // 2 fills [0] and [1]. The file order is therefore reversed in the array.
        for (ushort n = (ushort)(wNPoints + wNPoints); n > 0; n -= 2)
        {
			// The stored m/z is in twentieths, so a raw value of 2000 becomes 100.0.
			float val = CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16()) / 20f;
            Results[((n - 2))] = val;            // MZ
            // Each abundance word goes through Swap16, is reinterpreted as a short and is expanded
            // by UnpackAbundance before conversion to float.
            uint i = CTranslateUtilities.UnpackAbundance((short)CTranslateUtilities.Swap16(m_binaryReader.ReadUInt16()));
			float iVal = (float)i;
            Results[n - 1] = iVal; // Abundance
        }
        return Results;
      }


    /// <summary>
    /// The index parameter is not consulted. Every spectrum reports the single file-wide mode word
    /// from FH2, cast to SpectralRecordType.
    /// </summary>
    public SpectralRecordType GetSpectrumDataTypeByIndex1Based(int iSpectrumNumber1Based)
    {
      return (SpectralRecordType) m_FH2.m_sMode;
    }

    public SpectralRecordType GetSpectrumDataTypeStoredInFile()
    {
        return (SpectralRecordType)m_FH2.m_sMode; 
    }

    
      /// <summary>
      /// protected method - private from user, get record sequence from user index
      /// </summary>
      /// <param name="iIndexOneBased"> index into list of Header/Meta Records</param>
      /// <param name="iDataOffsetInBytesZeroBased"></param>
      /// <param name="dRetentionTimeMinutes"></param>
      /// <param name="iTotalResponse"></param>
      protected void GetDirectoryRecord1Based(int    iIndexOneBased,
                                                              ref int    iDataOffsetInBytesZeroBased,
                                                              ref double dRetentionTimeMinutes,
                                                              ref int    iTotalResponse) 
      {
          // The record count always comes from FH2's high and low words, joined as hi << 16 | lo,
          // whichever header format the file uses.
          int _NumberOfSpectraStoredInTheFile = (m_FH2.m_wHiDataRecords << MSDChemDataMSFile.BARCODELEN) | m_FH2.m_wLoDataRecords;
          // Valid indexes run from 1 to the record count, and anything outside that range throws
          // before the stream moves.
          if( (1 > iIndexOneBased) || (iIndexOneBased > _NumberOfSpectraStoredInTheFile) )
          {
              throw new System.IndexOutOfRangeException("Invalid directory record index: " + iIndexOneBased.ToString());
              
          }
        // For example, a directory at byte 1000 and index 3 gives a seek to 1000 + 2 * 12 = 1024.
        m_fileStream.Seek((m_iDirOffsetInBytesZeroBased + (iIndexOneBased - 1) * 12), System.IO.SeekOrigin.Begin);
        //Determine Directory Seek position by multiplying the requested Index by 12. 
        //this is done because we have 3 parameters each 4 bytes that conform to the actual directory structure

        iDataOffsetInBytesZeroBased = CTranslateUtilities.Swap32(m_binaryReader.ReadInt32());
        // As with the header offsets, the 1-based 2-byte-unit value is made zero-based and then
        // doubled into a byte position. A stored 5 becomes 8.
        iDataOffsetInBytesZeroBased  = iDataOffsetInBytesZeroBased - 1;
        iDataOffsetInBytesZeroBased += iDataOffsetInBytesZeroBased;

        dRetentionTimeMinutes      = CTranslateUtilities.Swap32(m_binaryReader.ReadInt32());
        // Dividing by 60000 turns the stored integer into minutes, so 90000 becomes 1.5.
        dRetentionTimeMinutes      = dRetentionTimeMinutes / 60000.0;

        // The third 4-byte field is the total response. Reading it leaves the stream at the start
        // of the next directory entry.
        iTotalResponse = CTranslateUtilities.Swap32(m_binaryReader.ReadInt32());    
      }

      
      
      /// <summary>
      /// Treats a '+' or '-' found after the first character as the start of a zone offset and adds
      /// the negated offset to the parsed time. One hour more is subtracted when the parsed time
      /// falls in daylight saving time. Text without such a sign is parsed as is.
      /// </summary>
      public DateTime Parse(string strDateTime, IFormatProvider formatProvider)
      {
         char[] separator = new char[] {'+', '-'};
         int index = -1;
         if ((index = strDateTime.IndexOfAny(separator)) > 0) 
         {               
            // Is Time Zone format: means time zone is appended to end
            // She, G, 2002-02-03T08:36:35.2187500+08:00                  China
            // Fr, f, 03/02/2002 13:03:43.5156250 +13:00                  Samoa
            // Po, r, 03/02/2002 05.35.54.6484375 -04.30                  Venezuela (after 1 May 2007)
            // Fr, F, 03/02/2002 16:05:16.1328125  -04:00                 Bolivia
            // Pt, U, 02/03/2002 20:44:12.6484375 -0430                   Venezuela (before 1 May 2007)
            int iOffsetHours = Convert.ToInt32(strDateTime.Substring(index, 3));
            // The rest after the hours has leading ':' or '.' removed, and its sign follows the
            // offset sign. "+13:00" gives 0 minutes and "-0430" gives -30.
            int iOffsetMinutes = (strDateTime[index] == '-' ? -1 : 1) * Convert.ToInt32(strDateTime.Substring(index+3).TrimStart(':', '.'));
            DateTime dt = DateTime.Parse(strDateTime, formatProvider);
            TimeSpan ts;
            // The daylight saving check depends on the local time zone of the machine running the
            // code.
            bool bDayLightSaving = dt.IsDaylightSavingTime();
            if(bDayLightSaving)
              ts = new TimeSpan(-iOffsetHours-1, -iOffsetMinutes, 0);
            else
              ts = new TimeSpan(-iOffsetHours, -iOffsetMinutes, 0);
            return (dt + ts);
         }
         else
         {
           // all other standard formats
           return DateTime.Parse(strDateTime, formatProvider);
         }        
      }

      /// <summary>
      /// Closes the file that was opened for reading.
      /// </summary>
      public void Close ()
      {
          // The reader is closed before the stream it wraps. Nulling the stream afterwards tells
          // the finalizer that nothing is left to close.
          m_binaryReader.Close();
          m_fileStream.Close();
          m_fileStream = null;
      }

      /// <summary>
      /// Decides between profile and peak storage for one scan. It first counts m/z gaps larger
      /// than the tolerance among the first points, and otherwise looks for a run of evenly spaced
      /// m/z values. The result is also written to StorageMode.
      /// </summary>
      public MSStorageMode CalculateStorageModeFromScanData(float[] combinedScanData, long firstXPointsToCompare, int minimumReqPoints, double mzCompTolerance, int avgPointsPerMZ)
      {
          Trace.WriteLine("Parameters used for calculating MS Storage mode:");
          Trace.WriteLine("Number of scan data points to compare(starting with first point)[x]: " + (firstXPointsToCompare).ToString());
          Trace.WriteLine("Minimum number of equi-distant points required [y]: " + (minimumReqPoints).ToString());
          Trace.WriteLine("Tolerance for M/Z values comparison [z]: " + (mzCompTolerance).ToString());
          Trace.WriteLine("Average number of data points limit, above which data is considered to be profile: " + (avgPointsPerMZ).ToString());
          
          
          // new MSStorageMode() yields the enum's zero value. The peak decision near the end
          // relies on that value still being present when no profile test succeeded.
          MSStorageMode storageMode = new MSStorageMode();

          // Extract mz and ion count values.
          double[] dblMZArray;
          double[] dblIonCountArray;
          CTranslateUtilities.ProduceMZAndIntensityVectors(combinedScanData, out dblMZArray, out dblIonCountArray);

          long numberOfDataPoints = dblIonCountArray.Length;
          // The value 1 logged below is the starting value, not yet the computed average.
          double avgDataPointsPerMZ = 1;
          int totalPtsPerMz = 1;
          Trace.WriteLine("Total number of data points in a scan: " + (numberOfDataPoints).ToString());           
          Trace.WriteLine("Start MZ: " + (dblMZArray[0]).ToString());           
          Trace.WriteLine("End MZ: " + (dblMZArray[(numberOfDataPoints - 1)]).ToString());
          Trace.WriteLine("Average number of data points per MZ of a scan: " + (avgDataPointsPerMZ).ToString());
          

          //first: find the avg data points per mz, if it is above a particular limit, then it is profile data. This is done to save time.

          if (dblMZArray.Length < firstXPointsToCompare)
              firstXPointsToCompare = dblMZArray.Length;

          // The count starts at 1 and adds one for every adjacent gap larger than mzCompTolerance,
          // so it can never exceed the number of sampled points.
          for (int startIndex = 0; startIndex < firstXPointsToCompare - 1; startIndex++)
          {
              if (Math.Abs(dblMZArray[startIndex + 1] - dblMZArray[startIndex]) > mzCompTolerance)
              {
                  totalPtsPerMz++;
              }
          }
          // An int divided by a long is whole-number division, and only then is the result stored
          // as a double. For example, 60 / 100 gives 0, and 100 / 100 gives 1.
          avgDataPointsPerMZ = totalPtsPerMz / firstXPointsToCompare;
          if (avgDataPointsPerMZ > (avgPointsPerMZ))
          {
              storageMode = MSStorageMode.ProfileMassStorage;
              Trace.WriteLine("Scan is a profile data");
              
          }


          // if above condition fails, means we need to go thru the entire scan points to check if data is equi-distant
          else
          {
              // The sample must be strictly larger than minimumReqPoints, or no sliding window
              // fits, so this case throws InvalidOperationException.
              if (firstXPointsToCompare <= minimumReqPoints)
                  throw new System.InvalidOperationException("Too less datapoints in a scan to decide MS storage mode");

              // The window size is raised to 20% of the sample when that is larger. With 200
              // points and a minimum of 10, it becomes 40.
              minimumReqPoints = Convert.ToInt32(firstXPointsToCompare * 0.2) > minimumReqPoints ? Convert.ToInt32(firstXPointsToCompare * 0.2) : minimumReqPoints;
              // mzDifferenceArray holds the first differences between neighbouring m/z values, one
              // fewer than the sample size.
              double[] mzDifferenceArray = new double[firstXPointsToCompare - 1];
              for (int startIndex = 0; startIndex < firstXPointsToCompare - 1; startIndex++)
              {
                  mzDifferenceArray[startIndex] = dblMZArray[startIndex + 1] - dblMZArray[startIndex];
              }


              // A window starts at every index below firstXPointsToCompare - minimumReqPoints. The
              // largest difference index used is then firstXPointsToCompare - 2, the last slot of
              // mzDifferenceArray.
              long lastStartIndex = firstXPointsToCompare - minimumReqPoints;
              for (int startIndex = 0; startIndex < lastStartIndex; startIndex++)
              {
                  double[] data = new double[minimumReqPoints - 1];
                  //values for the start set begins from the start index
                  for (int subArrayIndex = 1; subArrayIndex < minimumReqPoints; subArrayIndex++)
                  {
                      // data holds the second differences, that is, how much the spacing changes
                      // from one neighbour pair to the next inside the window.
                      data[subArrayIndex - 1] = mzDifferenceArray[startIndex + subArrayIndex] - mzDifferenceArray[startIndex + (subArrayIndex - 1)];
                  }
                  bool bIsEquiDistant = true;
                  for (int dataArrayIndex = 0; dataArrayIndex < data.Length - 1; dataArrayIndex++)
                  {
                      double diff1 = data[dataArrayIndex];
                      double diff2 = data[dataArrayIndex + 1];
                      if (diff2 != diff1)
                      {
                          // mz values change from positive to negative quite frequently
                          if (Math.Abs(Math.Abs(diff2) - Math.Abs(diff1)) > (mzCompTolerance))
                          {
                              bIsEquiDistant = false;
                              break;
                          }
                      }
                  }
                  // The first window that passes every comparison marks the scan as profile data,
                  // and the search stops there.
                  if (bIsEquiDistant)
                  {
                      storageMode = MSStorageMode.ProfileMassStorage;
                      break;
                  }
              }

              // A still-zero mode means neither the average test nor any window chose profile, so
              // the scan is classified as peak data.
              if (storageMode == 0)
              {
                  storageMode = MSStorageMode.PeakMassStorage;
              }

          } 
          StorageMode = storageMode;
          Trace.WriteLine("Calculated MS storage mode of a signal: " + storageMode.ToString());
          return storageMode;

      }

      public double FragmentorVoltage
      {
          get { return m_FragmentorVoltage; }
          set { m_FragmentorVoltage = value; }
      }

      public bool IsFragmentorVoltageDynamic
      {
          get { return m_IsFragmentorVoltageDynamic; }
          set { m_IsFragmentorVoltageDynamic = value; }
      }

      public string DataName
      {
          get
          {
              // FH3 text is used when the extended header was read, with FH1 as the fallback. Trim
              // removes surrounding whitespace in both cases.
              if (m_FH3 != null)
                  return m_FH3.m_wstrDataName.Trim();
              else
                  return m_FH1.m_strDataName.Trim();
          }
      }

      public string Operator
      {
          get
          {
              if (m_FH3 != null)
                  return m_FH3.m_wstrOperator.Trim();
              else
                  return m_FH1.m_strOperator.Trim();
          }
      }

      public string MiscInfo
      {
          get
          {
              if (m_FH3 != null)
                  return m_FH3.m_wstrMiscInfo.Trim();
              else
                  return m_FH1.m_strMiscInfo.Trim();
          }
      }

      public int NumberOfSpectra
      {
        get
        {
            // Multiplying by 65536 is the same as shifting the high word left by 16 bits. This
            // property reads the count from FH3 when present, while GetDirectoryRecord1Based
            // always uses FH2.
            if (m_FH3 != null)
                return m_FH3.m_wLoDataRecords + 65536 * m_FH3.m_wHiDataRecords;
            else
                return m_FH2.m_wLoDataRecords + 65536 * m_FH2.m_wHiDataRecords;
        }
      }

      public string FilePath
      {
        get
        {
          // Removing the file-name characters from the end of the full path leaves the directory
          // together with its trailing separator.
          string Path = System.IO.Path.GetFullPath(this.m_strFileName );
          string FileName = System.IO.Path.GetFileName(this.m_strFileName);
          return Path.Remove(Path.Length - FileName.Length);
        }
      }

      public string FileName
      {
        get
        {
          return System.IO.Path.GetFileName(this.m_strFileName);
        }
      } 
      
      public string InstName
      {
        get
        {
            if (m_FH3 != null)
                return m_FH3.m_wstrInstModel;
            else
                return m_FH1.m_strInstModel;;
        }
      }

      public string ALSBottle
      {
        get
        {
            // ALSBottle, Replicate and SequenceIndex always come from FH2, even when FH3 holds its
            // own copies.
            return this.m_FH2.m_nAlsBottle.ToString(CultureInfo.InvariantCulture);
        }
      }

       public string Replicate
      {
        get
        {
          return this.m_FH2.m_nReplicate.ToString(CultureInfo.InvariantCulture);
        }
      }

       public string SequenceIndex
      {
        get
        {
          return this.m_FH2.m_nSeqIndex.ToString(CultureInfo.InvariantCulture);
        }
      }

      public string AcquisitionMethod
      {
        get
        {
            if (m_FH3 != null)
                return m_FH3.m_wstrMethName;
            else
                return m_FH1.m_strMethodFile;
        }
      }

      public string Inlet
      {
        get
        {
            if (m_FH3 != null)
                return m_FH3.m_wstrInlet;
            else
                return m_FH1.m_strInlet;
        }
      }

       public string MaximumSignal
      {
        get
        {
            // The high word is cast to int and shifted 16 bits, then joined with the low word. FH2
            // is used here whatever the header format.
            int maxSignal = (((int)m_FH2.m_wHiMaxSignal) << MSDChemDataMSFile.BARCODELEN) | m_FH2.m_wLoMaxSignal;
            return maxSignal.ToString(CultureInfo.InvariantCulture);
        }
        
      }
       public string MinimumSignal
       {
           get
           {
               int iMinSignal = (((int)m_FH2.m_wHiMinSignal) << MSDChemDataMSFile.BARCODELEN) | m_FH2.m_wLoMinSignal;
               return ((int)iMinSignal).ToString(CultureInfo.InvariantCulture);
           }
       }

       public string ExpectedBarcode
       {
           get
           {
             if(m_FH3 != null)
             {
               // The barcode strings come only from the extended header, so a file with only FH1
               // and FH2 reports an empty string.
               return m_FH3.m_wstrExpBarCode;
             }
             else
                return String.Empty;
           }
       }

       public string ActualBarcode
       {
           get
           {
             if(m_FH3 != null)
             {
               return m_FH3.m_wstrActBarCode;
             }
             else
                return String.Empty;
           }
       }

      public int StartRetentiontime
      {
          // This is the raw joined header value in the file's own units, with no conversion to
          // minutes.
          get { return this.m_iStartRetentionTime; }
      }

      public int EndRetentiontime
      {
          get { return this.m_iEndRetentionTime; }
      }

      /// <summary>
      /// The value is set in OpenRead. It keeps DateTime's default when the header date text was
      /// empty.
      /// </summary>
      public DateTime AcquisitionTime
      {
          get { return m_AcquisitionTime; }
      }

      public MSStorageMode StorageMode
      {
          get { return m_StorageMode; }
          set { m_StorageMode = value; }
      }

      public int SignalIndex
      {
          get { return m_SignalIndex; }
          set 
          {
              
              // Only 1 through 4 are accepted, and any other value throws ArgumentException
              // without changing the field.
              if (value < 1 || value  > 4)
                  throw new System.ArgumentException("Invalid MS Signal index: " + value.ToString());
              m_SignalIndex = value; 
          
          }
      }

      public int MethodIndex
      {
          get { return m_MethodIndex; }
          set
          {

              // Unlike SignalIndex, 0 is allowed here, so the accepted range is 0 through 4.
              if (value < 0 || value > 4)
                  throw new System.ArgumentException("Invalid MS Method index: " + value.ToString());
              m_MethodIndex = value;
          }
      }
  }
  }
