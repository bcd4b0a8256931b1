using System;

namespace Agilent.MassSpectrometry.GeneralStorage.DataWriter
{
}

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Information about the devices a MassHunter data file can hold
    /// </summary>
    public interface IBDAFileInformation
    {
        /// <summary>
        /// Name under which a device of the given type is stored in the data file (Devices.xml, signal file names)
        /// </summary>
        string GetDeviceName(DeviceType deviceType);
    }

    /// <summary>
    /// Gives the device configuration information of MassHunter data files
    /// </summary>
    public class DeviceConfigInfo : IBDAFileInformation
    {
        private static DeviceConfigInfo m_Instance = new DeviceConfigInfo();

        private DeviceConfigInfo()
        {
        }

        /// <summary>
        /// The device configuration information
        /// </summary>
        public static IBDAFileInformation GetDeviceConfigInformation()
        {
            return m_Instance;
        }

        /// <summary>
        /// Name under which a device of the given type is stored in the data file
        /// </summary>
        public string GetDeviceName(DeviceType deviceType)
        {
            switch (deviceType)
            {
                case DeviceType.Quadrupole: return "QMS";
                case DeviceType.IonTrap: return "Trap";
                case DeviceType.TimeOfFlight: return "TOF";
                case DeviceType.TandemQuadrupole: return "QQQ";
                case DeviceType.QuadrupoleTimeOfFlight: return "QTOF";
                case DeviceType.DiodeArrayDetector: return "DAD";
                case DeviceType.VariableWavelengthDetector: return "VWD";
                case DeviceType.MultiWavelengthDetector: return "MWD";
                case DeviceType.FluorescenceDetector: return "FLD";
                case DeviceType.RefractiveIndexDetector: return "RID";
                case DeviceType.EvaporativeLightScatteringDetector: return "ELSD";
                case DeviceType.AnalogDigitalConverter: return "ADC";
                case DeviceType.ALS: return "ALS";
                case DeviceType.WellPlateSampler: return "WPS";
                case DeviceType.MicroWellPlateSampler: return "MWPS";
                case DeviceType.CTC: return "CTC";
                case DeviceType.IsocraticPump: return "IsoPump";
                case DeviceType.BinaryPump: return "BinPump";
                case DeviceType.QuaternaryPump: return "QuatPump";
                case DeviceType.CapillaryPump: return "CapPump";
                case DeviceType.NanoPump: return "NanoPump";
                case DeviceType.ThermostattedColumnCompartment: return "TCC";
                case DeviceType.ChipCube: return "ChipCube";
                case DeviceType.CANValves: return "CANValves";
                default: return deviceType.ToString();
            }
        }
    }
}
