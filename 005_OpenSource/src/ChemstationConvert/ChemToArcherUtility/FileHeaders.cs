/*
 * Declares header records for ChemStation data files that have public fields and no behavior, so
 * code reading a header fills them directly. FILEHEADER1 holds only strings, FILEHEADER2 only
 * 16-bit integers, and FILEHEADER3 mixes 16-bit pairs, 64-bit values, a SYSTEMTIME and many
 * strings.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Every field is a string, so values that look numeric, such as the file number, are kept as
    /// text.
    /// </summary>
    internal class FILEHEADER1
    {
        public string m_strFileNumber;
        public string m_strFileString;
        public string m_strDataName;
        public string m_strMiscInfo;
        public string m_strOperator;
        public string m_strDateTime;
        public string m_strInstModel;
        public string m_strInlet;
        public string m_strMethodFile;
    }

    /// <summary>
    /// Every field is a 16-bit integer, and the offset comments step by 2 bytes from 0x00 to 0x30
    /// in declaration order, so the declared order follows the listed offsets. Many values come as
    /// pairs named Hi and Lo.
    /// </summary>
    internal class FILEHEADER2
    {
        public UInt16 m_wHiFileType;            // Offset 0x00
        public UInt16 m_wLoFileType;            // Offset 0x02
        public Int16 m_nSeqIndex;               // Offset 0x04
        public Int16 m_nAlsBottle;              // Offset 0x06
        public Int16 m_nReplicate;              // Offset 0x08
        public Int16 m_nDirEntryType;           // Offset 0x0a
        public UInt16 m_wHiDirOffset;           // Offset 0x0c
        public UInt16 m_wLoDirOffset;           // Offset 0x0e
        public UInt16 m_wHiDataOffset;          // Offset 0x10;
        public UInt16 m_wLoDataOffset;          // Offset 0x12;
        public UInt16 m_wHiRunTableOffset;      // Offset 0x14;
        public UInt16 m_wLoRunTableOffset;      // Offset 0x16;
        public UInt16 m_wHiNormOffset;          // Offset 0x18;
        public UInt16 m_wLoNormOffset;          // Offset 0x1a;
        public Int16 m_nExtraRecords;           // Offset 0x1c;
        public UInt16 m_wHiDataRecords;         // Offset 0x1e;
        public UInt16 m_wLoDataRecords;         // Offset 0x20;
        public UInt16 m_wHiStartRetTime;        // Offset 0x22;
        public UInt16 m_wLoStartRetTime;        // Offset 0x24;
        public UInt16 m_wHiEndRetTime;          // Offset 0x26;
        public UInt16 m_wLoEndRetTime;          // Offset 0x28;
        public UInt16 m_wHiMaxSignal;           // Offset 0x2a;
        public UInt16 m_wLoMaxSignal;           // Offset 0x2c;
        public UInt16 m_wHiMinSignal;           // Offset 0x2e;
        public UInt16 m_wLoMinSignal;           // Offset 0x30;
        /// <summary>
        /// From here on the fields have no offset comments, and these pairs list Lo before Hi, the
        /// reverse of the pairs above, so they cannot be assumed to follow the earlier order.
        /// </summary>
        public UInt16 m_wLoMaxY;
        public UInt16 m_wHiMaxY;
        public UInt16 m_wLoMinY;
        public UInt16 m_wHiMinY;
        public UInt16 m_wLoMaxZ;
        public UInt16 m_wHiMaxZ;
        public UInt16 m_wLoMinZ;
        public UInt16 m_wHiMinZ;
        public Int16 m_sMode;
        public UInt16 m_wLoTimeStamp;
        public UInt16 m_wHiTimeStamp;

    }

    /// <summary>
    /// Compared with FILEHEADER2, it has no m_nDirEntryType and has extra-records and base-peak
    /// offset pairs in place of the run-table and norm pairs. The Y and Z bounds and the time stamp
    /// are single Int64 fields rather than 16-bit pairs.
    /// </summary>
    internal class FILEHEADER3
    {
        public UInt16 m_wHiFileType;
        public UInt16 m_wLoFileType;
        public Int16 m_nSeqIndex;
        public Int16 m_nAlsBottle;
        public Int16 m_nReplicate;
        public UInt16 m_wHiDirOffset;
        public UInt16 m_wLoDirOffset;
        public UInt16 m_wHiDataOffset;
        public UInt16 m_wLoDataOffset;
        public UInt16 m_wHiExtraRecordsOffset;
        public UInt16 m_wLoExtraRecordsOffset;
        public UInt16 m_wHiDataRecords;
        public UInt16 m_wLoDataRecords;
        public UInt16 m_wHiStartRetTime;
        public UInt16 m_wLoStartRetTime;
        public UInt16 m_wHiEndRetTime;
        public UInt16 m_wLoEndRetTime;
        public UInt16 m_wHiMaxSignal;
        public UInt16 m_wLoMaxSignal;
        public UInt16 m_wHiMinSignal;
        public UInt16 m_wLoMinSignal;
        public Int64 m_lMaxY;
        public Int64 m_lMinY;
        public Int64 m_lMaxZ;
        public Int64 m_lMinZ;
        public Int16 m_sMode;
        public Int64 m_TimeStamp;
        public UInt16 m_wHiBasePeakOffset;
        public UInt16 m_wLoBasePeakOffset;
        /// <summary>
        /// The date and time are held as a SYSTEMTIME plus a time-zone value and a language ID, not
        /// as a string like FILEHEADER1's m_strDateTime.
        /// </summary>
        public SYSTEMTIME m_stDateTime;
        public Int32 m_iTimeZone;
        public UInt32 m_dwLanguageID;
        /// <summary>
        /// The string fields cover file, method, tune and data paths and names, user and barcode
        /// data, and hash values; nothing in this class limits their length.
        /// </summary>
        public string m_wstrFileString;
        public string m_wstrInstModel;
        public string m_wstrInlet;
        public string m_wstrMethPath;
        public string m_wstrMethName;
        public string m_wstrTuneFilePath;
        public string m_wstrTuneFileName;
        public string m_wstrDataFilePath;
        public string m_wstrDataFileName;
        public string m_wstrComputerName;
        public string m_wstrUserAcctName;
        public string m_wstrUserName;
        public string m_wstrOperator;
        public string m_wstrExpBarCode;
        public string m_wstrActBarCode;
        public string m_wstrDataName;
        public string m_wstrMiscInfo;
        public string m_wstrHashAcq;
        public string m_wstrHashTune;
        public string m_wstrHashExtra1;
        public string m_wstrHashExtra2;
    }
}
