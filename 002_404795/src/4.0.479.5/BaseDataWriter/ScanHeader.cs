using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Agilent.MassSpectrometry.DataAnalysis
    {
    /// <summary>
    /// Describes the header of MSScan.bin: the information common to all scans and the
    /// spectrum formats a scan record refers to.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ScanHeader
        {
        private FileType m_FileType = FileType.MSScanDataBin;
        private int m_CheckSum;
        private int m_FileVersion = 1;
        private DeviceType m_DeviceType;
        private int m_NumOfSpectraPerScan;
        private int m_ScanRecordPadding;
        private int m_ScanRecordOffset;
        private List<SpectrumFormat> m_SpectrumFormats = new List<SpectrumFormat>();

        /// <summary>
        /// Type of the file (MSScan.bin).
        /// </summary>
        public FileType FileType
            {
            get { return m_FileType; }
            set { m_FileType = value; }
            }

        /// <summary>
        /// Checksum field of the header.
        /// </summary>
        public int CheckSum
            {
            get { return m_CheckSum; }
            set { m_CheckSum = value; }
            }

        /// <summary>
        /// Version of the file.
        /// </summary>
        public int FileVersion
            {
            get { return m_FileVersion; }
            set { m_FileVersion = value; }
            }

        /// <summary>
        /// Type of the device that acquired the scans.
        /// </summary>
        public DeviceType DeviceType
            {
            get { return m_DeviceType; }
            set { m_DeviceType = value; }
            }

        /// <summary>
        /// Number of spectra (SpectrumParams) in each scan record.
        /// </summary>
        public int NumOfSpectraPerScan
            {
            get { return m_NumOfSpectraPerScan; }
            set { m_NumOfSpectraPerScan = value; }
            }

        /// <summary>
        /// Number of spectrum formats in the header.
        /// </summary>
        public int NumOfSpectraFormats
            {
            get { return m_SpectrumFormats.Count; }
            }

        /// <summary>
        /// Number of padding bytes at the end of each scan record.
        /// </summary>
        public int ScanRecordPadding
            {
            get { return m_ScanRecordPadding; }
            set { m_ScanRecordPadding = value; }
            }

        /// <summary>
        /// Offset of the first scan record in MSScan.bin (set by the writer).
        /// </summary>
        public int ScanRecordOffset
            {
            get { return m_ScanRecordOffset; }
            set { m_ScanRecordOffset = value; }
            }

        /// <summary>
        /// Adds a spectrum format.
        /// </summary>
        /// <param name="spectrumFormat">The spectrum format</param>
        public void AddElement(SpectrumFormat spectrumFormat)
            {
            m_SpectrumFormats.Add(spectrumFormat);
            }

        /// <summary>
        /// Returns the spectrum format at an index.
        /// </summary>
        /// <param name="index">Zero based index</param>
        public SpectrumFormat GetElementForIndex(int index)
            {
            return m_SpectrumFormats[index];
            }

        /// <summary>
        /// Returns the spectrum format with a format id, null if there is none.
        /// </summary>
        /// <param name="formatId">The format id</param>
        public SpectrumFormat GetElement(int formatId)
            {
            foreach (SpectrumFormat spectrumFormat in m_SpectrumFormats)
                {
                if (spectrumFormat.FormatId == formatId)
                    {
                    return spectrumFormat;
                    }
                }
            return null;
            }

        internal void ValidateHeaderInfo()
            {
            if (m_NumOfSpectraPerScan <= 0 || m_SpectrumFormats.Count <= 0 || m_ScanRecordPadding < 0)
                {
                throw new ArgumentException(BaseUtilities.GetResourceString("InvalidScanHeader", true));
                }
            foreach (SpectrumFormat spectrumFormat in m_SpectrumFormats)
                {
                if (spectrumFormat.FormatId <= 0 || spectrumFormat.NumOfValuesPerPoint <= 0)
                    {
                    throw new ArgumentException(BaseUtilities.GetResourceString("InvalidSpectrumFormat", true));
                    }
                }
            }
        }

    /// <summary>
    /// Format of the spectra of one kind: storage mode, compression and the point values.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class SpectrumFormat
        {
        private int m_FormatId;
        private MSStorageMode m_MSStorageMode;
        private CompressionScheme m_CompressionScheme;
        private XSamplingType m_XSamplingType;
        private List<PointValueFormat> m_PointValues = new List<PointValueFormat>();

        /// <summary>
        /// Id of the format (1 based), referred to by SpectrumParams.SpectrumFormatId.
        /// </summary>
        public int FormatId
            {
            get { return m_FormatId; }
            set { m_FormatId = value; }
            }

        /// <summary>
        /// Profile or peak detected.
        /// </summary>
        public MSStorageMode MSStorageMode
            {
            get { return m_MSStorageMode; }
            set { m_MSStorageMode = value; }
            }

        /// <summary>
        /// Compression of the spectra.
        /// </summary>
        public CompressionScheme CompressionScheme
            {
            get { return m_CompressionScheme; }
            set { m_CompressionScheme = value; }
            }

        /// <summary>
        /// Sampling of the X values.
        /// </summary>
        public XSamplingType XSamplingType
            {
            get { return m_XSamplingType; }
            set { m_XSamplingType = value; }
            }

        /// <summary>
        /// Number of point values (X, Y, ...) of each point.
        /// </summary>
        public int NumOfValuesPerPoint
            {
            get { return m_PointValues.Count; }
            }

        /// <summary>
        /// Adds a point value format; its PointID is its 1 based position.
        /// </summary>
        /// <param name="pointValueFormat">The point value format</param>
        public void AddElement(PointValueFormat pointValueFormat)
            {
            m_PointValues.Add(pointValueFormat);
            pointValueFormat.PointID = m_PointValues.Count;
            }

        /// <summary>
        /// Returns the point value format at an index.
        /// </summary>
        /// <param name="index">Zero based index</param>
        public PointValueFormat GetElementForIndex(int index)
            {
            return m_PointValues[index];
            }
        }

    /// <summary>
    /// Format of one value (X or Y) of the points of a spectrum.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class PointValueFormat
        {
        private int m_PointID;
        private DataValueType m_Type;
        private double m_ScaleFactor = 1.0;
        private DataFileValueDataType m_DataType;
        private PointValueStorageScheme m_StorageScheme;

        /// <summary>
        /// Position of the value in the point (1 based).
        /// </summary>
        public int PointID
            {
            get { return m_PointID; }
            set { m_PointID = value; }
            }

        /// <summary>
        /// Kind of value (m/z, intensity, ...).
        /// </summary>
        public DataValueType Type
            {
            get { return m_Type; }
            set { m_Type = value; }
            }

        /// <summary>
        /// Scale factor of the values.
        /// </summary>
        public double ScaleFactor
            {
            get { return m_ScaleFactor; }
            set { m_ScaleFactor = value; }
            }

        /// <summary>
        /// Data type of the stored values.
        /// </summary>
        public DataFileValueDataType DataType
            {
            get { return m_DataType; }
            set { m_DataType = value; }
            }

        /// <summary>
        /// How the values are stored.
        /// </summary>
        public PointValueStorageScheme StorageScheme
            {
            get { return m_StorageScheme; }
            set { m_StorageScheme = value; }
            }
        }
    }
