/*
 * Writes LC device data into the AcqData folder of an existing data directory, through a
 * COM-visible ILCDataWriter implementation. The caller first calls Open, which creates and
 * initialises a DevicesManager. For each device it then calls StartDevice or StartRCDevice, any
 * number of AddSignal, AddChromatogram and AddSpectrum calls, and EndDevice, and finishes with
 * Close. The start methods only record the device identity and reset a bit mask of stored data
 * kinds. The add methods lazily create per-device signal and spectrum writers and set bits in that
 * mask. EndDevice registers the device with the mask and vendor ID, writes the manager and closes
 * the writers.
 */
using System;
using System.IO;
using Agilent.MassSpectrometry.LCMSAcquisition.AgtVoyTrace;
using Agilent.MassSpectrometry.Acquisition.Properties;
using System.Runtime.InteropServices;

using MUSKTRACELib;

namespace Agilent.MassSpectrometry.Acquisition
{
    /// <summary>
    /// Summary description for LCDataWriter.
    /// </summary> 
    [ComVisibleAttribute(true),ClassInterface(ClassInterfaceType.AutoDispatch)]
    [GuidAttribute("B7FFE4E6-185D-4f86-8DB6-3A85FCDC544D")]
    public sealed class LCDataWriter : ILCDataWriter
    {
        /// <summary>A string that specifies the ClassId of LCDataWtier</summary>
        internal const string ClassId = "B7FFE4E6-185D-4f86-8DB6-3A85FCDC544D";
        /// <summary>A string that specifies the TraceKey of LCDataWriter</summary>
        private const string TRACEKEY_LCDATAWRITER = "LCDW";
        

        /// <summary>
        /// Holds the device ID returned by DevicesManager.GetDeviceID for the current device; it is
        /// refreshed whenever a signal or spectrum directory is created and is passed to
        /// SetDeviceInfo.
        /// </summary>
        private int m_NumOfDevices;
        /// <summary>
        /// Created by Open and released by Close; StartDevice and StartRCDevice throw while it is
        /// null, so Open must come first.
        /// </summary>
        private DevicesManager m_DevicesMgr;

        /// <summary>
        /// Type code from GetDeviceType or GetRCDeviceType, stored by the start methods and handed
        /// to AddDevice in EndDevice.
        /// </summary>
        private int m_DeviceType;
        /// <summary>
        /// Per-device output writers, created by the first add call after a start and closed and
        /// cleared by EndDevice so the next device gets new ones.
        /// </summary>
        private SignalDirectory m_SignalDirectory;
        private SpectrumScanDirectory m_SpectraScanDirectory;

        private string m_DataFileName;
        /// <summary>
        /// Open sets this to the opened directory plus "AcqData"; every writer and manager this
        /// class creates is rooted here.
        /// </summary>
        private string m_AcqDataDir;
        private string m_DeviceXMLFile;

        /// <summary>
        /// Identity of the device currently being written, set by the start methods and used for
        /// device lookup, registration and error messages.
        /// </summary>
        private string m_DeviceName;
        private string m_ModelNumber;
        private int m_OrdinalNumber;
        private string m_SerialNumber;

        /// <summary>
        /// Bit mask of the data kinds added since the last start call: 1 for signal, 2 for
        /// chromatogram, 4 for spectrum. For example, one AddSignal and two AddSpectrum calls leave
        /// 1 | 4 = 5.
        /// </summary>
        private int m_StoredDataTypeFlag;
        /// <summary>
        /// Vendor ID given to AddDevice; it stays 1 unless SetDeviceVendor is called, and it is not
        /// reset between devices.
        /// </summary>
        private int m_VenderId = 1;

        #region Constructor / Destructor
        /// <summary>
        /// Constructor for LCDataWriter
        /// </summary>
        /// <param none></param> 
        /// <returns none></returns> 
        public LCDataWriter()
        {
            try
            {
                // Only the first TR_SET_MODULE call in the process sets the trace module name,
                // because TraceMe keeps one static trace object.
                TraceMe.TR_SET_MODULE(TRACEKEY_LCDATAWRITER);

                TraceMe.Entry(1, "LCDataWriter::LCDataWriter");


                // Both writers start out null, so the first add call after Open and a start call
                // creates them.
                this.m_NumOfDevices = 0;
                this.m_SignalDirectory = null;
                this.m_SpectraScanDirectory = null;

            }
            catch (System.Exception ex)
            {
                TraceMe.TracePrint(1, "", "Exception:- " + ex.Message);
                throw;
            }
            finally
            {
                TraceMe.Exit(1, "LCDataWriter::LCDataWriter");

            }

        }
        #endregion     

        #region ILCDataWriter Methods

        /// <summary>
        /// This function starts the device.It should be called before sending data to LCDataWriter
        /// </summary>
        /// <param name="DeviceName">A string consisting of the device name</param>
        /// <param name="ModelNumber">A string consisting of the device model number</param>
        /// <param name="OrdinalNumber">A intger consisting of the device ordinal number</param>
        /// <param name="SerialNumber">A string consisting of the device serial number</param> 
        /// <returns none></returns> 
        void ILCDataWriter.StartDevice(string DeviceName, string ModelNumber, int OrdinalNumber, string SerialNumber, int DeviceTypeID)
        {
            try
            {

                TraceMe.Entry(1, "ILCDataWriter.StartDevice");

                // Open must have run, with no Close since. This exception is caught just below and
                // rethrown unchanged rather than wrapped.
                if (this.m_DevicesMgr == null)
                {
                    throw new System.NullReferenceException(Resources.IDS_DEVICE_MGR_NULL);
                }

                this.m_DeviceName = DeviceName;
                this.m_ModelNumber = ModelNumber;
                this.m_OrdinalNumber = OrdinalNumber;
                this.m_SerialNumber = SerialNumber;
                this.m_DeviceType = GetDeviceType(DeviceTypeID);

                // Clearing the mask here means EndDevice reports only the data added for this
                // device, not data from earlier ones.
                this.m_StoredDataTypeFlag = 0;

            }
            catch (System.NullReferenceException ex)
            {
                TraceMe.TracePrint(1, "", "Exception:- " + ex.Message);
                throw;
            }
            catch
            {
                // Any other failure is replaced by a generic Exception whose message ends with the
                // name and ordinal run together, then the model. For example, name "Pump", ordinal
                // 2 and model "X" give 'Pump2(X)'.
                TraceMe.TracePrint(1, "", "Exception:- " + Resources.IDS_START_DEVICE_FAILED + " " + Resources.IDS_FOR_DEVICE + " " + "'" + DeviceName + OrdinalNumber + "(" + ModelNumber + ")" + "'");
                throw new System.Exception(Resources.IDS_START_DEVICE_FAILED + " " + Resources.IDS_FOR_DEVICE + " " + "'" + DeviceName + OrdinalNumber + "(" + ModelNumber + ")" + "'");
            }
            finally
            {
                TraceMe.Exit(1, "ILCDataWriter.StartDevice");
            }
        }
        
        /// <summary>
        /// Works like StartDevice, except that the type code comes from the device name through
        /// GetRCDeviceType. An unknown name makes that method throw, and the caller then gets the
        /// generic start-failure Exception.
        /// </summary>
        void ILCDataWriter.StartRCDevice(string DeviceName, string ModelNumber, int OrdinalNumber, string SerialNumber)
        {
            try
            {

                TraceMe.Entry(1, "ILCDataWriter.StartRCDevice");

                if (this.m_DevicesMgr == null)
                {
                    throw new System.NullReferenceException(Resources.IDS_DEVICE_MGR_NULL);
                }

                this.m_DeviceName = DeviceName;
                this.m_ModelNumber = ModelNumber;
                this.m_OrdinalNumber = OrdinalNumber;
                this.m_SerialNumber = SerialNumber;
                this.m_DeviceType = GetRCDeviceType(DeviceName);

                this.m_StoredDataTypeFlag = 0;

            }
            catch (System.NullReferenceException ex)
            {
                TraceMe.TracePrint(1, "", "Exception:- " + ex.Message);
                throw;
            }
            catch
            {
                TraceMe.TracePrint(1, "", "Exception:- " + Resources.IDS_START_DEVICE_FAILED + " " + Resources.IDS_FOR_DEVICE + " " + "'" + DeviceName + OrdinalNumber + "(" + ModelNumber + ")" + "'");
                throw new System.Exception(Resources.IDS_START_DEVICE_FAILED + " " + Resources.IDS_FOR_DEVICE + " " + "'" + DeviceName + OrdinalNumber + "(" + ModelNumber + ")" + "'");
            }
            finally
            {
                TraceMe.Exit(1, "ILCDataWriter.StartDevice");
            }
        }
        

        /// <summary>
        /// This function adds a chromatogram to LCDataWriter
        /// </summary>
        /// <param name="Name">A string consisting of the chromatogram's name</param>
        /// <param name="Description">A string consisting of the chromatogram's description</param>
        /// <param name="XStart">A double consisting of the chromatogram's X value at the beginning of the interval</param>
        /// <param name="XDelta">A double consisting of the differential in X value from previous point to current point</param>
        /// <param name="YAxisLabel">A string consisting of the chromatograph's Y axis units</param>
        /// <param name="YArray">An array of doubles consisting of the chromatograph's Y axis values</param>
        /// <returns none></returns> 
        void ILCDataWriter.AddChromatogram(string Name, string Description, double XStart, double XDelta, string YAxisLabel, double[] YArray)
        {
            try
            {

                TraceMe.Entry(1, "ILCDataWriter.AddChromatogram");

                // This is the first chromatogram or signal since the last start. The code looks up
                // the device ID and opens a SignalDirectory under AcqData for this device.
                // Chromatograms and signals then share that one directory.
                if (this.m_SignalDirectory == null)
                {
                    // Throws NullReferenceException if Open was never called; the catch below
                    // turns it into the generic add-chromatogram failure.
                    this.m_NumOfDevices = m_DevicesMgr.GetDeviceID(this.m_DeviceName, this.m_OrdinalNumber);

                    this.m_SignalDirectory = new SignalDirectory(this.m_AcqDataDir);
                    this.m_SignalDirectory.SetDeviceInfo(this.m_DeviceName, this.m_OrdinalNumber, this.m_NumOfDevices);
                }
                // Chromatograms and signals go through the same AddSignal call and differ only in
                // the SignalType value.
                this.m_SignalDirectory.AddSignal(Name, Description, SignalDirectory.SignalType.ChromatogramType, XStart, XDelta, YAxisLabel, YArray);
                // Sets bit 2 of the mask; repeated calls leave it unchanged.
                this.m_StoredDataTypeFlag |= 2;
            }
            catch (System.Exception)
            {
                // Every failure, including one from creating the directory above, is rethrown as a
                // plain Exception that names the chromatogram and the device. The original
                // exception is not attached as an inner exception.
                TraceMe.TracePrint(1, "", "Exception:- " + Resources.IDS_ADD_CHROMATOGRAM_FAILED + " " + "'" + Name + ": " + Description + "' " + Resources.IDS_FOR_DEVICE + " " + "'" + this.m_DeviceName + this.m_OrdinalNumber + "(" + this.m_ModelNumber + ")" + "'");
                throw new System.Exception(Resources.IDS_ADD_CHROMATOGRAM_FAILED + " " + "'" + Name + ": " + Description + "' " + Resources.IDS_FOR_DEVICE + " " + "'" + this.m_DeviceName + this.m_OrdinalNumber + "(" + this.m_ModelNumber + ")" + "'");
            }
            finally
            {
                TraceMe.Exit(1, "ILCDataWriter.AddChromatogram");
            }
        }

        /// <summary>
        /// This function adds a signal to LCDataWriter
        /// </summary>
        /// <param name="Name">A string consisting of the signal's name</param>
        /// <param name="Description">A string consisting of the signal's description</param>
        /// <param name="XStart">A double consisting of the signal's X value at the beginning of the interval</param>
        /// <param name="XDelta">A double consisting of the differential in X value from previous point to current point</param>
        /// <param name="YAxisLabel">A string consisting of the signal's Y axis units</param>
        /// <param name="YArray">An array of doubles consisting of the signal's Y axis values</param>
        /// <returns none></returns> 
        void ILCDataWriter.AddSignal(string Name, string Description, double XStart, double XDelta, string YAxisLabel, double[] YArray)
        {
            try
            {

                TraceMe.Entry(1, "ILCDataWriter.AddSignal");

                // Shares the lazily created SignalDirectory with AddChromatogram, so whichever of
                // the two runs first creates it.
                if (this.m_SignalDirectory == null)
                {
                    this.m_NumOfDevices = m_DevicesMgr.GetDeviceID(this.m_DeviceName, this.m_OrdinalNumber);

                    this.m_SignalDirectory = new SignalDirectory(this.m_AcqDataDir);
                    this.m_SignalDirectory.SetDeviceInfo(this.m_DeviceName, this.m_OrdinalNumber, this.m_NumOfDevices);
                }
                this.m_SignalDirectory.AddSignal(Name, Description, SignalDirectory.SignalType.SignalType, XStart, XDelta, YAxisLabel, YArray);
                // Sets bit 1 of the mask.
                this.m_StoredDataTypeFlag |= 1;
            }
            catch (System.Exception)
            {
                TraceMe.TracePrint(1, "", "Exception:- " + Resources.IDS_ADD_SIGNAL_FAILED + " " + "'" + Name + ": " + Description + "' " + Resources.IDS_FOR_DEVICE + " " + "'" + this.m_DeviceName + this.m_OrdinalNumber + "(" + this.m_ModelNumber + ")" + "'");
                throw new System.Exception(Resources.IDS_ADD_SIGNAL_FAILED + " " + "'" + Name + ": " + Description + "' " + Resources.IDS_FOR_DEVICE + " " + "'" + this.m_DeviceName + this.m_OrdinalNumber + "(" + this.m_ModelNumber + ")" + "'");
            }
            finally
            {
                TraceMe.Exit(1, "ILCDataWriter.AddSignal");
            }
        }

        /// <summary>
        /// This function adds a spectrum to LCDataWriter
        /// </summary>
        /// <param name="ScanTime">A double consisting of the spectrum's scan time</param>
        /// <param name="SamplingPeriod">A double consisting of the spectrum's sampling period</param>
        /// <param name="XStart">A double consisting of the spectrum's X value at the beginning of the interval</param>
        /// <param name="YArray">An array of doubles consisting of the spectrum's Y axis values</param>
        /// <returns none></returns> 
        void ILCDataWriter.AddSpectrum(double ScanTime, double SamplingPeriod, double XStart, double[] YArray)
        {
            try
            {

                TraceMe.Entry(1, "ILCDataWriter.AddSpectrum");

                // Spectra use their own SpectrumScanDirectory, created by the first spectrum after
                // a start and separate from the signal directory.
                if (this.m_SpectraScanDirectory == null)
                {
                    // Queries the device ID again and stores it in the same field the signal path
                    // uses.
                    this.m_NumOfDevices = m_DevicesMgr.GetDeviceID(this.m_DeviceName, this.m_OrdinalNumber);

                    this.m_SpectraScanDirectory = new SpectrumScanDirectory(this.m_AcqDataDir);
                    this.m_SpectraScanDirectory.SetDeviceInfo(this.m_DeviceName, this.m_OrdinalNumber, this.m_NumOfDevices);
                }

                // The spectrum goes to the scan directory as given; scan time, sampling period and
                // X start are not checked here.
                this.m_SpectraScanDirectory.AddSpectrum(ScanTime, SamplingPeriod, XStart, YArray);
                // Sets bit 4 of the mask.
                this.m_StoredDataTypeFlag |= 4;
            }
            catch (System.Exception)
            {
                TraceMe.TracePrint(1, "", "Exception:- " + Resources.IDS_ADD_SPECTRUM_FAILED + " " + Resources.IDS_FOR_DEVICE + " " + "'" + this.m_DeviceName + this.m_OrdinalNumber + "(" + this.m_ModelNumber + ")" + "'");
                throw new System.Exception(Resources.IDS_ADD_SPECTRUM_FAILED + " " + Resources.IDS_FOR_DEVICE + " " + "'" + this.m_DeviceName + this.m_OrdinalNumber + "(" + this.m_ModelNumber + ")" + "'");

            }
            finally
            {
                TraceMe.Exit(1, "ILCDataWriter.AddSpectrum");
            }
        }

        /// <summary>
        /// This function ends the device that the data was associated with
        /// </summary>
        /// <returns none></returns> 
        void ILCDataWriter.EndDevice()
        {
            try
            {

                TraceMe.Entry(1, "ILCDataWriter.EndDevice");

                // Registers the current device with its type code, accumulated mask and vendor ID,
                // then writes the manager's data. This also happens when no data was added, in
                // which case the mask is 0.
                this.m_DevicesMgr.AddDevice(this.m_DeviceName, this.m_ModelNumber, this.m_OrdinalNumber, this.m_SerialNumber, this.m_DeviceType, this.m_StoredDataTypeFlag, 0.0, this.m_VenderId);
                this.m_DevicesMgr.Write();

                // The writers are closed and cleared after the write, so the next start call
                // begins with fresh directories.
                if (this.m_SignalDirectory != null)
                {
                    this.m_SignalDirectory.Close();
                    this.m_SignalDirectory = null;
                }

                if (this.m_SpectraScanDirectory != null)
                {
                    this.m_SpectraScanDirectory.Close();
                    this.m_SpectraScanDirectory = null;
                }


            }
            catch (System.IO.InvalidDataException ex)
            {
                // InvalidDataException is passed on unchanged; every other failure becomes a
                // generic end-device Exception that names the device.
                TraceMe.TracePrint(1, "", "Exception:- " + ex.Message);
                throw;
            }
            catch
            {
                TraceMe.TracePrint(1, "", "Exception:- " + Resources.IDS_END_DEVICE_FAILED + " " + Resources.IDS_FOR_DEVICE + " " + "'" + this.m_DeviceName + this.m_OrdinalNumber + "(" + this.m_ModelNumber + ")" + "'");
                throw new System.Exception(Resources.IDS_END_DEVICE_FAILED + " " + Resources.IDS_FOR_DEVICE + " " + "'" + this.m_DeviceName + this.m_OrdinalNumber + "(" + this.m_ModelNumber + ")" + "'");
            }
            finally
            {
                TraceMe.Exit(1, "ILCDataWriter.EndDevice");
            }
        }

        /// <summary>
        /// This function opens the data file that will used for writing ILCDataWriter
        /// </summary>
        /// <param name="DataFileName">A string consisting of the data file name</param>
        /// <returns None</returns> 
        void ILCDataWriter.Open(string DataFileName)
        {
            try
            {

                TraceMe.Entry(1, "ILCDataWriter.Open");


                // DataFileName must name an existing directory, not a file. Otherwise
                // FileNotFoundException is thrown, and the handler below rethrows it unchanged.
                if (!System.IO.Directory.Exists(DataFileName))
                {
                    TraceMe.TracePrint(1, "", "Data Directory does not exist: ");
                    throw new System.IO.FileNotFoundException(Resources.IDS_DATAFILE_NOTEXIST + " " + DataFileName);
                }

                // Adds a trailing separator so the concatenation below turns "Run1.d" into
                // "Run1.d\AcqData", using the platform separator.
                DataFileName = HelperFunctions.AppendDoubleBackSlash(DataFileName);
                this.m_AcqDataDir = DataFileName + "AcqData";

                if (!System.IO.Directory.Exists(this.m_AcqDataDir))
                {
                    TraceMe.TracePrint(1, "", "AcqData Directory does not exist: ");
                    throw new System.IO.FileNotFoundException(Resources.IDS_ACQDIR_NOTEXIST + " " + this.m_AcqDataDir);
                }


                // Each Open creates a new manager and initialises it from the AcqData folder. Init
                // failures of the three exception types caught below reach the caller unchanged.
                this.m_DevicesMgr = new DevicesManager();

                TraceMe.TracePrint(1, "", "BeforeInit");
                this.m_DevicesMgr.Init(this.m_AcqDataDir);
                TraceMe.TracePrint(1, "", "AfterInit");
            }
            catch (System.IO.FileNotFoundException ex)
            {
                TraceMe.TracePrint(1, "", "Exception:- " + ex.Message);
                throw;
            }
            catch (System.InvalidOperationException ex)
            {
                TraceMe.TracePrint(1, "", "Exception:- " + ex.Message);
                throw;
            }
            catch (System.IO.InvalidDataException ex)
            {
                TraceMe.TracePrint(1, "", "Exception:- " + ex.Message);
                throw;

            }
            catch (System.Exception)
            {
                // Anything else is wrapped in a generic open-failure Exception. If the separator
                // step ran, DataFileName here already ends with the separator.
                TraceMe.TracePrint(1, "", "Exception:- " + Resources.IDS_DATAFILE_OPEN_FAILED + " " + DataFileName);
                throw new System.Exception(Resources.IDS_DATAFILE_OPEN_FAILED + " " + DataFileName);
            }
            finally
            {
                TraceMe.Exit(1, "ILCDataWriter.Open");
            }
        }

        /// <summary>
        /// This function closes the data file that was opened using Open operation.
        /// </summary>
        /// <param none></param> 
        /// <returns none></returns> 
        void ILCDataWriter.Close()
        {
            try
            {

                TraceMe.Entry(1, "ILCDataWriter.Close");

                // A second Close, or a Close without Open, does nothing; after Close the start
                // methods throw until Open is called again.
                if (this.m_DevicesMgr != null)
                {
                    this.m_DevicesMgr.Close();
                    this.m_DevicesMgr = null;
                }
            }
            catch
            {
                // Any failure from DevicesManager.Close becomes a generic close-failure Exception.
                // In that case m_DevicesMgr stays set, because the assignment after Close is
                // skipped.
                TraceMe.TracePrint(1, "", "Exception:- " + Resources.IDS_DATAFILE_CLOSE_FAILED);
                throw new System.Exception(Resources.IDS_DATAFILE_CLOSE_FAILED);
            }
            finally
            {
                TraceMe.Exit(1, "ILCDataWriter.Close");
            }
        }


        /// <summary>
        /// This function sets the device vendor's id.
        /// </summary>
        /// <param name="Vendor">An integer consisting of the vendor id</param> 
        /// <returns none></returns> 
        void ILCDataWriter.SetDeviceVendor(int Vendor)
        {
            try
            {

                TraceMe.Entry(1, "ILCDataWriter.SetDeviceVendor");
                // The value is only stored; it takes effect at the next EndDevice and stays in
                // force for later devices.
                this.m_VenderId = Vendor;
            }
            catch (System.Exception ex)
            {
                TraceMe.TracePrint(1, "", "Exception:- " + ex.Message);
                throw;
            }
            finally
            {
                TraceMe.Exit(1, "ILCDataWriter.SetDeviceVendor");
            }
        }


        #endregion      


        #region Private Methods


        /// <summary>
        /// Maps the caller's type ID to the code stored with the device. Listed IDs are translated,
        /// so 401 becomes 15 and 421 becomes -1. Any other value passes through unchanged, so 407
        /// stays 407.
        /// </summary>
        private int GetDeviceType(int TypeID)
        {
            int DeviceTypeID;
            try
            {

                TraceMe.Entry(1, "GetDeviceType");
                TraceMe.TracePrint(1, "", "Type ID:- " + TypeID.ToString());

                switch (TypeID)
                {
                    case 401:
                        DeviceTypeID = 15;
                        break;

                    case 402:
                        DeviceTypeID = 16;
                        break;

                    case 403:
                        DeviceTypeID = 20;
                        break;

                    case 404:
                        DeviceTypeID = 30;
                        break;

                    case 405:
                        DeviceTypeID = 32;
                        break;

                    case 406:
                        DeviceTypeID = 31;
                        break;

                    case 408:
                        DeviceTypeID = 40;
                        break;

                    case 409:
                        DeviceTypeID = 14;
                        break;

                    case 410:
                        DeviceTypeID = 13;
                        break;

                    case 413:
                        DeviceTypeID = 21;
                        break;

                    case 421:
                        DeviceTypeID = -1;
                        break;

                    case 428:
                        DeviceTypeID = 33;
                        break;

                    case 435:
                        DeviceTypeID = 22;
                        break;

                    case 436:
                        DeviceTypeID = 34;
                        break;

                    case 446:
                        DeviceTypeID = 23;
                        break;

                    case 447:
                        DeviceTypeID = 41;
                        break;

                    case 448:
                        DeviceTypeID = 42;
                        break;

                    default:
                        DeviceTypeID = TypeID;
                        break;
                }

            }
            finally
            {
                TraceMe.Exit(1, "GetDeviceType");
            }
            // The switch assigns DeviceTypeID on every branch, so the returned value is defined
            // for every input.
            return DeviceTypeID;
        }

        
        /// <summary>
        /// Maps an exact, case-sensitive device name to a type code. Some codes match results of
        /// GetDeviceType; for example, "ALS" and type ID 403 both give 20. Any other name, null
        /// included, reaches the default branch and throws.
        /// </summary>
        private int GetRCDeviceType(string deviceName)
        {
            int DeviceTypeID;
            try
            {

                TraceMe.Entry(1, "GetRCDeviceType");
                TraceMe.TracePrint(1, "", "Device Name:- " + deviceName);

                switch (deviceName)
                {
                    case "ALS":
                        DeviceTypeID = 20;
                        break;
                    case "WPS":
                        DeviceTypeID = 21;
                        break;
                    case "IsoPump":
                        DeviceTypeID = 30;
                        break;
                    case "BinPump":
                        DeviceTypeID = 31;
                        break;
                    case "QuatPump":
                        DeviceTypeID = 32;
                        break;
                    case "TCC":
                        DeviceTypeID = 40;
                        break;
                    case "DAD":
                        DeviceTypeID = 14;
                        break;
                    case "VWD":
                        DeviceTypeID = 15;
                        break;
                    case "MWD":
                        DeviceTypeID = 13;
                        break;
                    default:
                        // This detailed message is not traced here, and the catch in StartRCDevice
                        // replaces it with its own generic message.
                        string message = String.Format("From VoyagerGetDeviceType: can not fine the type ID for the device name: {0}. May need to update VoyagerGetDeviceType.\n", deviceName);
                        throw new System.Exception(message);

                }

            }
            finally
            {
                TraceMe.Exit(1, "GetRCDeviceType");
            }
            return DeviceTypeID;
        }

        #endregion

    }
}
