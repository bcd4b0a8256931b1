/*
 * Reads one sample of a WIFF mass spectrometry file through the reader library objects and turns
 * it into scan headers, per-scan records and spectra, time segments, calibration data, actuals,
 * sample information and DAD and ADC device traces for a caller that writes its own binary output.
 * Initialize opens the file, counts periods, cycles and experiments, loads the default
 * calibrations and a time-sorted table of per-spectrum TIC values, and chooses profile and/or peak
 * translation. The caller then calls ReadScanHeader, which fixes the spectrum format ids, and
 * loops MoveToNextScan followed by ReadScanRecord. These share one period, cycle and experiment
 * cursor and a running scan id that indexes the TIC table. Per-period scan counts are collected by
 * ReadScanRecord, so GetTimesegmentInfo reports them only after that loop. Cleanup closes the
 * reader and drops every library reference, and Initialize calls it itself when the object is
 * reused for another file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Globalization;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.DataStructures;
using System.Diagnostics;
using AGTPICWIFFREADLib;
using ErrorResources;


namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Holds one open file and one sample at a time. The scan cursor, format ids, calibration ids
    /// and caches below all belong to that sample and are rebuilt by Initialize. The scan, time
    /// segment, run-time calibration, sample and actuals readers check m_Initialized and throw
    /// InvalidOperationException until Initialize has finished.
    /// </summary>
    class WiffReadWrapper : DisposableBase
    {
        // Device Types
        const int AGILENT_WIFFFILE_TYPE = 2;

        // Polarity settings
        private const int POSITIVE_POLARITY = 0;
        private const int NEGATIVE_POLARITY = 1;

        // Scan modes
        private const int PEAK_DETECTED_SCAN_MODE = 2;

        // Data indeces
        const int PROFILEDATA_INDEX = 0;
        const int PEAKDATA_INDEX = 1;

        // Default value used for the sample type
        private const String DEF_SAMPLE_TYPE = "Sample";

        // Sample type strings defined by Analyst
        private const String SAMPLETYPE_BLANK = "BLANK";
        private const String SAMPLETYPE_DBLBLANK = "DOUBLE_BLANK";
        private const String SAMPLETYPE_UNKNOWN = "UNKNOWN";
        private const String SAMPLETYPE_STANDARD = "STANDARD";
        private const String SAMPLETYPE_QC = "QC";
        private const String SAMPLETYPE_SOLVENT = "SOLVENT";
        private const String SAMPLETYPE_CUSTOM1 = "CUSTOM_1";
        private const String SAMPLETYPE_CUSTOM2 = "CUSTOM_2";
        private const String SAMPLETYPE_CUSTOM3 = "CUSTOM_3";
        private const String SAMPLETYPE_CUSTOM4 = "CUSTOM_4";
        private const String SAMPLETYPE_CUSTOM5 = "CUSTOM_5";
        private const String SAMPLETYPE_CUSTOM6 = "CUSTOM_6";
        private const String SAMPLETYPE_CUSTOM7 = "CUSTOM_7";
        private const String SAMPLETYPE_CUSTOM8 = "CUSTOM_8";
        private const String SAMPLETYPE_CUSTOM9 = "CUSTOM_9";
        private const String SAMPLETYPE_CUSTOM10 = "CUSTOM_10";

        /// <summary>
        /// Set only at the very end of Initialize, so a throw anywhere inside Initialize leaves the
        /// object marked unusable until the next successful Initialize.
        /// </summary>
        private bool m_Initialized = false; // flag indicating if the class is initialized or not

        // pointer to AgtPicWRead interface
        private IAgtPicWRead m_agtWiffRead;
        /// <summary>
        /// The same reader object cast to its advanced interface; the as-cast yields null if the
        /// object lacks that interface. Profile spectra, calibrations, actuals, IRM parameters and
        /// fragmentor values are all read through it.
        /// </summary>
        private IAgtPicWReadAdvanced m_wiffreadAdvance;

        /// <summary>
        /// Created lazily by CreateWiffFileObjects and kept across calls; it is released only by
        /// CloseWiffFileObjects.
        /// </summary>
        private ExploreDataObjects.IFMANWiffFileControl m_WiffFileControl;
        /// <summary>
        /// Per-sample file manager object, fetched again from the control on every
        /// CreateWiffFileObjects call for the current file and sample; the DAD and ADC readers
        /// depend on it.
        /// </summary>
        private ExploreDataObjects.IFMANWiffFile m_WiffFileMan;

        // structure to hold the default MT calibration coefficients and mass value range
        AGTPICMTLib.AgtPicMTCalc m_agtPicMTCalPos;
        /// <summary>
        /// Both are filled by a single DefaultMassTime call in GetDefaultCalibCoefficient; either
        /// may stay null when the sample has no default calibration for that polarity.
        /// </summary>
        AGTPICMTLib.AgtPicMTCalc m_agtPicMTCalNeg;

        // keep track of our iteration through periods, cycles, and experiments
        private int m_CurrentSample;
        /// <summary>
        /// Cursor that MoveToNextScan advances. Period, cycle and experiment are zero-based and
        /// address every per-spectrum reader call in ReadScanData, ReadScanRecord,
        /// ReadRunTimeCalibrationInfo and ReadScanActuals.
        /// </summary>
        private int m_CurrentPeriod;
        private int m_CurrentCycle;
        /// <summary>
        /// m_PeriodCount is fixed per sample, while m_ExperimentCnt and m_CycleCnt describe only
        /// the current period and are refreshed when the cursor enters a new period. m_CycleCnt is
        /// always the cycle count of experiment 0.
        /// </summary>
        private int m_PeriodCount;
        private int m_ExperimentCnt;
        private int m_CycleCnt;

        // Last Written Scan Id
        private int m_LastScanId;
        /// <summary>
        /// Cycle number reached at the end of the previous periods, so cycle numbers keep rising
        /// across periods instead of restarting at 1.
        /// </summary>
        private int m_CycleIdForLastPeriod;
        /// <summary>
        /// Last value returned by CalculateScanCycleNo; copied into m_CycleIdForLastPeriod when the
        /// cursor moves to a new period.
        /// </summary>
        private int m_LastCycleId;

        private string m_wiffFileName = String.Empty;
        /// <summary>
        /// Starts at -1 so that the first MoveToNextScan increments it to experiment 0 of cycle 0
        /// of period 0.
        /// </summary>
        private int m_CurrentExpt = -1;

        // profile translation
        [Flags]
        internal enum ProfileTranslationMode
        {
            /// <summary>
            /// The modes are compared with == throughout, so each is used on its own rather than as
            /// a combination of flags. Unspecified sets neither translation flag in Initialize, and
            /// the header then declares both formats.
            /// </summary>
            Unspecified = 0,
            ProfileOnly = 1,
            OnlyPeak = 2,
            ProfileAndPeak = 4
        };

        /// <summary>
        /// The mode requested by the caller. The two flags below are the per-experiment decision
        /// derived from it by Initialize and SetStorageModeAndPeakFilter, and they drive what
        /// ReadScanData writes.
        /// </summary>
        ProfileTranslationMode m_ProfileTranslationMode;
        private bool m_TranslateInProfileFormat;
        private bool m_TranslateInPeakFormat;

        //peak parameters: calculate peak list every scan if this is empty
        AGTPICWIFFREADLib.WRead_PeakFindParamStruct m_defaultPeakParams;
        /// <summary>
        /// Peak-finding settings supplied by the caller; they are used for profile experiments
        /// whenever peak output is wanted.
        /// </summary>
        AGTPICWIFFREADLib.WRead_PeakFindParamStruct m_ProfileToPeakParams;
        /// <summary>
        /// Settings in effect for the current experiment, either the caller's or the zeroed
        /// defaults. Zeroed settings switch off the local threshold filter and the peak-count cap
        /// in ReadScanData.
        /// </summary>
        AGTPICWIFFREADLib.WRead_PeakFindParamStruct m_PeakParams;

        // MS file-level information
        private int m_specFormatForProfile = -1;
        /// <summary>
        /// Format ids assigned by ReadScanHeader (1 or 2) and -1 until then. ReadScanHeader must
        /// therefore run before ReadScanData tags any spectrum with a format id.
        /// </summary>
        private int m_specFormatForPeak = -1;
        /// <summary>
        /// m/z width of one profile bin, taken from the default calibration; ReadScanData
        /// multiplies profile bin indexes by it.
        /// </summary>
        private double m_binWidth = 1;
        /// <summary>
        /// Calibration ids that the caller sets through PosCalibId and NegCalibId. Initialize
        /// resets both to -1, so the caller must set them after Initialize; each scan record
        /// receives the one for its polarity.
        /// </summary>
        private int m_PosCalibId = -1;
        private int m_NegCalibId = -1;

        private DefaultCalibCoeff m_DefaultCalibCoeffPos;
        private DefaultCalibCoeff m_DefaultCalibCoeffNeg;

        /// <summary>
        /// Flight-time bounds read with the default calibrations. ReadRunTimeCalibrationInfo places
        /// them into the run-time coefficient array for the matching polarity.
        /// </summary>
        private double m_T1Pos;
        private double m_T2Pos;
        private double m_T1Neg;
        private double m_T2Neg;

        /// <summary>
        /// Number of scans ReadScanRecord has produced in each period; GetTimesegmentInfo reports
        /// these counts as NumberOfScans.
        /// </summary>
        private int[] m_ScanCntPerPeriod = new int[0];

        MSActualDef[] m_ActualDefinitions;  // array of actual definitions to map the actuals actual value returned by the FileConv api which auto generates the actual ids
        /// <summary>
        /// Count of non-null entries in m_ActualDefinitions; ReadScanActuals returns null while it
        /// is zero.
        /// </summary>
        int m_validActualDefCnt = 0;

        // DAD channels max count is 5.
        private int[] SIGNAL_ID_TO_CHANNEL_MASK = { 0x01, 0x02, 0x04, 0x08, 0x10 };

        /// <summary>
        /// Retention time and TIC of every spectrum in the sample, sorted by time; entry n-1
        /// belongs to scan id n.
        /// </summary>
        StructSingleTICVal[] m_scanTICValues;

        // collection to keep a track of the fragmentor values read for each period/experiment combination
        List<List<double>> m_FragVoltageValues;

        private string m_Outputfilename = String.Empty;
        /// <summary>
        /// Last non-fatal message recorded by SetMSDAAppException. Initialize resets it to null,
        /// and callers read it through GetException.
        /// </summary>
        private MSDAApplicationException m_exeption = null;

        /// <summary>
        /// Pairs an actual's value record with the four-byte data type the reader reports for it.
        /// </summary>
        private class ActualDetails
        {
            public MSActualInfo msActualInfo;
            public WRead_FourByteDataTypeEnum actaulDataType;
        }

        /// <summary>
        /// Retention time and total abundance of one spectrum, as collected by ReadTICForAllScans.
        /// </summary>
        struct StructSingleTICVal
        {
            public double retentionTime;
            public double abundance;
        }

        /// <summary>
        /// X range of one spectrum. ReadScanRecord passes two of these: index 0 for the profile
        /// data and index 1 for the peak data.
        /// </summary>
        private class MinMax
        {
            public double minVal;
            public double maxVal;
        }

        /// <summary>
        /// One DAD spectrum: the scan start time, one absorbance per wavelength in YArray, and a
        /// wavelength axis given by XStart and SamplingPeriod.
        /// </summary>
        internal class DADMSDetails
        {
            public double ScanTime;
            public double SamplingPeriod;
            public double XStart;
            public double[] YArray;
        }

        /// <summary>
        /// One evenly sampled trace: the x value of point i is xStart + i * xDelta.
        /// </summary>
        internal class DeviceSignal
        {
            public string Name;
            public ChromType chromType;
            public string description;
            public double xStart;
            public double xDelta;
            public string yAxisLabel;
            public double[] yArray;
        }

        /// <summary>
        /// A non-MS device with its data. GetDADDetails fills either deviceSignals or
        /// spectrumDetails and leaves the other null, while GetADCDetails fills only deviceSignals.
        /// </summary>
        internal class NONMSDeviceDetails
        {
            public Device device;
            // Device signals are extracted manually for pwiz since we don't have API
            // to extract it from file.
            public DeviceSignal[] deviceSignals;
            //Settin this field as null when device contains only Actuals.
            public DADMSDetails[] spectrumDetails;
        }

        /// <summary>
        /// Creates an unopened wrapper. The reader is created only by Initialize, so SampleCount
        /// returns -1 until then.
        /// </summary>
        public WiffReadWrapper()
        {
            m_agtWiffRead = null;
            m_Initialized = false;
        }

        // Use this method to initialize the object
        // This method also tells the class what kind of profile translation is desired and
        //  this method will apply the partilaucalrs based on this. If PROFILE_ONLY
        //  is needed then peak translation is turned off
        // ONLY_PEAK: translate every scan to peakdetected spectrum
        // PROFILE_ONlY: translate every scan to profile spectrum. 
        // PROFILE_AND_PEAK: translate every scan to profile and peak spectra
        public void Initialize(String wiffFileName,
                                 int sampleIndex,
                                 WRead_PeakFindParamStruct peakParams,
                                 String outputfilename,
                                 ProfileTranslationMode profileTranslationMode)
        {
            // check to see if this class has been initialized or not
            if (m_Initialized)
                Cleanup(); // allow the caller to open multiple files using this object without having to recreate it

            // Cleared before any check runs, so a failure below leaves the object marked
            // uninitialized even after an earlier successful Initialize.
            m_Initialized = false;   // initially set this to false

            // create the AgtPicWRead interface
            m_agtWiffRead = new AgtPicWReadClass();

            // The checks run in this order: missing file, read-only attribute, wrong file type,
            // then OpenFile. Each failure is raised as FileNotFoundException or FileLoadException
            // with a message that names the file.
            if (!System.IO.File.Exists(wiffFileName))
                throw new System.IO.FileNotFoundException(
                        string.Format(System.Globalization.CultureInfo.CurrentUICulture,
                                      BaseUtilities.GetResourceString("Err_WIFFFileNotFound", true),
                                      wiffFileName));

            // file cannot be ReadOnly
            if ((System.IO.File.GetAttributes(wiffFileName) & System.IO.FileAttributes.ReadOnly) ==
                 System.IO.FileAttributes.ReadOnly)
                throw new System.IO.FileLoadException(string.Format(
                                                                   CultureInfo.CurrentUICulture,
                                                                   BaseUtilities.GetResourceString("Err_ReadOnlyFile", true),
                                                                   wiffFileName));

            // FileType must return the expected device type constant; any other value is rejected
            // before the file is opened.
            if (m_agtWiffRead.FileType(wiffFileName) != AGILENT_WIFFFILE_TYPE)
            {
                Trace.WriteLine("Not a valid Agilent File");
                throw new System.IO.FileLoadException((string.Format(
                                                       CultureInfo.CurrentUICulture,
                                                       BaseUtilities.GetResourceString("Err_InvalidFile", true),
                                                       wiffFileName)));
            }

            try
            {
                // Any error from OpenFile is re-raised as a FileLoadException that carries only
                // its message, so the original exception type and stack trace are lost.
                m_agtWiffRead.OpenFile(wiffFileName); // this could throw an AgtPicWRead exception
                m_wiffreadAdvance = m_agtWiffRead as IAgtPicWReadAdvanced;
            }
            catch (System.Exception e)
            {
                throw new System.IO.FileLoadException(e.Message);
            }

            m_wiffFileName = wiffFileName;
            m_Outputfilename = outputfilename;
            m_exeption = null;
            // Zero-based sample index. The DAD and ADC readers add 1 to it because their calls
            // take one-based sample numbers.
            m_CurrentSample = sampleIndex; // set the current sample index that we are going to work with

            // initialize the loop parameters
            m_CurrentPeriod = 0; // start off with the first period
            m_CurrentCycle = 0; // start off with the first cycle
            m_CurrentExpt = -1;

            // calculate total number of cycles, experiments, and periods in the current sample
            m_PeriodCount = m_agtWiffRead.PeriodCount(m_CurrentSample);
            // Both counts describe period 0 only; MoveToNextScan refreshes them each time it
            // enters the next period.
            CalculateCycleCount();
            GetExperimentCount();

            // reset the scan Id we last wrote to zero
            m_LastScanId = 0;

            // set the structure for peak finding to blank to tell the converter to calculate peak list for every scan
            m_defaultPeakParams = new WRead_PeakFindParamStruct();
            // These zeroed settings become m_PeakParams for profile-only output and for
            // peak-detected experiments, so no extra threshold filter or peak cap is applied in
            // those cases.
            m_defaultPeakParams.AbsThreshold = 0.0;
            m_defaultPeakParams.PctThreshold = 0.0;
            m_defaultPeakParams.MaxPeakCount = 0;
            m_defaultPeakParams.MaxMZ = 0.0;
            m_defaultPeakParams.MinMZ = 0.0;
            m_ProfileToPeakParams = peakParams;

            // decide based on external inputs if we should calculate profile and/or peak translation
            m_ProfileTranslationMode = profileTranslationMode;

            // Only OnlyPeak and ProfileAndPeak set the flags here. For ProfileOnly they are set by
            // SetStorageModeAndPeakFilter just below, and for Unspecified they keep whatever
            // values they already had.
            if (m_ProfileTranslationMode == ProfileTranslationMode.OnlyPeak)
            {
                m_TranslateInProfileFormat = false;
                m_TranslateInPeakFormat = true;
            }
            else if (m_ProfileTranslationMode == ProfileTranslationMode.ProfileAndPeak)
            {
                m_TranslateInProfileFormat = true;
                m_TranslateInPeakFormat = true;
            }

            // decide based on the data present in the wiff file
            SetStorageModeAndPeakFilter(0);

            // reset the file-level items
            m_binWidth = 1.0;
            // Reset here. GetDefaultCalibCoefficient below may replace m_binWidth, and the caller
            // sets the two ids again through the properties.
            m_PosCalibId = -1;
            m_NegCalibId = -1;

            // Needs m_wiffreadAdvance from OpenFile; any reader error is rethrown and aborts
            // Initialize before m_Initialized is set.
            GetDefaultCalibCoefficient();

            // Per-period scan counters start at zero and are incremented by ReadScanRecord.
            m_ScanCntPerPeriod = new int[m_PeriodCount];
            for (int i = 0; i < m_PeriodCount; i++)
                m_ScanCntPerPeriod[i] = 0;

            // Builds the sorted TIC table that ReadScanRecord indexes by scan id; it needs
            // m_PeriodCount, which is set above.
            ReadTICForAllScans(sampleIndex);

            int nPeriods = 0;
            int nCycles = 0;
            m_FragVoltageValues = new List<List<double>>();
            // Creates one zero slot per experiment of each period; the count held in nCycles is
            // the period's experiment count. A zero slot tells GetFragmentorValue that the value
            // has not been read yet.
            for (nPeriods = 0; nPeriods < m_PeriodCount; nPeriods++)
            {
                List<double> nExperimentsCyles = new List<double>();
                nCycles = m_agtWiffRead.ExperimentCount(sampleIndex, nPeriods);

                for (int j = 0; j < nCycles; j++)
                {
                    nExperimentsCyles.Add(0.0);
                }
                m_FragVoltageValues.Add(nExperimentsCyles);
            }
            m_Initialized = true;
        }



        /// <summary>
        /// Decides which spectrum formats the scan header declares. ProfileAndPeak and Unspecified
        /// give both, and OnlyPeak gives peak only. ProfileOnly scans every experiment of the
        /// sample: a mix of peak-detected and profile experiments gives both, and a single kind
        /// gives just that one. A sample with no experiments keeps the initial true/true.
        /// </summary>
        private void GetApplicableSpectrumFormats(ProfileTranslationMode desiredDataFormat,
                                                  out bool includeProfileFormat,
                                                  out bool includePeakFormat)
        {
            includeProfileFormat = true;
            includePeakFormat = true;

            if (desiredDataFormat == ProfileTranslationMode.ProfileAndPeak)
            {
                includeProfileFormat = true;
                includePeakFormat = true;

            }
            else if (desiredDataFormat == ProfileTranslationMode.OnlyPeak)
            {
                includeProfileFormat = false;
                includePeakFormat = true;
            }
            else if (desiredDataFormat == ProfileTranslationMode.ProfileOnly)
            {
                // decide if we should write profile or peak
                bool isProfileAvailable = false;
                bool isPeakPresent = false;

                // Profile-only output cannot be produced for peak-detected experiments, so the
                // header must also declare a peak format when such experiments exist.
                GetStorageModesFromWiff(out isProfileAvailable, out isPeakPresent);

                if (isProfileAvailable && isPeakPresent)
                {
                    includeProfileFormat = true;
                    includePeakFormat = true;
                }
                else if (isPeakPresent)
                {
                    includeProfileFormat = false;
                    includePeakFormat = true;
                }
                else if (isProfileAvailable)
                {
                    includeProfileFormat = true;
                    includePeakFormat = false;
                }
            }
            return;
        }

        // The caller can then call this function to read the
        // scan header structure that we will write to the MSScan.bin file
        public ScanHeader ReadScanHeader(CompressionScheme compressionScheme)
        {
            if (!m_Initialized)
                throw new System.InvalidOperationException("Class is not initialized");

            // create an instance of the ScanHeader class
            ScanHeader scanHeader = new ScanHeader();

            // the wiff is always an MS file
            scanHeader.DeviceType = DeviceType.MassSpectrometer;

            // setting this to zero is very important
            scanHeader.ScanRecordPadding = 0;

            // decide if we should write profile or peak

            bool isProfileAvailable = false;
            bool isPeakPresent = false;
            GetApplicableSpectrumFormats(m_ProfileTranslationMode, out isProfileAvailable, out isPeakPresent);

            // Format ids are assigned from 1 in a fixed order, profile first and then peak. With
            // both formats, profile is 1 and peak is 2; with peak alone, peak is 1. The ids are
            // stored for ReadScanData and the SpectrumParams builders.
            int formatCounter = -1;

            if (isProfileAvailable)
            {
                // we have profile data

                // increment the counter
                formatCounter++;

                // create an instance of PointValueFormat
                SpectrumFormat profileSpectrumFormat = new SpectrumFormat();
                profileSpectrumFormat.MSStorageMode = MSStorageMode.ProfileSpectrum;
                profileSpectrumFormat.FormatId = formatCounter + 1;
                m_specFormatForProfile = profileSpectrumFormat.FormatId;
                profileSpectrumFormat.CompressionScheme = compressionScheme;

                PointValueFormat xPointValueFormat = new PointValueFormat();
                PointValueFormat yPointValueFormat = new PointValueFormat();

                // Profile spectra use an interval axis: ReadScanData writes only a start m/z and a
                // bin width, followed by one Int32 intensity per bin.
                profileSpectrumFormat.XSamplingType = XSamplingType.Interval;

                // populate the XPointValueFormat
                xPointValueFormat.Type = DataValueType.XIntervalStart;
                xPointValueFormat.DataType = DataFileValueDataType.Double;
                xPointValueFormat.StorageScheme = PointValueStorageScheme.Fixed;
                xPointValueFormat.ScaleFactor = 1.0;

                // populate the YPointValueFormat
                yPointValueFormat.Type = DataValueType.IntensityValue;
                yPointValueFormat.DataType = DataFileValueDataType.Int32;
                yPointValueFormat.StorageScheme = PointValueStorageScheme.Integer;
                yPointValueFormat.ScaleFactor = 1.0;

                // assign the point value format to the SpecFormat structure
                profileSpectrumFormat.AddElement(xPointValueFormat);
                profileSpectrumFormat.AddElement(yPointValueFormat);

                // add to profile format to the scan header
                scanHeader.AddElement(profileSpectrumFormat);
            }

            if (isPeakPresent)
            {
                // we have peak data
                // increment the counter
                formatCounter++;

                // create an instance of PointValueFormat
                SpectrumFormat peakSpectrumFormat = new SpectrumFormat();
                peakSpectrumFormat.MSStorageMode = MSStorageMode.PeakSpectrum;
                peakSpectrumFormat.FormatId = formatCounter + 1;
                m_specFormatForPeak = peakSpectrumFormat.FormatId;
                // Peak spectra are always stored uncompressed, whatever compressionScheme the
                // caller passed; only the profile format uses that argument.
                peakSpectrumFormat.CompressionScheme = CompressionScheme.None;

                PointValueFormat xPointValueFormat = new PointValueFormat();
                PointValueFormat yPointValueFormat = new PointValueFormat();

                // Peak spectra are explicit lists of pairs: a double m/z and a float height for
                // each peak.
                peakSpectrumFormat.XSamplingType = XSamplingType.XYList;

                // populate the XPointValueFormat
                xPointValueFormat.Type = DataValueType.XValue;
                xPointValueFormat.DataType = DataFileValueDataType.Double;
                xPointValueFormat.StorageScheme = PointValueStorageScheme.Integer;
                xPointValueFormat.ScaleFactor = 1.0;

                // populate the YPointValueFormat
                yPointValueFormat.Type = DataValueType.IntensityValue;
                yPointValueFormat.DataType = DataFileValueDataType.Float;
                yPointValueFormat.StorageScheme = PointValueStorageScheme.Integer;
                yPointValueFormat.ScaleFactor = 1.0;

                // assign the point value format to the SpecFormat structure
                peakSpectrumFormat.AddElement(xPointValueFormat);
                peakSpectrumFormat.AddElement(yPointValueFormat);

                // add to profile format to the scan header
                scanHeader.AddElement(peakSpectrumFormat);
            }

            // The number of spectra per scan follows only the requested mode, not the formats
            // added above.
            if (m_ProfileTranslationMode == ProfileTranslationMode.ProfileAndPeak)
            {
                scanHeader.NumOfSpectraPerScan = 2;
            }
            else
            {
                scanHeader.NumOfSpectraPerScan = 1;
            }

            // return back the scan header
            return scanHeader;
        }

        // the caller can use this function to move to next scan in the loop
        public Boolean MoveToNextScan()
        {
            if (!m_Initialized)
                throw new System.InvalidOperationException("Class is not initialized");

            // consider wiff does not have unique val for each scan
            m_CurrentExpt++;

            // if we have reached at the end of cycles
            if (((m_CurrentCycle + 1) == m_CycleCnt) && (m_CurrentExpt < m_ExperimentCnt))
            {

                // On the last cycle of a period, some experiments can have fewer cycles than
                // experiment 0. For example, suppose experiments 0 and 1 have 4 cycles and
                // experiment 2 has 3. At cycle index 3, experiments 0 and 1 are read. For
                // experiment 2 the count 3 differs from 4, so the cursor is pushed past the last
                // experiment and the loop below moves on to the next period.
                int noOfCyclesPerExptAndPeriod = m_agtWiffRead.CycleCount(m_CurrentSample, m_CurrentPeriod, m_CurrentExpt);

                if (noOfCyclesPerExptAndPeriod != m_CycleCnt)
                    m_CurrentExpt = m_ExperimentCnt; // we will end up in previous logic to move to next cycle
            }

            // This is a loop because entering a new period replaces the experiment and cycle
            // counts. It stops once m_CurrentExpt is below the new experiment count, or returns
            // false when all periods are done.
            while (m_CurrentExpt >= m_ExperimentCnt)
            {
                // we are at the end of the current cycle, so we need to move to the next cycle
                m_CurrentExpt = 0;
                m_CurrentCycle++;

                // if we have reached the end of the current cycle
                if (m_CurrentCycle >= m_CycleCnt)
                {
                    m_CurrentPeriod++; //  jump to the next period
                    m_CurrentExpt = 0;
                    m_CurrentCycle = 0;

                    // reset the experiemnt and cycle count based on the period we are now jumping to
                    m_ExperimentCnt = 0;
                    // Both helpers skip the reader call once m_CurrentPeriod equals m_PeriodCount,
                    // which is why m_ExperimentCnt is zeroed first. The end check right after then
                    // returns false.
                    GetExperimentCount();
                    CalculateCycleCount();
                    // Keeps the cycle number reached so far so that the next period's cycle
                    // numbers continue from it. For example, 4 cycles in period 0 make the first
                    // cycle number of period 1 equal to 5.
                    m_CycleIdForLastPeriod = m_LastCycleId;

                    if (m_CurrentPeriod >= m_PeriodCount)
                    {
                        // we are done for this sample
                        return false;
                    }
                }
            }//end while loop

            // Chooses profile or peak output again for the experiment the cursor now points at,
            // since each experiment can be either profile or peak-detected.
            SetStorageModeAndPeakFilter(m_CurrentExpt);

            // if we got here then it means that there are still more scans available
            return true;
        }

        // caller can use this function to read each scan record one at a time
        // after this function is called the caller can check IsScanDataEmpty on the ScanRecord
        //  to see is there is actually an scan available or not
        public Boolean ReadScanRecord(ref ScanDetails scanRecord, ref BinaryFileInfo scanData)
        {
            if (!m_Initialized)
                throw new System.InvalidOperationException("Class is not initialized");
            // -1 means that no peak list came back; otherwise ReadScanData sets it to the highest
            // peak height it found.
            float highestAbund_PeakData = -1;

            // Index 0 receives the profile x range and index 1 the peak x range; each stays 0..0
            // when that format is not read.
            WiffReadWrapper.MinMax[] specXMinMaxValues = new WiffReadWrapper.MinMax[2];
            specXMinMaxValues[0] = new WiffReadWrapper.MinMax();
            specXMinMaxValues[1] = new WiffReadWrapper.MinMax();

            double peakdetectdTICValue = 0;
            // Fills scanData for the current cursor before any record field is set. ReadScanData
            // reads m_LastScanId before the increment below, so at that point it is the zero-based
            // index of this scan.
            ReadScanData(ref scanData, ref specXMinMaxValues, out highestAbund_PeakData, out peakdetectdTICValue);

            // get  aset of interesting informations for this scan
            WRead_ExperimentInfoStruct experimentInfo = m_agtWiffRead.ExperimentInfo(m_CurrentSample,
                                                                                     m_CurrentPeriod,
                                                                                     m_CurrentExpt);

            // read the spectrum information
            WRead_RangeStruct cycleRangeStruct = new WRead_RangeStruct();
            cycleRangeStruct.Min = 0;
            cycleRangeStruct.Max = 0;
            // SpectrumInfo supplies the base peak m/z, MaxY and the detector percentage used below
            // for the base peak value, the abundance limit, the threshold and MaxY of both
            // spectrum parameter sets.
            WRead_SpectrumInfoStruct spectrumInfo = m_agtWiffRead.SpectrumInfo(m_CurrentSample, m_CurrentPeriod,
                                                                               m_CurrentExpt, m_CurrentCycle,
                                                                               ref cycleRangeStruct);

            // share the value of BPMZ with the caller
            scanRecord.BasePeakMZ = spectrumInfo.MaxYMass;

            // being defensive here
            if (spectrumInfo.MaxY <= 0)
                spectrumInfo.MaxY = 0;

            // share the MaxY (Baspeakvalue) with the caller
            scanRecord.BasePeakValue = spectrumInfo.MaxY;
            if (m_TranslateInPeakFormat)
            {
                // With peak output, the base peak value becomes the highest height found in the
                // returned peak list; if no list came back, MaxY from SpectrumInfo is kept. The
                // base peak m/z always comes from SpectrumInfo.
                if (highestAbund_PeakData != -1)
                    scanRecord.BasePeakValue = highestAbund_PeakData;
            }

            // increment the scan id
            m_LastScanId++;

            // share the scan id with the caller
            scanRecord.ScanID = m_LastScanId;

            // share the MethodID with the caller. Access time segment number and Experiment number from WRITE Filwe read advance.
            scanRecord.MethodID = m_CurrentExpt + 1;
            // The method id is the one-based experiment number. The cycle number runs on across
            // periods, as computed by CalculateScanCycleNo.
            scanRecord.CycleNumber = CalculateScanCycleNo();

            // share the scan time with the caller
            scanRecord.MSLevel = MSLevel.MS;
            scanRecord.MSScanType = MSScanType.Scan;

            scanRecord.TimeSegmentID = m_CurrentPeriod + 1;
            // Scan id n takes the time of the n-th earliest spectrum in the TIC table, which
            // relies on the cursor visiting spectra in time order. The TIC is the sum of kept peak
            // heights with peak output, and the table value otherwise.
            scanRecord.ScanTime = m_scanTICValues[scanRecord.ScanID - 1].retentionTime;

            // share the TIC with the caller
            if (m_TranslateInPeakFormat)
                scanRecord.TIC = peakdetectdTICValue;
            else
                scanRecord.TIC = m_scanTICValues[scanRecord.ScanID - 1].abundance;

            // the polarity is positive unless the experiment says negative
            scanRecord.IonPolarity = IonPolarity.Positive;
            // Any polarity value other than the negative code is reported as positive.
            if (NEGATIVE_POLARITY == experimentInfo.IonPolarity)
                scanRecord.IonPolarity = IonPolarity.Negative;


            // Scales MaxY up to the full detector range; for example, MaxY 5000 at MaxDetectorPct
            // 25 gives 5000 / 25 * 100 = 20000. A zero percentage falls back to MaxY itself.
            if (spectrumInfo.MaxDetectorPct != 0)
                scanRecord.AbundanceLimit = spectrumInfo.MaxY / spectrumInfo.MaxDetectorPct * 100.0;
            else
                scanRecord.AbundanceLimit = spectrumInfo.MaxY;
            //share the BinWidth a.k.a XSample Interval with the caller
            scanRecord.SamplingPeriod = m_binWidth;

            // share the CalibrationID with the caller
            // if we have ONLY_PEAK mode we can still have a positive and negative calib and we need to attach the correct one
            if (experimentInfo.IonPolarity == POSITIVE_POLARITY)
                scanRecord.CalibrationID = m_PosCalibId;
            else
                scanRecord.CalibrationID = m_NegCalibId;

            //calculating threshold from Pos and Neg ABS Thereshold and PCT Thereshold
            scanRecord.Threshold = CalculateThreshold(m_TranslateInPeakFormat, spectrumInfo.MaxY);
            // The ion source is read from the reader again for every scan through the
            // IonizationMode property.
            scanRecord.IonMode = IonizationMode;
            scanRecord.MeasuredMassRangeMin = experimentInfo.MinMass;
            scanRecord.MeasuredMassRangeMax = experimentInfo.MaxMass;

            // if we are translating in either format then we need to add spectrum params to the scan record
            if (m_TranslateInProfileFormat)
            {
                // The profile parameters carry threshold 0 and the profile x range; the peak
                // parameters carry the peak threshold and the peak x range. Both use MaxY from
                // SpectrumInfo.
                SpectrumParams profileSpectrumParams = GetProfileSpecParam(specXMinMaxValues[0], spectrumInfo.MaxY);
                scanRecord.AddElement(profileSpectrumParams);
            }

            if (m_TranslateInPeakFormat)
            {
                SpectrumParams peakSpectrumParams = GetPeakSpecParam(specXMinMaxValues[1], spectrumInfo.MaxY);
                scanRecord.AddElement(peakSpectrumParams);
            }
            // The name ends with the one-based experiment number; for example, experiment index 1
            // asks for "Fragmentor:2".
            var fragActualName = "Fragmentor:" + (m_CurrentExpt + 1);
            scanRecord.Fragmentor = GetFragmentorValue(fragActualName);
            // Counts this scan toward its period for GetTimesegmentInfo. The method itself returns
            // true on every path that does not throw.
            m_ScanCntPerPeriod[m_CurrentPeriod]++;
            return true;
        }


        /// <summary>
        /// Gets profile/primary/peak detected spectral data from wiff file.
        /// NOTE: specXMinMaxVales will get properly set only after calling Profile/PrimaryResult/PeakDetected methods
        /// </summary>
        /// <param name="scanData"></param>
        /// <param name="specXMinMaxValues">x[0->Primary/Profile, 1-> Peak Detected] min and max value</param>
        /// <returns></returns>
        private void ReadScanData(ref BinaryFileInfo scanData,
                                                ref WiffReadWrapper.MinMax[] specXMinMaxValues,
                                                out float highestAbund_PeakData,
                                                out double peakdetectdTICValue)
        {
            if (!m_Initialized)
                throw new System.InvalidOperationException("Class is not initialized");

            // Zeroed first, so a format that is not read, or a scan with no data, reports an x
            // range of 0..0.
            specXMinMaxValues[0].minVal = 0.0;
            specXMinMaxValues[0].maxVal = 0.0;

            specXMinMaxValues[1].minVal = 0.0;
            specXMinMaxValues[1].maxVal = 0.0;

            highestAbund_PeakData = -1;
            peakdetectdTICValue = 0;

            // get  aset of interesting informations for this scan
            WRead_ExperimentInfoStruct experimentInfo = m_agtWiffRead.ExperimentInfo(m_CurrentSample,
                                                                                     m_CurrentPeriod,
                                                                                     m_CurrentExpt);

            if (m_TranslateInProfileFormat)
            {
                // this sample has profile data
                // if experiment contains profiled data, get the profiled data, else get the primary
                // read the scan data
                Array mzArray = null;
                Array abuArray = null;
                WRead_RangeStruct cycleRangeStruct = new WRead_RangeStruct();
                cycleRangeStruct.Min = m_CurrentCycle;
                cycleRangeStruct.Max = m_CurrentCycle;
                int recordsRead = 0;
                double[] mzValues = new double[0];
                int[] intensityValues = new int[0];

                bool isPriScan = false;
                // Peak-detected experiments have no profile spectrum, so the call is skipped.
                // recordsRead then stays 0, and empty arrays are written with the primary flag
                // set.
                if (PEAK_DETECTED_SCAN_MODE != experimentInfo.ScanMode)
                {
                    // The cycle range covers only the current cycle. The returned m/z array holds
                    // integer bin indexes, not m/z values.
                    recordsRead = m_wiffreadAdvance.ProfileSpectrum(m_CurrentSample, m_CurrentPeriod,
                                                      m_CurrentExpt, 1, ref cycleRangeStruct,
                                                      ref mzArray, ref abuArray);
                }
                else
                    isPriScan = true;

                if (recordsRead >= 1)
                {
                    if (abuArray != null && mzArray != null)
                    {
                        int[] mzIntTemp = (int[])(mzArray);

                        // now convert the coming in double values to int following the multiplication of bucket size 
                        mzValues = new double[2];
                        // Only the first bin and the bin width are kept, because the profile
                        // format stores an interval axis. For example, with bin width 0.5 and bins
                        // 200..300, the start is 100 and the maximum x is 150.
                        mzValues[0] = mzIntTemp[0] * m_binWidth;
                        mzValues[1] = m_binWidth;
                        intensityValues = new int[recordsRead];
                        // Each intensity is rounded by Convert.ToInt32, which rounds halves to
                        // even (2.5 becomes 2) and throws OverflowException for values outside the
                        // Int32 range.
                        intensityValues = Array.ConvertAll<double, int>(((double[])abuArray),
                                                                          new Converter<double, int>(
                                                                              ConverterDoubleToInt));

                        // set the spec X min max values
                        specXMinMaxValues[0].minVal = mzValues[0];
                        specXMinMaxValues[0].maxVal = mzIntTemp[mzIntTemp.Length - 1] * m_binWidth;
                    }
                }
                // Written even when no data came back, as empty arrays, so every scan has an entry
                // in the profile format.
                scanData.SetScanData(m_specFormatForProfile, isPriScan, DataValueType.XIntervalStart, mzValues);
                scanData.SetScanData(m_specFormatForProfile, isPriScan, DataValueType.IntensityValue,
                                     intensityValues);
            }

            if (m_TranslateInPeakFormat)
            {
                // get the peak list
                Array peakArray = null;
                WRead_RangeStruct peakFindRange;

                int numPeaksFromFunction = 0;

                peakFindRange.Min = m_CurrentCycle;
                peakFindRange.Max = m_CurrentCycle;

                // The reader receives a copy of the current settings with the experiment's mass
                // range, 80 percent of the absolute threshold, 70 percent of the percentage
                // threshold and no peak cap. For example, Abs 100 and Pct 10 become 80 and 7. The
                // full thresholds and the cap are applied locally below to the returned list.
                WRead_PeakFindParamStruct peakParamCurrent = m_PeakParams;
                peakParamCurrent.MinMZ = experimentInfo.MinMass;
                peakParamCurrent.MaxMZ = experimentInfo.MaxMass;
                peakParamCurrent.AbsThreshold = ((peakParamCurrent.AbsThreshold * 80) /
                                                 100);
                peakParamCurrent.PctThreshold = ((peakParamCurrent.PctThreshold * 70) /
                                                 100);
                peakParamCurrent.MaxPeakCount = 0;

                try
                {
                    // A failing PeakList call is tolerated only when the TIC table shows no
                    // abundance for this scan. m_LastScanId has not been incremented yet, so it
                    // indexes the current scan. Any other failure is rethrown.
                    numPeaksFromFunction = m_agtWiffRead.PeakList(m_CurrentSample, m_CurrentPeriod, m_CurrentExpt,
                                                                  ref peakFindRange,
                                                                  ref peakParamCurrent,
                                                                  ref peakArray);
                }
                catch (System.Exception)
                {
                    // scans without any abundance may fail to produce a peak list
                    if (m_scanTICValues[m_LastScanId].abundance <= 0)
                        numPeaksFromFunction = 0;
                    else
                        throw;
                }

                double[] massPeakData = new double[0];
                float[] abundanceData = new float[0];

                // With no peaks, the empty arrays below are written, the x range stays 0..0 and
                // the peak TIC stays 0.
                if (numPeaksFromFunction >= 1 && peakArray != null)
                {
                    if (peakArray.Length != 0)
                    {
                        // get the data from this function into double and float arrays
                        WRead_PeakInfoStruct[] peakStructures = (WRead_PeakInfoStruct[])(peakArray);

                        // limit the read count
                        numPeaksFromFunction = Math.Min(numPeaksFromFunction, peakStructures.Length);

                        // keep a inner counter for local peak lists
                        double[] mzValuesLocal = new double[numPeaksFromFunction];
                        float[] abundanceValuesLocal = new float[numPeaksFromFunction];

                        // keep a counter for current number of peaks in the list
                        int localPeakCounter = 0;

                        // set the local abundance max to the peak structure value so that we can calculate it further below
                        highestAbund_PeakData = (float)peakStructures[0].Height;

                        // read the first list
                        for (int i = 0; i < numPeaksFromFunction; i++)
                        {
                            // assign the local peak lists
                            mzValuesLocal[i] = peakStructures[i].Centroid;
                            abundanceValuesLocal[i] = (float)peakStructures[i].Height;

                            // keep a track of peak height
                            if (abundanceValuesLocal[i] > highestAbund_PeakData)
                                highestAbund_PeakData = abundanceValuesLocal[i];
                        }
                        localPeakCounter = numPeaksFromFunction;

                        // The local threshold is the larger of the absolute threshold and the
                        // given percentage of the highest returned height. For example, Abs 100,
                        // Pct 10 and a highest height of 2000 give max(100, 200) = 200, so every
                        // peak below 200 is dropped.
                        if ((m_PeakParams.AbsThreshold > 0) ||
                            (m_PeakParams.PctThreshold > 0))
                        {
                            // user wants to filter on thresholds
                            float absOrPctThreshold = 0;

                            if (m_PeakParams.AbsThreshold > 0)
                                absOrPctThreshold = (float)m_PeakParams.AbsThreshold;

                            if (m_PeakParams.PctThreshold > 0)
                            {
                                float pctOnHt = 0;
                                pctOnHt = (float)((m_PeakParams.PctThreshold / 100.0) * highestAbund_PeakData);
                                absOrPctThreshold = Math.Max(absOrPctThreshold, pctOnHt);
                            }

                            // cache the inner lists before reassigning the destination lists
                            double[] innerMZValues = mzValuesLocal;
                            // The old arrays become the source, and new arrays of the same size
                            // receive only the kept peaks; they are trimmed to the kept count
                            // afterwards.
                            float[] innerAbundValues = abundanceValuesLocal;

                            // redimension the memory of inner lists optimally and
                            // re-initialize the peak list
                            mzValuesLocal = new double[localPeakCounter];
                            abundanceValuesLocal = new float[localPeakCounter];
                            localPeakCounter = 0;

                            // filter the data to remove data not meeting the inner abs / pct threshold
                            for (int i = 0; i < innerMZValues.Length; i++)
                            {
                                if (innerAbundValues[i] >= absOrPctThreshold)
                                {
                                    mzValuesLocal[localPeakCounter] = innerMZValues[i];
                                    abundanceValuesLocal[localPeakCounter] = innerAbundValues[i];
                                    localPeakCounter++;
                                }
                            }

                            // redimension the memory of inner list optimally
                            Array.Resize(ref mzValuesLocal, localPeakCounter);
                            Array.Resize(ref abundanceValuesLocal, localPeakCounter);
                        }

                        // remove values outside of the experiment mass range
                        if (localPeakCounter > 0)
                        {
                            // cache the inner lists before reassigning the destination lists
                            double[] innerMZValues = mzValuesLocal;
                            float[] innerAbundValues = abundanceValuesLocal;

                            // redimension the memory of inner lists optimally and
                            // re-initialize the peak list
                            mzValuesLocal = new double[localPeakCounter];
                            abundanceValuesLocal = new float[localPeakCounter];
                            localPeakCounter = 0;

                            // filter the data to remove data outside of the experiment mass range
                            for (int i = 0; i < innerMZValues.Length; i++)
                            {
                                // Peaks outside the experiment's MinMass..MaxMass, inclusive at
                                // both ends, are dropped.
                                if (innerMZValues[i] < peakParamCurrent.MinMZ ||
                                    innerMZValues[i] > peakParamCurrent.MaxMZ)
                                {
                                    // m/z dada is lyting outside of the range of the Expiment Minimum and Maximum
                                    // Mass Range and hence needs to be stripped off
                                    continue;
                                }
                                
                                mzValuesLocal[localPeakCounter] = innerMZValues[i];
                                abundanceValuesLocal[localPeakCounter] = innerAbundValues[i];
                                localPeakCounter++;
                            }

                            // redimension the memory of inner list optimally
                            Array.Resize(ref mzValuesLocal, localPeakCounter);
                            Array.Resize(ref abundanceValuesLocal, localPeakCounter);
                        }

                        // sort data to keep only MaxPeakCount
                        if ((m_PeakParams.MaxPeakCount > 0) &&
                            (mzValuesLocal.Length > m_PeakParams.MaxPeakCount))
                        {
                            // first sort (desc) on intensity
                            for (int i = 0; i < m_PeakParams.MaxPeakCount; i++)
                            {
                                // A partial selection sort. After pass i, position i holds the
                                // i-th highest height, and its m/z is swapped along with it. Only
                                // MaxPeakCount passes are needed before truncating. For example,
                                // heights 5, 9, 1, 7 with a cap of 2 put 9 and 7 in front, and
                                // those two are then sorted by m/z.
                                for (int j = i + 1; j < abundanceValuesLocal.Length; j++)
                                {
                                    if (abundanceValuesLocal[j] > abundanceValuesLocal[i])
                                    {
                                        float holder = abundanceValuesLocal[i];
                                        abundanceValuesLocal[i] = abundanceValuesLocal[j];
                                        abundanceValuesLocal[j] = holder;

                                        double holder1 = mzValuesLocal[i];
                                        mzValuesLocal[i] = mzValuesLocal[j];
                                        mzValuesLocal[j] = holder1;
                                    }
                                }
                            }

                            // now redimension the arrays to keep only the strongest peaks
                            Array.Resize(ref mzValuesLocal, m_PeakParams.MaxPeakCount);
                            Array.Resize(ref abundanceValuesLocal, m_PeakParams.MaxPeakCount);

                            // sort (asc) the resulted data by m/z again
                            for (int i = 0; i < mzValuesLocal.Length; i++)
                            {
                                // Restores ascending m/z order among the kept peaks, so the first
                                // and last entries below give the x range.
                                for (int j = i + 1; j < mzValuesLocal.Length; j++)
                                {
                                    if (mzValuesLocal[j] < mzValuesLocal[i])
                                    {
                                        double mzHolder = mzValuesLocal[i];
                                        mzValuesLocal[i] = mzValuesLocal[j];
                                        mzValuesLocal[j] = mzHolder;

                                        float absHolder = abundanceValuesLocal[i];
                                        abundanceValuesLocal[i] = abundanceValuesLocal[j];
                                        abundanceValuesLocal[j] = absHolder;
                                    }
                                }
                            }
                        }
                        massPeakData = mzValuesLocal;
                        abundanceData = abundanceValuesLocal;
                    }
                }

                peakdetectdTICValue = 0;
                // The x range is taken from the first and last entries, which assumes ascending
                // m/z. The peak TIC is the sum of the kept heights, and the highest height is
                // computed again from the kept peaks only.
                if (massPeakData.Length > 0)
                {
                    specXMinMaxValues[1].minVal = massPeakData[0];
                    specXMinMaxValues[1].maxVal = massPeakData[massPeakData.Length - 1];

                    highestAbund_PeakData = abundanceData[0];
                    for (int i = 0; i < abundanceData.Length; i++)
                    {
                        peakdetectdTICValue += abundanceData[i];
                        if (abundanceData[i] > highestAbund_PeakData)
                            highestAbund_PeakData = abundanceData[i];
                    }
                }
                //Write Peak Data to the Binary file containing scanData

                scanData.SetScanData(m_specFormatForPeak, DataValueType.XValue, massPeakData);
                scanData.SetScanData(m_specFormatForPeak, DataValueType.IntensityValue, abundanceData);

            }

        }

        // returns the time segment information for every period of the current sample
        public Timesegment[] GetTimesegmentInfo()
        {
            if (!m_Initialized)
                throw new System.InvalidOperationException("Class is not initialized");

            // One entry per period, with id period + 1. If a reader call fails for a period, a
            // console line is written and that entry stays null.
            Timesegment[] timesegments = new Timesegment[m_PeriodCount];
            int expCount = 0;

            // Assuming time segments in the file are ordered they dont have to be added
            for (int periodIndex = 0; periodIndex < m_PeriodCount; periodIndex++)
            {
                expCount = m_agtWiffRead.ExperimentCount(m_CurrentSample, periodIndex);
                try
                {
                    // First spectrum time in a period is the start time
                    double StartTimeInPeriod = m_agtWiffRead.SpectrumTime(m_CurrentSample, periodIndex,
                                                                          0, 0);

                    int lastExpr = 0;
                    int lastCycle = 0;

                    // Returns two counts: the cycle count of experiment 0 and the number of
                    // experiments in the last cycle, hence the minus ones below. For example, 4
                    // cycles where experiment 2 ran only 3 give the time of experiment 1 in cycle
                    // index 3.
                    FindLastCycleAndExperiment(m_CurrentSample, periodIndex, out lastCycle, out lastExpr);

                    // Last Spectrum is the end time. The numbering is 0 based for the functions
                    double EndTimeInPeriod = m_agtWiffRead.SpectrumTime(m_CurrentSample, periodIndex,
                                                                                  lastExpr - 1, lastCycle - 1);

                    // Create the time segment
                    timesegments[periodIndex] = new Timesegment();
                    timesegments[periodIndex].TimeSegmentID = periodIndex + 1;
                    timesegments[periodIndex].Starttime = StartTimeInPeriod;
                    timesegments[periodIndex].Endtime = EndTimeInPeriod;
                    // These counts come from ReadScanRecord, so they are zero unless the scan loop
                    // has run first.
                    timesegments[periodIndex].NumberOfScans = m_ScanCntPerPeriod[periodIndex];
                    // A period is marked as having a fixed cycle length when it has more than one
                    // experiment.
                    timesegments[periodIndex].FixedCycleLength = Convert.ToBoolean(expCount > 1);
                }
                catch
                {
                    Console.WriteLine("Error writing Period" + periodIndex);
                }
            }

            return timesegments;
        }

        /// <summary>
        /// The first pass checks every experiment of every period for a positive "ISTD all ions
        /// missed" value, which gives IsFailed. Only if none fails does a second pass look for a
        /// positive "ISTD some ions missed", which gives IsPartiallyPass; otherwise the result is
        /// IsNotFailed.
        /// </summary>
        public IRMStatus GetIRMStatus()
        {
            IRMStatus iRMStatus = IRMStatus.IsNotFailed;

            object actualValue;
            float IRMCount = 0;
            float IstdSomeIonsMissedCount = 0;
            for (int periodIndex = 0; periodIndex < m_PeriodCount; periodIndex++)
            {
                int expCount = m_agtWiffRead.ExperimentCount(m_CurrentSample, periodIndex);
                for (int exprIndex = 0; exprIndex < expCount; exprIndex++)
                {
                    actualValue = m_wiffreadAdvance.MSParamValue(m_CurrentSample, periodIndex,
                                                                 exprIndex, "ISTD all ions missed");
                    // The unboxing cast requires the value to be a float. A null value leaves the
                    // counter as it was, and once the status is set it is never reset.
                    if (actualValue != null)
                        IRMCount = (float)actualValue;
                    if (IRMCount > 0)
                    {
                        iRMStatus = IRMStatus.IsFailed;
                        break;
                    }

                }
            }
            if (iRMStatus != IRMStatus.IsFailed)
            {
                for (int periodIndex = 0; periodIndex < m_PeriodCount; periodIndex++)
                {
                    int expCount = m_agtWiffRead.ExperimentCount(m_CurrentSample, periodIndex);
                    for (int exprIndex = 0; exprIndex < expCount; exprIndex++)
                    {
                        actualValue = m_wiffreadAdvance.MSParamValue(m_CurrentSample, periodIndex,
                                                                     exprIndex, "ISTD some ions missed");
                        if (actualValue != null)
                            IstdSomeIonsMissedCount = (float)actualValue;
                        if (IstdSomeIonsMissedCount > 0)
                        {
                            iRMStatus = IRMStatus.IsPartiallyPass;
                            break;
                        }

                    }
                }
            }


            return iRMStatus;
        }

        /// <summary>
        /// Positive default calibration from Initialize. It is non-null after a successful
        /// Initialize even when the sample has no positive calibration; its fields then keep their
        /// initial values.
        /// </summary>
        public DefaultCalibCoeff PosDefaultCalibCoefficient
        {
            get { return m_DefaultCalibCoeffPos; }
        }

        /// <summary>
        /// Null when the sample has no negative default calibration.
        /// </summary>
        public DefaultCalibCoeff NegDefaultCalibCoefficient
        {
            get { return m_DefaultCalibCoeffNeg; }
        }

        // Read the default calibration coefficients for both polarities
        private void GetDefaultCalibCoefficient()
        {
            // user can have only PosCalId, NegCalId or both
            m_DefaultCalibCoeffPos = null;
            m_DefaultCalibCoeffNeg = null;

            AGTPICMTLib.IAgtPicMTCalc agtPicMTCalPos = null;

            try
            {
                m_DefaultCalibCoeffPos = new DefaultCalibCoeff();

                // A single call fills both calibration objects; either may come back null.
                m_wiffreadAdvance.DefaultMassTime(m_CurrentSample,
                                                ref m_agtPicMTCalPos,
                                                ref m_agtPicMTCalNeg);

                if (m_agtPicMTCalPos != null)
                {

                    agtPicMTCalPos = m_agtPicMTCalPos;
                    AGTPICMTLib.AgtMTCalCoeffSet defaultCalibration = agtPicMTCalPos.DefaultCalibration;
                    // Populate Calibration Coefficients
                    m_DefaultCalibCoeffPos.A = defaultCalibration.A;
                    // Coefficient B is stored as To, and C through H form the six-entry polynomial
                    // array; the negative side uses the same mapping.
                    m_DefaultCalibCoeffPos.To = defaultCalibration.B;
                    m_DefaultCalibCoeffPos.PolynomialCoeff = new double[]{defaultCalibration.C,
                                                                            defaultCalibration.D,
                                                                            defaultCalibration.E,
                                                                            defaultCalibration.F,
                                                                            defaultCalibration.G,
                                                                            defaultCalibration.H};

                    // Populate Opt Tab + Calibration Method
                    AGTPICMTLib.AgtMTCalInfo minCalInfo = new AGTPICMTLib.AgtMTCalInfo();
                    int minCalValueUse = 0;
                    AGTPICMTLib.AgtMTCorrCoeffSet minCorrCoeff = new AGTPICMTLib.AgtMTCorrCoeffSet();
                    // Writes m_T1Pos and m_T2Pos directly, for reuse by ReadRunTimeCalibrationInfo
                    // with positive spectra. The value-use flag is taken from bits 12..27 of
                    // Reserved1.
                    agtPicMTCalPos.GetGeneralCalInfo(ref minCalInfo, ref minCalValueUse,
                                                ref m_T1Pos, ref m_T2Pos,
                                                ref minCorrCoeff);
                    m_DefaultCalibCoeffPos.MinFlightTime = m_T1Pos;
                    m_DefaultCalibCoeffPos.MaxFlightTime = m_T2Pos;
                    m_DefaultCalibCoeffPos.ValueUseFlag = CalculateValueUseFlag(minCalInfo.Reserved1);
                    // Bin width from this calibration; when a negative calibration also exists,
                    // its bin width replaces this one.
                    m_binWidth = minCalInfo.BinWidth;

                }
                if (m_agtPicMTCalNeg != null)
                {
                    m_DefaultCalibCoeffNeg = new DefaultCalibCoeff();
                    // The same local is reused for the negative calibration object; it is only a
                    // typed reference and is cleared in finally.
                    agtPicMTCalPos = m_agtPicMTCalNeg;
                    AGTPICMTLib.AgtMTCalCoeffSet defaultCalibration = agtPicMTCalPos.DefaultCalibration;
                    // Populate Calibration Coefficients
                    m_DefaultCalibCoeffNeg.A = defaultCalibration.A;
                    m_DefaultCalibCoeffNeg.To = defaultCalibration.B;
                    m_DefaultCalibCoeffNeg.PolynomialCoeff = new double[]{defaultCalibration.C,
                                                                            defaultCalibration.D,
                                                                            defaultCalibration.E,
                                                                            defaultCalibration.F,
                                                                            defaultCalibration.G,
                                                                            defaultCalibration.H};

                    // Populate Opt Tab + Calibration Method
                    AGTPICMTLib.AgtMTCalInfo maxCalInfo = new AGTPICMTLib.AgtMTCalInfo();
                    int maxCalValueUse = 0;
                    AGTPICMTLib.AgtMTCorrCoeffSet maxCorrCoeff = new AGTPICMTLib.AgtMTCorrCoeffSet();
                    agtPicMTCalPos.GetGeneralCalInfo(ref maxCalInfo, ref maxCalValueUse,
                                                ref m_T1Neg, ref m_T2Neg,
                                                ref maxCorrCoeff);
                    m_DefaultCalibCoeffNeg.MinFlightTime = m_T1Neg;
                    m_DefaultCalibCoeffNeg.MaxFlightTime = m_T2Neg;
                    m_DefaultCalibCoeffNeg.ValueUseFlag = CalculateValueUseFlag(maxCalInfo.Reserved1);
                    m_binWidth = maxCalInfo.BinWidth;
                }

            }
            catch (System.Exception)
            {
                throw;
            }
            finally
            {
                agtPicMTCalPos = null;
            }


        }

        public RunTimeCalibCoeff ReadRunTimeCalibrationInfo()
        {
            if (!m_Initialized)
                throw new System.InvalidOperationException("Class is not initialized");

            RunTimeCalibCoeff runCalibCoeff;

            try
            {
                // create the cycle range structure
                AGTPICWIFFREADLib.WRead_RangeStruct cycleRangeStruct = new WRead_RangeStruct();
                cycleRangeStruct.Min = m_CurrentCycle;
                cycleRangeStruct.Max = m_CurrentCycle;
                // check if the spectrum has a run time calibration.
                AGTPICMTLib.AgtMTCalCoeffSet spectrumMTCal = new AGTPICMTLib.AgtMTCalCoeffSet();

                // Reads the run-time calibration of the spectrum at the current cursor, that is,
                // the scan last positioned by MoveToNextScan.
                spectrumMTCal = m_wiffreadAdvance.SpectrumCalibration(m_CurrentSample, m_CurrentPeriod,
                                                                           m_CurrentExpt, ref cycleRangeStruct);

                if (spectrumMTCal.A == 0 && spectrumMTCal.B == 0)
                {
                    Console.WriteLine("A and T0 calibration Coefficients are zero");
                }
                // If all eight coefficients are zero, null is returned; a zero A and B alone only
                // writes a console line.
                if (spectrumMTCal.A == 0 && spectrumMTCal.B == 0 &&
                    spectrumMTCal.C == 0 && spectrumMTCal.D == 0 && spectrumMTCal.E == 0 && spectrumMTCal.F == 0 &&
                    spectrumMTCal.G == 0 && spectrumMTCal.H == 0)
                    runCalibCoeff = null;
                else
                {
                    // Read experiment info to get ion polarity
                    AGTPICWIFFREADLib.WRead_ExperimentInfoStruct experimentInfo = m_agtWiffRead.ExperimentInfo(m_CurrentSample,
                                                                                                               m_CurrentPeriod,
                                                                                                               m_CurrentExpt);
                    double t1Val, t2Val;


                    if (experimentInfo.IonPolarity == POSITIVE_POLARITY)
                    {
                        t1Val = m_T1Pos;
                        t2Val = m_T2Pos;
                    }
                    else
                    {
                        t1Val = m_T1Neg;
                        t2Val = m_T2Neg;
                    }

                    runCalibCoeff =
                            new RunTimeCalibCoeff();
                    // Ten-entry layout: A, B, then the default calibration's two flight-time
                    // bounds for the scan's polarity, then C through H. Any polarity other than
                    // positive takes the negative bounds, which stay 0 if the sample has no
                    // negative calibration.
                    runCalibCoeff.CalibCoeff = new double[]{spectrumMTCal.A, spectrumMTCal.B,
                                                              t1Val, t2Val,
                                                              spectrumMTCal.C, spectrumMTCal.D,
                                                              spectrumMTCal.E, spectrumMTCal.F,
                                                              spectrumMTCal.G, spectrumMTCal.H};
                }
            }
            catch (System.Exception)
            {
                throw;
            }
            return runCalibCoeff;
        }

        /// <summary>
        /// Returns bits 12 through 27 of valueUse shifted down to start at bit 0, the same as
        /// (valueUse &gt;&gt; 12) &amp; 0xFFFF. For example, 0x5000 has bits 12 and 14 set and
        /// gives 1 + 4 = 5.
        /// </summary>
        private long CalculateValueUseFlag(long valueUse)
        {
            // BitConverter uses the machine's byte order, and BitArray numbers bits from the least
            // significant bit of the first byte; on a little-endian machine, bit n is therefore
            // bit n of the long.
            BitArray bitArr = new BitArray(BitConverter.GetBytes(valueUse));

            int count = 0;

            for (count = 0; count < 12; count++)
            {
                bitArr.Set(count, false);
            }
            for (count = 28; count < bitArr.Length; count++)
            {
                bitArr.Set(count, false);
            }

            double result = 0;

            // The bits are summed as powers of two in a double; with at most 16 bits the sum is
            // exact and lies within 0..65535.
            for (int ind = 12; ind < 28; ind++)
            {
                if (bitArr[ind] == true)
                    result += Math.Pow(2, ind - 12);
            }
            return (long)result;
        }

        /// <summary>
        /// Number of samples in the open file, or -1 before Initialize has created the reader and
        /// after Cleanup has released it.
        /// </summary>
        public int SampleCount
        {
            get
            {
                if (m_agtWiffRead != null)
                    return m_agtWiffRead.SampleCount();

                return -1;
            }
        }


        // this function can be used by the caller to get some information about the Wiff file
        // note that not all fields will be populated through the current function and
        // the caller will have to account for it
        public void FillSampleInformation(Sample sampleInfo, out string instrumentName)
        {
            if (!m_Initialized)
                throw new System.InvalidOperationException("Class is not initialized");

            if (sampleInfo == null)
                throw new System.ArgumentNullException("Sample information cannot be null");

            // Default returned unless a non-blank instrumentname custom column is found below.
            instrumentName = "testinstrumentname";

            // get the sample information structure
            AGTPICWIFFREADLib.WRead_SampleInfoStruct sampleInfoStruct = m_agtWiffRead.SampleInfo(m_CurrentSample);
            sampleInfo.InjectionVolume = sampleInfoStruct.InjectionVolume;
            sampleInfo.DilutionFactor = sampleInfoStruct.DilutionFactor;
            sampleInfo.WeightToVolume = sampleInfoStruct.WeightToVolume;
            // ConvertToString turns a null or empty id into a single space.
            sampleInfo.SampleId = ConvertToString(sampleInfoStruct.SampleID);

            // the acquisition time code is given in seconds since 1970
            DateTime acqTime1 = new DateTime(1970, 1, 1); // initialize to 1970 first
            // AcqTimeCode is added as seconds to the base DateTime built above. That DateTime has
            // unspecified kind, so ToUniversalTime treats it as local time and shifts it by the
            // machine's UTC offset.
            acqTime1 = acqTime1.AddSeconds(sampleInfoStruct.AcqTimeCode); // add the clock ticks
            DateTime dateTime = acqTime1.ToUniversalTime(); // convert into universal time

            sampleInfo.AcqTime = dateTime;  //ADSDK Semantics, consider what is returned as Universal Time
            sampleInfo.CalibLevelName = string.Empty;
            // Defaults that a sampletype or level name column below can override.
            sampleInfo.SampleType = DEF_SAMPLE_TYPE;

            sampleInfo.AcqMethodNamePath = ConvertToString(sampleInfoStruct.AcqMethod);

            sampleInfo.SampleName = sampleInfoStruct.SampleName;
            sampleInfo.SamplePosition = sampleInfoStruct.SamplePosition;
            sampleInfo.UserName = sampleInfoStruct.OperatorName;
            sampleInfo.Comments = sampleInfoStruct.Comments;

            // call CustomColumnInfo to get all keywords
            System.Array array = null;
            try
            {
                // Any reader error here, or in the column handling, is rethrown to the caller. A
                // null result array skips all custom attribute handling.
                m_agtWiffRead.CustomColumnInfo(m_CurrentSample, String.Empty, ref array);

                // read all column info into an array of generic structures
                AGTPICWIFFREADLib.WRead_ColumnInfoStruct[] colStructArr = null;
                colStructArr = (AGTPICWIFFREADLib.WRead_ColumnInfoStruct[])array;

                if (colStructArr != null)
                {
                    List<SampleCustomAttribute> sampleCustomAttributeList = new List<SampleCustomAttribute>();

                    // get all columns into the GenericCollection from the colStructArr
                    foreach (AGTPICWIFFREADLib.WRead_ColumnInfoStruct col in colStructArr)
                    {
                        // Column names are matched in lower case with the invariant culture.
                        // Recognised columns fill sample fields and move to the next column
                        // through continue. Injection per location and description are dropped.
                        // Every other column becomes a custom attribute under its original name.
                        switch (col.Name.ToLower(CultureInfo.InvariantCulture))
                        {
                            // skip these values
                            case "injection per location":
                                continue;
                            case "description":
                                continue;
                            case "balance type":
                                sampleInfo.BalanceType = col.Data.ToString();
                                continue;
                            case "equilibration time":
                                sampleInfo.EquilibrationTime = Convert.ToDouble(col.Data.ToString(), CultureInfo.InvariantCulture);
                                continue;
                            case "barcode":
                                sampleInfo.BarCode = col.Data.ToString();
                                continue;
                            case "instrumentname":
                                String instName = ConvertToString(col.Data.ToString());
                                // A blank instrument name keeps the name found earlier, or the
                                // default.
                                if (instName.Trim().Equals(String.Empty))
                                    continue;
                                instrumentName = instName;
                                continue;

                            case "sampletype":
                                if (col.Data.ToString() == null)
                                    continue;

                                String sampleType;
                                sampleType = col.Data.ToString();
                                // An unrecognised sample type string makes the conversion below
                                // throw ArgumentException, which ends this call.
                                sampleInfo.SampleType = ConvertToMassHunterSampleType(sampleType);
                                continue;
                            case "level name":
                                sampleInfo.CalibLevelName = col.Data.ToString();
                                continue;
                        }

                        SampleCustomAttribute customAttribute = new SampleCustomAttribute();
                        customAttribute.AttributeName = col.Name;
                        customAttribute.AttributeValue = col.Data.ToString();
                        sampleCustomAttributeList.Add(customAttribute);
                    }

                    // set the new ones in the sampleInfo
                    if (sampleCustomAttributeList.Count > 0)
                    {
                        // Custom attributes are replaced only when at least one was collected;
                        // otherwise sampleInfo keeps its existing value.
                        SampleCustomAttribute[] customAttrArr = new SampleCustomAttribute[sampleCustomAttributeList.Count];
                        sampleCustomAttributeList.CopyTo(customAttrArr);
                        sampleInfo.CustomAttributes = customAttrArr;
                    }
                }

                sampleInfo.DaMethodNamePath = string.Empty;
            }
            catch (System.Exception)
            {
                throw;
            }
        }




        /// <summary>
        /// Builds the list of actuals the caller should declare, and the lookup m_ActualDefinitions
        /// indexed by the reader's actual position, with null for skipped entries. Only named
        /// actuals of the three handled types are kept, and their ids run 1, 2, 3 in order of
        /// appearance. For example, [Int32 "A", an unhandled type "X", Long "B"] gives ids 1 and 2
        /// at positions 0 and 2.
        /// </summary>
        public List<MSActualDef> ReadActualsDefinitions()
        {
            if (!m_Initialized)
                throw new System.InvalidOperationException("Class is not initialized");

            Array actualDefArray = null;

            // get the number of actuals defined
            int numActuals = m_wiffreadAdvance.MSActualDefs(m_CurrentSample, ref actualDefArray);

            WRead_ItemDefStruct[] actualDefs = (WRead_ItemDefStruct[])actualDefArray;

            List<MSActualDef> actualDefList = new List<MSActualDef>();

            m_ActualDefinitions = new MSActualDef[numActuals];

            for (int i = 0; i < numActuals; i++)
            {
                m_ActualDefinitions[i] = null;
                bool isActualDefUsed = false;

                // get the relavant actual information
                if (actualDefs[i].Name != string.Empty)
                {
                    // the actual is valid
                    MSActualDef temp = new MSActualDef();

                    switch (actualDefs[i].DataType)
                    {
                        // The reader's Int32 type is declared as a Double with two display digits,
                        // while Long and UnsignedLong are declared as Int32 with none.
                        // ReadScanActuals converts the values to match these declared types.
                        case WRead_FourByteDataTypeEnum.Int32:
                            {
                                temp.DataType = DataFileValueDataType.Double;
                                temp.DisplayDigits = 2;
                                temp.DisplayEffects = 0;
                                isActualDefUsed = true;
                                break;
                            }
                        case WRead_FourByteDataTypeEnum.Long:
                            {
                                temp.DataType = DataFileValueDataType.Int32;
                                temp.DisplayDigits = 0;
                                temp.DisplayEffects = 0;
                                isActualDefUsed = true;
                                break;
                            }
                        case WRead_FourByteDataTypeEnum.UnsignedLong:
                            {
                                temp.DataType = DataFileValueDataType.Int32;
                                temp.DisplayDigits = 0;
                                temp.DisplayEffects = 0;
                                isActualDefUsed = true;
                                break;
                            }
                    }

                    if (isActualDefUsed)
                    {
                        temp.ActualType = ActualType.ScanRecord;
                        temp.Category = actualDefs[i].Category;
                        temp.DisplayName = actualDefs[i].Name;
                        temp.Unit = actualDefs[i].Unit;
                        temp.DisplayFormat = DisplayPrecisionType.Absolute;
                        temp.ActualId = actualDefList.Count + 1;
                        actualDefList.Add(temp);
                        // add the current item to the defnitions
                        m_ActualDefinitions[i] = temp;
                    }
                }
            }

            m_validActualDefCnt = actualDefList.Count;
            return actualDefList;
        }


        /// <summary>
        /// Returns the actual values of the spectrum at the current cursor, one for each kept
        /// definition, or null when none matched. It needs ReadActualsDefinitions first; without it
        /// the valid count is zero and null is returned.
        /// </summary>
        public MSActualInfo[] ReadScanActuals()
        {   
            if (!m_Initialized)
                throw new System.InvalidOperationException("Class is not initialized");

            if (m_validActualDefCnt <= 0)
                return null;

            object[] actualsArr = null;
            Array msActualArray = null;

            m_wiffreadAdvance.MSActualValues(m_CurrentSample, m_CurrentPeriod,
                                             m_CurrentExpt, m_CurrentCycle,
                                             ref msActualArray);
            // The value array must line up with the definitions one to one by position; a
            // different length throws.
            actualsArr = (object[])msActualArray;

            // validate the algo
            if (m_validActualDefCnt > actualsArr.Length ||
                m_ActualDefinitions.Length != actualsArr.Length)
            {
                // it is an exception
                throw (new Exception("Failed to get enough number of Actuals values"));
            }

            MSActualInfo[] msActualsInfo = new MSActualInfo[m_validActualDefCnt];

            // Every actual of this scan is stamped with the spectrum time at the current cursor.
            double scanTime = m_agtWiffRead.SpectrumTime(m_CurrentSample, m_CurrentPeriod, m_CurrentExpt, m_CurrentCycle);

            int counter = 0;
            for (int i = 0; i < actualsArr.Length; i++)
            {
                if (actualsArr[i] != null && m_ActualDefinitions[i] != null)
                {

                    msActualsInfo[counter] = new MSActualInfo();
                    msActualsInfo[counter].ActualId = m_ActualDefinitions[i].ActualId;
                    msActualsInfo[counter].Time = scanTime;

                    byte[] actualValue = null;
                    // Each value is packed into 8 bytes in the machine's byte order: a double
                    // fills all 8, and an Int32 fills the first 4 and leaves the rest zero.
                    // Conversion uses the invariant culture.
                    msActualsInfo[counter].Value = new byte[8];

                    switch (m_ActualDefinitions[i].DataType)
                    {
                        case DataFileValueDataType.Double:
                            {
                                double val = 0.0;
                                val = Convert.ToDouble(actualsArr[i], CultureInfo.InvariantCulture);
                                actualValue = BitConverter.GetBytes(val);
                                Array.Copy(actualValue, msActualsInfo[counter].Value, actualValue.Length);
                                break;
                            }
                        case DataFileValueDataType.Int32:
                            {
                                int val = 0;
                                val = Convert.ToInt32(actualsArr[i], CultureInfo.InvariantCulture);
                                actualValue = BitConverter.GetBytes(val);
                                Array.Copy(actualValue, msActualsInfo[counter].Value, actualValue.Length);
                                break;
                            }
                    }
                    // move to next counter
                    counter++;
                }
            }
            // actual resize of the counter
            Array.Resize(ref msActualsInfo, counter);
            if (counter > 0)
                return msActualsInfo;
            else
                return null;
        }

        /// <summary>
        /// Write-only, and it must be set after Initialize, which resets both ids to -1.
        /// </summary>
        public int PosCalibId
        {
            set { m_PosCalibId = value; }
        }
        public int NegCalibId
        {
            set { m_NegCalibId = value; }
        }

        /// <summary>
        /// Reads the sample's diode array data into a single device entry: one absorbance
        /// chromatogram per channel when signals were stored, or one spectrum per scan otherwise.
        /// Returns an empty list when no DAD device is found. The compound document handle opened
        /// here is closed in finally, also on failure.
        /// </summary>
        public IList<NONMSDeviceDetails> GetDADDetails()
        {
            // sample number starts with 1 in wiff kdk

            IList<NONMSDeviceDetails> nonMsDevices = new List<NONMSDeviceDetails>();
            int sampleNumber = m_CurrentSample + 1; // need this at few places

            bool isDADChromDataAvailable = false;
            short noOfWavelenghts = 0; // max is 5
            short noOfChannels = 0;
            int[] dadChannelsPresent = new int[5];
            float[] dadChannelsWavelength = new float[dadChannelsPresent.Length];

            const uint dwNoCompress = 0x00010012;
            int deviceId = 0;
            object objWIFFTransPtr = null;

            uint dwFileHandle = 0;
            int noOfScans = 0;
            int numPtsPerScan = 0;

            FileManagerLib.IFMWIFF m_fmDADPtr = null;
            WIFFTRANSSVRLib.IWIFFTransServer objWiffTransSvr = null;
            IBDAFileInformation m_archerDeviceNames = null;


            NONMSDeviceDetails nONMSDeviceDetail = null;

            // Refreshes m_WiffFileMan for the current file and sample; the presence check and the
            // channel queries below use it.
            CreateWiffFileObjects();

            try
            {
                if (ISDADDataPresent(sampleNumber) == false)
                {
                    // the data for this sample is zero
                    return nonMsDevices;
                }

                m_WiffFileMan.GetDADDeviceID(sampleNumber, out deviceId);

                nONMSDeviceDetail = new NONMSDeviceDetails();

                nONMSDeviceDetail.device = new Device();

                nONMSDeviceDetail.device.DeviceType = DeviceType.Dad;
                m_archerDeviceNames = DeviceConfigInfo.GetDeviceConfigInformation();
                nONMSDeviceDetail.device.DeviceName = m_archerDeviceNames.GetDeviceName(nONMSDeviceDetail.device.DeviceType);
                nONMSDeviceDetail.device.ModelName = string.Empty;
                // Only one DAD device is reported, so its ordinal is 1.
                nONMSDeviceDetail.device.OrdinalNumber = 1;
                nONMSDeviceDetail.device.SerialNumber = String.Empty;
                nONMSDeviceDetail.device.Delay = 0;
                nONMSDeviceDetail.spectrumDetails = null;
                nONMSDeviceDetail.deviceSignals = null;

                m_fmDADPtr = new FileManagerLib.FMCoreClass() as FileManagerLib.IFMWIFF;
                // The file manager supplies the transfer server object, through which the compound
                // document and the DAD streams are opened by handle.
                m_fmDADPtr.FMANWIFFGetWTS(ref objWIFFTransPtr);
                // Get the objWIFFTransPtr for file operations
                objWiffTransSvr = objWIFFTransPtr as WIFFTRANSSVRLib.IWIFFTransServer;

                // Open Compound Document
                objWiffTransSvr.OpenCompDocCLS(m_wiffFileName, dwNoCompress, ref dwFileHandle);

                // Open Sample Header Data
                GetDADHeaderInfo(objWiffTransSvr, dwFileHandle, sampleNumber, deviceId, out isDADChromDataAvailable, out noOfScans, out numPtsPerScan, ref dadChannelsPresent, ref dadChannelsWavelength);

                // get a count of DAD Channels
                noOfChannels = GetDADChannels(sampleNumber, deviceId);
                // The channel count comes from the file manager and sets how many values are read
                // per scan.
                noOfWavelenghts = noOfChannels;

                // if isDADChromDataAvailable is true then the data is TimeIntensityDataArray
                // else it is SpectrumData

                double[][] dadChannelsArray = null;
                double[] scanTimeArray = new double[0];

                int listCounter;

                if (isDADChromDataAvailable == true)
                {
                    // read signal data starting with StartX and DeltaX
                    // there are numOfWavelengths X NoOfScans acquisitions in the data
                    // values are stored one wavelength after the other sequentially
                    // if we have a scan count of 100 and a wavelength count of 5, the first
                    // five values would be wavelenths for scan 1, next five would be wavelengths of scan2 and so on

                    double startX = 0, deltaX = 0;
                    // Signal mode returns one array per channel with one value per scan, plus the
                    // first scan's start time and the step to the second scan.
                    ReadDADData(objWiffTransSvr,
                                dwFileHandle,
                                sampleNumber,
                                deviceId,
                                noOfWavelenghts,
                                noOfScans,
                                true,
                                ref startX, ref deltaX,
                                ref dadChannelsArray, ref scanTimeArray);

                    // assign the generic device details

                    String[] signalNames = new String[noOfChannels];
                    String[] signalDesc = new String[noOfChannels];

                    for (int i = 0; i < noOfChannels; i++)
                    {
                        signalNames[i] = String.Empty;
                        signalDesc[i] = String.Empty;
                    }

                    GetDADChannelsNameDesc(objWiffTransSvr, dwFileHandle, sampleNumber, deviceId,
                                           dadChannelsPresent, noOfChannels, ref signalNames, ref signalDesc);

                    // A chromatogram object is created only to read its y-axis title and units for
                    // the label; its chromatogram type is set before they are read.
                    ExploreDataObjects.FMANChromData chromData =
                            new ExploreDataObjects.FMANChromDataClass();
                    chromData.ChromatogramType = ExploreDataObjects.ChromatogramType.MassSpecPeakChrom;
                    ExploreDataObjects.FMANChromDataClass chromData1 = chromData as ExploreDataObjects.FMANChromDataClass;
                    string fullYAxisLabels = chromData1.YAxisTitle + " (" + chromData1.YAxisUnits + ")";

                    nONMSDeviceDetail.deviceSignals = new DeviceSignal[noOfChannels];

                    // all scans are linear for an ADC, so we need to extract the differnet wave lengths into more number of scans
                    for (listCounter = 0; listCounter < noOfChannels; listCounter++)
                    {
                        DeviceSignal deviceSignal1 = new DeviceSignal();
                        deviceSignal1.chromType = ChromType.Absorbance;
                        deviceSignal1.Name = signalNames[listCounter];
                        deviceSignal1.description = signalDesc[listCounter];
                        deviceSignal1.xStart = startX;
                        deviceSignal1.xDelta = deltaX;
                        deviceSignal1.yAxisLabel = fullYAxisLabels;
                        // All channels share the time axis given by startX and deltaX.
                        deviceSignal1.yArray = dadChannelsArray[listCounter];

                        nONMSDeviceDetail.deviceSignals[listCounter] = deviceSignal1;
                    }
                }
                else
                {
                    // we got a sample set
                    double startX = 0, deltaX = 0;
                    ReadDADData(objWiffTransSvr,
                                dwFileHandle,
                                sampleNumber, deviceId,
                                noOfWavelenghts, noOfScans,
                                false,
                                ref startX, ref deltaX,
                                ref dadChannelsArray, ref scanTimeArray);

                    // Spectrum mode gives one record per scan, with that scan's start time and one
                    // absorbance per wavelength; all spectra share the wavelength axis given by
                    // startX and deltaX.
                    nONMSDeviceDetail.spectrumDetails = new DADMSDetails[noOfScans];

                    for (listCounter = 0; listCounter < noOfScans; listCounter++)
                    {
                        // read start scan time
                        DADMSDetails sampleInfo = new DADMSDetails();

                        sampleInfo.XStart = startX;
                        sampleInfo.ScanTime = scanTimeArray[listCounter];

                        sampleInfo.SamplingPeriod = deltaX;
                        sampleInfo.YArray = dadChannelsArray[listCounter];

                        nONMSDeviceDetail.spectrumDetails[listCounter] = sampleInfo;
                    }
                }
            }
            finally
            {
                // Close the Sample Handle!!
                if ((objWiffTransSvr != null) && (0 != dwFileHandle))
                {
                    objWiffTransSvr.CloseCompDocCLS(dwFileHandle);
                    objWiffTransSvr = null;
                    dwFileHandle = 0;
                }

                m_fmDADPtr = null;
            }
            // The returned list holds the single DAD device entry.
            IList<NONMSDeviceDetails> nONMSDeviceDetailList = new List<NONMSDeviceDetails>();
            nONMSDeviceDetailList.Add(nONMSDeviceDetail);
            return nONMSDeviceDetailList;
        }

        /// <summary>
        /// Names each present channel A, B, C and so on in bit order, and describes it from the DAD
        /// method as "Sig=" followed by the signal value and bandwidth, with a "Ref=" part added
        /// when both reference values are nonzero.
        /// </summary>
        private void GetDADChannelsNameDesc(WIFFTRANSSVRLib.IWIFFTransServer objWiffTransSvr,
                                    uint dwFileHandle,
                                    int SampleNumber, int deviceId,
                                    int[] dadChannelsPresent, int noOfChannels,
                                    ref string[] signalNames,
                                    ref string[] signalDesc)
        {
            // Both output arrays must already have noOfChannels entries; the caller fills them
            // with empty strings beforehand.
            if (signalNames.Length != noOfChannels || signalDesc.Length != noOfChannels)
            {
                throw new ArgumentException();
            }

            int DADChannelCounter = -1;

            string channelDescription; // description built for the channel
            WIFFTRANSSVRLib.IWIFFTSvrAgilent1100DTMethod m_objDTm = null;
            int dwHandle = 0;
            int noOfParams = 0;
            string parameterValue = null;
            int DatumCount = 0;
            int timeOfMeasurement = 0;
            int timeInWinToAdvance = 0;
            int Ordinal = 0;
            int DataCount = 0;
            float UpdateClockTimeUnit = 0;
            float intensityVal = 0;
            float extractionOffsetVal = 0;
            float slitOffsetVal = 0;
            short isExtractionField = 0;
            short isExtracted = 0;
            short extractionStage = 0;
            int extractionScanModeAndPolarity = 0;
            int signalOrdinal = 0;

            // DAD Signal and DAD Reference data
            float SignalVal = 0, SignalBWVal = 0;
            float RefVal = 0, RefBWVal = 0;

            try
            {
                m_objDTm = objWiffTransSvr as WIFFTRANSSVRLib.IWIFFTSvrAgilent1100DTMethod ;
                bool isMethodFileOpenSuccesful = false;
                // Read the DAD Method
                for (int counter = 0; counter < dadChannelsPresent.Length; counter++)
                {
                    // A zero entry means that channel's bit was clear in the header mask, so it
                    // takes no name. For example, bits 0 and 2 give names A and B to channels 0
                    // and 2.
                    if (dadChannelsPresent[counter] == 0)
                        continue;

                    DADChannelCounter++;

                    // 65 is the character code of 'A', so the n-th present channel gets the n-th
                    // capital letter. Its default description puts "Signal" before that letter,
                    // e.g. "SignalB".
                    signalNames[DADChannelCounter] = Convert.ToString((Convert.ToChar(DADChannelCounter + 65)),
                                                                      CultureInfo.InvariantCulture);
                    signalDesc[DADChannelCounter] = "Signal" + signalNames[DADChannelCounter];

                    try
                    {
                        // The method stream is opened once, on the first present channel, and read
                        // once with a count of 1 before the per-channel reads with a count of 4;
                        // later channels reuse the open handle.
                        if (!isMethodFileOpenSuccesful)
                        {
                            isMethodFileOpenSuccesful = true;
                            m_objDTm.OpenArrStrCLS_Agilent1100DTMethod(dwFileHandle, ref dwHandle,
                                                               deviceId,
                                                               SampleNumber);
                            noOfParams = 4;
                            m_objDTm.ReadArrStrCLS_Agilent1100DTMethod(
                                dwHandle, 1, ref DatumCount, ref parameterValue, ref timeOfMeasurement,
                                ref timeInWinToAdvance, ref Ordinal, ref DataCount, ref UpdateClockTimeUnit,
                                ref intensityVal, ref extractionOffsetVal, ref slitOffsetVal,
                                ref isExtractionField, ref isExtracted, ref extractionStage,
                                ref extractionScanModeAndPolarity, ref SignalVal, ref SignalBWVal,
                                ref signalOrdinal, ref RefVal, ref RefBWVal);
                        }
                        m_objDTm.ReadArrStrCLS_Agilent1100DTMethod(
                            dwHandle, noOfParams, ref DatumCount, ref parameterValue, ref timeOfMeasurement,
                            ref timeInWinToAdvance, ref Ordinal, ref DataCount, ref UpdateClockTimeUnit,
                            ref intensityVal, ref extractionOffsetVal, ref slitOffsetVal,
                            ref isExtractionField, ref isExtracted, ref extractionStage,
                            ref extractionScanModeAndPolarity, ref SignalVal, ref SignalBWVal,
                            ref signalOrdinal, ref RefVal, ref RefBWVal);
                        channelDescription = "Sig=";
                        channelDescription = channelDescription + SignalVal.ToString(CultureInfo.InvariantCulture) +
                                         ",";
                        channelDescription = channelDescription + SignalBWVal.ToString(CultureInfo.InvariantCulture);
                        // For example, SignalVal 254, SignalBWVal 4, RefVal 360 and RefBWVal 100
                        // give "Sig=254,4 Ref=360,100"; a zero in either reference value leaves
                        // out the Ref part.
                        if ((RefVal != 0) && (RefBWVal != 0))
                        {
                            channelDescription = channelDescription + " Ref=";
                            channelDescription = channelDescription + RefVal.ToString(CultureInfo.InvariantCulture) +
                                             ",";
                            channelDescription = channelDescription + RefBWVal.ToString(CultureInfo.InvariantCulture);
                        }
                        signalDesc[DADChannelCounter] = channelDescription;
                    }
                    catch (System.Exception)
                    {
                        // need to add to some other message as it is not an error
                        SetMSDAAppException(WiffToArcherMessages.DADDescriptionError);
                        // A failed read records a user message through SetMSDAAppException, keeps
                        // the default "Signal" description for this channel and moves on to the
                        // next channel.
                        continue;
                    }



                } // data is fetched

            }
            finally
            {

                // Close Sample method handle
                if (dwHandle != 0)
                {
                    m_objDTm.CloseArrStrCLS_Agilent1100DTMethod(dwHandle);
                    dwHandle = 0;
                }
                m_objDTm = null;
            }

        }

        // reads the DAD data
        // for signal data the values are returned per channel/wavelength, otherwise per scan
        private void ReadDADData(WIFFTRANSSVRLib.IWIFFTransServer objWiffTransSvr,
                                    uint dwFileHandle,
                                    int SampleNumber, int deviceId,
                                    int noOfWavelenghts, int noOfScans,
                                    bool isSignalData,
                                    ref double startX,
                                    ref double deltaX,
                                    ref double[][] dadChannelsArray,
                                    ref double[] scanTimeArray)
        {
            // Opens the DAD index stream and the real-time data stream for the sample and reads
            // values in file order: one value per wavelength for each scan in turn. For signal
            // data the values are spread into one array per channel; otherwise each scan keeps its
            // own array. Both stream handles are closed in finally.
            int dwDataPtr = 0;
            int dwIdxPtr = 0;
            WIFFTRANSSVRLib.IWIFFTSvrDADRealTimeData objDadRealDataClass = null;
            WIFFTRANSSVRLib.IWIFFTSvrDADIdx objDadIdxClass = null;


            float ScanStartTime = 0;
            float ScanEndTime = 0;
            float sgnlRTData = 0;

            if (isSignalData)
            {
                // intialize the DAD channels
                dadChannelsArray = new double[noOfWavelenghts][];
                // Signal arrays are allocated up front, one per channel, each with one slot per
                // scan.
                for (int waveLengthCounter = 0; waveLengthCounter < noOfWavelenghts; waveLengthCounter++)
                    dadChannelsArray[waveLengthCounter] = new double[noOfScans];
            }

            try
            {
                objDadIdxClass = objWiffTransSvr as WIFFTRANSSVRLib.IWIFFTSvrDADIdx;
                objDadIdxClass.OpenArrStrCLS_DADIdx(dwFileHandle, ref dwIdxPtr, deviceId,
                                                    SampleNumber);

                objDadRealDataClass = objWiffTransSvr as WIFFTRANSSVRLib.IWIFFTSvrDADRealTimeData;
                objDadRealDataClass.OpenArrStrCLS_DADRealTimeData(dwFileHandle, ref dwDataPtr, deviceId,
                                                                  SampleNumber);

                if (isSignalData)
                {
                    // read the diode Data
                    for (int scanCounter = 0; scanCounter < noOfScans; scanCounter++)
                    {
                        for (int detectorCoutner = 0; detectorCoutner < noOfWavelenghts; detectorCoutner++)
                        {
                            // The stream is ordered by scan. With 100 scans and 5 channels, values
                            // 0..4 belong to scan 0, values 5..9 to scan 1, and so on: value k
                            // goes to channel k % 5 of scan k / 5.
                            objDadRealDataClass.ReadArrStrCLS_DADRealTimeData(dwDataPtr, ref sgnlRTData);
                            dadChannelsArray[detectorCoutner][scanCounter] = sgnlRTData;
                        }
                    }
                    // Get the scan idx information
                    objDadIdxClass.ReadArrStrCLS_DADIdx(dwIdxPtr, ref ScanStartTime, ref ScanEndTime);
                    // Only the first two index entries are read. The axis starts at the first
                    // scan's start time, and the step is the difference to the second scan's start
                    // time, so the scans are treated as evenly spaced.
                    startX = ScanStartTime;
                    // skip one scan
                    objDadIdxClass.ReadArrStrCLS_DADIdx(dwIdxPtr, ref ScanStartTime, ref ScanEndTime);
                    deltaX = ScanStartTime - startX;
                }
                else if (false == isSignalData)
                {
                    dadChannelsArray = new double[noOfScans][];
                    scanTimeArray = new double[noOfScans];
                    for (int scanCounter = 0; scanCounter < noOfScans; scanCounter++)
                    {
                        // In spectrum mode every scan's index entry is read for its start time,
                        // followed by its per-wavelength values.
                        objDadIdxClass.ReadArrStrCLS_DADIdx(dwIdxPtr, ref ScanStartTime, ref ScanEndTime);
                        scanTimeArray[scanCounter] = ScanStartTime;
                        dadChannelsArray[scanCounter] = new double[noOfWavelenghts];

                        for (int detectorCoutner = 0; detectorCoutner < noOfWavelenghts; detectorCoutner++)
                        {
                            objDadRealDataClass.ReadArrStrCLS_DADRealTimeData(dwDataPtr, ref sgnlRTData);
                            dadChannelsArray[scanCounter][detectorCoutner] = sgnlRTData;
                        }
                    }
                    float minval;
                    float maxval;
                    float in1;
                    // The wavelength axis starts at the minimum of the range and steps by the
                    // third output value.
                    m_WiffFileMan.GetWaveLengthRange(SampleNumber, deviceId,
                                                     out minval, out maxval, out in1);
                    startX = minval;

                    deltaX = in1;

                }
            }
            finally
            {
                // Close the Sample handle!!
                if (dwIdxPtr != 0)
                {
                    objDadIdxClass.CloseArrStrCLS_DADIdx(dwIdxPtr);
                    dwIdxPtr = 0;
                }
                objDadIdxClass = null;

                if (dwDataPtr != 0)
                {
                    objDadRealDataClass.CloseArrStrCLS_DADRealTimeData(dwDataPtr);
                    dwDataPtr = 0;
                }
                objDadRealDataClass = null;
            }
        }

        /// <summary>
        /// Builds one device entry per ADC in the sample, each with one trace per channel named A,
        /// B, C and so on. An unknown device name makes the name conversion throw
        /// ArgumentException. Returns an empty list when the sample has no ADCs.
        /// </summary>
        public IList<NONMSDeviceDetails> GetADCDetails()
        {
            IList<NONMSDeviceDetails> nonMsDevices = new List<NONMSDeviceDetails>();

            CreateWiffFileObjects();

            // sample number is 1 based
            int sampleNumber = m_CurrentSample + 1;

            // get a count of ADC devices in this sample
            int nNoOfAdc = m_WiffFileMan.GetNumberOfADCDevices(sampleNumber);

            if (nNoOfAdc == 0) return nonMsDevices;

            // One chromatogram object is reused throughout: SetToADC points it at each device and
            // channel before its points and axis labels are read.
            ExploreDataObjects.FMANChromData chromData = new ExploreDataObjects.FMANChromDataClass();
            chromData.ChromatogramType = ExploreDataObjects.ChromatogramType.AdcChromatogram;
            chromData.WiffFileName = m_WiffFileMan.GetWiffFileName();

            // Read some device parameters for all devices
            int noOfChannels = 0;
            string deviceName;
            string modelName;
            int deviceId;
            NONMSDeviceDetails nonMsDevice = null;
            string[] deviceNamesArray = new string[nNoOfAdc];
            // for each adc store device information
            for (int sampleCounter = 0; sampleCounter < nNoOfAdc; sampleCounter++)
            {
                // First read the device Parameters : details for each adc
                nonMsDevice = new NONMSDeviceDetails();
                nonMsDevice.spectrumDetails = null;

                m_WiffFileMan.GetADCDeviceInfo(sampleNumber, sampleCounter, out noOfChannels, out deviceName, out modelName,
                                out deviceId);

                deviceName = ConvertDeviceName_AnalystToArcher(deviceName);

                nonMsDevice.device = new Device();

                nonMsDevice.device.DeviceName = deviceName;
                nonMsDevice.device.ModelName = modelName;

                // The ordinal counts earlier devices with the same converted name; for example,
                // names Pump, Pump, DAD give ordinals 1, 2, 1.
                nonMsDevice.device.OrdinalNumber = GetDeviceOrdinalNo(deviceNamesArray, sampleCounter, deviceName);

                nonMsDevice.device.DeviceType = DeviceType.Adc;
                nonMsDevice.device.SerialNumber = String.Empty;
                nonMsDevice.device.Delay = 0;

                // now get all details for the channels in this adc
                // read all signals
                nonMsDevice.deviceSignals = new DeviceSignal[noOfChannels];
                char signalName = 'A';
                for (int channelCounter = 0; channelCounter < noOfChannels; channelCounter++)
                {
                    chromData.SetToADC(sampleNumber, sampleCounter, channelCounter);

                    DeviceSignal signal = new DeviceSignal();

                    int length = 0;

                    signal.Name = signalName.ToString();

                    m_WiffFileMan.GetADCChannelInfo(sampleNumber, sampleCounter, channelCounter, out signal.description);

                    ExploreDataObjects.FMANChromDataClass chromData1 = chromData as ExploreDataObjects.FMANChromDataClass;
                    string fullYAxisLabels = chromData1.YAxisTitle + " (" + chromData1.YAxisUnits + ")";
                    signal.yAxisLabel = fullYAxisLabels;
                    // Counts by default, switched to Absorbance when the device name equals the
                    // ADC device name from the device configuration.
                    signal.chromType = ChromType.Counts;

                    // if 35900 then, override the ChromType
                    if (Is35900ADC(nonMsDevice.device.DeviceName))
                        signal.chromType = ChromType.Absorbance;

                    //get the Y array details
                    length = chromData.GetNumberOfDataPoints();  // doing it through the method as opposed to result property so that it is faster

                    // Points are fetched one at a time through a one-based index.
                    double[] x = new double[length];
                    signal.yArray = new double[length];
                    for (int i = 0; i < length; i++)
                        chromData.GetDataPoint((i + 1), out x[i], out signal.yArray[i]);

                    // Start and step come from the first two x values, so each channel needs at
                    // least two points and is treated as evenly spaced.
                    signal.xStart = x[0];
                    signal.xDelta = x[1] - x[0];

                    // set the signal to the scam details
                    nonMsDevice.deviceSignals[channelCounter] = signal;
                    // Incrementing the char moves to the next letter for the next channel's name.
                    signalName++;
                }

                nonMsDevices.Add(nonMsDevice);
            }
            return nonMsDevices;
        }

        /// <summary>
        /// Reads the DAD sample header: store option, scan count, points per scan, channel mask and
        /// up to five channel wavelengths. Throws when the header stream cannot be opened, and
        /// closes the header handle in finally.
        /// </summary>
        public void GetDADHeaderInfo(WIFFTRANSSVRLib.IWIFFTransServer objWiffTransSvr,
                                    uint dwFileHandle,
                                    int SampleNumber, int deviceId,
                                    out bool isDADChromDataAvailable,
                                    out int noOfScans, out int numPtsPerScan,
                                    ref int[] dadChannelsPresent,
                                    ref float[] dadChannelsWavelength)
        {
            isDADChromDataAvailable = false;
            noOfScans = 0;
            numPtsPerScan = 0;

            WIFFTRANSSVRLib.IWIFFTSvrDADSampleHeader objDadSmplClass = null;
            int dwSmplPtr = 0;
            short sgnlStoreOption = 0;
            int sgnlMask = 0;
            float splBandWidth = 0;
            float DADBandWidth = 0;
            float refWavelength = 0;
            float refBandWidth = 0;
            float scaling_val = 0;

            try
            {
                objDadSmplClass = objWiffTransSvr as WIFFTRANSSVRLib.IWIFFTSvrDADSampleHeader;
                objDadSmplClass.OpenArrStrCLS_DADSampleHeader(dwFileHandle, ref dwSmplPtr, deviceId,
                                                              SampleNumber);
                if (dwSmplPtr == 0)
                {
                    throw (new Exception(BaseUtilities.GetResourceString("Err_ReadDADHeader", true)));
                }
                else
                {
                    // dadChannelsWavelength needs at least five entries, since each is passed by
                    // reference. The bandwidth, reference and scaling values are read but not
                    // returned.
                    objDadSmplClass.ReadArrStrCLS_DADSampleHeader(dwSmplPtr, ref sgnlStoreOption,
                                                                  ref noOfScans, ref numPtsPerScan,
                                                                  ref sgnlMask,
                                                                  ref splBandWidth,
                                                                  ref DADBandWidth,
                                                                  ref refWavelength, ref refBandWidth,
                                                                  ref dadChannelsWavelength[0],
                                                                  ref dadChannelsWavelength[1],
                                                                  ref dadChannelsWavelength[2],
                                                                  ref dadChannelsWavelength[3],
                                                                  ref dadChannelsWavelength[4], ref scaling_val);

                    noOfScans = noOfScans - 1; // for some reason the XRCD dll adds one more scan than really available
                }
            }
            finally
            {
                // Close the Sample handle!!
                if (dwSmplPtr != 0)
                {
                    objDadSmplClass.CloseArrStrCLS_DADSampleHeader(dwSmplPtr);
                    dwSmplPtr = 0;
                }
                objDadSmplClass = null;
            }
            // Check for Minimum Requirements
            if (sgnlStoreOption == 1)
            {
                // Store option 1 sets the signal flag. Each channel entry is sgnlMask ANDed with
                // that channel's single-bit mask, so it is nonzero exactly when the bit is set;
                // for example, mask 5 gives 1, 0, 4, 0, 0.
                isDADChromDataAvailable = true;
                dadChannelsPresent[0] = sgnlMask & SIGNAL_ID_TO_CHANNEL_MASK[0];
                dadChannelsPresent[1] = sgnlMask & SIGNAL_ID_TO_CHANNEL_MASK[1];
                dadChannelsPresent[2] = sgnlMask & SIGNAL_ID_TO_CHANNEL_MASK[2];
                dadChannelsPresent[3] = sgnlMask & SIGNAL_ID_TO_CHANNEL_MASK[3];
                dadChannelsPresent[4] = sgnlMask & SIGNAL_ID_TO_CHANNEL_MASK[4];
            }
            else
            {
                // Any other store option means spectra are stored; the channel entries are left as
                // the caller passed them.
                isDADChromDataAvailable = false;
            }
        }

        // creates the file manager objects for the current sample
        private void CreateWiffFileObjects()
        {
            // The control object is created once and reused; the file object is fetched again on
            // every call.
            if (m_WiffFileControl == null)
            {
                m_WiffFileControl = new ExploreDataObjects.FMANWiffFileControlClass();
            }

            m_WiffFileMan = m_WiffFileControl.GetWiffFileObject(m_wiffFileName, m_CurrentSample);
        }


        // calculates threshold from Pos and Neg AbsThreshold and PCTThreshold
        private Double CalculateThreshold(bool isPeakDetectedData, double maxY)
        {
            // Profile data always gets 0. Peak data gets the larger of the absolute threshold and
            // PctThreshold percent of maxY; for example, Abs 50, Pct 5 and maxY 2000 give max(50,
            // 100) = 100. With the zeroed default settings the result is 0.
            double threshold = 0;
            if (isPeakDetectedData == true)
            {
                double AbsThreshold = m_PeakParams.AbsThreshold;
                double PctThreshold = m_PeakParams.PctThreshold;
                double PctThresholdCalculated = PctThreshold * maxY / 100;
                threshold = Math.Max(AbsThreshold, PctThresholdCalculated);
            }
            return threshold;
        }
        // get the ioin mode from the source
        IonizationMode IonizationMode
        {
            get
            {
                IonizationMode ionMode = IonizationMode.Others;
                // The reader's ion source text is uppercased with the invariant culture before
                // matching; null, empty or unlisted sources give Others.
                string ionSrc = m_agtWiffRead.IonSource(m_CurrentSample);

                if (!String.IsNullOrEmpty(ionSrc))
                {
                    ionSrc = ionSrc.ToUpper(CultureInfo.InvariantCulture);

                    switch (ionSrc)
                    {
                        case "ESI":
                            {
                                ionMode = IonizationMode.Esi;
                                break;
                            }
                        case "APCI":
                            {
                                ionMode = IonizationMode.Apci;
                                break;
                            }
                        case "APPI":
                            {
                                ionMode = IonizationMode.Appi;
                                break;
                            }
                        case "NANOESI":
                            {
                                ionMode = IonizationMode.NanoSpray;
                                break;
                            }
                        case "MALDI":
                            {
                                ionMode = IonizationMode.Maldi;
                                break;
                            }
                        case "MMI":
                            {
                                ionMode = IonizationMode.Mixed;
                                break;
                            }
                    }
                }

                return ionMode;
            }
        }

        // Converts the Analyst sample type into the sample type expected for archer.
        private String ConvertToMassHunterSampleType(String sampleTypeToMap)
        {
            String sampleType = DEF_SAMPLE_TYPE;

            // The input is trimmed and uppercased, so " qc " matches QC. Whitespace-only text maps
            // to TuneCheck, solvent and the ten custom types fall back to the default type, and
            // any unlisted value throws ArgumentException.
            sampleTypeToMap = sampleTypeToMap.Trim();
            sampleTypeToMap = sampleTypeToMap.ToUpper(CultureInfo.InvariantCulture);
            switch (sampleTypeToMap)
            {
                case SAMPLETYPE_UNKNOWN:
                    sampleType = DEF_SAMPLE_TYPE;
                    break;
                case SAMPLETYPE_STANDARD:
                    sampleType = "Calibration";
                    break;
                case SAMPLETYPE_QC:
                    sampleType = SAMPLETYPE_QC;
                    break;
                case SAMPLETYPE_BLANK:
                    sampleType = "Blank";
                    break;
                case SAMPLETYPE_DBLBLANK:
                    sampleType = "DoubleBlank";
                    break;
                case "":
                    sampleType = "TuneCheck";
                    break;
                case SAMPLETYPE_SOLVENT:
                case SAMPLETYPE_CUSTOM1:
                case SAMPLETYPE_CUSTOM2:
                case SAMPLETYPE_CUSTOM3:
                case SAMPLETYPE_CUSTOM4:
                case SAMPLETYPE_CUSTOM5:
                case SAMPLETYPE_CUSTOM6:
                case SAMPLETYPE_CUSTOM7:
                case SAMPLETYPE_CUSTOM8:
                case SAMPLETYPE_CUSTOM9:
                case SAMPLETYPE_CUSTOM10:
                    // map these to default type
                    sampleType = DEF_SAMPLE_TYPE;
                    break;
                default:
                    throw new ArgumentException("Invalid sample type");
            }

            return sampleType;
        }

        // this functions converts a string that in .NET can be NULL into a " " empty space quality string.
        // this has to be done only while returning back a string and not when reading a string from the
        // file which maybe checked for certain qualifiers like IRM and what not
        private String ConvertToString(String strValue)
        {
            // Null and empty both become a single space; any other string, whitespace included, is
            // returned unchanged.
            String temp = " ";

            if (!String.IsNullOrEmpty(strValue))
                temp = strValue;

            return temp;
        }

        /// <summary>
        /// The comparison is ordinal and case-sensitive, against the ADC device name taken from the
        /// device configuration.
        /// </summary>
        private bool Is35900ADC(string deviceName)
        {
            string Ag35900AdcDeviceName = "35900 ADC";
            IBDAFileInformation configInfo = DeviceConfigInfo.GetDeviceConfigInformation();
            Ag35900AdcDeviceName = configInfo.GetDeviceName(DeviceType.Adc);

            return deviceName.Equals(Ag35900AdcDeviceName);
        }

        // this function gets the device ordinal number of the device
        // for e.g LC Pump 1, LC Pump 2,  etc
        int GetDeviceOrdinalNo(String[] deviceNamesArray, int deviceIndex, String deviceName)
        {
            // Counts how many earlier devices already carry this name, then records the name at
            // deviceIndex. Calls must come in index order so that the earlier slots are already
            // filled.
            int ordinalNo = 1;
            for (int i = 0; i < deviceIndex; i++)
            {
                if (deviceNamesArray[i] == deviceName)
                    ordinalNo++;
            }

            deviceNamesArray[deviceIndex] = deviceName;
            return ordinalNo;
        }

        // this functions returns the DAD Channel count
        // for the currently present wavelength values
        private short GetDADChannels(int SampleNumber, int deviceId)
        {
            short noOfChannels = 0;  // max is 5

            try
            {
                m_WiffFileMan.GetNumberOfDADChannels(SampleNumber, deviceId, out noOfChannels);
            }
            catch (System.Exception)
            {
                // A failing channel query gives zero channels, so the DAD reader then produces no
                // signals and no values per scan.
                noOfChannels = 0;
            }

            return noOfChannels;
        }

        /// <summary>
        /// Collects the time and TIC of every spectrum the scan cursor will visit, following the
        /// same rules as MoveToNextScan. Cycles per period come from experiment 0, and on the last
        /// cycle only the experiments allowed by FindLastCycleAndExperiment are read. The list is
        /// then sorted by time, so entry order follows acquisition time rather than loop order.
        /// </summary>
        private void ReadTICForAllScans(int sampleIndex)
        {
            List<StructSingleTICVal> scanTicValues = new List<StructSingleTICVal>();

            if (m_agtWiffRead == null)
                throw new System.ArgumentNullException("Wiff Reader is not available");

            Array rt = null;
            Array abundanceArr = null;

            for (int i = 0; i < m_PeriodCount; i++)
            {
                int exprCount = m_agtWiffRead.ExperimentCount(sampleIndex, i);

                StructSingleTICVal ticValEle;

                // Uses m_CurrentSample for the cycle count, while the other calls use sampleIndex;
                // Initialize sets both to the same value before calling.
                for (int k = 0, cyclecnt = m_agtWiffRead.CycleCount(m_CurrentSample, i, 0); k < cyclecnt; k++)
                {
                    AGTPICWIFFREADLib.WRead_RangeStruct cycleRangeStruct;

                    int exprMaxCount = exprCount;
                    // On the last cycle, only the experiments before the first one with a
                    // different cycle count exist. For example, if experiment 2 has one cycle
                    // fewer, the last cycle reads experiments 0 and 1.
                    if (k + 1 == cyclecnt)
                    {
                        int perLastCyclusExpr, perLastCyclusExprNT;
                        FindLastCycleAndExperiment(m_CurrentSample, i, out perLastCyclusExprNT, out perLastCyclusExpr);
                        exprMaxCount = perLastCyclusExpr;
                    }
                    for (int j = 0; j < exprMaxCount; j++)
                    {
                        ticValEle = new StructSingleTICVal();
                        ticValEle.retentionTime = m_agtWiffRead.SpectrumTime(sampleIndex, i, j, k);
                        // The TIC range is the single retention time of this spectrum, and only
                        // the first returned abundance is kept.
                        cycleRangeStruct.Max = ticValEle.retentionTime;
                        cycleRangeStruct.Min = ticValEle.retentionTime;

                        m_agtWiffRead.TIC(sampleIndex, i, j, ref cycleRangeStruct, ref rt, ref abundanceArr);

                        ticValEle.abundance = Convert.ToDouble(abundanceArr.GetValue(0), CultureInfo.InvariantCulture);

                        scanTicValues.Add(ticValEle);
                    }
                }
            }

            scanTicValues.TrimExcess();

            // Sorting by time lines the table up with the scan ids that ReadScanRecord hands out.
            // List.Sort is not stable, so spectra with equal times may end up in either order.
            scanTicValues.Sort(TICValComparisionMethod);

            m_scanTICValues = new StructSingleTICVal[scanTicValues.Count];

            m_scanTICValues = scanTicValues.ToArray();
        }

        /// <summary>
        /// Orders by ascending retention time. It returns the sign of the difference instead of
        /// casting it to int, so a small difference such as 0.3 is not truncated to 0.
        /// </summary>
        int TICValComparisionMethod(StructSingleTICVal val1, StructSingleTICVal val2)
        {
            double result = val1.retentionTime - val2.retentionTime;
            if (result > 0)
                return 1;
            else if (result < 0)
                return -1;
            else
                return 0;
        }

        // Test if the given sample has DAD data or not
        private Boolean ISDADDataPresent(int SampleNumber)
        {
            // DAD data counts as present when both the device id query and the operating mode
            // query succeed; an exception from either means no DAD data, and the returned error
            // code is not inspected.
            bool dadData = false;
            try
            {
                // Get the DAD device of the sample
                int deviceId;
                m_WiffFileMan.GetDADDeviceID(SampleNumber, out deviceId);

                short swErrCode;
                m_WiffFileMan.GetDADOperatingMode(SampleNumber, deviceId, out swErrCode);
                dadData = true;
            }
            catch (System.Exception)
            {
                dadData = false;
            }

            return dadData;
        }

        // make sure that every cycle after cycle 1 has the incremented cycle count
        int CalculateScanCycleNo()
        {   // just increment here
            // For example, with 4 cycles in period 0, that period yields 1..4. After the period
            // change m_CycleIdForLastPeriod is 4, so cycle 0 of period 1 yields 5.
            m_LastCycleId = m_CycleIdForLastPeriod + m_CurrentCycle + 1;
            return m_LastCycleId;
        }

        // set the storage mode and peak detection filter info for this experiment
        void SetStorageModeAndPeakFilter(int exprIndex)
        {
            // Reads the given experiment of the current period. Initialize passes 0 while
            // m_CurrentPeriod is still 0, and MoveToNextScan passes the experiment it has just
            // moved to.
            AGTPICWIFFREADLib.WRead_ExperimentInfoStruct experimentInfo = m_agtWiffRead.ExperimentInfo(m_CurrentSample,
                                                                                                       m_CurrentPeriod,
                                                                                                       exprIndex);
            // Peak-detected experiments always use the zeroed settings, so their peak lists are
            // not filtered again. For OnlyPeak and ProfileAndPeak the translation flags stay as
            // Initialize set them.
            if (PEAK_DETECTED_SCAN_MODE == experimentInfo.ScanMode)
            {
                // this experiment holds peak detected data only
                if (m_ProfileTranslationMode == ProfileTranslationMode.ProfileOnly)
                {
                    // no profile data is available here, so the peak list is translated instead
                    m_TranslateInProfileFormat = false;
                    m_TranslateInPeakFormat = true;
                }

                // Peak-detected data is used as stored, with no local threshold filter and no peak
                // cap.
                m_PeakParams = m_defaultPeakParams;
            }
            else
            {
                // we are dealign with profile mode now
                if (m_ProfileTranslationMode == ProfileTranslationMode.ProfileOnly)
                {
                    // we are only supposed to use profile data
                    // so we should set the peak params to zero
                    m_TranslateInProfileFormat = true;
                    // A profile experiment under ProfileOnly switches back to profile output,
                    // undoing a switch to peak output made for an earlier peak-detected
                    // experiment.
                    m_TranslateInPeakFormat = false;
                    m_PeakParams = m_defaultPeakParams;

                }
                else
                {
                    // we are in a mode where we need peak detected data anyway
                    m_PeakParams = m_ProfileToPeakParams;
                }
            }
            return;
        }

        /// <summary>
        /// Leaves m_ExperimentCnt unchanged once the cursor is past the last period, so no reader
        /// call is made with an out-of-range period.
        /// </summary>
        private void GetExperimentCount()
        {
            if (m_CurrentPeriod != m_PeriodCount)
            {
                m_ExperimentCnt = m_agtWiffRead.ExperimentCount(m_CurrentSample, m_CurrentPeriod);
            }
        }

        /// <summary>
        /// Cycle count of experiment 0 of the current period, with the same guard as
        /// GetExperimentCount.
        /// </summary>
        private void CalculateCycleCount()
        {
            if (m_CurrentPeriod != m_PeriodCount)
            {
                m_CycleCnt = m_agtWiffRead.CycleCount(m_CurrentSample, m_CurrentPeriod, 0);
            }
        }

        // converts an Analyst device name into the configured device name, throws for unknown devices
        private string ConvertDeviceName_AnalystToArcher(string analystDeviceName)
        {
            string archerDeviceName = String.Empty;
            DeviceType devType = 0;
            // Names are matched trimmed and lowercased with the invariant culture; column
            // thermostat and column compartment map to the same type.
            switch (analystDeviceName.Trim().ToLower(CultureInfo.InvariantCulture))
            {
                case "isocratic pump":
                    devType = DeviceType.IsocraticPump;
                    break;
                case "quaternary pump":
                    devType = DeviceType.QuaternaryPump;
                    break;
                case "binary pump":
                    devType = DeviceType.BinaryPump;
                    break;
                case "automatic liquid sampler":
                    devType = DeviceType.Autosampler;
                    break;
                case "diode array detector":
                    devType = DeviceType.Dad;
                    break;
                case "column thermostat":
                case "column compartment":
                    devType = DeviceType.ThermostattedColumnCompartment;
                    break;
                case "well plate sampler":
                    devType = DeviceType.WellPlateSampler;
                    break;
                case "micro well plate sampler":
                    devType = DeviceType.MicroWellPlateSampler;
                    break;
                case "35900 adc":
                    devType = DeviceType.Adc;
                    break;
                case "capillary pump":
                    devType = DeviceType.Cappump;
                    break;
                case "nano pump":
                   devType = DeviceType.Nanopump;
                    break;
                // The three thermostatted sampler names share the unknown-name path and therefore
                // also throw.
                case "thermostatted automatic liquid sampler":
                    // this is not implemented in the new terminologies
                    devType = 0;
                    break;
                case "thermostatted well plate sampler":
                    // this is not implemented in the new terminologies
                    devType = 0;
                    break;
                case "thermostatted micro well plate sampler":
                    // this is not implemented in the new terminologies
                    devType = 0;
                    break;
                default:
                    devType = 0;
                    break;
            }

            if (devType == 0)
                throw new System.ArgumentException("Unknown device name specified");

            // The returned name comes from the device configuration for the matched type, not from
            // the file.
            IBDAFileInformation configInfo = DeviceConfigInfo.GetDeviceConfigInformation();
            archerDeviceName = configInfo.GetDeviceName(devType);
            return archerDeviceName;
        }

        // This functios returns the number of the cycle count and an expriemsnt count for the cycle. This method need to be used only to get the counts for thelast cycle 
        private void FindLastCycleAndExperiment(int m_CurrentSample, int periodIndex, out int lastCycle, out int lastExpr)
        {
            // lastCycle is the cycle count of experiment 0. lastExpr is the index of the first
            // experiment whose cycle count differs, which is the number of experiments that ran in
            // the last cycle; if all counts agree, it is the full experiment count. For example,
            // counts 4, 4, 3 give lastCycle 4 and lastExpr 2. The sample parameter hides the field
            // of the same name.
            int ExpCountPerPeriod = m_agtWiffRead.ExperimentCount(m_CurrentSample, periodIndex);

            lastExpr = ExpCountPerPeriod;
            lastCycle = m_agtWiffRead.CycleCount(m_CurrentSample, periodIndex, 0);

            for (int i = 1; i < ExpCountPerPeriod; i++)
            {
                int cycleCountVariable = m_agtWiffRead.CycleCount(m_CurrentSample, periodIndex, i);

                if (cycleCountVariable != lastCycle)
                {
                    lastExpr = i;
                    return;
                }
            }
        }

        /// <summary>
        /// The profile threshold is always 0, so MinY is 0. MaxY is the spectrum's MaxY from
        /// SpectrumInfo, not a value taken from the written data.
        /// </summary>
        private SpectrumParams GetProfileSpecParam(WiffReadWrapper.MinMax specXMinMaxValue, double specMaxY)
        {
            SpectrumParams profileSpecParam = new SpectrumParams();

            profileSpecParam.SpectrumFormatId = m_specFormatForProfile;
            // Threshold for profile spectrum will be zero.
            double threshold = CalculateThreshold(false, specMaxY);
            profileSpecParam.MinX = specXMinMaxValue.minVal;
            profileSpecParam.MaxX = specXMinMaxValue.maxVal;
            profileSpecParam.MinY = threshold;
            profileSpecParam.MaxY = specMaxY;

            return profileSpecParam;
        }

        /// <summary>
        /// MinY is the peak threshold from CalculateThreshold against the same MaxY; MaxY is not
        /// lowered to the highest kept peak.
        /// </summary>
        private SpectrumParams GetPeakSpecParam(WiffReadWrapper.MinMax specXMinMaxValue, double specMaxY)
        {
            SpectrumParams profileSpecParam = new SpectrumParams();

            profileSpecParam.SpectrumFormatId = m_specFormatForPeak;
            double threshold = CalculateThreshold(true, specMaxY);
            profileSpecParam.MinX = specXMinMaxValue.minVal;
            profileSpecParam.MaxX = specXMinMaxValue.maxVal;
            profileSpecParam.MinY = threshold;
            profileSpecParam.MaxY = specMaxY;

            return profileSpecParam;
        }

        /// <summary>
        /// Walks every experiment of every period in the sample. Each peak-detected scan mode sets
        /// the peak flag and each other mode sets the profile flag; both stay false when there are
        /// no experiments.
        /// </summary>
        private void GetStorageModesFromWiff(out bool isProfileDataAvailable, out bool isPeakDataAvailable)
        {
            isProfileDataAvailable = false;
            isPeakDataAvailable = false;

            for (int periodIndex = 0; periodIndex < m_PeriodCount; periodIndex++)
            {
                int expCount = m_agtWiffRead.ExperimentCount(m_CurrentSample, periodIndex);
                for (int exprIndex = 0; exprIndex < expCount; exprIndex++)
                {
                    AGTPICWIFFREADLib.WRead_ExperimentInfoStruct experimentInfo = m_agtWiffRead.ExperimentInfo(
                        m_CurrentSample, periodIndex, exprIndex);

                    if (PEAK_DETECTED_SCAN_MODE == experimentInfo.ScanMode)
                    {
                        isPeakDataAvailable = true;
                    }
                    else
                    {
                        isProfileDataAvailable = true;
                    }
                }
            }
        }

        /// <summary>
        /// Caches the absolute fragmentor value per period and experiment after the first read. A
        /// zero slot means not read yet, so a real zero value or a failed read is queried again on
        /// every scan of that experiment. Conversion uses the current UI culture, and any exception
        /// returns 0.
        /// </summary>
        private double GetFragmentorValue(string fragActualName)
        {
            object value;
            double dblFragValue = 0;
            try
            {
                if (m_FragVoltageValues[m_CurrentPeriod][m_CurrentExpt] == 0)
                {
                    value = m_wiffreadAdvance.MSActualValue(m_CurrentSample, m_CurrentPeriod,
                                                                            m_CurrentExpt, m_CurrentCycle,
                                                                            fragActualName);

                    dblFragValue = Convert.ToDouble(value, CultureInfo.CurrentUICulture);
                    //The fragmentor voltage is expressed as a negative number. 
                    //Since we need to just work with integer value, we need to remove the negativity whereby 
                    //expressing the same as an absolute value.
                    m_FragVoltageValues[m_CurrentPeriod][m_CurrentExpt] = Math.Abs(dblFragValue);
                }
                dblFragValue = m_FragVoltageValues[m_CurrentPeriod][m_CurrentExpt];
            }
            catch (System.Exception)
            {
                dblFragValue = 0;
            }
            return dblFragValue;
        }

        /// <summary>
        /// Convert.ToInt32 rounds to the nearest integer with halves to even, and throws
        /// OverflowException outside the Int32 range.
        /// </summary>
        private int ConverterDoubleToInt(double val)
        {
            return Convert.ToInt32(val);
        }

        /// <summary>
        /// Records a message tied to the output file name; only the latest message is kept.
        /// </summary>
        public void SetMSDAAppException(WiffToArcherMessages msgFormatId)
        {
            IUserMessage msg = new UserMessage(
                        0,
                        string.Empty,
                        ProgramModule.AgtWifRead,
                        msgFormatId,
                        m_Outputfilename);
            m_exeption = new MSDAApplicationException(msg);
        }

        /// <summary>
        /// Returns the latest recorded message, or null when none was recorded since Initialize.
        /// </summary>
        public MSDAApplicationException GetException()
        {
            return m_exeption;
        }

        /// <summary>
        /// Only drops the references; no close call is made on the file manager objects.
        /// </summary>
        private void CloseWiffFileObjects()
        {
            try
            {
                if (m_WiffFileMan != null)
                {
                    m_WiffFileMan = null;
                }

                m_WiffFileControl = null;

            }
            catch (System.Exception)
            {
                // eat this
            }
        }

        /// <summary>
        /// Closes the reader's file and drops every reader and calibration reference. Each step
        /// swallows its own exceptions, and the base cleanup runs in finally. Initialize calls this
        /// when the object is reused for another file.
        /// </summary>
        protected override void Cleanup()
        {
            try
            {
                m_agtPicMTCalPos = null;
                m_agtPicMTCalNeg = null;
                m_wiffreadAdvance = null;

                try
                {
                    if (m_agtWiffRead != null)
                    {
                        // The reader is set to null after CloseFile, so SampleCount returns -1
                        // again.
                        m_agtWiffRead.CloseFile();
                        m_agtWiffRead = null;
                    }
                }
                catch (System.Exception)
                {
                    // eat this
                }
                // clean up File Manager API objects
                CloseWiffFileObjects();
            }
            catch (System.Exception)
            {
                // eat this
            }
            finally
            {
                // execute this
                base.Cleanup();
            }
        }
    }
}
