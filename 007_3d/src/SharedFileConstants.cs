/*
 * Holds shared names for mass spectrometry data and the worklist: folder and file names, schema
 * names, file extensions, registry locations, worklist column headers, sample data keys and sample
 * type values. SharedMSStrings sits in the Agilent.MassSpectrometry namespace, and its private
 * constructor means it holds constants only. SharedWorklistStrings is declared outside any
 * namespace. All values are const, so callers embed them at compile time and must be rebuilt after
 * any change.
 */
using System;

namespace Agilent.MassSpectrometry
{
    public sealed class SharedMSStrings
    {
        /// <summary>
        /// Bare folder names with no path separators.
        /// </summary>
        public const string AcqData_Dir = "AcqData";
        public const string Result_Dir = "Results";
        public const string Reprocessing_Dir = "Reprocessing";
        public const string MethodAcq_Dir = "MethodAcq";
        public const string MethodDA_Dir = "MethodDA";
        public const string AcqMethod_Dir = "AcqMethod";
        public const string DAMethod_Dir = "DaMethod";
        /// <summary>
        /// Data files come paired with the matching .xsd schema names kept next to them.
        /// </summary>
        public const string MSScan_BinaryFileName = "MSScan.bin";
        public const string MSScan_SchemaFileName = "MSScan.xsd";
        public const string MSProfile_DataFileName = "MSProfile.bin";
        public const string MSPeak_DataFileName = "MSPeak.bin";
        public const string MSCalibration_FileName = "MSMassCal.bin";
        public const string DefaultCalib_FileName = "DefaultMassCal.xml";
        public const string DefaultCalib_SchemaFileName = "DefaultMassCal.xsd";
        public const string MSTimeSegments_FileName = "MSTS.xml";
        public const string MSTimeSegments_SchemaFileName = "MSTS.xsd";
        public const string MSActualsDefinition_SchemaFileName = "MSActualDefs.xsd";
        public const string MSActualsDefinition_FileName = "MSActualDefs.xml";
        public const string MSPeriodicActuals_FileName = "MSPeriodicActuals.bin";
        public const string MSScanActuals_FileName = "MSScanActuals.bin";
        public const string MethodParamDefinition_SchemaFileName = "MethodParamDef.xsd";
        public const string MethodParamDefinition_FileName = "MethodParamDef.xml";
        // Use this file only in case of All-Ions Fragmentation 
        public const string MethodParamChange_FileName = "MethodParamChange.bin";
        public const string Devices_SchemaFileName = "Devices.xsd";
        public const string Devices_FileName = "Devices.xml";
        public const string MSScan_XSpecific_SchemaFileName = "MSScan_XSpecific.xsd";
        public const string MSScan_XSpecific_FileName = "MSScan_XSpecific.bin";
        public const string MSTS_XSpecific_SchemaFileName = "MSTS_XSpecific.xsd";
        public const string MSTS_XSpecific_FileName = "MSTS_XSpecific.xml";
        public const string Method_LogName = "Method.log";
        public const string Worklist_FileName = "Worklist.xml";
        /// <summary>
        /// Holds the same text as Globals.CNTSCHEMAPATH.
        /// </summary>
        public const string Contents_SchemaFileName = "Contents.xsd";
        public const string Contents_FileName = "Contents.xml";
        public const string DeviceConfig_FileName = "device_config.xml";
        public const string Calibration_Masslist_SchemaFileName = "qtof_calibration_mass_list.xsd";
        public const string QTOF_Default_Calibration_Masslist_FileName = "qtof_default_calibration_mass_list.xml";
        public const string Qual_Dir = "Qual";
        public const string Quant_Dir = "Quant";
        public const string MetID_Dir = "MetID";
        public const string Letter_Paper_Size = "Letter";
        public const string A4_Paper_Size = "A4";
        /// <summary>
        /// Each extension includes the leading dot, so it can be appended straight to a base name.
        /// </summary>
        public const string ChromDirectory_FileExtn = ".cd";
        public const string Chromatogram_FileExtn = ".cg";
        public const string SpecDirectory_FileExtn = ".sd";
        public const string Spectrum_FileExtn = ".sp";
        public const string MetlinDB_FileExtn = ".mtl";
        public const string Pcdl_FileExtn = ".cdb";

        /// <summary>
        /// CustomerHome_RegKeyName and InstallHome_RegKeyName name registry values that are read
        /// under the location keys that follow. The _64 variant adds Wow6432Node, the path Windows
        /// uses for the 32-bit registry view on 64-bit systems. InstallHome has no such variant.
        /// </summary>
        public const string CustomerHome_RegKeyName = "CustomerHome";
        public const string CustomerHome_Location = @"SOFTWARE\Agilent\MassHunter";
        public const string CustomerHome_Location_64 = @"SOFTWARE\Wow6432Node\Agilent\MassHunter";
        public const string InstallHome_RegKeyName = "Home";
        public const string InstallHome_Location = @"SOFTWARE\Agilent\MassHunter\Workstation";
        /// <summary>
        /// A relative path with Windows backslash separators and no leading separator.
        /// </summary>
        public const string QTOF_MassLists_InstallLocation = @"Tune\QTOF\MassLists";
        public const string Acquisition_DirName = "Acquisition";
        public const string ReportTemplates_DirName = "Report Templates";
        public const string ReportOutput_DirName = "Report Output";
        public const string Methods_Dir="Methods";

        /// <summary>
        /// A private constructor, together with sealed, prevents both instances and subclasses.
        /// </summary>
        private SharedMSStrings()
        {
        }
    }
}
/// <summary>
/// Declared in the global namespace. It has no private constructor, so the compiler's default
/// public constructor lets it be instantiated, although it holds only constants.
/// </summary>
public sealed class SharedWorklistStrings
{
    #region Worklist Header
    /// <summary>
    /// Header texts are matched exactly, including spaces and units. Some constant names differ
    /// from their values, for example AcqMethod is "Method" and Description is "Comment".
    /// </summary>
    public const string SampleID = "Sample ID";
    public const string SampleName = "Sample Name";
    public const string RackCode = "Rack Code";
    public const string RackPosition = "Rack Position";
    public const string PlateCode = "Plate Code";
    public const string PlatePosition = "Plate Position";
    public const string SamplePosition = "Sample Position";
    public const string AcqMethod = "Method";
    public const string DAMethod = "Override DA Method";
    public const string DataFileName = "Data File";
    public const string SampleType = "Sample Type";
    public const string MethodExecutionType = "Method Type";
    public const string BalanceType = "Balance Override";
    public const string InjectionVolume = "Inj Vol (\u00b5l)";
    public const string EquilibrationTime = "Equilib Time (min)";
    public const string DilutionFactor = "Dilution";
    public const string WeightPerVolume = "Wt/Vol";
    public const string Description = "Comment";
    public const string Barcode = "Barcode";
    public const string Reserved1 = "Reserved1";
    public const string Reserved2 = "Reserved2";
    public const string Reserved3 = "Reserved3";
    public const string Reserved4 = "Reserved4";
    public const string Reserved5 = "Reserved5";
    public const string Reserved6 = "Reserved6";
    #endregion

    #region Worklist SampleData
    /// <summary>
    /// Sample data keys. The last three have no spaces, unlike the keys above them.
    /// </summary>
    public const string CalibLevelName = "Level Name";
    public const string UserName = "User Name";
    public const string SampleAmount = "Sample Amount";
    public const string ExpectedBarcode = "Expected Barcode";
    public const string ISTDDilution = "ISTD Dilution";
    public const string SamplingDateTime = "Sampling Date Time";
    public const string TotalSampleAmount = "Total Sample Amount";
    public const string UserDefined = "User Defined";
    public const string AcqTime = "AcqTime";
    public const string SampleLockedRunMode = "SampleLockedRunMode";
    public const string RunCompletedFlag = "RunCompletedFlag";
    #endregion

    #region Sample Type
    /// <summary>
    /// Sample type values. String equality with == is ordinal and case-sensitive, so casing must
    /// match exactly.
    /// </summary>
    public const string strSample = "Sample";
    public const string strCalibration = "Calibration";
    public const string strQC = "QC";
    public const string strBlank = "Blank";
    public const string strDoubleBlank = "DoubleBlank";
    public const string strMatrix = "Matrix";
    public const string strMatrixDup = "MatrixDup";
    public const string strMatrixBlank = "MatrixBlank";
    public const string strConCal = "ConCal";
    public const string strTuneCheck = "TuneCheck";
    public const string strResponseCheck = "ResponseCheck";
    #endregion

    #region Fields used in AAIK 
    public const string OperatorName = "OperatorName";
    public const string InstrumentName = "InstrumentName";
    /// <summary>
    /// The value reads "CombinedExportOutputFile" although the constant is named
    /// CombinedReportOutputFile. Lookups use the value.
    /// </summary>
    public const string CombinedReportOutputFile = "CombinedExportOutputFile";
    #endregion
}
