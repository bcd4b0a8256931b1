/*
 * Defines two holders of fixed values for reading mass-spectrometry acquisition data.
 * SharedMSConstants is internal and holds Int32 codes in groups named by prefix: compression, data
 * units, value types, devices, file types, ionization, polarity, scan types and others.
 * SharedMSStrings is public and holds directory names, file names, file extensions and registry
 * subkey paths. Neither class has state or behaviour, and private constructors stop callers from
 * creating instances. Some groups are single-bit flags with combined masks and others are plain
 * sequential codes, so a value must be tested the way its own group is built.
 */
using System;

namespace Agilent.MassSpectrometry
{
    /// <summary>
    /// Holds only const Int32 fields. Because the class is internal, code outside this assembly
    /// cannot see these codes. The C# compiler copies const values into each place that uses them.
    /// </summary>
    internal class SharedMSConstants
    {
        /// <summary>
        /// Each compression value from 0x01 to 0x100 is a distinct single bit, so one Int32 can
        /// carry several at once. Compression_None is 0, so a bitwise AND test against it is always
        /// zero; compare with == instead.
        /// </summary>
        public const Int32 Compression_None = 0x00;
        public const Int32 Compression_DataRange = 0x01;
        public const Int32 Compression_Threshold = 0x02;
        public const Int32 Compression_Wiff = 0x04;
        public const Int32 Compression_PackedFloat = 0x08;
        public const Int32 Compression_LPC = 0x10;
        public const Int32 Compression_TOF_None = 0x20;
        public const Int32 Compression_OneDataRange = 0x40;
        public const Int32 Compression_DeflateStream = 0x80;
        /// <summary>
        /// 0x100 is 256, the ninth bit, so this flag does not fit in an 8-bit field, unlike the
        /// compression flags above it.
        /// </summary>
        public const Int32 Compression_GZipStream = 0x100;

        /// <summary>
        /// Data units are plain codes, not bits, and must be compared with ==.
        /// </summary>
        public const Int32 DataUnit_Unspecified = 0;
        public const Int32 DataUnit_Mixed = 1;
        /// <summary>
        /// From here to Meters the values are not in numeric order in the source. Scan the whole
        /// group before choosing a new value so that no code is used twice.
        /// </summary>
        public const Int32 DataUnit_AbsorbanceUnits = 11;
        public const Int32 DataUnit_Abundance = 12;
        public const Int32 DataUnit_Counts = 16;
        public const Int32 DataUnit_Daltons = 9;
        public const Int32 DataUnit_Microseconds = 6;
        public const Int32 DataUnit_Microvolts = 15;
        public const Int32 DataUnit_MilliDaltons = 17;
        public const Int32 DataUnit_Milliseconds = 5;
        public const Int32 DataUnit_Millivolts = 14;
        public const Int32 DataUnit_Minutes = 3;
        public const Int32 DataUnit_Nanometers = 8;
        public const Int32 DataUnit_Nanoseconds = 7;
        public const Int32 DataUnit_PartsPerMillion = 18;
        public const Int32 DataUnit_ScanNumber = 2;
        public const Int32 DataUnit_Seconds = 4;
        public const Int32 DataUnit_Thompsons = 10;
        public const Int32 DataUnit_Volts = 13;
        /// <summary>
        /// From AbsorptionUnits onward the codes rise by one, from 20 up to 37 for Meters.
        /// </summary>
        public const Int32 DataUnit_AbsorptionUnits = 20;
        public const Int32 DataUnit_AbundanceUnits = 21;
        public const Int32 DataUnit_CountsPerSecond = 22;
        public const Int32 DataUnit_Centigrade = 23;
        public const Int32 DataUnit_Liter = 24;
        public const Int32 DataUnit_MicroLiter = 25;
        public const Int32 DataUnit_MilliAbsorbanceUnits = 26;
        public const Int32 DataUnit_MilliLiter = 27;
        public const Int32 DataUnit_MilliThompsons = 28;
        public const Int32 DataUnit_NanoLiter = 29;
        public const Int32 DataUnit_NoUnits = 30;
        public const Int32 DataUnit_Percent = 31;
        public const Int32 DataUnit_ResponseUnits = 32;
        public const Int32 DataUnit_Unit = 33;
        public const Int32 DataUnit_UnitCharge = 34;
        public const Int32 DataUnit_VoltageUnits = 35;
        public const Int32 DataUnit_Centimeters = 36;
        public const Int32 DataUnit_Meters = 37;

        /// <summary>
        /// Value-type codes are plain numbers, not bits. They run 0 through 15 in order, then
        /// continue from 19.
        /// </summary>
        public const Int32 DataValueType_Unspecified = 0;
        public const Int32 DataValueType_Mixed = 1;
        public const Int32 DataValueType_AcqTime = 2;
        public const Int32 DataValueType_ScanNumber = 3;
        public const Int32 DataValueType_Wavelength = 4;
        public const Int32 DataValueType_MassToCharge = 5;
        public const Int32 DataValueType_Mass = 6;
        public const Int32 DataValueType_FlightTime = 7;
        public const Int32 DataValueType_Response = 8;
        public const Int32 DataValueType_OpticalEmission = 9;
        public const Int32 DataValueType_OpticalAbsorption = 10;
        public const Int32 DataValueType_RefractiveIndex = 11;
        public const Int32 DataValueType_Conductivity = 12;
        public const Int32 DataValueType_Current = 13;
        public const Int32 DataValueType_Voltage = 14;
        public const Int32 DataValueType_IonAbundance = 15;
        /// <summary>
        /// Numbering resumes at 19 here and then rises by one up to SignalToNoise at 39.
        /// </summary>
        public const Int32 DataValueType_AccumulationTime = 19;
        public const Int32 DataValueType_AcqTimeDifference = 20;
        public const Int32 DataValueType_AcqTimeResolution = 21;
        public const Int32 DataValueType_DoubleBondEquivalent = 22;
        public const Int32 DataValueType_CorrelationCoefficient = 23;
        public const Int32 DataValueType_DeconvolutedMass = 24;
        public const Int32 DataValueType_MassDifference = 25;
        public const Int32 DataValueType_MatchScore = 26;
        public const Int32 DataValueType_MaxMergeHeight = 27;
        public const Int32 DataValueType_MzDifference = 28;
        public const Int32 DataValueType_MzResolution = 29;
        public const Int32 DataValueType_PeakArea = 30;
        public const Int32 DataValueType_PeakAreaRatio = 31;
        public const Int32 DataValueType_PeakHeight = 32;
        public const Int32 DataValueType_PeakHeightRatio = 33;
        public const Int32 DataValueType_PeakSymmetry = 34;
        public const Int32 DataValueType_PeakVolume = 35;
        public const Int32 DataValueType_PeakVolumeRatio = 36;
        public const Int32 DataValueType_PhysicalVolume = 37;
        public const Int32 DataValueType_RelativeDifference = 38;
        public const Int32 DataValueType_SignalToNoise = 39;

        /// <summary>
        /// Device types are plain codes grouped in decades. Mass-spectrometer kinds use 0–6,
        /// detectors the teens, samplers the twenties, pumps the thirties and column and valve
        /// hardware the forties.
        /// </summary>
        public const Int32 DeviceType_Unknown = 0;
        public const Int32 DeviceType_Mixed = 1;
        public const Int32 DeviceType_Quadrupole = 2;
        public const Int32 DeviceType_IonTrap = 3;
        public const Int32 DeviceType_TimeOfFlight = 4;
        public const Int32 DeviceType_TandemQuadrupole = 5;
        public const Int32 DeviceType_QuadrupoleTimeOfFlight = 6;

        /// <summary>
        /// Detector device codes, 10 through 19.
        /// </summary>
        public const Int32 DeviceType_FlameIonizationDetector = 10;
        public const Int32 DeviceType_ThermalConductivityDetector = 11;
        public const Int32 DeviceType_RefractiveIndexDetector = 12;
        public const Int32 DeviceType_MultiWavelengthDetector = 13;
        public const Int32 DeviceType_DiodeArrayDetector = 14;
        public const Int32 DeviceType_VariableWavelengthDetector = 15;
        public const Int32 DeviceType_AnalogDigitalConverter = 16;
        public const Int32 DeviceType_ElectronCaptureDetector = 17;
        public const Int32 DeviceType_FluorescenceDetector = 18;
        public const Int32 DeviceType_EvaporativeLightScatteringDetector = 19;

        /// <summary>
        /// Sampler device codes, 20 through 23.
        /// </summary>
        public const Int32 DeviceType_ALS = 20;
        public const Int32 DeviceType_WellPlateSampler = 21;
        public const Int32 DeviceType_MicroWellPlateSampler = 22;
        public const Int32 DeviceType_CTC = 23;

        /// <summary>
        /// Pump device codes, 30 through 34.
        /// </summary>
        public const Int32 DeviceType_IsocraticPump = 30;
        public const Int32 DeviceType_BinaryPump = 31;
        public const Int32 DeviceType_QuaternaryPump = 32;
        public const Int32 DeviceType_CapillaryPump = 33;
        public const Int32 DeviceType_NanoPump = 34;

        /// <summary>
        /// Column compartment, chip and valve device codes, 40 through 42.
        /// </summary>
        public const Int32 DeviceType_ThermostattedColumnCompartment = 40;
        public const Int32 DeviceType_ChipCube = 41;
        public const Int32 DeviceType_CANValves = 42;

        /// <summary>
        /// File-type literals are hexadecimal. The MS-side group sits in the 0x100 range and the
        /// chromatogram and spectrum group in the 0x200 range.
        /// </summary>
        public const Int32 FileType_MSScanSchema = 0x100;
        public const Int32 FileType_MSScanBinary = 0x101;
        public const Int32 FileType_MSProfileBinary = 0x102;
        public const Int32 FileType_MSPeakBinary = 0x103;
        public const Int32 FileType_MSMassCalBinary = 0x104;
        public const Int32 FileType_MSDefaultMassCal = 0x105;
        public const Int32 FileType_MSTimeSegment = 0x106;
        public const Int32 FileType_Contents = 0x107;
        public const Int32 FileType_ScanActuals = 0x108;
        public const Int32 FileType_PeriodicActuals = 0x109;
        /// <summary>
        /// Because these are hex literals, 0x109 above is 265 and this 0x110 is 272, not 110.
        /// </summary>
        public const Int32 FileType_MethodParamChange = 0x110;
        public const Int32 FileType_MSUserCalIndex = 0x111;
        public const Int32 FileType_MSUserCal = 0x112;
        public const Int32 FileType_MSScan_XSpecific = 0x113;
        /// <summary>
        /// The chromatogram and spectrum directory and data codes, 0x200 through 0x203, are paired
        /// with the .cd, .cg, .sd and .sp extensions in SharedMSStrings.
        /// </summary>
        public const Int32 FileType_ChromDirectoryBinary = 0x200;
        public const Int32 FileType_ChromatogramBinary = 0x201;
        public const Int32 FileType_SpecDirectoryBinary = 0x202;
        public const Int32 FileType_SpectrumBinary = 0x203;

        /// <summary>
        /// Unspecified is 0 and Mixed is 1. From EI upward, each mode is a distinct power of two,
        /// so modes can be OR'd together and tested with a bitwise AND.
        /// </summary>
        public const Int32 IonizationMode_Unspecified = 0;
        public const Int32 IonizationMode_Mixed = 1;
        public const Int32 IonizationMode_EI = 2;
        public const Int32 IonizationMode_CI = 4;
        public const Int32 IonizationMode_Maldi = 8;
        public const Int32 IonizationMode_Appi = 16;
        public const Int32 IonizationMode_Apci = 32;
        public const Int32 IonizationMode_Esi = 64;
        public const Int32 IonizationMode_NanoEsi = 128;
        /// <summary>
        /// The sequence goes from 128 for NanoEsi straight to 512 here, then doubles to 1024 and
        /// 2048.
        /// </summary>
        public const Int32 IonizationMode_MSChip = 512;
        public const Int32 IonizationMode_ICP = 1024;
        public const Int32 IonizationMode_JetStream = 2048;

        /// <summary>
        /// Polarity is a plain code, not a flag. Positive is 0, so an Int32 left at its default
        /// value reads as Positive rather than Unassigned.
        /// </summary>
        public const Int32 IonPolarity_Positive = 0;
        public const Int32 IonPolarity_Negative = 1;
        public const Int32 IonPolarity_Unassigned = 2;
        public const Int32 IonPolarity_Mixed = 3;

        /// <summary>
        /// The low four bits mark single-stage scan kinds, 0x0001 to 0x0008. Bits 0x0100 to 0x1000
        /// mark the multi-stage kinds. Each value is one bit, so they can be combined and tested
        /// with a bitwise AND.
        /// </summary>
        public const Int32 MSScanType_Scan = 0x0001;
        public const Int32 MSScanType_SelectedIon = 0x0002;
        public const Int32 MSScanType_HighResolutionScan = 0x0004;
        public const Int32 MSScanType_TotalIon = 0x0008;
        public const Int32 MSScanType_MultipleReaction = 0x0100;
        public const Int32 MSScanType_ProductIon = 0x0200;
        public const Int32 MSScanType_PrecursorIon = 0x0400;
        public const Int32 MSScanType_NeutralLoss = 0x0800;
        public const Int32 MSScanType_NeutralGain = 0x1000;

        /// <summary>
        /// Unspecified is 0, so it matches nothing under a bitwise AND test and needs an ==
        /// comparison.
        /// </summary>
        public const Int32 MSScanType_Unspecified = 0x0000;
        /// <summary>
        /// All is AllMS OR'd with AllMSN: 0x000f | 0x1f00 = 0x1f0f, which covers every scan-type
        /// bit defined above.
        /// </summary>
        public const Int32 MSScanType_All = 0x1f0f;
        /// <summary>
        /// AllMS is 0x0001 | 0x0002 | 0x0004 | 0x0008 = 0x000f. For example, 0x0200 &amp; 0x000f is
        /// 0, so a ProductIon scan does not count as single-stage MS.
        /// </summary>
        public const Int32 MSScanType_AllMS = 0x000f;
        /// <summary>
        /// AllMSN is 0x0100 | 0x0200 | 0x0400 | 0x0800 | 0x1000 = 0x1f00. Adding a new multi-stage
        /// bit outside this range requires updating this mask and All together.
        /// </summary>
        public const Int32 MSScanType_AllMSN = 0x1f00;

        /// <summary>
        /// Storage mode is a plain code. Profile and peak-detected spectra are 2 and 3, and Mixed
        /// is 1.
        /// </summary>
        public const Int32 MSStorageMode_Unspecified = 0;
        public const Int32 MSStorageMode_Mixed = 1;
        public const Int32 MSStorageMode_ProfileSpectrum = 2;
        public const Int32 MSStorageMode_PeakDetectedSpectrum = 3;

        /// <summary>
        /// Plain codes that name how point values are stored; Unspecified is 0 and Mixed is 1.
        /// </summary>
        public const Int32 PointValueStorageScheme_Unspecified = 0;
        public const Int32 PointValueStorageScheme_Mixed = 1;
        public const Int32 PointValueStorageScheme_Series = 2;
        public const Int32 PointValueStorageScheme_StartAndDelta = 3;

        /// <summary>
        /// Plain codes for the time-of-flight calibration formula, with Unspecified 0 and Mixed 1
        /// as in the other groups.
        /// </summary>
        public const Int32 TofCalibrationFormula_Unspecified = 0;
        public const Int32 TofCalibrationFormula_Mixed = 1;
        public const Int32 TofCalibrationFormula_Traditional = 2;
        public const Int32 TofCalibrationFormula_FourTerm = 3;
        public const Int32 TofCalibrationFormula_Polynomial = 4;

        /// <summary>
        /// Plain codes for how time-of-flight calibration is referenced, following the same 0 and 1
        /// pattern.
        /// </summary>
        public const Int32 TofCalibrationTechnique_Unspecified = 0;
        public const Int32 TofCalibrationTechnique_Mixed = 1;
        public const Int32 TofCalibrationTechnique_ExternalReference = 2;
        public const Int32 TofCalibrationTechnique_InternalReference = 3;

        /// <summary>
        /// Each sampling type from Stepped to BoundedRegions is a single bit, 0x0001 through
        /// 0x0020. Unspecified is 0 and must be compared with ==.
        /// </summary>
        public const Int32 XSamplingType_Unspecified = 0x0000;
        public const Int32 XSamplingType_Stepped = 0x0001;
        public const Int32 XSamplingType_SparseStepped = 0x0002;
        public const Int32 XSamplingType_Discontinuous = 0x0004;
        public const Int32 XSamplingType_Irregular = 0x0008;
        public const Int32 XSamplingType_Continuous = 0x0010;
        public const Int32 XSamplingType_BoundedRegions = 0x0020;

        /// <summary>
        /// Acquisition status values are sequential, not bits. A bitwise test would go wrong: Stop
        /// (0x03) &amp; Start (0x01) is 1, so Stop would pass a Start check. Compare with ==
        /// instead.
        /// </summary>
        public const Int32 AcqStatus_Init = 0x00;
        public const Int32 AcqStatus_Start = 0x01;
        public const Int32 AcqStatus_End = 0x02;
        public const Int32 AcqStatus_Stop = 0x03;

        /// <summary>
        /// MSLevel_All is 0, not a mask of MS and MSMS, so it must be handled as its own case with
        /// ==.
        /// </summary>
        public const Int32 MSLevel_All = 0;
        public const Int32 MSLevel_MS = 1;
        public const Int32 MSLevel_MSMS = 2;

        /// <summary>
        /// Codes naming the element type of a stored value, from Byte at 1 up to Float64 at 6, with
        /// 0 meaning unspecified.
        /// </summary>
        public const Int32 DataFileValueDataType_Unspecified = 0;
        public const Int32 DataFileValueDataType_Byte = 1;
        public const Int32 DataFileValueDataType_Int16 = 2;
        public const Int32 DataFileValueDataType_Int32 = 3;
        public const Int32 DataFileValueDataType_Int64 = 4;
        public const Int32 DataFileValueDataType_Float32 = 5;
        public const Int32 DataFileValueDataType_Float64 = 6;

        /// <summary>
        /// Two choices for how a number is shown: a fixed count of digits after the decimal point,
        /// or exponential form.
        /// </summary>
        public const Int32 DisplayPrecisionType_DigitsAfterDecimal = 0;
        public const Int32 DisplayPrecisionType_Exponential = 1;

        /// <summary>
        /// Distinguishes periodic actuals from scan actuals. These match the
        /// FileType_PeriodicActuals and FileType_ScanActuals entries and the MSPeriodicActuals.bin
        /// and MSScanActuals.bin names.
        /// </summary>
        public const Int32 ActualType_PeriodicActuals = 0;
        public const Int32 ActualType_ScanActuals = 1;

        /// <summary>
        /// Display effects are sequential codes 0 to 2. No named value exists for Hidden and Bold
        /// together.
        /// </summary>
        public const Int32 DisplayEffect_Normal = 0;
        public const Int32 DisplayEffect_Hidden = 1;
        public const Int32 DisplayEffect_Bold = 2;

        /// <summary>
        /// Stored data types are single bits, so one value can name several kinds of stored data at
        /// once.
        /// </summary>
        public const Int32 StoredDataType_Unspecified = 0x0;
        public const Int32 StoredDataType_Chromatograms = 0x1;
        public const Int32 StoredDataType_InstrumentCurves = 0x2;
        public const Int32 StoredDataType_Spectra = 0x4;
        public const Int32 StoredDataType_MassSpectra = 0x8;
        /// <summary>
        /// All is 0x1 | 0x2 | 0x4 | 0x8 = 0xF, which covers each stored-data bit above.
        /// </summary>
        public const Int32 StoredDataType_All = 0xF;

        /// <summary>
        /// Chromatogram types are sequential codes from 0x0 to 0xc, not bits. For example,
        /// ExtractedIon 0x7 &amp; Signal 0x1 is 1, so use == to tell types apart.
        /// </summary>
        public const Int32 ChromType_Unspecified = 0x0;
        public const Int32 ChromType_Signal = 0x1;
        public const Int32 ChromType_InstrumentParameter = 0x2;
        public const Int32 ChromType_TotalWavelength = 0x3;
        public const Int32 ChromType_ExtractedWavelength = 0x4;
        public const Int32 ChromType_TotalIon = 0x5;
        public const Int32 ChromType_BasePeak = 0x6;
        public const Int32 ChromType_ExtractedIon = 0x7;
        public const Int32 ChromType_ExtractedCompound = 0x8;
        public const Int32 ChromType_NeutralLoss = 0x9;
        public const Int32 ChromType_MultipleReactionMode = 0xa;
        public const Int32 ChromType_SelectedIonMonitoring = 0xb;
        public const Int32 ChromType_TotalCompound = 0xc;

        /// <summary>
        /// Fragmentation modes are plain codes; Unspecified is 0.
        /// </summary>
        public const Int32 FragmentationMode_Unspecified = 0x0;
        public const Int32 FragmentationMode_CID = 0x1;
        public const Int32 FragmentationMode_ETD = 0x2;

        /// <summary>
        /// Pulse and Analog are 1 and 2, while Error is 0xF0 (240). Error does not share a bit with
        /// either mode.
        /// </summary>
        public const Int32 IonDetectorMode_Unspecified = 0x0;
        public const Int32 IonDetectorMode_Pulse = 0x1;
        public const Int32 IonDetectorMode_Analog = 0x2;
        public const Int32 IonDetectorMode_Error = 0xF0;

        /// <summary>
        /// Unknown is 0, so an unset Int32 reads as Unknown.
        /// </summary>
        public const Int32 MeasurementType_Unknown = 0x0;
        public const Int32 MeasurementType_Infusion = 0x1;
        public const Int32 MeasurementType_Chromatographic = 0x2;

        /// <summary>
        /// Unspecified (0) and None (1) are different values: one means not stated, the other means
        /// no separation technique.
        /// </summary>
        public const Int32 SeparationTechnique_Unspecified = 0;
        public const Int32 SeparationTechnique_None = 1;
        public const Int32 SeparationTechnique_GC = 2;
        public const Int32 SeparationTechnique_LC = 3;
        public const Int32 SeparationTechnique_CE = 4;

        /// <summary>
        /// Success is 0. Nonzero values report some or all ions missed.
        /// </summary>
        public const Int32 IRMStatus_Success = 0x0;
        public const Int32 IRMStatus_SomeIonsMissed = 0x1;
        public const Int32 IRMStatus_AllIonsMissed = 0x2;

        /// <summary>
        /// A private constructor on a class with only const members stops any code from creating an
        /// instance.
        /// </summary>
        private SharedMSConstants()
        {
        }
    }

    /// <summary>
    /// Unlike SharedMSConstants, this class is public, so other assemblies can use these names.
    /// Public const strings are compiled into each calling assembly, so changing a value here
    /// requires recompiling those callers too.
    /// </summary>
    public sealed class SharedMSStrings
    {
        /// <summary>
        /// Directory Name to store Acquired Files.
        /// </summary>
        public const string AcqData_Dir = "AcqData";
        /// <summary>
        /// RelativeDirectory Name of the Results directory of an Acq sample directory.
        /// </summary>
        public const string Result_Dir = "Results";
        /// <summary>
        /// Relative Directory Name for Reprocessing results of an Acq sample before saving it into Results.
        /// </summary>
        public const string Reprocessing_Dir = "Reprocessing";
        /// <summary>
        /// Directory Name for AcqMethod located in the Acq SampleDirectory.
        /// </summary>
        public const string MethodAcq_Dir = "MethodAcq";
        /// <summary>
        /// Directory Name for DAMethod located in the Acq SampleDirectory.
        /// </summary>
        public const string MethodDA_Dir = "MethodDA";

        /// <summary>
        /// Directory Name that stores all Acq methods.
        /// </summary>
        public const string AcqMethod_Dir = "AcqMethod";

        /// <summary>
        /// Directory Name that stores all DA methods.
        /// </summary>
        public const string DAMethod_Dir = "DaMethod";

        /// <summary>
        /// Filename for the Scan information
        /// </summary>
        public const string MSScan_BinaryFileName = "MSScan.bin";
        /// <summary>
        /// Filename for the Schema that defines the MSScan.bin structure
        /// </summary>
        public const string MSScan_SchemaFileName = "MSScan.xsd";
        /// <summary>
        /// Filename for the profile spectral data
        /// </summary>
        public const string MSProfile_DataFileName = "MSProfile.bin";
        /// <summary>
        /// Filename for the peak spectral data
        /// </summary>
        public const string MSPeak_DataFileName = "MSPeak.bin";
        /// <summary>
        /// Filename for the mass calibration data
        /// </summary>
        public const string MSCalibration_FileName = "MSMassCal.bin";
        /// <summary>
        /// Filename for the Default Calibration data
        /// </summary>
        public const string DefaultCalib_FileName = "DefaultMassCal.xml";
        /// <summary>
        /// Filename for the Default Calibration data Schema
        /// </summary>
        public const string DefaultCalib_SchemaFileName = "DefaultMassCal.xsd";
        /// <summary>
        /// Filename for the MS time segments
        /// </summary>
        public const string MSTimeSegments_FileName = "MSTS.xml";
        /// <summary>
        /// Filename for the MS time segments Schema
        /// </summary>
        public const string MSTimeSegments_SchemaFileName = "MSTS.xsd";
        /// <summary>
        /// Filename for the Aux device actual data definition Schema
        /// </summary>
        public const string MSActualsDefinition_SchemaFileName = "MSActualDefs.xsd";
        /// <summary>
        /// Filename for the Aux device actual data definition
        /// </summary>
        public const string MSActualsDefinition_FileName = "MSActualDefs.xml";
        /// <summary>
        /// Filename for the periodic Actuals
        /// </summary>
        public const string MSPeriodicActuals_FileName = "MSPeriodicActuals.bin";
        /// <summary>
        ///  Filename for the MS Scan Actuals
        /// </summary>
        public const string MSScanActuals_FileName = "MSScanActuals.bin";
        /// <summary>
        /// Filename for the MS Method Parameter Definition Schema
        /// </summary>
        public const string MethodParamDefinition_SchemaFileName = "MethodParamDef.xsd";
        /// <summary>
        /// Filename for the MS Method Parameter Definition
        /// </summary>
        public const string MethodParamDefinition_FileName = "MethodParamDef.xml";
        /// <summary>
        /// Filename for the MS Method Parameter Changes in Acq
        /// </summary>
        public const string MethodParamChange_FileName = "MethodParamChange.bin";
        /// <summary>
        /// Filename for the Schema that defines the Devices.xml structure
        /// </summary>
        public const string Devices_SchemaFileName = "Devices.xsd";
        /// <summary>
        /// Filename for the MS Device Defition file
        /// </summary>
        public const string Devices_FileName = "Devices.xml";
        /// <summary>
        /// Filename for the MS x-specific scan details schema
        /// </summary>
        public const string MSScan_XSpecific_SchemaFileName = "MSScan_XSpecific.xsd";
        /// <summary>
        /// Filename for the MS x-specific scan details
        /// </summary>
        public const string MSScan_XSpecific_FileName = "MSScan_XSpecific.bin";
        /// <summary>
        /// Filename for the MS x-specific timesegment parameters definition schema
        /// </summary>
        public const string MSTS_XSpecific_SchemaFileName = "MSTS_XSpecific.xsd";
        /// <summary>
        /// Filename for the MS x-specific timesegment parameters definition file
        /// </summary>
        public const string MSTS_XSpecific_FileName = "MSTS_XSpecific.xml";
        /// <summary>
        /// Filename for the Method Log created after a method run is completed
        /// </summary>
        public const string Method_LogName = "Method.log";

        /// <summary>
        /// FileName of the worklist file in a data folder.
        /// </summary>
        public const string Worklist_FileName = "Worklist.xml";

        /// <summary>
        /// Filename for the schema that defines the contents of the .d folder
        /// </summary>
        public const string Contents_SchemaFileName = "Contents.xsd";
        /// <summary>
        /// Filename for the xml file that defines the contents of the .d folder
        /// </summary>
        public const string Contents_FileName = "Contents.xml";

        /// <summary>
        /// Name of GCMS Device Configuration File
        /// </summary>
        public const string DeviceConfig_FileName = "device_config.xml";

        /// <summary>
        /// Filename for the Mass list schema
        /// </summary>
        public const string Calibration_Masslist_SchemaFileName = "qtof_calibration_mass_list.xsd";
        /// <summary>
        /// Filename for the QTOF default Calibration Mass list
        /// </summary>
        public const string QTOF_Default_Calibration_Masslist_FileName = "qtof_default_calibration_mass_list.xml";

        /// <summary>
        /// Directory name for Qual
        /// </summary>
        public const string Qual_Dir = "Qual";
        /// <summary>
        /// Directory name for Quant
        /// </summary>
        public const string Quant_Dir = "Quant";

        /// <summary>
        /// Directory name for MetID
        /// </summary>
        public const string MetID_Dir = "MetID";

        /// <summary>
        /// Letter Paper Size
        /// </summary>
        public const string Letter_Paper_Size = "Letter";

        /// <summary>
        /// A4 Paper Size
        /// </summary>
        public const string A4_Paper_Size = "A4";

        //
        // file extensions for native data formats
        //
        public const string ChromDirectory_FileExtn = @".cd";
        /// <summary>
        /// Each extension includes its leading dot, so it can be appended straight to a base name
        /// or compared with an extension that has its dot.
        /// </summary>
        public const string Chromatogram_FileExtn = @".cg";
        /// <summary>
        /// Spectrum-directory extension, paired with FileType_SpecDirectoryBinary in
        /// SharedMSConstants.
        /// </summary>
        public const string SpecDirectory_FileExtn = @".sd";
        /// <summary>
        /// Spectrum-file extension, paired with FileType_SpectrumBinary in SharedMSConstants.
        /// </summary>
        public const string Spectrum_FileExtn = @".sp";

        //
        // spectral library file extensions
        //
        public const string MetlinDB_FileExtn = @".mtl";

        //
        // other constants
        //
        public const string CustomerHome_RegKeyName = "CustomerHome";
        /// <summary>
        /// This location is a registry subkey path with backslash separators. The verbatim string
        /// keeps each backslash literal. CustomerHome_RegKeyName above is paired with it by prefix.
        /// </summary>
        public const string CustomerHome_Location = @"SOFTWARE\Agilent\MassHunter";

        /// <summary>
        /// Paired by prefix with InstallHome_Location, just as CustomerHome_RegKeyName is paired
        /// with CustomerHome_Location.
        /// </summary>
        public const string InstallHome_RegKeyName = "Home";
        /// <summary>
        /// This path is CustomerHome_Location with one more subkey appended, so renaming the parent
        /// key affects both paths.
        /// </summary>
        public const string InstallHome_Location = @"SOFTWARE\Agilent\MassHunter\Workstation";

        /// <summary>
        /// A relative path with Windows backslash separators and no leading or trailing separator.
        /// It must be joined to a base directory before use.
        /// </summary>
        public const string QTOF_MassLists_InstallLocation = @"Tune\QTOF\MassLists";

        /// <summary>
        /// Plain directory names; two of them contain spaces, so any path built from them needs
        /// quoting when passed on a command line.
        /// </summary>
        public const string Acquisition_DirName = @"Acquisition";
        public const string ReportTemplates_DirName = @"Report Templates";
        public const string ReportOutput_DirName = @"Report Output";

        /// <summary>
        /// A directory name with no separators, meant to be joined to another path.
        /// </summary>
        public const string Methods_Dir = @"Methods";

        /// <summary>
        /// Together with sealed, this private constructor means no code can create or subclass the
        /// class, so its strings are read only as static members.
        /// </summary>
        private SharedMSStrings()
        {
        }
    }
}
