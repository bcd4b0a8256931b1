using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Reader of the LC (non-MS) data of a ChemStation .D: the signal (.ch) and spectrum (.uv) files,
    /// read with the ChemStation LC data readers. It also keeps the error to report at the end of a translation.
    /// </summary>
    public class ChemstationReader
    {
        #region -- Nested types --

        /// <summary>
        /// A non-MS device with its signals and spectra
        /// </summary>
        public class NONMSDeviceDetails
        {
            public Device device;
            public List<DeviceSignal> deviceSignals;
            // null when the device has no spectra
            public List<LCSpectrumDetails> spectrumDetails;
        }

        /// <summary>
        /// A signal (or instrument curve) of a non-MS device, evenly sampled
        /// </summary>
        public class DeviceSignal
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
        /// One spectrum of a non-MS device (e.g. a DAD spectrum)
        /// </summary>
        public class LCSpectrumDetails
        {
            // retention time in minutes
            public double ScanTime;
            // first X value (wavelength) and the step between the X values
            public double XStart;
            public double SamplingPeriod;
            public double[] YArray;
        }

        #endregion

        private string m_ChemstationDotDPath;
        private MSDAApplicationException m_Exception;

        /// <summary>
        /// Prepares the reader for one translation
        /// </summary>
        /// <param name="chemstationDotDPath">The ChemStation .D folder</param>
        /// <param name="outputPath">The MassHunter .d folder written (not used)</param>
        public void Initialize(string chemstationDotDPath, string outputPath)
        {
            m_ChemstationDotDPath = chemstationDotDPath;
            m_Exception = null;
        }

        /// <summary>
        /// Keeps an error (or warning) to report for this translation
        /// </summary>
        /// <param name="message">The message id</param>
        /// <param name="argument">The file or folder the message is about</param>
        public void SetMSDAAppException(CSToArcherTranslatorMessage message, string argument)
        {
            IUserMessage userMessage = new UserMessage(AppModule.Unknown, m_ChemstationDotDPath, ProgramModule.General, message, argument);
            m_Exception = new MSDAApplicationException(userMessage);
        }

        /// <summary>
        /// The error kept for this translation; null when there is none
        /// </summary>
        public MSDAApplicationException GetException()
        {
            return m_Exception;
        }

        /// <summary>
        /// Fills contents and sample information from the header of a ChemStation LC data file (.ch or .uv)
        /// </summary>
        /// <param name="lcFile">The .ch or .uv file</param>
        /// <param name="contents">Contents information</param>
        /// <param name="sample">Sample information</param>
        public void GetContentsAndSampleInformationFromLCFile(string lcFile, ref Contents contents, ref Sample sample)
        {
            ICSLCSampleInfo sampleInfo = null;
            bool loaded;
            if (IsSpectrumFile(lcFile))
            {
                LCDataSpectrumReader spectrumReader = new LCDataSpectrumReader();
                loaded = spectrumReader.LoadSpecData(lcFile);
                sampleInfo = spectrumReader;
            }
            else
            {
                LCDataChromReader chromReader = new LCDataChromReader();
                loaded = chromReader.LoadChromData(lcFile);
                sampleInfo = chromReader;
            }
            if (!loaded)
            {
                SetMSDAAppException(CSToArcherTranslatorMessage.ErrorInvalidFile, lcFile);
                return;
            }

            DateTime acqTime = sampleInfo.AcquisitionTime;
            if (contents.AcquiredTime == new DateTime(0))
            {
                contents.AcquiredTime = acqTime;
            }
            if (string.IsNullOrEmpty(contents.InstrumentName))
            {
                contents.InstrumentName = sampleInfo.InstrumentModel;
            }

            if (sampleInfo.Comments.Length > 0)
            {
                sample.Comments = sampleInfo.Comments;
            }
            if (sampleInfo.BarCode.Length > 0)
            {
                sample.BarCode = sampleInfo.BarCode;
            }
            if (sampleInfo.SampleName.Length > 0)
            {
                sample.SampleName = sampleInfo.SampleName;
            }
            if (sampleInfo.SamplePosition.Length > 0)
            {
                sample.SamplePosition = CTranslateUtilities.GetSamplePositionStringFromNumber(Convert.ToInt32(sampleInfo.SamplePosition, CultureInfo.InvariantCulture));
            }
            if (sampleInfo.OperatorName.Length > 0)
            {
                sample.UserName = sampleInfo.OperatorName;
            }
            if (sampleInfo.AcquisitionMethod.Length > 0)
            {
                sample.AcqMethodNamePath = sampleInfo.AcquisitionMethod;
            }
            sample.AcqTime = acqTime;
        }

        /// <summary>
        /// Reads the signals (.ch) and spectra (.uv) of the .D and groups them by device. A file named
        /// like DAD1A.ch belongs to the first device of type DAD (signal A); a device not in the list is added.
        /// </summary>
        /// <param name="instrumentType">The translation configuration</param>
        /// <param name="availableDevices">The devices of the .D (from acqres.reg)</param>
        /// <returns>The devices with their signals and spectra</returns>
        public IList<NONMSDeviceDetails> GetNonMSDeviceDetails(ref XmlDocument instrumentType, List<Device> availableDevices)
        {
            List<NONMSDeviceDetails> deviceDetails = new List<NONMSDeviceDetails>();
            foreach (string lcFile in Directory.GetFiles(m_ChemstationDotDPath))
            {
                string ext = Path.GetExtension(lcFile).ToUpper(CultureInfo.InvariantCulture);
                if (ext != ".CH" && ext != ".UV")
                {
                    continue;
                }
                NONMSDeviceDetails details = GetDeviceDetailsForFile(lcFile, availableDevices, deviceDetails);
                if (details == null)
                {
                    SetMSDAAppException(CSToArcherTranslatorMessage.WarningReadingNonMSData, lcFile);
                }
                else if (ext == ".CH")
                {
                    ReadSignal(lcFile, details);
                }
                else
                {
                    ReadSpectra(lcFile, details);
                }
            }
            return deviceDetails;
        }

        /// <summary>
        /// Finds (or adds) the device details a data file belongs to, from its name (device type, ordinal)
        /// </summary>
        private NONMSDeviceDetails GetDeviceDetailsForFile(string lcFile, List<Device> availableDevices, List<NONMSDeviceDetails> deviceDetails)
        {
            string name = Path.GetFileNameWithoutExtension(lcFile);
            int typeLength = 0;
            while (typeLength < name.Length && char.IsLetter(name[typeLength]))
            {
                typeLength++;
            }
            int ordinalLength = 0;
            while (typeLength + ordinalLength < name.Length && char.IsDigit(name[typeLength + ordinalLength]))
            {
                ordinalLength++;
            }
            DeviceType deviceType;
            if (typeLength == 0 || !Enum.TryParse<DeviceType>(name.Substring(0, typeLength), true, out deviceType))
            {
                return null;
            }
            int ordinal = ordinalLength == 0 ? 1 : Convert.ToInt32(name.Substring(typeLength, ordinalLength), CultureInfo.InvariantCulture);

            foreach (NONMSDeviceDetails details in deviceDetails)
            {
                if (details.device.DeviceType == deviceType && details.device.OrdinalNumber == ordinal)
                {
                    return details;
                }
            }

            NONMSDeviceDetails newDetails = new NONMSDeviceDetails();
            foreach (Device device in availableDevices)
            {
                if (device.DeviceType == deviceType && device.OrdinalNumber == ordinal)
                {
                    newDetails.device = device;
                    break;
                }
            }
            if (newDetails.device == null)
            {
                Device device = new Device();
                device.DeviceType = deviceType;
                device.DeviceName = DeviceConfigInfo.GetDeviceConfigInformation().GetDeviceName(deviceType);
                device.ModelName = string.Empty;
                device.SerialNumber = string.Empty;
                device.OrdinalNumber = ordinal;
                device.StoredDataType = StoredDataType.Chromatograms;
                availableDevices.Add(device);
                newDetails.device = device;
            }
            newDetails.deviceSignals = new List<DeviceSignal>();
            deviceDetails.Add(newDetails);
            return newDetails;
        }

        /// <summary>
        /// Adds the signal of a .ch file to its device
        /// </summary>
        private void ReadSignal(string chFile, NONMSDeviceDetails details)
        {
            LCDataChromReader chromReader = new LCDataChromReader();
            double[] x;
            double[] y;
            if (!chromReader.LoadChromData(chFile) || chromReader.GetChromatogram(out x, out y) <= 0)
            {
                SetMSDAAppException(CSToArcherTranslatorMessage.WarningReadingLCChromatogram, chFile);
                return;
            }
            string channel, description, unit;
            chromReader.GetSignalInfo(out channel, out description, out unit);
            string name = Path.GetFileNameWithoutExtension(chFile);

            DeviceSignal signal = new DeviceSignal();
            signal.Name = channel.Length > 0 ? channel : name.Substring(name.Length - 1);
            signal.chromType = ChromType.Signal;
            signal.description = description;
            signal.xStart = x[0];
            signal.xDelta = x.Length > 1 ? x[1] - x[0] : 0;
            signal.yAxisLabel = unit;
            signal.yArray = y;
            details.deviceSignals.Add(signal);
        }

        /// <summary>
        /// Adds the spectra of a .uv file to its device
        /// </summary>
        private void ReadSpectra(string uvFile, NONMSDeviceDetails details)
        {
            LCDataSpectrumReader spectrumReader = new LCDataSpectrumReader();
            if (!spectrumReader.LoadSpecData(uvFile))
            {
                SetMSDAAppException(CSToArcherTranslatorMessage.WarningReadingLCSpectra, uvFile);
                return;
            }
            if (details.spectrumDetails == null)
            {
                details.spectrumDetails = new List<LCSpectrumDetails>();
            }
            for (int i = 0; i < spectrumReader.SpecCount; i++)
            {
                double[] wavelengths;
                int size = spectrumReader.GetSpecWLs(i, out wavelengths);
                if (size <= 0)
                {
                    continue;
                }
                double[] y = new double[size];
                Array.Copy(spectrumReader.GetSpectrum(i), y, size);

                LCSpectrumDetails spectrum = new LCSpectrumDetails();
                spectrum.ScanTime = spectrumReader.GetSpecTime(i);
                spectrum.XStart = wavelengths[0];
                spectrum.SamplingPeriod = size > 1 ? wavelengths[1] - wavelengths[0] : 0;
                spectrum.YArray = y;
                details.spectrumDetails.Add(spectrum);
            }
        }

        private static bool IsSpectrumFile(string lcFile)
        {
            return string.Compare(Path.GetExtension(lcFile), ".uv", true, CultureInfo.InvariantCulture) == 0;
        }
    }
}
