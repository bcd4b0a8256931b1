using System;


namespace Agilent.MassSpectrometry {
    /// <summary>
    /// <para> Defines all shared constant values for MS data files.</para> 
    /// </summary>

  internal class SharedMSConstants {
    /// <summary>
    /// Data storage compression enum.
    /// </summary>
    public const int   Compression_None            =  0;

    /// <summary>
    /// Data storage compression enum.
    /// </summary>
    public const int   Compression_DataRange       =  1;

    /// <summary>
    /// Data storage compression enum.
    /// </summary>
    public const int   Compression_Threshold       =  2;

    /// <summary>
    /// Data storage compression enum.
    /// </summary>
    public const int   Compression_Wiff            =  4;

    /// <summary>
    /// Data storage compression enum.
    /// </summary>
    public const int   Compression_PackedFloat     =  8;

    /// <summary>
    /// Data storage compression enum.
    /// </summary>
    public const int   Compression_LPC             = 16;

    /// <summary>
    /// Data storage compression enum.
    /// </summary>
    public const int   Compression_TOF_None        = 32;

    /// <summary>
    /// Data storage compression enum.
    /// </summary>
    public const int   Compression_OneDataRange    = 64;

    /// <summary>
    /// Data storage compression enum (use Deflate stream as the compression method).
    /// </summary>
    public const int   Compression_DeflateStream   = 128;

    /// <summary>
    /// Data storage compression enum (use GZip stream as the compression method).
    /// </summary>
    public const int   Compression_GZipStream      = 256;

    /// <summary>
    /// Data storage compression enum (use Lempel Ziv fast as the compression method).
    /// </summary>
    public const int Compression_LZF               = 512;

    
    /// <summary>
    /// Data unit for a given axis of a device or chromatographic Data analysis.
    /// </summary>
    public const int   DataUnit_Unspecified        =  0;

  /// <summary>
  /// Data unit for a given axis of a device or chromatographic Data analysis.
  /// </summary>
  public const int DataUnit_Mixed = 1;

    /// <summary>
    /// Data unit for a given axis of a device or chromatographic Data analysis.
    /// </summary>
    public const int DataUnit_AbsorbanceUnits = 11;

    /// <summary>
    /// Data unit for a given axis of a device or chromatographic Data analysis.
    /// </summary>
    public const int DataUnit_Abundance = 12;

    /// <summary>
    /// Data unit for a given axis of a device or chromatographic Data analysis.
    /// </summary>
    public const int DataUnit_Counts = 16;

    /// <summary>
    /// Data unit for a given axis of a device or chromatographic Data analysis.
    /// </summary>
    public const int DataUnit_Daltons = 9;

    /// <summary>
    /// Data unit for a given axis of a device or chromatographic Data analysis.
    /// </summary>
    public const int DataUnit_Microseconds = 6;

    /// <summary>
    /// Data unit for a given axis of a device or chromatographic Data analysis.
    /// </summary>
    public const int DataUnit_Microvolts = 15;

    /// <summary>
    /// Data unit for a given axis of a device or chromatographic Data analysis.
    /// </summary>
    public const int DataUnit_MilliDaltons = 17;

    /// <summary>
    /// Data unit for a given axis of a device or chromatographic Data analysis.
    /// </summary>
    public const int DataUnit_Milliseconds = 5;

    /// <summary>
    /// Data unit for a given axis of a device or chromatographic Data analysis.
    /// </summary>
    public const int DataUnit_Millivolts = 14;

    /// <summary>
    /// Data unit for a given axis of a device or chromatographic Data analysis.
    /// </summary>
    public const int DataUnit_Minutes = 3;

    /// <summary>
    /// Data unit for a given axis of a device or chromatographic Data analysis.
    /// </summary>
    public const int DataUnit_Nanometers = 8;

    /// <summary>
    /// Data unit for a given axis of a device or chromatographic Data analysis.
    /// </summary>
    public const int DataUnit_Nanoseconds = 7;

    /// <summary>
    /// Data unit for a given axis of a device or chromatographic Data analysis.
    /// </summary>
    public const int DataUnit_PartsPerMillion = 18;

    /// <summary>
    /// Data unit for a given axis of a device or chromatographic Data analysis.
    /// </summary>
    public const int DataUnit_ScanNumber = 2;

    /// <summary>
    /// Data unit for a given axis of a device or chromatographic Data analysis.
    /// </summary>
    public const int DataUnit_Seconds = 4;

    /// <summary>
    /// Data unit for a given axis of a device or chromatographic Data analysis.
    /// </summary>
    public const int DataUnit_Thompsons = 10;

    /// <summary>
    /// Data unit for a given axis of a device or chromatographic Data analysis.
    /// </summary>
    public const int DataUnit_Volts = 13;

    /// <summary>
    /// Data unit for a given axis of a device or chromatographic Data analysis.
    /// </summary>
    public const int DataUnit_AbsorptionUnits = 20;

    /// <summary>
    /// Data unit for a given axis of a device or chromatographic Data analysis.
    /// </summary>
    public const int DataUnit_AbundanceUnits = 21;

    /// <summary>
    /// Data unit for a given axis of a device or chromatographic Data analysis.
    /// </summary>
    public const int DataUnit_CountsPerSecond = 22;

    /// <summary>
    /// Data unit for a given axis of a device or chromatographic Data analysis.
    /// </summary>
    public const int DataUnit_Centigrade = 23;

    /// <summary>
    /// Data unit for a given axis of a device or chromatographic Data analysis.
    /// </summary>
    public const int DataUnit_Liter = 24;

    /// <summary>
    /// Data unit for a given axis of a device or chromatographic Data analysis.
    /// </summary>
    public const int DataUnit_MicroLiter = 25;

    /// <summary>
    /// Data unit for a given axis of a device or chromatographic Data analysis.
    /// </summary>
    public const int DataUnit_MilliAbsorbanceUnits = 26;

    /// <summary>
    /// Data unit for a given axis of a device or chromatographic Data analysis.
    /// </summary>
    public const int DataUnit_MilliLiter = 27;

    /// <summary>
    /// Data unit for a given axis of a device or chromatographic Data analysis.
    /// </summary>
    public const int DataUnit_MilliThompsons = 28;

    /// <summary>
    /// Data unit for a given axis of a device or chromatographic Data analysis.
    /// </summary>
    public const int DataUnit_NanoLiter = 29;

    /// <summary>
    /// Data unit for a given axis of a device or chromatographic Data analysis.
    /// </summary>
    public const int DataUnit_NoUnits = 30;

    /// <summary>
    /// Data unit for a given axis of a device or chromatographic Data analysis.
    /// </summary>
    public const int DataUnit_Percent = 31;

    /// <summary>
    /// Data unit for a given axis of a device or chromatographic Data analysis.
    /// </summary>
    public const int DataUnit_ResponseUnits = 32;

    /// <summary>
    /// Data unit for a given axis of a device or chromatographic Data analysis.
    /// </summary>
    public const int DataUnit_Unit = 33;

    /// <summary>
    /// Data unit for a given axis of a device or chromatographic Data analysis.
    /// </summary>
    public const int DataUnit_UnitCharge = 34;

    /// <summary>
    /// Data unit for a given axis of a device or chromatographic Data analysis.
    /// </summary>
    public const int DataUnit_VoltageUnits = 35;

    /// <summary>
    /// Data unit for a given axis of a device or chromatographic Data analysis.
    /// </summary>
    public const int DataUnit_Centimeters = 36;

    /// <summary>
    /// Data unit for a given axis of a device or chromatographic Data analysis.
    /// </summary>
    public const int DataUnit_Meters = 37;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_Unspecified   =  0;

  /// <summary>
  /// Data Value Type enum.
  /// </summary>
  public const int DataValueType_Mixed = 1;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_AcqTime = 2;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_ScanNumber = 3;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_Wavelength = 4;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_MassToCharge = 5;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_Mass = 6;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_FlightTime = 7;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_Response = 8;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_OpticalEmission = 9;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_OpticalAbsorption = 10;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_RefractiveIndex = 11;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_Conductivity = 12;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_Current = 13;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_Voltage = 14;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_IonAbundance = 15;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_AccumulationTime = 19;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_AcqTimeDifference = 20;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_AcqTimeResolution = 21;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_DoubleBondEquivalent = 22;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_CorrelationCoefficient = 23;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_DeconvolutedMass = 24;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_MassDifference = 25;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_MatchScore = 26;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_MaxMergeHeight = 27;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_MzDifference = 28;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_MzResolution = 29;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_PeakArea = 30;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_PeakAreaRatio = 31;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_PeakHeight = 32;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_PeakHeightRatio = 33;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_PeakSymmetry = 34;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_PeakVolume = 35;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_PeakVolumeRatio = 36;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_PhysicalVolume = 37;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_RelativeDifference = 38;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_SignalToNoise = 39;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_Analog = 40;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_Pulse = 41;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_AnalogToPulse = 42;

    /// <summary>
    /// Data Value Type enum.
    /// </summary>
    public const int DataValueType_PulseToAnalogFactor = 43;

    /// <summary>
    /// Enum to identify the device type.
    /// </summary>
    public const int   DeviceType_Unknown              =  0;

  /// <summary>
  /// Enum to identify the device type.
  /// </summary>
  public const int DeviceType_Mixed = 1;

    /// <summary>
    /// Enum to identify the device type.
    /// </summary>
    public const int DeviceType_Quadrupole = 2;

    /// <summary>
    /// Enum to identify the device type.
    /// </summary>
    public const int DeviceType_IonTrap = 3;

    /// <summary>
    /// Enum to identify the device type.
    /// </summary>
    public const int DeviceType_TimeOfFlight = 4;

    /// <summary>
    /// Enum to identify the device type.
    /// </summary>
    public const int DeviceType_TandemQuadrupole = 5;

    /// <summary>
    /// Enum to identify the device type.
    /// </summary>
    public const int DeviceType_QuadrupoleTimeOfFlight = 6;


    /// <summary>
    /// Enum to identify the device type.
    /// </summary>
    public const int DeviceType_FlameIonizationDetector = 10;

    /// <summary>
    /// Enum to identify the device type.
    /// </summary>
    public const int DeviceType_ThermalConductivityDetector = 11;

    /// <summary>
    /// Enum to identify the device type.
    /// </summary>
    public const int DeviceType_RefractiveIndexDetector = 12;

    /// <summary>
    /// Enum to identify the device type.
    /// </summary>
    public const int DeviceType_MultiWavelengthDetector = 13;

    /// <summary>
    /// Enum to identify the device type.
    /// </summary>
    public const int DeviceType_DiodeArrayDetector = 14;

    /// <summary>
    /// Enum to identify the device type.
    /// </summary>
    public const int DeviceType_VariableWavelengthDetector = 15;

    /// <summary>
    /// Enum to identify the device type.
    /// </summary>
    public const int DeviceType_AnalogDigitalConverter = 16;

    /// <summary>
    /// Enum to identify the device type.
    /// </summary>
    public const int DeviceType_ElectronCaptureDetector = 17;

    /// <summary>
    /// Enum to identify the device type.
    /// </summary>
    public const int DeviceType_FluorescenceDetector = 18;

    /// <summary>
    /// Enum to identify the device type.
    /// </summary>
    public const int DeviceType_EvaporativeLightScatteringDetector = 19;

    /// <summary>
    /// Enum to identify the device type.
    /// </summary>
    public const int DeviceType_ALS = 20;

    /// <summary>
    /// Enum to identify the device type.
    /// </summary>
    public const int DeviceType_WellPlateSampler = 21;

    /// <summary>
    /// Enum to identify the device type.
    /// </summary>
    public const int DeviceType_MicroWellPlateSampler = 22;

    /// <summary>
    /// Enum to identify the device type.
    /// </summary>
    public const int DeviceType_CTC = 23;

    /// <summary>
    /// Enum to identify the device type.
    /// </summary>
    public const int DeviceType_IsocraticPump = 30;

    /// <summary>
    /// Enum to identify the device type.
    /// </summary>
    public const int DeviceType_BinaryPump = 31;

    /// <summary>
    /// Enum to identify the device type.
    /// </summary>
    public const int DeviceType_QuaternaryPump = 32;

    /// <summary>
    /// Enum to identify the device type.
    /// </summary>
    public const int DeviceType_CapillaryPump = 33;

    /// <summary>
    /// Enum to identify the device type.
    /// </summary>
    public const int DeviceType_NanoPump = 34;

    /// <summary>
    /// Enum to identify the device type.
    /// </summary>
    public const int DeviceType_ThermostattedColumnCompartment = 40;

    /// <summary>
    /// Enum to identify the device type.
    /// </summary>
    public const int DeviceType_ChipCube = 41;

    /// <summary>
    /// Enum to identify the device type.
    /// </summary>
    public const int DeviceType_CANValves = 42;

    /// <summary>
    /// Enum to identify the device type.
    /// </summary>
    public const int DeviceType_GCDetector                  = 50;
    
    /// <summary>
    /// File type enum.
    /// </summary>
    public const int FileType_MSScanSchema         = 256;
    
    /// <summary>
    /// File type enum.
    /// </summary>
    public const int FileType_MSScanBinary         = 257;

    /// <summary>
    /// File type enum.
    /// </summary>
    public const int FileType_MSProfileBinary      = 258;
    
    /// <summary>
    /// File type enum.
    /// </summary>
    public const int FileType_MSPeakBinary         = 259;
    
    /// <summary>
    /// File type enum.
    /// </summary>
    public const int FileType_MSMassCalBinary      = 260;

    /// <summary>
    /// File type enum.
    /// </summary>
    public const int FileType_MSDefaultMassCal     = 261;

    /// <summary>
    /// File type enum.
    /// </summary>
    public const int FileType_MSTimeSegment        = 262;

    /// <summary>
    /// File type enum.
    /// </summary>
    public const int FileType_Contents             = 263;

    /// <summary>
    /// File type enum.
    /// </summary>
    public const int FileType_ScanActuals          = 264;

    /// <summary>
    /// File type enum.
    /// </summary>
    public const int FileType_PeriodicActuals      = 265;

    /// <summary>
    /// File type enum.
    /// </summary>
    public const int FileType_MethodParamChange    = 272;

    /// <summary>
    /// File type enum.
    /// </summary>
    public const int FileType_MSUserCalIndex       = 273;

    /// <summary>
    /// File type enum.
    /// </summary>
    public const int FileType_MSUserCal            = 274;

    /// <summary>
    /// File type enum.
    /// </summary>
    public const int FileType_MSScan_XSpecific     = 275;

    /// <summary>
    /// File type enum.
    /// </summary>
    public const int FileType_ChromDirectoryBinary = 512;

    /// <summary>
    /// File type enum.
    /// </summary>
    public const int FileType_ChromatogramBinary   = 513;

    /// <summary>
    /// File type enum.
    /// </summary>
    public const int FileType_SpecDirectoryBinary  = 514;

    /// <summary>
    /// File type enum.
    /// </summary>
    public const int FileType_SpectrumBinary       = 515;

    
    /// <summary>
    /// Ionization mode enum.
    /// </summary>
    public const int   IonizationMode_Unspecified  =    0;

  /// <summary>
  /// Ionization mode enum.
  /// </summary>
  public const int IonizationMode_Mixed = 1;

    /// <summary>
    /// Ionization mode enum.
    /// </summary>
    public const int IonizationMode_EI = 2;

    /// <summary>
    /// Ionization mode enum.
    /// </summary>
    public const int IonizationMode_CI = 4;

    /// <summary>
    /// Ionization mode enum.
    /// </summary>
    public const int IonizationMode_Maldi = 8;

    /// <summary>
    /// Ionization mode enum.
    /// </summary>
    public const int IonizationMode_Appi = 16;

    /// <summary>
    /// Ionization mode enum.
    /// </summary>
    public const int IonizationMode_Apci = 32;

    /// <summary>
    /// Ionization mode enum.
    /// </summary>
    public const int IonizationMode_Esi = 64;

    /// <summary>
    /// Ionization mode enum.
    /// </summary>
    public const int IonizationMode_NanoEsi = 128;

    /// <summary>
    /// Ionization mode enum.
    /// </summary>
    public const int IonizationMode_MSChip = 512;

    /// <summary>
    /// Ionization mode enum.
    /// </summary>
    public const int IonizationMode_ICP = 1024;

    /// <summary>
    /// Ionization mode enum.
    /// </summary>
    public const int IonizationMode_JetStream = 2048;


    /// <summary>
    /// Enum to identify the IonPolarity type.
    /// </summary>
    public const int   IonPolarity_Positive        =  0;

    /// <summary>
    /// Enum to identify the IonPolarity type.
    /// </summary>
    public const int   IonPolarity_Negative        =  1;

    /// <summary>
    /// Enum to identify the IonPolarity type.
    /// </summary>
    public const int   IonPolarity_Unassigned      =  2;

    /// <summary>
    /// Enum to identify the IonPolarity type.
    /// </summary>
    public const int   IonPolarity_Mixed           =  3;

    /// <summary>
    /// Scan type enum.
    /// </summary>
    public const int   MSScanType_Scan                 =     0x1;

    /// <summary>
    /// Scan type enum.
    /// </summary>
    public const int   MSScanType_SelectedIon          =     0x2;

    /// <summary>
    /// Scan type enum.
    /// </summary>
    public const int   MSScanType_HighResolutionScan   =     0x4;

    /// <summary>
    /// Scan type enum.
    /// </summary>
    public const int   MSScanType_TotalIon             =     0x8;

    /// <summary>
    /// Scan type enum.
    /// </summary>
    public const int   MSScanType_MultipleReaction     =   0x100;

    /// <summary>
    /// Scan type enum.
    /// </summary>
    public const int   MSScanType_ProductIon           =   0x200;

    /// <summary>
    /// Scan type enum.
    /// </summary>
    public const int   MSScanType_PrecursorIon         =   0x400;

    /// <summary>
    /// Scan type enum.
    /// </summary>
    public const int   MSScanType_NeutralLoss          =   0x800;

    /// <summary>
    /// Scan type enum.
    /// </summary>
    public const int   MSScanType_NeutralGain          =  0x1000;

    /// <summary>
    /// Scan type enum.
    /// </summary>
    public const int   MSScanType_Unspecified          =     0x0;

    /// <summary>
    /// Scan type enum.
    /// </summary>
    public const int   MSScanType_All                  =  0x1F0F;

    /// <summary>
    /// Scan type enum.
    /// </summary>
    public const int   MSScanType_AllMS                =     0xF;

    /// <summary>
    /// Scan type enum.
    /// </summary>
    public const int   MSScanType_AllMSN               =  0x1F00;

    /// <summary>
    /// MS storage mode enum.
    /// </summary>
    public const int   MSStorageMode_Unspecified        =  0;

  /// <summary>
  /// MS storage mode enum.
  /// </summary>
  public const int MSStorageMode_Mixed = 1;

    /// <summary>
    /// MS storage mode enum.
    /// </summary>
    public const int MSStorageMode_ProfileSpectrum = 2;

    /// <summary>
    /// MS storage mode enum.
    /// </summary>
    public const int   MSStorageMode_PeakDetectedSpectrum  =  3; 

    /// <summary>
    /// Point value storage enum.
    /// </summary>
    public const int   PointValueStorageScheme_Unspecified  =  0;

  /// <summary>
  /// Point value storage enum.
  /// </summary>
  public const int PointValueStorageScheme_Mixed = 1;

    /// <summary>
    /// Point value storage enum.
    /// </summary>
    public const int PointValueStorageScheme_Series = 2;

    /// <summary>
    /// Point value storage enum.
    /// </summary>
    public const int   PointValueStorageScheme_StartAndDelta  =  3;


    /// <summary>
    /// Tof calibration formula enum.
    /// </summary>
    public const int   TofCalibrationFormula_Unspecified  =  0;

  /// <summary>
  /// Tof calibration formula enum.
  /// </summary>
  public const int TofCalibrationFormula_Mixed = 1;

    /// <summary>
    /// Tof calibration formula enum.
    /// </summary>
    public const int TofCalibrationFormula_Traditional = 2;

    /// <summary>
    /// Tof calibration formula enum.
    /// </summary>
    public const int TofCalibrationFormula_FourTerm = 3;

    /// <summary>
    /// Tof calibration formula enum.
    /// </summary>
    public const int   TofCalibrationFormula_Polynomial  =  4;


    /// <summary>
    /// Tof calibration technique enum.
    /// </summary>
    public const int   TofCalibrationTechnique_Unspecified  =  0;

  /// <summary>
  /// Tof calibration technique enum.
  /// </summary>
  public const int TofCalibrationTechnique_Mixed = 1;

    /// <summary>
    /// Tof calibration technique enum.
    /// </summary>
    public const int TofCalibrationTechnique_ExternalReference = 2;

    /// <summary>
    /// Tof calibration technique enum.
    /// </summary>
    public const int   TofCalibrationTechnique_InternalReference  =  3;


    /// <summary>
    /// X axis sampling type enum.
    /// </summary>
    public const int   XSamplingType_Unspecified        =  0;

    /// <summary>
    /// X axis sampling type enum.
    /// </summary>
    public const int   XSamplingType_Stepped            =  1;

    /// <summary>
    /// X axis sampling type enum.
    /// </summary>
    public const int   XSamplingType_SparseStepped      =  2;
    
    /// <summary>
    /// X axis sampling type enum.
    /// </summary>
    public const int   XSamplingType_Discontinuous      =  4;
    
    /// <summary>
    /// X axis sampling type enum.
    /// </summary>
    public const int   XSamplingType_Irregular          =  8;

    /// <summary>
    /// X axis sampling type enum.
    /// </summary>
    public const int   XSamplingType_Continuous         =  16;

    /// <summary>
    /// X axis sampling type enum.
    /// </summary>
    public const int    XSamplingType_BoundedRegions    = 32; 
    
    /// <summary>
    /// Acquisition status
    /// </summary>
    public const int   AcqStatus_Init           = 0;

    /// <summary>
    /// Acquisition status
    /// </summary>
    public const int   AcqStatus_Start          = 1;

    /// <summary>
    /// Acquisition status
    /// </summary>
    public const int   AcqStatus_End            = 2;

    /// <summary>
    /// Acquisition status
    /// </summary>
    public const int   AcqStatus_Stop           = 3;
    
    /// <summary>
    /// MS level.
    /// </summary>
    public const int MSLevel_All  = 0;

    /// <summary>
    /// MS level.
    /// </summary>
    public const int MSLevel_MS  = 1;

    /// <summary>
    /// MS level.
    /// </summary>
    public const int MSLevel_MSMS  = 2;

    
    /// <summary>
    /// Datafile value data type.
    /// </summary>
    public const int DataFileValueDataType_Unspecified = 0;

    /// <summary>
    /// Datafile value data type.
    /// </summary>
    public const int DataFileValueDataType_Byte = 1;

    /// <summary>
    /// Datafile value data type.
    /// </summary>
    public const int DataFileValueDataType_Int16 = 2;

    /// <summary>
    /// Datafile value data type.
    /// </summary>
    public const int DataFileValueDataType_Int32 = 3;

    /// <summary>
    /// Datafile value data type.
    /// </summary>
    public const int DataFileValueDataType_Int64 = 4;

    /// <summary>
    /// Datafile value data type.
    /// </summary>
    public const int DataFileValueDataType_Float32 = 5;

    /// <summary>
    /// Datafile value data type.
    /// </summary>
    public const int DataFileValueDataType_Float64 = 6;

    /// <summary>
    /// DisplayPrecisionType enum.
    /// </summary>
    public const int DisplayPrecisionType_DigitsAfterDecimal = 0;

    /// <summary>
    /// DisplayPrecisionType enum.
    /// </summary>
    public const int DisplayPrecisionType_Exponential = 1;

    /// <summary>
    /// ActualType enum.
    /// </summary>
    public const int ActualType_PeriodicActuals       = 0;

    /// <summary>
    /// ActualType enum.
    /// </summary>
    public const int ActualType_ScanActuals           = 1;

    /// <summary>
    /// DisplayEffect enum.
    /// </summary>
    public const int DisplayEffect_Normal       =   0;

    /// <summary>
    /// DisplayEffect enum.
    /// </summary>
    public const int DisplayEffect_Hidden       =   1;

    /// <summary>
    /// DisplayEffect enum.
    /// </summary>
    public const int DisplayEffect_Bold         =   2;


    /// <summary>
    /// StoredDataType Enum.
    /// </summary>
    public const int StoredDataType_Unspecified = 0;

    /// <summary>
    /// StoredDataType Enum.
    /// </summary>
    public const int StoredDataType_Chromatograms = 1;

    /// <summary>
    /// StoredDataType Enum.
    /// </summary>
    public const int StoredDataType_InstrumentCurves = 2;

    /// <summary>
    /// StoredDataType Enum.
    /// </summary>
    public const int StoredDataType_Spectra = 4;

    /// <summary>
    /// StoredDataType Enum.
    /// </summary>
    public const int StoredDataType_MassSpectra = 8;

    /// <summary>
    /// StoredDataType Enum.
    /// </summary>
    public const int StoredDataType_All = 15;

    /// <summary>
    /// Chromatogram type Enum.
    /// </summary>
    public const int ChromType_Unspecified      =   0;

    /// <summary>
    /// Chromatogram type Enum.
    /// </summary>
    public const int ChromType_Signal           =   1;

    /// <summary>
    /// Chromatogram type Enum.
    /// </summary>
    public const int ChromType_InstrumentParameter =  2;

    /// <summary>
    /// Chromatogram type Enum.
    /// </summary>
    public const int ChromType_TotalWavelength  =   3;

    /// <summary>
    /// Chromatogram type Enum.
    /// </summary>
    public const int ChromType_ExtractedWavelength =  4;

    /// <summary>
    /// Chromatogram type Enum.
    /// </summary>
    public const int ChromType_TotalIon         =   5;

    /// <summary>
    /// Chromatogram type Enum.
    /// </summary>
    public const int ChromType_BasePeak         =   6;

    /// <summary>
    /// Chromatogram type Enum.
    /// </summary>
    public const int ChromType_ExtractedIon     =   7;

    /// <summary>
    /// Chromatogram type Enum.
    /// </summary>
    public const int ChromType_ExtractedCompound    =   8;

    /// <summary>
    /// Chromatogram type Enum.
    /// </summary>
    public const int ChromType_NeutralLoss      =   9;

    /// <summary>
    /// Chromatogram type Enum.
    /// </summary>
    public const int ChromType_MultipleReactionMode = 10;

    /// <summary>
    /// Chromatogram type Enum.
    /// </summary>
    public const int ChromType_SelectedIonMonitoring = 11;

    /// <summary>
    /// Chromatogram type Enum.
    /// </summary>
    public const int ChromType_TotalCompound    =   12;

    /// <summary>
    /// Fragmentation Mode Enum.
    /// </summary>
    public const int FragmentationMode_Unspecified = 0;

    /// <summary>
    /// Fragmentation Mode Enum.
    /// </summary>
    public const int FragmentationMode_CID = 1;

    /// <summary>
    /// Fragmentation Mode Enum.
    /// </summary>
    public const int FragmentationMode_ETD = 2;

    /// <summary>
    /// IonDetectorMode const.
    /// </summary>
    public const int IonDetectorMode_Unspecified = 0;
    
    /// <summary>
    /// IonDetectorMode const.
    /// </summary>

    public const int IonDetectorMode_Pulse = 1;
    
    /// <summary>
    /// IonDetectorMode const.
    /// </summary>
    public const int IonDetectorMode_Analog = 2;
    
    /// <summary>
    /// IonDetectorMode const.
    /// </summary>
    public const int IonDetectorMode_Error = 0xF0;

    /// <summary>
    /// MeasurementMode const.
    /// </summary>
    public const int MeasurementType_Unknown = 0;

    /// <summary>
    /// MeasurementMode const.
    /// </summary>
    public const int MeasurementType_Infusion = 1;

    /// <summary>
    /// MeasurementMode const.
    /// </summary>
    public const int MeasurementType_Chromatographic = 2;

    /// <summary>
    /// Separation technique const.
    /// </summary>
    public const int SeparationTechnique_Unspecified = 0;

    /// <summary>
    /// Separation technique const.
    /// </summary>
    public const int SeparationTechnique_None = 1;

    /// <summary>
    /// Separation technique const.
    /// </summary>
    public const int SeparationTechnique_GC = 2;

    /// <summary>
    /// Separation technique const.
    /// </summary>
    public const int SeparationTechnique_LC = 3;

    /// <summary>
    /// Separation technique const.
    /// </summary>
    public const int SeparationTechnique_CE = 4;


    /// <summary>
    /// IRM Status constant.
    /// </summary>
    public const int IRMStatus_Success = 0;

    /// <summary>
    /// IRM Status constant.
    /// </summary>
    public const int IRMStatus_SomeIonsMissed = 1;
    
    /// <summary>
    /// IRM Status constant.
    /// </summary>
    public const int IRMStatus_AllIonsMissed = 2;

    /// <summary>
    /// DeviceVendor constants.
    /// </summary>
    public const int DeviceVendor_Other = 0;

    /// <summary>
    /// DeviceVendor constants.
    /// </summary>
    public const int DeviceVendor_Agilent = 1;

    /// <summary>
    /// The private constructor stops instances from being made; the class only groups const values.
    /// A C# const is copied into each call site at compile time, so changing a value here reaches
    /// code in other assemblies only after that code is rebuilt. Because the class is internal,
    /// that code is limited to this assembly and assemblies it grants internal access to.
    /// </summary>
    private SharedMSConstants() {
    }
  } // class SharedMSConstants
} // namespace
