using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Agilent.MassSpectrometry.DataAnalysis
    {
    /// <summary>
    /// One scan record of MSScan.bin: the scan values and one SpectrumParams per spectrum of the scan.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ScanDetails
        {
        private List<SpectrumParams> m_SpectrumParams;

        /// <summary>
        /// Creates an initialized scan record.
        /// </summary>
        public ScanDetails()
            {
            Initialize();
            }

        /// <summary>
        /// Sets every value back to its default and removes the spectrum parameters.
        /// </summary>
        public void Initialize()
            {
            m_SpectrumParams = new List<SpectrumParams>();
            ScanID = 0;
            MethodID = 0;
            TimeSegmentID = 0;
            ScanTime = 0;
            MSLevel = MSLevel.MS;
            MSScanType = MSScanType.Scan;
            TIC = 0;
            BasePeakMZ = 0;
            BasePeakValue = 0;
            CalibrationID = 0;
            CycleNumber = 0;
            Status = 0;
            IonMode = IonizationMode.Unspecified;
            IonPolarity = IonPolarity.Positive;
            Fragmentor = 0;
            CollisionEnergy = 0;
            MZOfInterest = 0;
            AbundanceLimit = 0;
            SamplingPeriod = 0;
            MeasuredMassRangeMin = 0;
            MeasuredMassRangeMax = 0;
            Threshold = 0;
            ChargeState = 0;
            FragmentationMode = FragmentationMode.Unspecified;
            IsFragmentorDynamic = false;
            IsCollisionEnergyDynamic = false;
            ChromScaleFactor = 1.0;
            MassCalOffset = 0;
            ActualsOffset = 0;
            NumOfActuals = 0;
            DataDependentParams = new DataDependentParams();
            XSpecificParamType = new XSpecificParamType();
            PaddingBytes = null;
            }

        /// <summary>Scan id (1 based).</summary>
        public int ScanID { get; set; }
        /// <summary>Method (experiment) id.</summary>
        public int MethodID { get; set; }
        /// <summary>Time segment of the scan.</summary>
        public int TimeSegmentID { get; set; }
        /// <summary>Retention time in minutes.</summary>
        public double ScanTime { get; set; }
        /// <summary>MS level.</summary>
        public MSLevel MSLevel { get; set; }
        /// <summary>Scan type.</summary>
        public MSScanType MSScanType { get; set; }
        /// <summary>Total ion current.</summary>
        public double TIC { get; set; }
        /// <summary>m/z of the base peak.</summary>
        public double BasePeakMZ { get; set; }
        /// <summary>Abundance of the base peak.</summary>
        public double BasePeakValue { get; set; }
        /// <summary>Default calibration used.</summary>
        public int CalibrationID { get; set; }
        /// <summary>Cycle number.</summary>
        public int CycleNumber { get; set; }
        /// <summary>Status of the scan.</summary>
        public int Status { get; set; }
        /// <summary>Ionization mode.</summary>
        public IonizationMode IonMode { get; set; }
        /// <summary>Ion polarity.</summary>
        public IonPolarity IonPolarity { get; set; }
        /// <summary>Fragmentor voltage.</summary>
        public double Fragmentor { get; set; }
        /// <summary>Collision energy.</summary>
        public double CollisionEnergy { get; set; }
        /// <summary>m/z of interest.</summary>
        public double MZOfInterest { get; set; }
        /// <summary>Abundance limit.</summary>
        public double AbundanceLimit { get; set; }
        /// <summary>Sampling period.</summary>
        public double SamplingPeriod { get; set; }
        /// <summary>Lowest m/z measured.</summary>
        public double MeasuredMassRangeMin { get; set; }
        /// <summary>Highest m/z measured.</summary>
        public double MeasuredMassRangeMax { get; set; }
        /// <summary>Threshold.</summary>
        public double Threshold { get; set; }
        /// <summary>Charge state.</summary>
        public int ChargeState { get; set; }
        /// <summary>Fragmentation mode.</summary>
        public FragmentationMode FragmentationMode { get; set; }
        /// <summary>Whether the fragmentor voltage is dynamic.</summary>
        public bool IsFragmentorDynamic { get; set; }
        /// <summary>Whether the collision energy is dynamic.</summary>
        public bool IsCollisionEnergyDynamic { get; set; }
        /// <summary>Chromatogram scale factor.</summary>
        public double ChromScaleFactor { get; set; }
        /// <summary>Offset of the run time calibration in MSMassCal.bin (set by the writer).</summary>
        public long MassCalOffset { get; set; }
        /// <summary>Offset of the scan actuals in MSScanActuals.bin (set by the writer).</summary>
        public long ActualsOffset { get; set; }
        /// <summary>Number of scan actuals (set by the writer).</summary>
        public int NumOfActuals { get; set; }
        /// <summary>Data dependent scan parameters.</summary>
        public DataDependentParams DataDependentParams { get; set; }
        /// <summary>Place of the scan's values in MSScan_XSpecific.bin (set by the writer).</summary>
        public XSpecificParamType XSpecificParamType { get; set; }
        /// <summary>Padding bytes, ScanHeader.ScanRecordPadding long.</summary>
        public byte[] PaddingBytes { get; set; }

        /// <summary>
        /// Adds the parameters of one spectrum of the scan.
        /// </summary>
        /// <param name="spectrumParams">The spectrum parameters</param>
        public void AddElement(SpectrumParams spectrumParams)
            {
            m_SpectrumParams.Add(spectrumParams);
            }

        /// <summary>
        /// Returns the spectrum parameters at an index.
        /// </summary>
        /// <param name="index">Zero based index</param>
        public SpectrumParams GetElementByIndex(int index)
            {
            return m_SpectrumParams[index];
            }

        /// <summary>
        /// Number of spectrum parameters of the scan.
        /// </summary>
        public int GetSpectrumParamCount()
            {
            return m_SpectrumParams.Count;
            }
        }

    /// <summary>
    /// Parameters of one spectrum of a scan and its place in MSProfile.bin or MSPeak.bin.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class SpectrumParams
        {
        /// <summary>Format of the spectrum (ScanHeader spectrum format id).</summary>
        public int SpectrumFormatId { get; set; }
        /// <summary>Offset of the spectrum in its bin file (set by the writer).</summary>
        public long SpectrumOffset { get; set; }
        /// <summary>Bytes written (set by the writer).</summary>
        public int ByteCount { get; set; }
        /// <summary>Points written (set by the writer).</summary>
        public int PointCount { get; set; }
        /// <summary>Bytes before compression (set by the writer).</summary>
        public int UncompressedByteCount { get; set; }
        /// <summary>Lowest X value.</summary>
        public double MinX { get; set; }
        /// <summary>Highest X value.</summary>
        public double MaxX { get; set; }
        /// <summary>Lowest Y value.</summary>
        public double MinY { get; set; }
        /// <summary>Highest Y value.</summary>
        public double MaxY { get; set; }
        /// <summary>Measured noise.</summary>
        public double MeasuredNoise { get; set; }
        /// <summary>Y offset of the one data range compression.</summary>
        public double OneDataRangeDeltaYOffset { get; set; }
        }

    /// <summary>
    /// Data dependent parameters of a scan.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class DataDependentParams
        {
        /// <summary>Id of the parent scan.</summary>
        public int ParentScanId { get; set; }
        /// <summary>m/z of interest in the parent scan.</summary>
        public double ParentMzOfInterest { get; set; }
        /// <summary>Further parameters.</summary>
        public double[] DDOtherParams { get; set; }
        }

    /// <summary>
    /// Place of the MSScan_XSpecific values of a scan.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class XSpecificParamType
        {
        /// <summary>Offset in MSScan_XSpecific.bin.</summary>
        public long Offset { get; set; }
        /// <summary>Bytes written.</summary>
        public int ByteCount { get; set; }
        }

    /// <summary>
    /// The information of Contents.xml.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Contents
        {
        private string m_InstrumentName = string.Empty;

        /// <summary>Time the data was acquired.</summary>
        public DateTime AcquiredTime { get; set; }

        /// <summary>Name of the instrument.</summary>
        public string InstrumentName
            {
            get { return m_InstrumentName; }
            set { m_InstrumentName = value; }
            }

        /// <summary>Measurement type.</summary>
        public MeasurementType MeasurementType { get; set; }

        /// <summary>Separation technique.</summary>
        public SeparationTechnique SeparationTechnique { get; set; }

        internal void Validate()
            {
            if (m_InstrumentName == null)
                {
                throw new ArgumentNullException(BaseUtilities.GetResourceString("InvalidInstrumentName", true));
                }
            }
        }

    /// <summary>
    /// A device of the data file, as written to Devices.xml.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Device
        {
        private string m_DeviceName = string.Empty;
        private string m_ModelName = string.Empty;
        private string m_SerialNumber = string.Empty;
        private int m_OrdinalNumber = 1;

        /// <summary>Name of the device.</summary>
        public string DeviceName
            {
            get { return m_DeviceName; }
            set { m_DeviceName = value; }
            }

        /// <summary>Model number of the device.</summary>
        public string ModelName
            {
            get { return m_ModelName; }
            set { m_ModelName = value; }
            }

        /// <summary>Ordinal number among devices of the same type (1 based).</summary>
        public int OrdinalNumber
            {
            get { return m_OrdinalNumber; }
            set { m_OrdinalNumber = value; }
            }

        /// <summary>Serial number of the device.</summary>
        public string SerialNumber
            {
            get { return m_SerialNumber; }
            set { m_SerialNumber = value; }
            }

        /// <summary>Type of the device.</summary>
        public DeviceType DeviceType { get; set; }

        /// <summary>Kinds of data the device stores.</summary>
        public StoredDataType StoredDataType { get; set; }

        /// <summary>Delay of the device.</summary>
        public double Delay { get; set; }

        /// <summary>Vendor of the device.</summary>
        public DeviceVendor DeviceVendor { get; set; }

        internal void Validate()
            {
            if (String.IsNullOrEmpty(m_DeviceName) || m_ModelName == null || m_SerialNumber == null || m_OrdinalNumber <= 0)
                {
                throw new ArgumentException(BaseUtilities.GetResourceString("InvalidDevice", true));
                }
            }
        }
    }
