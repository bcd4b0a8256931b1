/*
 * Declares the COM-visible enumerations that the scan, spectrum-format, device and contents
 * classes use to describe an MS data file. Each member takes its number from a SharedMSConstants
 * field, except MultiMode, which combines two of them, and the two weighting members at the end.
 * Many members are aliases that share one constant, so values compare equal whatever spelling a
 * caller uses, and Enum.Parse accepts every spelling, while turning a value back into text may
 * give any one of the names that share it. Three enums carry the Flags attribute, so their values
 * are meant to be combined bitwise. The classes in the other files hold these values as
 * properties, and ScanDetails.Initialize and ScanHeader take their defaults from them.
 */
using System;
using System.Runtime.InteropServices;

namespace Agilent.MassSpectrometry.DataAnalysis
    {
    // The enumerations of the MS data file. The numeric values are those of SharedMSConstants
    // (Constants.cs); where callers spell a member differently, every spelling stands for the same value.

    /// <summary>
    /// Type of the device that acquired the data.
    /// </summary>
    [ComVisible(true)]
    public enum DeviceType
        {
        /// <summary>
        /// Unknown and None share one value, so a device stored as None reads back the same as
        /// Unknown.
        /// </summary>
        Unknown = SharedMSConstants.DeviceType_Unknown,
        None = SharedMSConstants.DeviceType_Unknown,
        /// <summary>
        /// Quadrupole, SingleQuadrupole and MS are one value, so a switch on DeviceType can use
        /// only one of them as a case label, because duplicate case values do not compile.
        /// </summary>
        Quadrupole = SharedMSConstants.DeviceType_Quadrupole,
        SingleQuadrupole = SharedMSConstants.DeviceType_Quadrupole,
        MS = SharedMSConstants.DeviceType_Quadrupole,
        IonTrap = SharedMSConstants.DeviceType_IonTrap,
        TimeOfFlight = SharedMSConstants.DeviceType_TimeOfFlight,
        /// <summary>
        /// MassSpectrometer is bound to the tandem quadrupole constant, not the single quadrupole
        /// one, so a device set to MassSpectrometer compares equal to TandemQuadrupole.
        /// </summary>
        TandemQuadrupole = SharedMSConstants.DeviceType_TandemQuadrupole,
        MassSpectrometer = SharedMSConstants.DeviceType_TandemQuadrupole,
        /// <summary>
        /// HighResTimeOfFlight equals QuadrupoleTimeOfFlight and stays distinct from TimeOfFlight,
        /// which has its own constant.
        /// </summary>
        QuadrupoleTimeOfFlight = SharedMSConstants.DeviceType_QuadrupoleTimeOfFlight,
        HighResTimeOfFlight = SharedMSConstants.DeviceType_QuadrupoleTimeOfFlight,
        RefractiveIndexDetector = SharedMSConstants.DeviceType_RefractiveIndexDetector,
        RID = SharedMSConstants.DeviceType_RefractiveIndexDetector,
        MultiWavelengthDetector = SharedMSConstants.DeviceType_MultiWavelengthDetector,
        MWD = SharedMSConstants.DeviceType_MultiWavelengthDetector,
        /// <summary>
        /// DAD and Dad differ only in letter case, so both are separate valid names for Enum.Parse
        /// and both equal DiodeArrayDetector.
        /// </summary>
        DiodeArrayDetector = SharedMSConstants.DeviceType_DiodeArrayDetector,
        DAD = SharedMSConstants.DeviceType_DiodeArrayDetector,
        Dad = SharedMSConstants.DeviceType_DiodeArrayDetector,
        VariableWavelengthDetector = SharedMSConstants.DeviceType_VariableWavelengthDetector,
        VWD = SharedMSConstants.DeviceType_VariableWavelengthDetector,
        AnalogDigitalConverter = SharedMSConstants.DeviceType_AnalogDigitalConverter,
        Adc = SharedMSConstants.DeviceType_AnalogDigitalConverter,
        FluorescenceDetector = SharedMSConstants.DeviceType_FluorescenceDetector,
        FLD = SharedMSConstants.DeviceType_FluorescenceDetector,
        EvaporativeLightScatteringDetector = SharedMSConstants.DeviceType_EvaporativeLightScatteringDetector,
        ELS = SharedMSConstants.DeviceType_EvaporativeLightScatteringDetector,
        /// <summary>
        /// ALS, Autosampler and Autoinjector are three names for one sampler value.
        /// </summary>
        ALS = SharedMSConstants.DeviceType_ALS,
        Autosampler = SharedMSConstants.DeviceType_ALS,
        Autoinjector = SharedMSConstants.DeviceType_ALS,
        WellPlateSampler = SharedMSConstants.DeviceType_WellPlateSampler,
        WPS = SharedMSConstants.DeviceType_WellPlateSampler,
        MicroWellPlateSampler = SharedMSConstants.DeviceType_MicroWellPlateSampler,
        MWPS = SharedMSConstants.DeviceType_MicroWellPlateSampler,
        CTC = SharedMSConstants.DeviceType_CTC,
        CTCPAL = SharedMSConstants.DeviceType_CTC,
        /// <summary>
        /// Most pumps pair a full name with a short one on the same constant. BinaryPump has no
        /// short form.
        /// </summary>
        IsocraticPump = SharedMSConstants.DeviceType_IsocraticPump,
        IsoPump = SharedMSConstants.DeviceType_IsocraticPump,
        BinaryPump = SharedMSConstants.DeviceType_BinaryPump,
        QuaternaryPump = SharedMSConstants.DeviceType_QuaternaryPump,
        QuatPump = SharedMSConstants.DeviceType_QuaternaryPump,
        CapillaryPump = SharedMSConstants.DeviceType_CapillaryPump,
        Cappump = SharedMSConstants.DeviceType_CapillaryPump,
        NanoPump = SharedMSConstants.DeviceType_NanoPump,
        Nanopump = SharedMSConstants.DeviceType_NanoPump,
        ThermostattedColumnCompartment = SharedMSConstants.DeviceType_ThermostattedColumnCompartment,
        ChipCube = SharedMSConstants.DeviceType_ChipCube,
        /// <summary>
        /// CANValves and CanValves differ only in case and share one value.
        /// </summary>
        CANValves = SharedMSConstants.DeviceType_CANValves,
        CanValves = SharedMSConstants.DeviceType_CANValves,
        }

    /// <summary>
    /// Kind of data a device stores (flags).
    /// </summary>
    [ComVisible(true), Flags]
    public enum StoredDataType
        {
        /// <summary>
        /// Device.StoredDataType holds this Flags enum, so a device that stores several kinds
        /// carries their members ORed together. None and unknown both name the unspecified
        /// constant.
        /// </summary>
        None = SharedMSConstants.StoredDataType_Unspecified,
        unknown = SharedMSConstants.StoredDataType_Unspecified,
        Chromatograms = SharedMSConstants.StoredDataType_Chromatograms,
        lc_signal = SharedMSConstants.StoredDataType_Chromatograms,
        InstrumentCurves = SharedMSConstants.StoredDataType_InstrumentCurves,
        opc_device_signal = SharedMSConstants.StoredDataType_InstrumentCurves,
        /// <summary>
        /// Spectra and MassSpectra come from different constants, so Spectra is not an alias of
        /// MassSpectra. Only ms_signal and ContinuumData alias MassSpectra.
        /// </summary>
        Spectra = SharedMSConstants.StoredDataType_Spectra,
        MassSpectra = SharedMSConstants.StoredDataType_MassSpectra,
        ms_signal = SharedMSConstants.StoredDataType_MassSpectra,
        ContinuumData = SharedMSConstants.StoredDataType_MassSpectra,
        /// <summary>
        /// All has its own constant. Whether it equals the OR of the other kinds depends on the
        /// values in SharedMSConstants.
        /// </summary>
        All = SharedMSConstants.StoredDataType_All,
        }

    /// <summary>
    /// Vendor of a device.
    /// </summary>
    [ComVisible(true)]
    public enum DeviceVendor
        {
        }

    /// <summary>
    /// Type of the binary files of the data file (first int of each file).
    /// </summary>
    [ComVisible(true)]
    public enum FileType
        {
        /// <summary>
        /// ScanHeader starts with MSScanDataBin as its file type. The other members name the
        /// profile, peak, mass calibration, scan actual, periodic actual and X-specific bin files
        /// that the offsets in ScanDetails and SpectrumParams point into.
        /// </summary>
        MSScanDataBin = SharedMSConstants.FileType_MSScanBinary,
        MSProfileDataBin = SharedMSConstants.FileType_MSProfileBinary,
        MSPeakDataBin = SharedMSConstants.FileType_MSPeakBinary,
        MSRuntimeCalibrationDataBin = SharedMSConstants.FileType_MSMassCalBinary,
        MSScanActualDataBin = SharedMSConstants.FileType_ScanActuals,
        MSPeriodicActualDataBin = SharedMSConstants.FileType_PeriodicActuals,
        MSScanXSpecificDataBin = SharedMSConstants.FileType_MSScan_XSpecific,
        }

    /// <summary>
    /// Storage mode of a mass spectrum.
    /// </summary>
    [ComVisible(true)]
    public enum MSStorageMode
        {
        /// <summary>
        /// StandardFullScan is the only name for the unspecified storage mode.
        /// SpectrumFormat.ValidateHeaderInfo checks only format ids and point-value counts, so no
        /// storage mode value is rejected there.
        /// </summary>
        StandardFullScan = SharedMSConstants.MSStorageMode_Unspecified,
        /// <summary>
        /// ProfileSpectrum, ProfileOnly, ProfileDataOnly and ProfileMassStorage are four spellings
        /// of one profile value.
        /// </summary>
        ProfileSpectrum = SharedMSConstants.MSStorageMode_ProfileSpectrum,
        ProfileOnly = SharedMSConstants.MSStorageMode_ProfileSpectrum,
        ProfileDataOnly = SharedMSConstants.MSStorageMode_ProfileSpectrum,
        ProfileMassStorage = SharedMSConstants.MSStorageMode_ProfileSpectrum,
        PeakDetectedSpectrum = SharedMSConstants.MSStorageMode_PeakDetectedSpectrum,
        PeakSpectrum = SharedMSConstants.MSStorageMode_PeakDetectedSpectrum,
        PeakDataOnly = SharedMSConstants.MSStorageMode_PeakDetectedSpectrum,
        PeakMassStorage = SharedMSConstants.MSStorageMode_PeakDetectedSpectrum,
        ProfileAndPeak = SharedMSConstants.MSStorageMode_PeakDetectedSpectrum,
        }

    /// <summary>
    /// Compression of the spectrum data.
    /// </summary>
    [ComVisible(true)]
    public enum CompressionScheme
        {
        /// <summary>
        /// None, NoCompression and ncNoCompression are all the same uncompressed value, which
        /// SpectrumFormat.CompressionScheme can hold.
        /// </summary>
        None = SharedMSConstants.Compression_None,
        NoCompression = SharedMSConstants.Compression_None,
        ncNoCompression = SharedMSConstants.Compression_None,
        GZip = SharedMSConstants.Compression_DeflateStream,
        ncProfile16 = SharedMSConstants.Compression_DeflateStream,
        LZ77 = SharedMSConstants.Compression_GZipStream,
        ncProfile32 = SharedMSConstants.Compression_GZipStream,
        LZF = SharedMSConstants.Compression_LZF,
        }

    /// <summary>
    /// How the X values of a spectrum are sampled.
    /// </summary>
    [ComVisible(true)]
    public enum XSamplingType
        {
        /// <summary>
        /// Interval and FixedMinMaz both mean stepped sampling. Dwell stands alone for
        /// discontinuous sampling, and Peak and XYList both mean irregular sampling.
        /// </summary>
        Interval = SharedMSConstants.XSamplingType_Stepped,
        FixedMinMaz = SharedMSConstants.XSamplingType_Stepped,
        Dwell = SharedMSConstants.XSamplingType_Discontinuous,
        Peak = SharedMSConstants.XSamplingType_Irregular,
        XYList = SharedMSConstants.XSamplingType_Irregular,
        }

    /// <summary>
    /// Kind of value of one point value of a spectrum.
    /// </summary>
    [ComVisible(true)]
    public enum DataValueType
        {
        /// <summary>
        /// PointValueFormat.Type holds this. MZ, XValue and XIntervalStart all mark the X value,
        /// and Intensity and IntensityValue both mark the abundance value.
        /// </summary>
        MZ = SharedMSConstants.DataValueType_MassToCharge,
        XValue = SharedMSConstants.DataValueType_MassToCharge,
        XIntervalStart = SharedMSConstants.DataValueType_MassToCharge,
        Intensity = SharedMSConstants.DataValueType_IonAbundance,
        IntensityValue = SharedMSConstants.DataValueType_IonAbundance,
        }

    /// <summary>
    /// Data type of values written in the data file.
    /// </summary>
    [ComVisible(true)]
    public enum DataFileValueDataType
        {
        /// <summary>
        /// PointValueFormat.DataType holds this. The DFI names pair with short names: Int32 for 32
        /// bit integers, Float and SingleFloat for 32 bit reals, and Double for 64 bit reals. The
        /// 16 and 64 bit integers have no short name.
        /// </summary>
        DATAFILEVALUE_TYPE_UNSPECIFIED = SharedMSConstants.DataFileValueDataType_Unspecified,
        DFIDataTypeNone = SharedMSConstants.DataFileValueDataType_Unspecified,
        DFI16BitInteger = SharedMSConstants.DataFileValueDataType_Int16,
        DFI32BitInteger = SharedMSConstants.DataFileValueDataType_Int32,
        Int32 = SharedMSConstants.DataFileValueDataType_Int32,
        DFI64BitInteger = SharedMSConstants.DataFileValueDataType_Int64,
        DFI32BitReal = SharedMSConstants.DataFileValueDataType_Float32,
        Float = SharedMSConstants.DataFileValueDataType_Float32,
        SingleFloat = SharedMSConstants.DataFileValueDataType_Float32,
        DFI64BitReal = SharedMSConstants.DataFileValueDataType_Float64,
        Double = SharedMSConstants.DataFileValueDataType_Float64,
        }

    /// <summary>
    /// How the values of one point value are stored.
    /// </summary>
    [ComVisible(true)]
    public enum PointValueStorageScheme
        {
        /// <summary>
        /// Contiguous and Integer both mean a plain series of values. StartPlusIncrement and Fixed
        /// both mean a start value plus a delta.
        /// </summary>
        Contiguous = SharedMSConstants.PointValueStorageScheme_Series,
        Integer = SharedMSConstants.PointValueStorageScheme_Series,
        StartPlusIncrement = SharedMSConstants.PointValueStorageScheme_StartAndDelta,
        Fixed = SharedMSConstants.PointValueStorageScheme_StartAndDelta,
        }

    /// <summary>
    /// Ionization mode (flags).
    /// </summary>
    [ComVisible(true), Flags]
    public enum IonizationMode
        {
        /// <summary>
        /// ScanDetails.Initialize sets IonMode to Unspecified. NotUsed and Others read back as that
        /// same value.
        /// </summary>
        Unspecified = SharedMSConstants.IonizationMode_Unspecified,
        NotUsed = SharedMSConstants.IonizationMode_Unspecified,
        Others = SharedMSConstants.IonizationMode_Unspecified,
        Mixed = SharedMSConstants.IonizationMode_Mixed,
        ElectronIonization = SharedMSConstants.IonizationMode_EI,
        ChemicalIonization = SharedMSConstants.IonizationMode_CI,
        Maldi = SharedMSConstants.IonizationMode_Maldi,
        Appi = SharedMSConstants.IonizationMode_Appi,
        AtmosphericPressurePhotoIonization = SharedMSConstants.IonizationMode_Appi,
        Apci = SharedMSConstants.IonizationMode_Apci,
        AtmosphericPressureChemicalIonization = SharedMSConstants.IonizationMode_Apci,
        Esi = SharedMSConstants.IonizationMode_Esi,
        ElectroSpray = SharedMSConstants.IonizationMode_Esi,
        /// <summary>
        /// MultiMode has no constant of its own. It is the bitwise OR of the ESI and APCI
        /// constants, so it equals Esi | Apci written by a caller.
        /// </summary>
        MultiMode = SharedMSConstants.IonizationMode_Esi | SharedMSConstants.IonizationMode_Apci,
        NanoSpray = SharedMSConstants.IonizationMode_NanoEsi,
        ChipCube = SharedMSConstants.IonizationMode_MSChip,
        AJSESI = SharedMSConstants.IonizationMode_JetStream,
        }

    /// <summary>
    /// Ion polarity.
    /// </summary>
    [ComVisible(true)]
    public enum IonPolarity
        {
        /// <summary>
        /// ScanDetails.Initialize defaults IonPolarity to Positive.
        /// </summary>
        Positive = SharedMSConstants.IonPolarity_Positive,
        Negative = SharedMSConstants.IonPolarity_Negative,
        }

    /// <summary>
    /// Ion detector mode of a scan.
    /// </summary>
    [ComVisible(true)]
    public enum IonDetectorMode
        {
        /// <summary>
        /// The enum has a single named member, the unspecified detector mode.
        /// </summary>
        DETECTOR_MODE_UNSPECIFIED = SharedMSConstants.IonDetectorMode_Unspecified,
        }

    /// <summary>
    /// Type of MS scan (flags).
    /// </summary>
    [ComVisible(true), Flags]
    public enum MSScanType
        {
        /// <summary>
        /// ScanDetails.Initialize sets MSScanType to Scan, which FullScan aliases. The Flags
        /// attribute lets a scan type be an OR of these members.
        /// </summary>
        Undefined = SharedMSConstants.MSScanType_Unspecified,
        Scan = SharedMSConstants.MSScanType_Scan,
        FullScan = SharedMSConstants.MSScanType_Scan,
        FullSIM = SharedMSConstants.MSScanType_SelectedIon,
        TIC = SharedMSConstants.MSScanType_TotalIon,
        ProductIon = SharedMSConstants.MSScanType_ProductIon,
        }

    /// <summary>
    /// MS level of a scan.
    /// </summary>
    [ComVisible(true)]
    public enum MSLevel
        {
        /// <summary>
        /// ScanDetails.Initialize starts every scan at MS. A scan must be set to MSMS explicitly.
        /// </summary>
        MS = SharedMSConstants.MSLevel_MS,
        MSMS = SharedMSConstants.MSLevel_MSMS,
        }

    /// <summary>
    /// Fragmentation mode of a scan.
    /// </summary>
    [ComVisible(true)]
    public enum FragmentationMode
        {
        /// <summary>
        /// ScanDetails.Initialize sets FragmentationMode to Unspecified. NoFragmentation is the
        /// same value.
        /// </summary>
        Unspecified = SharedMSConstants.FragmentationMode_Unspecified,
        NoFragmentation = SharedMSConstants.FragmentationMode_Unspecified,
        }

    /// <summary>
    /// Acquisition status written in Contents.xml.
    /// </summary>
    [ComVisible(true)]
    public enum AcqStatus
        {
        /// <summary>
        /// AcqBegin and AcqEnd bind the start and end constants.
        /// </summary>
        AcqBegin = SharedMSConstants.AcqStatus_Start,
        AcqEnd = SharedMSConstants.AcqStatus_End,
        }

    /// <summary>
    /// Measurement type written in Contents.xml.
    /// </summary>
    [ComVisible(true)]
    public enum MeasurementType
        {
        /// <summary>
        /// MeasurementType and SeparationTechnique each have one named member, which Contents
        /// exposes as a property.
        /// </summary>
        Chromatographic = SharedMSConstants.MeasurementType_Chromatographic,
        }

    /// <summary>
    /// Separation technique written in Contents.xml.
    /// </summary>
    [ComVisible(true)]
    public enum SeparationTechnique
        {
        LC = SharedMSConstants.SeparationTechnique_LC,
        }

    /// <summary>
    /// Status of the time segments for IRM calibration.
    /// </summary>
    [ComVisible(true)]
    public enum IRMStatus
        {
        /// <summary>
        /// Each status has two spellings on one constant: READY or IsNotFailed for success,
        /// NOT_READY or IsPartiallyPass when some ions are missed, and NOT_SET or IsFailed when all
        /// ions are missed.
        /// </summary>
        IRM_STATUS_READY = SharedMSConstants.IRMStatus_Success,
        IsNotFailed = SharedMSConstants.IRMStatus_Success,
        IRM_STATUS_NOT_READY = SharedMSConstants.IRMStatus_SomeIonsMissed,
        IsPartiallyPass = SharedMSConstants.IRMStatus_SomeIonsMissed,
        IRM_STATUS_NOT_SET = SharedMSConstants.IRMStatus_AllIonsMissed,
        IsFailed = SharedMSConstants.IRMStatus_AllIonsMissed,
        }

    /// <summary>
    /// Kind of an actual: recorded with every scan or periodically.
    /// </summary>
    [ComVisible(true)]
    public enum ActualType
        {
        /// <summary>
        /// PeriodicActual, ACTUAL_UNDOCUMENTED and Hardware name one value. ScanActual,
        /// ACTUAL_DOCUMENTED and ScanRecord name the other.
        /// </summary>
        PeriodicActual = SharedMSConstants.ActualType_PeriodicActuals,
        ACTUAL_UNDOCUMENTED = SharedMSConstants.ActualType_PeriodicActuals,
        Hardware = SharedMSConstants.ActualType_PeriodicActuals,
        ScanActual = SharedMSConstants.ActualType_ScanActuals,
        ACTUAL_DOCUMENTED = SharedMSConstants.ActualType_ScanActuals,
        ScanRecord = SharedMSConstants.ActualType_ScanActuals,
        }

    /// <summary>
    /// Display precision of an actual.
    /// </summary>
    [ComVisible(true)]
    public enum DisplayPrecisionType
        {
        /// <summary>
        /// FixedPrecision and Absolute both mean a set number of digits after the decimal point.
        /// </summary>
        FixedPrecision = SharedMSConstants.DisplayPrecisionType_DigitsAfterDecimal,
        Absolute = SharedMSConstants.DisplayPrecisionType_DigitsAfterDecimal,
        }

    /// <summary>
    /// Display effect of an actual.
    /// </summary>
    [ComVisible(true)]
    public enum DisplayEffectType
        {
        /// <summary>
        /// None is the only member and names the normal display effect.
        /// </summary>
        None = SharedMSConstants.DisplayEffect_Normal,
        }

    /// <summary>
    /// Type of a chromatogram or signal of a non-MS device.
    /// </summary>
    [ComVisible(true)]
    public enum ChromType
        {
        /// <summary>
        /// Signal, Absorbance and Counts all share the signal constant. TotalIon and
        /// TotalIonCurrent share a separate total ion constant.
        /// </summary>
        Signal = SharedMSConstants.ChromType_Signal,
        Absorbance = SharedMSConstants.ChromType_Signal,
        Counts = SharedMSConstants.ChromType_Signal,
        TotalIon = SharedMSConstants.ChromType_TotalIon,
        TotalIonCurrent = SharedMSConstants.ChromType_TotalIon,
        }

    /// <summary>
    /// Weighting of the TOF calibration steps (traditional and polynomial).
    /// </summary>
    [ComVisible(true)]
    public enum WtcCalWtEnum
        {
        /// <summary>
        /// These two members are literals, unlike every other member here, so a change to
        /// SharedMSConstants leaves them unchanged.
        /// </summary>
        TCWT_TCWGT_ONE = 1,
        PCWT_PCWGT_ONE = 6,
        }
    }
