/*
 * Translates one sample of a WIFF file into a MassHunter data file, with WiffReadWrapper reading
 * and BaseDataWriter writing. DoTranslation keeps a fixed order: check for existing output, open
 * the sample with peak-finding parameters and a profile mode, create the file, fill the sample
 * info, begin storing, then write the scan header, the default calibrations, the actual
 * definitions, the scans, the time segments (known only after the scans), the non-MS devices and
 * the sample, and end storing. Failures in the non-MS devices or the sample info are recorded on
 * the reader instead of thrown, so the file is still closed, and the recorded exception is thrown
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

using AGTPICWIFFREADLib;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Translates a sample of an Analyst WIFF file into a MassHunter (Archer) data file
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class WiffToArcher : ITranslateFile
    {
        /// <summary>
        /// The schema XML File for MSScan Data
        /// </summary>
        private const string WIFFTOARCHER_MSSCAN_SCHEMAFILE = "WiffMSScan.xsd";

        /// <summary>
        /// Folder of the executing assembly, set by the constructor; the MSScan schema file is
        /// looked up there.
        /// </summary>
        private string m_AssemblyLocation = string.Empty;

        public WiffToArcher()
        {
            m_AssemblyLocation = System.Reflection.Assembly.GetExecutingAssembly().Location;
            m_AssemblyLocation = System.IO.Directory.GetParent(m_AssemblyLocation).FullName;
        }

        /// <summary>
        /// Initialize method
        /// </summary>
        public void Initialize(object additionalInfo)
        {
        }

        /// <summary>Driver function for translation of a WIFF file to an Archer .d</summary>
        /// <param name="translationParams">IWiffTranslationParams of the translation</param>
        public void DoTranslation(object translationParams)
        {
            // The cast throws when the parameters are not IWiffTranslationParams.
            IWiffTranslationParams transParams = (IWiffTranslationParams)translationParams;

            WiffReadWrapper wiffReader = null;
            IBaseDataWriter MSDataWriter = null;

            try
            {
                string strSchemaFile = Path.Combine(m_AssemblyLocation, WIFFTOARCHER_MSSCAN_SCHEMAFILE);
                string OutputFullPath = Path.Combine(transParams.DestinationPath, transParams.OutputFileName);

                // Do not over-write output file
                if (Directory.Exists(Path.Combine(OutputFullPath, "AcqData")) && !transParams.Overwrite)
                {
                    // The finally block still runs on this return, with both the reader and the
                    // writer still null.
                    Trace.WriteLine("File already exists -- Did not translate file");
                    return;
                }

                // Open the WIFF file for the sample to translate
                WRead_PeakFindParamStruct peakParams = new WRead_PeakFindParamStruct();
                peakParams.AbsThreshold = transParams.AbsThreshold;
                peakParams.PctThreshold = transParams.PctThreshold;
                peakParams.MaxPeakCount = transParams.MaxPeakCount;

                wiffReader = new WiffReadWrapper();
                // A negative sample index is clamped to 0, so -1 translates the first sample.
                wiffReader.Initialize(transParams.FileName, Math.Max(transParams.SampleIndex, 0), peakParams,
                                      OutputFullPath, GetProfileTranslationMode(transParams));

                // Creating a data writer instance
                MSDataWriter = new BaseDataWriter();
                MSDataWriter.GenerateChecksum = true;
                MSDataWriter.GenerateIconFile = true;
                // Overwrite is passed on; when AcqData already existed and Overwrite was false,
                // the method has returned above.
                MSDataWriter.CreateDataFile(OutputFullPath, strSchemaFile, transParams.Overwrite);

                // Sample information and contents
                Sample sampleInformation = new Sample();
                sampleInformation.SetValidDefaultSampleInfo();
                string instrumentName;
                // Besides the sample fields, the reader returns the instrument name, which goes
                // into the contents and becomes the model name of the MS device.
                wiffReader.FillSampleInformation(sampleInformation, out instrumentName);
                sampleInformation.DataFileNamePath = OutputFullPath;
                sampleInformation.LockedMode = false;
                sampleInformation.SampleCompletedStatus = true;

                Contents contentsInformation = new Contents();
                // The acquired time comes from the sample info the reader has just filled, so
                // FillSampleInformation must run before BeginStoringData.
                contentsInformation.AcquiredTime = sampleInformation.AcqTime;
                contentsInformation.InstrumentName = instrumentName;

                // Method called before making any other changes on data contents
                MSDataWriter.BeginStoringData(contentsInformation);

                // The translation compression scheme is converted to the data file's scheme before
                // the reader builds the header.
                MSDataWriter.WriteScanHeader(wiffReader.ReadScanHeader(CSToArcherTranslation.ConvertCompressionScheme(transParams.CompressionScheme)));

                // Default calibrations: the scans refer to them by their ids
                if (wiffReader.PosDefaultCalibCoefficient != null)
                    wiffReader.PosCalibId = MSDataWriter.WriteDefaultCalibration(wiffReader.PosDefaultCalibCoefficient);
                if (wiffReader.NegDefaultCalibCoefficient != null)
                    wiffReader.NegCalibId = MSDataWriter.WriteDefaultCalibration(wiffReader.NegDefaultCalibCoefficient);

                List<MSActualDef> actualDefinitions = wiffReader.ReadActualsDefinitions();
                // Actual definitions are written only when the sample has some.
                if (actualDefinitions.Count > 0)
                    MSDataWriter.WriteActualDefinitions(actualDefinitions.ToArray());

                WriteScans(wiffReader, MSDataWriter, instrumentName);

                // The time segments are known once all scans are read
                MSTimeSegments timeSegments = new MSTimeSegments();
                timeSegments.TimeSegments = wiffReader.GetTimesegmentInfo();
                timeSegments.StatusForIRM = wiffReader.GetIRMStatus();
                MSDataWriter.WriteTimeSegments(timeSegments);

                // The as-cast gives null when the writer does not implement IBaseNonMSDataWriter,
                // and WriteNonMSDevices then writes nothing.
                WriteNonMSDevices(wiffReader, MSDataWriter as IBaseNonMSDataWriter);

                //Write Sample parameter information like location in AS.
                try
                {
                    MSDataWriter.WriteSample(sampleInformation);
                }
                catch (System.Exception ex)
                {
                    Trace.WriteLine("Error in writing the sample information. Message: " + ex.Message);
                    // The error is only recorded here, so EndStoringData still runs and the file
                    // is finished before the exception is thrown.
                    wiffReader.SetMSDAAppException(WiffToArcherMessages.SampleInfoError);
                }

                MSDataWriter.EndStoringData();

                if (wiffReader.GetException() != null)
                {
                    // The exception the reader recorded during reading or writing is thrown only
                    // after storing ends; the outer catch traces it and rethrows it.
                    throw wiffReader.GetException();
                }
            }
            catch (System.Exception ex)
            {
                Trace.WriteLine("Unexpected error occured during translation. Message: " + ex.Message);
                // A bare throw keeps the original stack trace.
                throw;
            }
            finally
            {
                CSToArcherTranslation.ClearDataWriter(MSDataWriter);
                if (wiffReader != null)
                    wiffReader.Dispose();
            }
        }

        /// <summary>
        /// Writes every scan of the sample with its actuals and run-time calibration
        /// </summary>
        private void WriteScans(WiffReadWrapper wiffReader, IBaseDataWriter MSDataWriter, string instrumentName)
        {
            Device device = new Device();
            // The device name comes from the device configuration, while the model name is the
            // instrument name from the WIFF sample.
            device.DeviceName = DeviceConfigInfo.GetDeviceConfigInformation().GetDeviceName(DeviceType.MassSpectrometer);
            device.ModelName = instrumentName;
            device.OrdinalNumber = 1;
            device.SerialNumber = string.Empty;
            device.DeviceType = DeviceType.MassSpectrometer;
            device.StoredDataType = StoredDataType.MassSpectra;
            MSDataWriter.BeginWritingData(device);

            while (wiffReader.MoveToNextScan())
            {
                ScanDetails scanRecord = new ScanDetails();
                // A fresh, initialized record and data holder for each scan, filled by the reader.
                scanRecord.Initialize();
                BinaryFileInfo scanData = new BinaryFileInfo();
                wiffReader.ReadScanRecord(ref scanRecord, ref scanData);

                CoreList<MSActualInfo[]> scanActuals = null;
                MSActualInfo[] actuals = wiffReader.ReadScanActuals();
                // Actuals are wrapped in a one-element list only when the scan has them; otherwise
                // null is passed to WriteData.
                if (actuals != null)
                {
                    scanActuals = new CoreList<MSActualInfo[]>();
                    scanActuals.Add(actuals);
                }

                RunTimeCalibCoeff[] runtimeCalibration = null;
                RunTimeCalibCoeff calibration = wiffReader.ReadRunTimeCalibrationInfo();
                // Likewise, a scan without run-time calibration passes null.
                if (calibration != null)
                    runtimeCalibration = new RunTimeCalibCoeff[] { calibration };

                MSDataWriter.WriteData(new BinaryFileInfo[] { scanData }, new ScanDetails[] { scanRecord },
                                       scanActuals, runtimeCalibration);
            }

            MSDataWriter.EndWritingData();
        }

        /// <summary>
        /// Method to write the DAD and ADC devices and their signals in the MassHunter .D
        /// </summary>
        private void WriteNonMSDevices(WiffReadWrapper wiffReader, IBaseNonMSDataWriter nonMSDataWriter)
        {
            if (nonMSDataWriter == null)
                return;

            try
            {
                // DAD and ADC are written in separate try blocks, so a failure in DAD is recorded
                // and ADC is still attempted.
                WriteNonMSDeviceDetails(nonMSDataWriter, wiffReader.GetDADDetails());
            }
            catch (System.Exception ex)
            {
                Trace.WriteLine("Error in reading DAD data. Message: " + ex.Message);
                wiffReader.SetMSDAAppException(WiffToArcherMessages.DADTranslationError);
            }

            try
            {
                WriteNonMSDeviceDetails(nonMSDataWriter, wiffReader.GetADCDetails());
            }
            catch (System.Exception ex)
            {
                Trace.WriteLine("Error in reading ADC data. Message: " + ex.Message);
                wiffReader.SetMSDAAppException(WiffToArcherMessages.ADCTranslationError);
            }
        }

        private void WriteNonMSDeviceDetails(IBaseNonMSDataWriter nonMSDataWriter, IList<WiffReadWrapper.NONMSDeviceDetails> deviceDetails)
        {
            foreach (WiffReadWrapper.NONMSDeviceDetails devicedetail in deviceDetails)
            {
                nonMSDataWriter.BeginWritingNonMSDataForDevice(devicedetail.device);
                // Signals and spectra are both optional for a device; a device with neither is
                // still begun and ended.
                if (devicedetail.deviceSignals != null)
                {
                    foreach (WiffReadWrapper.DeviceSignal signal in devicedetail.deviceSignals)
                    {
                        nonMSDataWriter.AddSignal(signal.Name, signal.description, signal.xStart,
                                                  signal.xDelta, signal.yAxisLabel, signal.yArray);
                    }
                }

                // Spectrum are single scan based data
                if (devicedetail.spectrumDetails != null)
                {
                    foreach (WiffReadWrapper.DADMSDetails detail in devicedetail.spectrumDetails)
                    {
                        nonMSDataWriter.AddSpectrum(detail.ScanTime, detail.SamplingPeriod, detail.XStart, detail.YArray);
                    }
                }
                nonMSDataWriter.EndWritingNonMSDataForDevice();
            }
        }

        /// <summary>
        /// Profile, peak or both, as the translation parameters ask
        /// </summary>
        private WiffReadWrapper.ProfileTranslationMode GetProfileTranslationMode(IWiffTranslationParams transParams)
        {
            // TranslateProfileAndPeak takes precedence: with it and PeakDetectProfileData both
            // set, the mode is ProfileAndPeak; with neither set, it is ProfileOnly.
            if (transParams.TranslateProfileAndPeak)
                return WiffReadWrapper.ProfileTranslationMode.ProfileAndPeak;
            if (transParams.PeakDetectProfileData)
                return WiffReadWrapper.ProfileTranslationMode.OnlyPeak;
            return WiffReadWrapper.ProfileTranslationMode.ProfileOnly;
        }
    }
}
