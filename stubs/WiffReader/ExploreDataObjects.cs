// Stand-in for the Analyst file manager COM server ExploreDataObjects (FMANWiffFileControl, FMANWiffFile,
// FMANChromData), which cannot be had: only the members WiffReadWrapper calls, answering from the DAD and
// ADC records of a stand-in .wiff file (see WiffStandInFile.cs). Sample numbers are 1-based.
using System;
using AGTPICWIFFREADLib;

namespace ExploreDataObjects
{
    public enum ChromatogramType
    {
        MassSpecPeakChrom = 0,
        AdcChromatogram = 1
    }

    public interface IFMANWiffFileControl
    {
        IFMANWiffFile GetWiffFileObject(string fileName, int sampleIndex);
    }

    public interface IFMANWiffFile
    {
        string GetWiffFileName();
        void GetDADDeviceID(int sampleNumber, out int deviceId);
        void GetDADOperatingMode(int sampleNumber, int deviceId, out short mode);
        void GetNumberOfDADChannels(int sampleNumber, int deviceId, out short channels);
        void GetWaveLengthRange(int sampleNumber, int deviceId, out float minWl, out float maxWl, out float interval);
        int GetNumberOfADCDevices(int sampleNumber);
        void GetADCDeviceInfo(int sampleNumber, int adcIndex, out int channels, out string deviceName, out string modelName, out int deviceId);
        void GetADCChannelInfo(int sampleNumber, int adcIndex, int channelIndex, out string description);
    }

    public interface FMANChromData
    {
        ChromatogramType ChromatogramType { get; set; }
        string WiffFileName { get; set; }
        void SetToADC(int sampleNumber, int adcIndex, int channelIndex);
        int GetNumberOfDataPoints();
        void GetDataPoint(int pointNumber, out double x, out double y);
    }

    public class FMANWiffFileControlClass : IFMANWiffFileControl
    {
        public IFMANWiffFile GetWiffFileObject(string fileName, int sampleIndex)
        {
            return new FMANWiffFileClass(fileName);
        }
    }

    internal class FMANWiffFileClass : IFMANWiffFile
    {
        internal const int DAD_DEVICE_ID = 1;
        private readonly string m_FileName;
        private readonly StandInFile m_File;

        public FMANWiffFileClass(string fileName)
        {
            m_FileName = fileName;
            m_File = StandInFile.Load(fileName);
        }

        private StandInDad Dad(int sampleNumber, int deviceId)
        {
            StandInDad dad = m_File.Sample(sampleNumber - 1).Dad;
            if (dad == null || deviceId != DAD_DEVICE_ID)
                throw new InvalidOperationException("The sample has no DAD");
            return dad;
        }

        public string GetWiffFileName()
        {
            return m_FileName;
        }

        public void GetDADDeviceID(int sampleNumber, out int deviceId)
        {
            deviceId = DAD_DEVICE_ID;
            Dad(sampleNumber, deviceId);
        }

        public void GetDADOperatingMode(int sampleNumber, int deviceId, out short mode)
        {
            mode = (short)(Dad(sampleNumber, deviceId).Signal ? 1 : 0);
        }

        public void GetNumberOfDADChannels(int sampleNumber, int deviceId, out short channels)
        {
            StandInDad dad = Dad(sampleNumber, deviceId);
            channels = (short)(dad.Signal ? dad.Channels.Count : (dad.Scans.Count > 0 ? dad.Scans[0].Length - 2 : 0));
        }

        public void GetWaveLengthRange(int sampleNumber, int deviceId, out float minWl, out float maxWl, out float interval)
        {
            StandInDad dad = Dad(sampleNumber, deviceId);
            short count;
            GetNumberOfDADChannels(sampleNumber, deviceId, out count);
            minWl = dad.StartWl;
            interval = dad.StepWl;
            maxWl = dad.StartWl + (count - 1) * dad.StepWl;
        }

        public int GetNumberOfADCDevices(int sampleNumber)
        {
            return m_File.Sample(sampleNumber - 1).Adcs.Count;
        }

        public void GetADCDeviceInfo(int sampleNumber, int adcIndex, out int channels, out string deviceName, out string modelName, out int deviceId)
        {
            StandInAdc adc = m_File.Sample(sampleNumber - 1).Adcs[adcIndex];
            channels = adc.Channels.Count;
            deviceName = adc.Name;
            modelName = adc.Model;
            deviceId = DAD_DEVICE_ID + 1 + adcIndex;
        }

        public void GetADCChannelInfo(int sampleNumber, int adcIndex, int channelIndex, out string description)
        {
            description = m_File.Sample(sampleNumber - 1).Adcs[adcIndex].Channels[channelIndex][0];
        }
    }

    /// <summary>
    /// A chromatogram: an ADC channel once SetToADC is called
    /// </summary>
    public class FMANChromDataClass : FMANChromData
    {
        private StandInAdc m_Adc;
        private int m_Channel;

        public ChromatogramType ChromatogramType { get; set; }

        public string WiffFileName { get; set; }

        public string YAxisTitle
        {
            get { return m_Adc == null ? "Intensity" : Label(1, "Intensity"); }
        }

        public string YAxisUnits
        {
            get { return m_Adc == null ? "cps" : Label(2, "mV"); }
        }

        private string Label(int index, string defaultLabel)
        {
            string[] channel = m_Adc.Channels[m_Channel];
            return channel.Length > index && channel[index].Length > 0 ? channel[index] : defaultLabel;
        }

        public void SetToADC(int sampleNumber, int adcIndex, int channelIndex)
        {
            m_Adc = StandInFile.Load(WiffFileName).Sample(sampleNumber - 1).Adcs[adcIndex];
            m_Channel = channelIndex;
        }

        public int GetNumberOfDataPoints()
        {
            return m_Adc == null ? 0 : m_Adc.Points.Count;
        }

        public void GetDataPoint(int pointNumber, out double x, out double y)
        {
            double[] point = m_Adc.Points[pointNumber - 1];
            x = point[0];
            y = point[1 + m_Channel];
        }
    }
}
