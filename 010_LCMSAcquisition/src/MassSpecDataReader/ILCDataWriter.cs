using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Agilent.MassSpectrometry.Acquisition
{
    /// <summary>
    /// Attribute name strings. Several differ from their constant's name: DeviceName is "Name",
    /// DeviceType is "Type" and VendorID is "Vendor". The string value, not the constant name, is
    /// what the data contains.
    /// </summary>
    public static class DevicesConstants
    {
        //
        // device attributes (common)
        //
        public const string DeviceID = @"DeviceID";
        public const string DeviceName = @"Name";
        public const string ModelNumber = @"ModelNumber";
        public const string OrdinalNumber = @"OrdinalNumber";
        public const string SerialNumber = @"SerialNumber";
        public const string DeviceType = @"Type";
        public const string StoredDataType = @"StoredDataType";

        //
        // ==============
        // GC/LC specific

        //
        // Device attributes
        //
        public const string Delay = @"Delay";
        public const string DisplayName = @"DisplayName";
        public const string VendorID = @"Vendor";
    }

    // debug tracing
    static class GC
    {
        /// <summary>
        /// A static field starts as null, so TS must be assigned before any trace call reads it.
        /// Inside this namespace the name GC binds to this class, so System.GC needs its full name
        /// here.
        /// </summary>
        public static TraceSwitch TS;
    }

    /// <summary>
    /// The Guid fixes the COM interface ID. COM clients bind to it and to the member order, so
    /// members must not be reordered, removed or inserted; changing them needs a new interface and
    /// a new Guid.
    /// </summary>
    [Guid("9910D951-6215-44ee-AE6F-FE9D35CB923B")]
    [ComVisible(true)]
    public interface ILCDataWriter
    {
        /// <summary>
        /// Opens a data file
        /// </summary>
        /// <param name="DataFileName">Full path of data file to open</param>
        void Open(string DataFileName);
        
        /// <summary>
        /// Starts a new device to be recorded
        /// </summary>
        /// <param name="DeviceTypeID">Type of device</param>
        ///<param name="DeviceName">Name of device</param>
        ///<param name="ModelNumber">Model of device</param>
        ///<param name="OrdinalNumber">Ordinal number of this device instance in an instrument</param>
        ///<param name="SerialNumber">Serial number of device</param>
        void StartDevice(string DeviceName, string ModelNumber, int OrdinalNumber, string SerialNumber, int DeviceTypeID);

        ///<summary>
        ///Add a chromatograpm
        ///</summary>
        ///<param name="Name">Name of data set (e.g., A, Pressure, etc)</param>
        ///<param name="Description">Description of the data set</param>
        ///<param name="XStart">X Start value</param>
        ///<param name="XDelta">Increment Sample rate</param>
        ///<param name="YAxisLabel">Label for the y units</param>
        ///<param name="YArray">1D array of y values</param>
        void AddChromatogram(string Name, string Description, double XStart, double XDelta, string YAxisLabel, double[] YArray);

        ///<summary>
        ///Add a signal. Derived from detector and instrument curve data.
        ///</summary>
        ///<param name="Name">Name of data set (e.g., A, Pressure, etc)</param>
        ///<param name="Description">Description of the data set</param>
        ///<param name="XStart">X Start value</param>
        ///<param name="XDelta">Increment Sample rate</param>
        ///<param name="YAxisLabel">Label for the y units</param>
        ///<param name="YArray">1D array of y values</param>
        void AddSignal(string Name, string Description, double XStart, double XDelta, string YAxisLabel, double[] YArray);

        /// <summary>
        /// Unlike AddChromatogram and AddSignal, this takes no name, description or axis label.
        /// </summary>
        void AddSpectrum(double ScanTime, double SamplingPeriod, double XStart, double[] YArray);

        ///<summary>
        ///Ends the device
        ///</summary>
        void EndDevice();

        ///<summary>
        ///Close the data file
        ///</summary>
        void Close();

        /// <summary>
        /// Same leading arguments as StartDevice, but without DeviceTypeID.
        /// </summary>
        void StartRCDevice(string DeviceName, string ModelNumber, int OrdinalNumber, string SerialNumber);

        /// <summary>
        /// The vendor is passed as an int code, not as a name string.
        /// </summary>
        void SetDeviceVendor(int Vendor);

    }
}
