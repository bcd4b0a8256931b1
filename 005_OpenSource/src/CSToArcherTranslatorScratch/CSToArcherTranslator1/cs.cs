/*
 * Defines the option set for a translation run, which is visible to COM under a fixed GUID. It
 * also defines the kinds of MS spectral record, the combinations of stored scan types, a struct of
 * MS signal settings, and the message codes a translation can report. Each message code carries an
 * attribute that marks it as a warning or an error.
 */
using System.Runtime.InteropServices;

namespace Agilent.MassSpectrometry.DataAnalysis {
    /// <summary>
    /// Property bag containing all the options for translation
    /// </summary>
    [ComVisible(true), Guid("F7C620B5-29CA-4573-87E1-8BE157093EF1")]
    public interface ICSTranslationParams 
    {
        /// <summary>
        /// Every property has both get and set, so any implementation must allow callers to read
        /// and write each option.
        /// </summary>
        string FileName { get; set;}
        string DestinationPath { get; set;}  // where are the files going?
        bool AutoGenerateOutputFileName { get; set;}
        string OutputFileName { get; set;}
        bool Overwrite { get; set;}
    }
    #region MS Signal 
    /// <summary>
    /// The values start at 1, so the default value of zero matches no named member.
    /// </summary>
    public enum SpectralRecordType
    {
        NormalScanSpectrum = 1,
        ProfileScanSpectrum = 2,
        SIMspectrum = 3,
        TotalIon = 4,
        Capture = 5,
        Rawscan = 6,
        SimRamp = 7,
    }
    /// <summary>
    /// The values run in sequence rather than as bit flags, so the combined members cannot be built
    /// by OR-ing the single ones: PeakOnly|ProfileOnly is 3, which is SIMOnly, not PeakAndProfile.
    /// </summary>
    enum ScansStored
    {
        PeakOnly = 1,
        ProfileOnly = 2,
        SIMOnly = 3,
        PeakAndProfile = 4,
        SIMAndPeak = 5,
        SIMAndProfile = 6,
        SIMAndPkProfile = 7,
    }

    /// <summary>
    /// Holds parameters that are specific to the MS signal.
    /// </summary>
    public struct MSSignalInfoStruct
    {
        public IonPolarity ionPolarity;  // positive or negative
        public IonizationMode ionizationMode;  // electron impact, APPI, Negative chemical ionization...
        public double FragmentorVoltage;
    }

    #endregion

    #region Error Codes
    /// <summary>
    /// Only the first member has an explicit value, 0, and the rest count up from it, so inserting
    /// a member in the middle shifts the number of every later member.
    /// </summary>
    public enum CSToArcherTranslatorMessage
    {
        [MessageType(UserMessageType.Warning)]
        WarningReadingLCSpectra = 0,
        [MessageType(UserMessageType.Warning)]
        WarningReadingLCChromatogram,
        [MessageType(UserMessageType.Error)]
        ErrorSourceFileNotFound,
        [MessageType(UserMessageType.Warning)]
        WarningReadingNonMSData,
        [MessageType(UserMessageType.Warning)]
        WarningReadingADCData,
        [MessageType(UserMessageType.Warning)]
        WarningWritingSampleInfo,
        [MessageType(UserMessageType.Error)]
        ErrorInvalidFile,
        [MessageType(UserMessageType.Error)]
        ErrorCriticalInformationMissing,
        [MessageType(UserMessageType.Error)]
        NoValidMSChemstationAcqfile,
        [MessageType(UserMessageType.Error)]
        NoValidChemstationAcqfile,
        [MessageType(UserMessageType.Error)]
        CSToArch_ErrorInReadingNonMsData,
        [MessageType(UserMessageType.Error)]
        CSToArch_ErrorInWritingSampleParameters,
    }
    #endregion
}
