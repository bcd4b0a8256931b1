using System;

namespace Agilent.MassSpectrometry.Acquisition
{
    //This class holds the device information. A device can be quarternary pump, temperature
    //sensor, optical units etc. Some devices can store multiple signals
    //(like multiwavelength detector).
    //The data is of two types - Analog or Spectra. Temperature sensor, pump are analog devices.
    //Multiwavelength detector's optical unit can store Spectra.
    internal class DeviceInfo
    {
        /// <summary>
        /// Only StoredDataType and VendorId have setters; every other value is fixed once the
        /// constructor has run.
        /// </summary>
        int m_DeviceID;
        string m_Name;
        string m_ModelNumber;
        int m_OrdinalNumber;
        /// <summary>
        /// The constructor always overwrites this default, so a null SerialNumber argument is
        /// stored as null.
        /// </summary>
        string m_SerialNumber = "";
        int m_Type;
        int m_StoredDataType;
        double m_Delay;
        int m_VendorId;

        public int DeviceID
        {
            get { return m_DeviceID; }
        }
        public string Name
        {
            get { return m_Name; }
        }
        public string ModelNumber
        {
            get { return m_ModelNumber; }
        }
        public int OrdinalNumber
        {
            get { return m_OrdinalNumber; }
        }
        public string SerialNumber
        {
            get { return m_SerialNumber; }
        }
        public int Type
        {
            get { return m_Type; }
        }
        public int StoredDataType
        {
            get { return m_StoredDataType; }
            set { m_StoredDataType = value; }
        }
        public double Delay
        {
            get { return m_Delay; }
        }
        public int VendorId
        {
            get { return m_VendorId; }
            set { m_VendorId = value; }
        }


        /// <summary>
        /// Arguments are stored as given, without validation; the order matches the property order.
        /// </summary>
        public DeviceInfo(int DeviceID, string Name, string ModelNumber, int OrdinalNumber,
            string SerialNumber, int Type, int StoredDataType, double Delay, int VendorId)
        {
            m_DeviceID = DeviceID;
            m_Name = Name;
            m_ModelNumber = ModelNumber;
            m_OrdinalNumber = OrdinalNumber;
            m_SerialNumber = SerialNumber;
            m_Type = Type;
            m_StoredDataType = StoredDataType;
            m_Delay = Delay;
            m_VendorId = VendorId;
        }
    }
}
