using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Information about the devices a data file can hold
    /// </summary>
    public interface IBDAFileInformation
    {
        /// <summary>
        /// Name under which a device of the given type is stored in a data file
        /// </summary>
        string GetDeviceName(DeviceType deviceType);
    }

    /// <summary>
    /// Gives the device configuration information of the data files
    /// </summary>
    public class DeviceConfigInfo : IBDAFileInformation
    {
        private static readonly DeviceConfigInfo m_Instance = new DeviceConfigInfo();

        // names of the devices stored in a data file, by device type
        private readonly Dictionary<DeviceType, string> m_DeviceNames = new Dictionary<DeviceType, string>();

        private DeviceConfigInfo()
        {
            m_DeviceNames[DeviceType.DiodeArrayDetector] = "DAD";
            m_DeviceNames[DeviceType.MultiWavelengthDetector] = "MWD";
            m_DeviceNames[DeviceType.VariableWavelengthDetector] = "VWD";
            m_DeviceNames[DeviceType.FluorescenceDetector] = "FLD";
            m_DeviceNames[DeviceType.RefractiveIndexDetector] = "RID";
            m_DeviceNames[DeviceType.EvaporativeLightScatteringDetector] = "ELSD";
            m_DeviceNames[DeviceType.AnalogDigitalConverter] = "ADC";
            m_DeviceNames[DeviceType.IsocraticPump] = "IsoPump";
            m_DeviceNames[DeviceType.BinaryPump] = "BinPump";
            m_DeviceNames[DeviceType.QuaternaryPump] = "QuatPump";
            m_DeviceNames[DeviceType.CapillaryPump] = "CapPump";
            m_DeviceNames[DeviceType.NanoPump] = "NanoPump";
            m_DeviceNames[DeviceType.ALS] = "ALS";
            m_DeviceNames[DeviceType.WellPlateSampler] = "WPS";
            m_DeviceNames[DeviceType.MicroWellPlateSampler] = "MWPS";
            m_DeviceNames[DeviceType.ThermostattedColumnCompartment] = "TCC";
            m_DeviceNames[DeviceType.ChipCube] = "ChipCube";
            m_DeviceNames[DeviceType.CANValves] = "Valve";
            m_DeviceNames[DeviceType.CTC] = "CTC";
        }

        /// <summary>
        /// The device configuration information
        /// </summary>
        public static IBDAFileInformation GetDeviceConfigInformation()
        {
            return m_Instance;
        }

        public string GetDeviceName(DeviceType deviceType)
        {
            string name;
            if (m_DeviceNames.TryGetValue(deviceType, out name))
                return name;
            return deviceType.ToString();
        }
    }
}
