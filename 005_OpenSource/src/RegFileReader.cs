/*
 * Reads acquisition, device, sample, MS-signal and LC-curve details from the .reg files kept in
 * one data folder, and copies them into the caller's Contents, Sample, Device and signal
 * structures. The constructor calls LoadDataFile, which keeps the first object of acqres.reg,
 * msacqinf.reg and msdiag.reg in fields and keeps lcdiag.reg as a whole registry. The Populate
 * methods and ReadActuals read those cached fields and report missing data by returning false or
 * null. GetLCInstrumentCurves, PopulateMSSignalInfo and GetFragmentorVoltageOFMSSignal instead
 * reload their file from disk on each call. The curve readers expect a device list such as the one
 * PopulateDeviceInformation builds, because curve titles are matched against device model names
 * and ordinals.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using System.Xml;
    using Agilent.ChemStation.Util.DopFacade;
    using static ChemstationReader;

    /// <summary>
    /// Reader class for reg files which is required for historic ms and all lc instruments
    /// </summary>
    public class RegFileReader
    {
        #region const
        /// <summary>
        /// These file names are combined with m_strDataFile, so the constructor's srcFile acts as
        /// the folder that holds the reg files.
        /// </summary>
        private const string m_AcqResFileName = "acqres.reg";
        private const string m_MSAcqInfFileName = @"msacqinf.reg";
        private const string m_MSDIAGFileName = "msdiag.reg";
        private const string m_LCDIAGFileName = "lcdiag.reg";
        /// <summary>
        /// Passed to every Reg built here, both in LoadDataFile and in the methods that reload a
        /// file on each call.
        /// </summary>
        private const string REGISTRYSTRING = "R1";
        /// <summary>
        /// Only objects in lcdiag.reg whose Type text equals this value count as curves in
        /// GetLCInstrumentCurves.
        /// </summary>
        private const string REGFILE_LCOBJ = "OBJ_LC";
        private const char COMMA_SEPERATOR = ',';
        /// <summary>
        /// Its value is split on commas. The first part names the device with an ordinal suffix,
        /// and a second part becomes the signal description only when there are exactly two parts.
        /// </summary>
        private const string REGOBJ_ATTRIB_TITLE = "Title";
        private const string FIELD_INSTNAME = "AcqInstName";
        private const string FIELD_INJTIME = "AcqInjTime";
        private const string FIELD_ACQSTRINGS = "AcqStrings";
        private const string MSACQINFO_SIGNALS = "Signals";
        private const string MSACQINFO_SIGNALS_COL_DESC = "Description";
        private const string MSACQINFO_SIGNALS_COL_VAR = "Variable";
        /// <summary>
        /// Matched exactly, case included, against the Description column of the Signals table.
        /// Each maps to one slot of the four-element array returned by PopulateMSSignalInfo, index
        /// 0 through 3.
        /// </summary>
        private const string POLARITY_SIG1 = "Polarity";
        private const string POLARITY_SIG2 = "Polarity - Signal 2";
        private const string POLARITY_SIG3 = "Polarity - Signal 3";
        private const string POLARITY_SIG4 = "Polarity - Signal 4";
        private const string NORMAL_SCAN = "Scan";  // Made as normal scan
        private const string SIM = "SIM";

        /// <summary>
        /// Size of the array PopulateMSSignalInfo returns and the highest signal ID
        /// GetFragVoltageTableName accepts.
        /// </summary>
        private const int TOTALNOOF_CS_MSSIGNALS = 4;

        /// <summary>
        /// The Description row whose Variable value sets the ionization mode applied to all four
        /// signals.
        /// </summary>
        private const string STR_IONMODE = "Ionization Mode";
        private const string FRAGMENTOR_COL_NAME = "Fragmentor";
        private const string DUMMY_INST_NAME = "Instrument 1";
        #endregion

        #region private data members
        /// <summary>
        /// Folder path from the constructor; every reg file is looked up as this path combined with
        /// one of the file names above.
        /// </summary>
        private string m_strDataFile;
        private string m_strOutFile;
        /// <summary>
        /// Holds the first object of acqres.reg. PopulateContentsXML, PopulateDeviceInformation and
        /// the first step of PopulateSampleInformation read it and treat null as no data.
        /// </summary>
        private Obj m_AcqRes;
        /// <summary>
        /// First object of msacqinf.reg, read by PopulateSampleInformation and ReadActuals; null
        /// when the file was absent or loading failed before it.
        /// </summary>
        private Obj m_MSAcqInf;
        private Obj m_MSDIAG;
        private Obj m_LCDIAG;
        /// <summary>
        /// Unlike the other fields, keeps the whole registry of lcdiag.reg so that
        /// PopulateSampleInformation can walk every object in it.
        /// </summary>
        private Reg m_RegLCDIAG;
        #endregion

        #region Constructor and destructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="srcFile">exact file name of the .REG file</param>
        /// <param name="outFile">Out file where the information will be dumped</param>
        public RegFileReader(string srcFile, string outFile)
        {
            // Both paths must be non-empty before anything is read; a null or empty value throws
            // ArgumentException and no file is loaded.
            if (string.IsNullOrEmpty(srcFile) ||
                string.IsNullOrEmpty(outFile))
            {
                throw new System.ArgumentException(
                    "Input/Output file names can not be empty");
            }

            m_strDataFile = srcFile;
            m_strOutFile = outFile;

            // Loading here lets every Populate method and ReadActuals use the cached objects right
            // after construction. Load errors are traced inside LoadDataFile and do not reach the
            // caller.
            LoadDataFile();
        }

        ~RegFileReader()
        {
            m_strDataFile = null;
            m_strOutFile = null;
            m_AcqRes = null;
            m_MSAcqInf = null;
            m_MSDIAG = null;
            m_LCDIAG = null;
            m_RegLCDIAG = null;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Loads each reg file that exists in the data folder into its own Reg and keeps only its
        /// first object, except lcdiag.reg, which is kept whole. A missing file leaves its field as
        /// it was rather than clearing it, so calling this again only refreshes files that still
        /// exist.
        /// </summary>
        public void LoadDataFile()
        {
            //	Load DOP registry and objects from a File.
            // Reg::LoadObj(pathname,objix,flags)
            // objix must not exceed NumObjs, but LoadObj() automatically adjusts objix = 1 for <= 0.
            // If objs doesn't exists, instead of clearing the registry,
            // it say ignores objs>NumObjs, or & objs<=0                 
            try
            {
                // File.Exists guards each load, so a folder with only some of the files still
                // loads those. The fields for absent files stay null, and the readers that need
                // them return false or null.
                if (File.Exists(Path.Combine(m_strDataFile, m_AcqResFileName)))
                {                    
                    Reg acqRes = new Reg(REGISTRYSTRING);                    
                    acqRes.LoadObj(Path.Combine(m_strDataFile, m_AcqResFileName), 1, 0);
                    // ExtractObj(1) keeps the first loaded object, and the local Reg is then
                    // dropped.
                    m_AcqRes = acqRes.ExtractObj(1);
                    acqRes = null;
                }
                if (File.Exists(Path.Combine(m_strDataFile, m_MSAcqInfFileName)))
                {                    
                    Reg msAcqRes = new Reg(REGISTRYSTRING);
                    msAcqRes.LoadObj(Path.Combine(m_strDataFile, m_MSAcqInfFileName), 1, 0);
                    m_MSAcqInf = msAcqRes.ExtractObj(1);
                    msAcqRes = null;
                }
                if (File.Exists(Path.Combine(m_strDataFile, m_MSDIAGFileName)))
                {                    
                    Reg msDiag = new Reg(REGISTRYSTRING);
                    msDiag.LoadObj(Path.Combine(m_strDataFile, m_MSDIAGFileName), 1, 0);
                    m_MSDIAG = msDiag.ExtractObj(1);
                    msDiag = null;
                }

                if (File.Exists(Path.Combine(m_strDataFile, m_LCDIAGFileName)))
                {                    
                    // No ExtractObj here: all objects stay reachable through NumObjs and obj(i),
                    // and a new load replaces the whole registry.
                    m_RegLCDIAG = new Reg(REGISTRYSTRING);
                    m_RegLCDIAG.LoadObj(Path.Combine(m_strDataFile, m_LCDIAGFileName), 1, 0);
                }
            }
            catch (Exception exp)
            {
                // Any exception stops loading at the failing file, so files later in the sequence
                // are not loaded even if present. Fields already set keep their values, and the
                // caller is not told.
                Trace.WriteLine("Error occured during loading reg files: Message - " + exp.Message); 
            }

        }

        /// <summary>
        /// Counts the OBJ_LC objects in lcdiag.reg and, unless only the count is wanted, turns each
        /// into a DeviceSignal attached to the matching device in deviceDetails. The file is loaded
        /// fresh from disk on every call rather than taken from m_RegLCDIAG. Devices are resolved
        /// from the part of each curve title before the first comma, and the signals of one device
        /// are named A, B, C and so on in file order.
        /// </summary>
        public int GetLCInstrumentCurves(ref IList<NONMSDeviceDetails> deviceDetails, List<Device> deviceList, bool getOnlyNumOfCurvesPresent)
        {
            int retVal = 0;
            Dictionary<string, int> chMap = new Dictionary<string, int>();
            string sTemp;

            // In count-only mode deviceList is never read, so it may be null or empty.
            if (!getOnlyNumOfCurvesPresent)
            {
                if (deviceList == null || deviceList.Count <= 0)
                {
                    throw new System.ArgumentException("Device information not available");
                }
                foreach (Device dev in deviceList)
                {
                    // Only devices that store signals get a naming counter. A curve later resolved
                    // to any other device finds no key in chMap, and the indexer throws
                    // KeyNotFoundException.
                    if (dev.StoredDataType == StoredDataType.lc_signal ||
                        dev.StoredDataType == StoredDataType.ms_signal ||
                        dev.StoredDataType == StoredDataType.opc_device_signal)
                    {                        
                        sTemp = dev.DeviceType.ToString((IFormatProvider)CultureInfo.InvariantCulture) + dev.OrdinalNumber.ToString((IFormatProvider)CultureInfo.InvariantCulture);
                        // The key is the device type text followed by the ordinal, so type text X
                        // with ordinal 2 gives X2. The value starts at the character code of A,
                        // which is 65. Two devices with the same type and ordinal make Add throw
                        // ArgumentException.
                        chMap.Add(sTemp, 'A');
                    }
                }
            }

            Reg reg = new Reg(REGISTRYSTRING);
            if (string.IsNullOrEmpty(m_strDataFile))
            {
                throw new System.ArgumentException(
                    "Source data file name can not be NULL or Empty");
            }
            string filePath = Path.Combine(m_strDataFile, m_LCDIAGFileName);            
            // Objects are numbered from 1, so the loop runs from 1 through NumObjs inclusive.
            reg.LoadObj(filePath, 1, 0);
            for (int ix = 1; ix <= reg.NumObjs; ix++)
            {
                // Type is compared as text, so only objects whose type reads exactly OBJ_LC are
                // counted or translated.
                string Type = reg.obj(ix).Type.ToString();
                if (Type == REGFILE_LCOBJ)
                {                    
                    // The count rises before the curve is processed, so a curve skipped later
                    // because normalization failed is still included in the returned value.
                    retVal++;

                    if (!getOnlyNumOfCurvesPresent)
                    {
                        Dat Data = reg.obj(ix).Data;
                        string yLabel;
                        int yNumber, yOrder;
                        // The label returned for axis 1 becomes the yAxisLabel of the signal built
                        // below.
                        Data.GetAxisInfo(1, out yLabel, out yNumber, out yOrder);
                        // The Title attribute carries the device token and an optional
                        // description; a title such as "ABC1, signal text" splits into ABC1 and
                        // signal text.
                        Ndr titleAttrib = reg.obj(ix).ndr(REGOBJ_ATTRIB_TITLE);
                        string title = titleAttrib.Value.ToString();
                        int cols = Data.Cols;
                        double xStart = 0;                         
                        double xDelta = 0;
                        double[] x = null;
                        double[] y = null;
                        // With zero columns x and y stay null, and the signal is still created
                        // with a null yArray and with xStart and xDelta of 0.
                        if (cols > 0)
                        {
                            x = new double[cols];
                            y = new double[cols];
                            for (int i = 1; i <= cols; i++)
                            {
                                // Data is addressed with row 0 for x values, row 1 for y values
                                // and 1-based columns, so column i fills array slot i - 1.
                                x[i - 1] = Data[0, i];
                                y[i - 1] = Data[1, i];
                            }
                            // Check and normalize the x and y values, to populate uniformly distributed and
                            // non-repeating x values
                            bool success = CTranslateUtilities.CheckAndNormalizeXYDataArray<double>(
                                     ref x, ref y, CTranslateUtilities.Operate.GetDistinctXandCorrespondingY);
                            if (success)
                            {                                
                                 // Only the first x value and the difference between the first two
                                 // are kept. For x = 0.5, 0.7, 0.9 this gives xStart 0.5 and
                                 // xDelta about 0.2; later x values are not stored.
                                 xStart = x[0];
                                 xDelta = x[1] - x[0];
                            }
                            else
                            {
                                x = null;
                                y = null;
                                Trace.WriteLine("Failed to normalize the X and Y arrays for the instrument curve " + title);
                                Trace.WriteLine("Skip this form tranlsation.");
                                // A curve whose arrays cannot be normalized is skipped without
                                // creating a signal, and processing moves on to the next object.
                                continue;
                            }
                        }

                        // deviceDetails is created only when a curve gets this far, so it can
                        // still be null on return when no curve is processed.
                        if (deviceDetails == null)
                        {
                            deviceDetails = new List<NONMSDeviceDetails>();
                        }

                        string[] splitText = title.Split(COMMA_SEPERATOR);
                        int ordinalNumber;
                        // Looks up the device type and ordinal for the title token in deviceList;
                        // an ordinal of -1 means no device in the list matched.
                        DeviceType dType = GetDeviceType(splitText[0].Trim(), deviceList, out ordinalNumber);
                        if (-1 == ordinalNumber)
                        {
                            throw new System.InvalidOperationException("Ordinal number can not be negative");
                        }
                        // see a device for the current signal is already created or not
                        // the reason why we have to do this is that we saw a scenario where, msacqinf.reg is malformed. That is there are
                        // alot of other signals information in the regfiles along with the non ms signal. so we can't be sure what exactly is the number of ms signals in this regfile
                        // so parse thrtough all the information and formulate a device with multiple device signals
                        bool isDeviceAlreadyCreated = false;
                        // loopCt ends as the index of the matching entry and is only used when the
                        // flag below is true.
                        int loopCt = -1;
                        foreach (NONMSDeviceDetails devDetails in deviceDetails)
                        {
                            ++loopCt;
                            if ((dType == devDetails.device.DeviceType) && (ordinalNumber == devDetails.device.OrdinalNumber))
                            {
                                isDeviceAlreadyCreated = true;
                                break;
                            }
                        }
                        if (isDeviceAlreadyCreated)
                        {
                            // Another curve for the same type and ordinal is appended to the
                            // existing entry's signal list instead of creating a second entry.
                            NONMSDeviceDetails nmsDevSig = deviceDetails[loopCt];
                            if (null == nmsDevSig.deviceSignals)
                            {
                                nmsDevSig.deviceSignals = new List<DeviceSignal>();
                            }
                            DeviceSignal nonMSDevSig = new DeviceSignal();
                            nonMSDevSig.chromType = ChromType.TotalIonCurrent;
                            nonMSDevSig.xDelta = xDelta;
                            nonMSDevSig.xStart = xStart;
                            nonMSDevSig.yArray = y;

                            // to play safe
                            // making the name string
                            string nonMSSigName = dType.ToString((IFormatProvider)CultureInfo.InvariantCulture) + ordinalNumber.ToString((IFormatProvider)CultureInfo.InvariantCulture);
                            // Reads the next letter for this device, stores it as the signal name
                            // and advances the counter, so the first curve of X2 is named A and
                            // the second B.
                            int chval = chMap[nonMSSigName];
                            nonMSDevSig.Name = Convert.ToChar(chval).ToString();
                            chval = chval + 1;
                            chMap[nonMSSigName] = chval;
                            // A title with no comma, or with more than one comma, leaves the
                            // description empty.
                            if (splitText.Length == 2)
                            {
                                nonMSDevSig.description = splitText[1].Trim();
                            }
                            else
                            {
                                nonMSDevSig.description = string.Empty;
                            }
                            nonMSDevSig.yAxisLabel = yLabel;                            
                            nmsDevSig.deviceSignals.Add(nonMSDevSig);
                        }
                        else
                        {
                            NONMSDeviceDetails nonMSDevD = new NONMSDeviceDetails();

                            // populate the device details information
                            Device msDev = null;
                            // A new entry must link to a Device in deviceList with the same type
                            // and ordinal. If none exists, InvalidOperationException stops the
                            // whole call, and entries added so far stay in deviceDetails.
                            foreach (Device msDevice in deviceList)
                            {
                                if ((msDevice.DeviceType == dType) && (msDevice.OrdinalNumber == ordinalNumber))
                                {
                                    msDev = msDevice;
                                    break;
                                }
                            }
                            if (msDev != null)
                            {
                                nonMSDevD.device = msDev;
                            }
                            else
                            {
                                throw new System.InvalidOperationException("Device information in not present for: " + dType.ToString());
                            }

                            // populate the signals
                            nonMSDevD.deviceSignals = new List<DeviceSignal>();
                            DeviceSignal nonMSDevSig = new DeviceSignal();
                            nonMSDevSig.chromType = ChromType.TotalIonCurrent;
                            nonMSDevSig.xDelta = xDelta;
                            nonMSDevSig.xStart = xStart;
                            nonMSDevSig.yArray = y;

                            // to play safe
                            // making the name string
                            string nonMSSigName = dType.ToString((IFormatProvider)CultureInfo.InvariantCulture) + ordinalNumber.ToString((IFormatProvider)CultureInfo.InvariantCulture);
                            int chval = chMap[nonMSSigName];
                            nonMSDevSig.Name = Convert.ToChar(chval).ToString();
                            chval = chval + 1;
                            chMap[nonMSSigName] = chval;
                            if (splitText.Length == 2)
                            {
                                nonMSDevSig.description = splitText[1].Trim();
                            }
                            else
                            {
                                nonMSDevSig.description = string.Empty;
                            }
                            nonMSDevSig.yAxisLabel = yLabel;
                            
                            nonMSDevD.deviceSignals.Add(nonMSDevSig);

                            // keep spectral information and actual null
                            nonMSDevD.spectrumDetails = null;

                            // New entries are appended in the order in which their first curve
                            // appears in lcdiag.reg.
                            deviceDetails.Add(nonMSDevD);
                        }
                    }
                }
            }
            return retVal;
        }

        // overloaded
        public int GetLCInstrumentCurves(ref XmlDocument instrumentType, ref IList<NONMSDeviceDetails> deviceDetails, List<Device> deviceList, bool getOnlyNumOfCurvesPresent)
        {
            // Follows the same steps as the overload without instrumentType, except that title
            // tokens are resolved through the GetDeviceType overload that passes the XML
            // instrument description on to CTranslateUtilities.
            int retVal = 0;
            Dictionary<string, int> chMap = new Dictionary<string, int>();
            string sTemp;

            if (!getOnlyNumOfCurvesPresent)
            {
                if (deviceList == null || deviceList.Count <= 0)
                {
                    throw new System.ArgumentException("Device information not available");
                }
                foreach (Device dev in deviceList)
                {
                    if (dev.StoredDataType == StoredDataType.lc_signal ||
                        dev.StoredDataType == StoredDataType.ms_signal ||
                        dev.StoredDataType == StoredDataType.opc_device_signal)
                    {
                        sTemp = dev.DeviceType.ToString((IFormatProvider)CultureInfo.InvariantCulture) + dev.OrdinalNumber.ToString((IFormatProvider)CultureInfo.InvariantCulture);
                        // Same key scheme as the other overload: the type text plus the ordinal,
                        // with naming starting at A.
                        chMap.Add(sTemp, 'A');
                    }
                }
            }

            Reg reg = new Reg(REGISTRYSTRING);
            if (string.IsNullOrEmpty(m_strDataFile))
            {
                throw new System.ArgumentException(
                    "Source data file name can not be NULL or Empty");
            }
            string filePath = Path.Combine(m_strDataFile, m_LCDIAGFileName);
            reg.LoadObj(filePath, 1, 0);
            for (int ix = 1; ix <= reg.NumObjs; ix++)
            {
                string Type = reg.obj(ix).Type.ToString();
                if (Type == REGFILE_LCOBJ)
                {
                    // As in the other overload, the count includes curves that are later skipped
                    // because their arrays fail to normalize.
                    retVal++;

                    if (!getOnlyNumOfCurvesPresent)
                    {
                        Dat Data = reg.obj(ix).Data;
                        string yLabel;
                        int yNumber, yOrder;
                        Data.GetAxisInfo(1, out yLabel, out yNumber, out yOrder);
                        Ndr titleAttrib = reg.obj(ix).ndr(REGOBJ_ATTRIB_TITLE);
                        string title = titleAttrib.Value.ToString();
                        int cols = Data.Cols;
                        double xStart = 0;
                        double xDelta = 0;
                        double[] x = null;
                        double[] y = null;
                        if (cols > 0)
                        {
                            x = new double[cols];
                            y = new double[cols];
                            for (int i = 1; i <= cols; i++)
                            {
                                x[i - 1] = Data[0, i];
                                y[i - 1] = Data[1, i];
                            }
                            // Check and normalize the x and y values, to populate uniformly distributed and
                            // non-repeating x values
                            bool success = CTranslateUtilities.CheckAndNormalizeXYDataArray<double>(
                                     ref x, ref y, CTranslateUtilities.Operate.GetDistinctXandCorrespondingY);
                            if (success)
                            {
                                xStart = x[0];
                                xDelta = x[1] - x[0];
                            }
                            else
                            {
                                x = null;
                                y = null;
                                Trace.WriteLine("Failed to normalize the X and Y arrays for the instrument curve " + title);
                                Trace.WriteLine("Skip this form tranlsation.");
                                continue;
                            }
                        }

                        if (deviceDetails == null)
                        {
                            deviceDetails = new List<NONMSDeviceDetails>();
                        }

                        string[] splitText = title.Split(COMMA_SEPERATOR);
                        int ordinalNumber;                        
                        // instrumentType is passed by reference into the device lookup; it is the
                        // only input this overload uses that the other does not.
                        DeviceType dType = GetDeviceType(ref instrumentType, splitText[0].Trim(), deviceList, out ordinalNumber);
                        if (-1 == ordinalNumber)
                        {
                            throw new System.InvalidOperationException("Ordinal number can not be negative");
                        }
                        // see a device for the current signal is already created or not
                        // the reason why we have to do this is that we saw a scenario where, msacqinf.reg is malformed. That is there are
                        // alot of other signals information in the regfiles along with the non ms signal. so we can't be sure what exactly is the number of ms signals in this regfile
                        // so parse thrtough all the information and formulate a device with multiple device signals
                        bool isDeviceAlreadyCreated = false;
                        int loopCt = -1;
                        foreach (NONMSDeviceDetails devDetails in deviceDetails)
                        {
                            ++loopCt;
                            if ((dType == devDetails.device.DeviceType) && (ordinalNumber == devDetails.device.OrdinalNumber))
                            {
                                isDeviceAlreadyCreated = true;
                                break;
                            }
                        }
                        if (isDeviceAlreadyCreated)
                        {
                            NONMSDeviceDetails nmsDevSig = deviceDetails[loopCt];
                            if (null == nmsDevSig.deviceSignals)
                            {
                                nmsDevSig.deviceSignals = new List<DeviceSignal>();
                            }
                            DeviceSignal nonMSDevSig = new DeviceSignal();
                            nonMSDevSig.chromType = ChromType.TotalIonCurrent;
                            nonMSDevSig.xDelta = xDelta;
                            nonMSDevSig.xStart = xStart;
                            nonMSDevSig.yArray = y;

                            // to play safe
                            // making the name string
                            string nonMSSigName = dType.ToString((IFormatProvider)CultureInfo.InvariantCulture) + ordinalNumber.ToString((IFormatProvider)CultureInfo.InvariantCulture);
                            // Letters are shared per type and ordinal across all curves of this
                            // call, so naming continues from where earlier curves of the same
                            // device stopped.
                            int chval = chMap[nonMSSigName];
                            nonMSDevSig.Name = Convert.ToChar(chval).ToString();
                            chval = chval + 1;
                            chMap[nonMSSigName] = chval;
                            if (splitText.Length == 2)
                            {
                                nonMSDevSig.description = splitText[1].Trim();
                            }
                            else
                            {
                                nonMSDevSig.description = string.Empty;
                            }
                            nonMSDevSig.yAxisLabel = yLabel;
                            
                            nmsDevSig.deviceSignals.Add(nonMSDevSig);
                        }
                        else
                        {
                            NONMSDeviceDetails nonMSDevD = new NONMSDeviceDetails();

                            // populate the device details information
                            Device msDev = null;
                            foreach (Device msDevice in deviceList)
                            {
                                if ((msDevice.DeviceType == dType) && (msDevice.OrdinalNumber == ordinalNumber))
                                {
                                    msDev = msDevice;
                                    break;
                                }
                            }
                            if (msDev != null)
                            {
                                nonMSDevD.device = msDev;
                            }
                            else
                            {
                                throw new System.InvalidOperationException("Device information in not present for: " + dType.ToString());
                            }

                            // populate the signals
                            nonMSDevD.deviceSignals = new List<DeviceSignal>();
                            DeviceSignal nonMSDevSig = new DeviceSignal();
                            nonMSDevSig.chromType = ChromType.TotalIonCurrent;
                            nonMSDevSig.xDelta = xDelta;
                            nonMSDevSig.xStart = xStart;
                            nonMSDevSig.yArray = y;

                            // to play safe
                            // making the name string
                            string nonMSSigName = dType.ToString((IFormatProvider)CultureInfo.InvariantCulture) + ordinalNumber.ToString((IFormatProvider)CultureInfo.InvariantCulture);
                            int chval = chMap[nonMSSigName];
                            nonMSDevSig.Name = Convert.ToChar(chval).ToString();
                            chval = chval + 1;
                            chMap[nonMSSigName] = chval;
                            if (splitText.Length == 2)
                            {
                                nonMSDevSig.description = splitText[1].Trim();
                            }
                            else
                            {
                                nonMSDevSig.description = string.Empty;
                            }
                            nonMSDevSig.yAxisLabel = yLabel;
                            
                            nonMSDevD.deviceSignals.Add(nonMSDevSig);

                            // keep spectral information and actual null
                            nonMSDevD.spectrumDetails = null;

                            deviceDetails.Add(nonMSDevD);
                        }
                    }
                }
            }
            return retVal;
        }
        /// <summary>
        /// Copies the instrument name and injection time from acqres.reg into contents. Returns
        /// false when acqres.reg was not loaded or a value fails to convert, and true otherwise.
        /// </summary>
        public bool PopulateContentsXML(ref Contents contents, ref DateTime toUniversalTime)
        {
            try
            {   // assumed that respective load method for an object has been already called, this will be taken care of in the consturctor
                if (null != m_AcqRes)
                {
                    if (m_AcqRes.ndr(FIELD_INSTNAME).Exists)
                    {
                        // A missing instrument name leaves contents.InstrumentName as the caller
                        // set it.
                        object retval = m_AcqRes.ndr(FIELD_INSTNAME).Value;
                        contents.InstrumentName = retval.ToString();
                    }

                    if (m_AcqRes.ndr(FIELD_INJTIME).Exists)
                    {
                        object retval = m_AcqRes.ndr(FIELD_INJTIME).Value;
                        DateTime dT = new DateTime(1970, 1, 1);
                        // AcqInjTime is read as whole seconds after 1970-01-01 using invariant
                        // parsing, so 86400 gives 1970-01-02 00:00:00. No time-zone conversion is
                        // applied, so toUniversalTime receives the same value as AcquiredTime.
                        // Text that is not an integer makes long.Parse throw, and the method
                        // returns false, possibly after the instrument name was already set.
                        dT = dT.AddSeconds((double)long.Parse(retval.ToString(), (IFormatProvider)CultureInfo.InvariantCulture));
                        DateTime locTime = dT;
                        toUniversalTime = locTime;
                        contents.AcquiredTime = locTime;
                    }
                    else
                    {
                        // Without an injection time, AcquiredTime becomes DateTime(0) and
                        // toUniversalTime keeps the caller's value.
                        contents.AcquiredTime = new DateTime(0);
                    }
                    // true only means acqres.reg was loaded; it is returned even when neither
                    // field existed.
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch(Exception exp)
            {
                Trace.WriteLine("Error occured during reading acquisition information from acqres.reg: Message - " + exp.Message); 
                return false; 
            }
        }
        /// <summary>
        /// Fills injection volume, user name, method path, comments and sample name in sample.
        /// Returns false when msacqinf.reg was not loaded, when its AcqStrings table is missing, or
        /// when any read throws; the injection volume may already have been written by then.
        /// </summary>
        public bool PopulateSampleInformation(ref Sample sample)
        {
            bool retVal = true;
            try
            {
                // sample related information
                // start from acqres reg, whereever it will be found, populate that value
                if ((null != m_AcqRes) && (m_AcqRes.ndr("ActInjVolume").Exists))
                {
                    // When the stored value is text, it is read with the invariant culture, so a
                    // dot is the decimal separator.
                    sample.InjectionVolume = Convert.ToDouble(m_AcqRes.ndr("ActInjVolume").Value, (IFormatProvider)CultureInfo.InvariantCulture);
                }
                // The lcdiag.reg fallback runs only when InjectionVolume is still negative after
                // the acqres.reg step. Every object that has ActInjVolume overwrites the value, so
                // the last one found wins.
                if ((null != m_RegLCDIAG) && (sample.InjectionVolume < 0))
                {
                    for (int i = 1; i <= m_RegLCDIAG.NumObjs; ++i)
                    {
                        if (m_RegLCDIAG.obj(i).ndr("ActInjVolume").Exists)
                        {
                            sample.InjectionVolume = Convert.ToDouble(m_RegLCDIAG.obj(i).ndr("ActInjVolume").Value, (IFormatProvider)CultureInfo.InvariantCulture);
                        }
                    }
                }
                // acqmsinf
                if (null != m_MSAcqInf)
                {
                    Tab ACQTable = null;
                    // index 0, then 1, column = variable for value, here need to use tab() instead of ATTR(, Value-Type)
                    if (m_MSAcqInf.tab(FIELD_ACQSTRINGS).Exists)
                    {
                        ACQTable = m_MSAcqInf.tab(FIELD_ACQSTRINGS);
                        // Rows 1, 2, 4 and 5 of the Variable column give user name, method path,
                        // comments and sample name; row 3 is not read. Any read that throws goes
                        // to the catch below and returns false.
                        object obj = ACQTable[1, MSACQINFO_SIGNALS_COL_VAR];
                        sample.UserName = obj.ToString();
                        obj = ACQTable[2, MSACQINFO_SIGNALS_COL_VAR];
                        sample.AcqMethodNamePath = obj.ToString();
                        obj = ACQTable[4, MSACQINFO_SIGNALS_COL_VAR];
                        sample.Comments = obj.ToString();
                        obj = ACQTable[5, MSACQINFO_SIGNALS_COL_VAR];
                        sample.SampleName = obj.ToString();
                        retVal = true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
                return retVal;
            }
            catch (Exception exp)
            {
                Trace.WriteLine("Error occured during reading device information: Message - " + exp.Message);
                return false;
            }
        }

        /// <summary>
        /// Appends one Device for each ModuleInfo row of acqres.reg whose part number resolves to a
        /// nonzero device type. Devices of the same type are numbered 1, 2, 3 in row order, after
        /// those already in deviceList. Returns false only when acqres.reg was not loaded or a read
        /// outside the lookup throws.
        /// </summary>
        public bool PopulateDeviceInformation(ref XmlDocument instrumentType, ref List<Device> deviceList)
        {
            Tab mdTab = null;
            try
            {
                if (null != m_AcqRes) // go for Reg file information                
                {
                    // Without a ModuleInfo table nothing is added, yet the method still returns
                    // true.
                    if (m_AcqRes.tab("ModuleInfo").Exists)   // goto Table ModuleInfo
                    {
                        mdTab = m_AcqRes.tab("ModuleInfo"); // get reference to table
                        for (int rIx = 1; rIx <= mdTab.Rows; ++rIx)
                        {
                            string deviceName = string.Empty;
                            DeviceType devType = DeviceType.Unknown;
                            StoredDataType storedDataType = StoredDataType.unknown;
                            Device newDevice = new Device();
                            try
                            {
                                try
                                {
                                    // The XML-based lookup is tried first. If it throws, the
                                    // lookup without instrumentType is tried; if that also throws,
                                    // devType keeps its initial Unknown value.
                                    CTranslateUtilities.GetDeviceNameDeviceTypeAndStoredDataType(ref instrumentType, ((object)mdTab[rIx,
                                          "PartNumber"]).ToString(), out deviceName, out devType, out storedDataType);
                                }
                                catch
                                {
                                    CTranslateUtilities.GetDeviceNameDeviceTypeAndStoredDataType(((object)mdTab[rIx,
                                          "PartNumber"]).ToString(), out deviceName, out devType, out storedDataType);
                                }
                            }
                            catch
                            { // do not go for a device
                            }
                            if (devType != 0) // ignore the device of unknown type
                            {
                                newDevice.DeviceName = deviceName;
                                newDevice.DeviceType = devType;
                                newDevice.ModelName = ((object)mdTab[rIx, "PartNumber"]).ToString();
                                newDevice.OrdinalNumber = 1;
                                // The ordinal is one more than the number of listed devices of the
                                // same DeviceType, so with two of that type already present the
                                // new one gets 3. Devices the caller passed in are counted too.
                                foreach (Device dev in deviceList)
                                {
                                    if (newDevice.DeviceType == dev.DeviceType)
                                    {
                                        ++newDevice.OrdinalNumber;
                                    }
                                }
                                // The serialNumber read sits outside the lookup's try blocks, so a
                                // failure here reaches the outer catch and returns false, leaving
                                // devices from earlier rows in deviceList.
                                newDevice.SerialNumber = ((object)mdTab[rIx, "serialNumber"]).ToString();
                                newDevice.StoredDataType = storedDataType;
                                deviceList.Add(newDevice);
                            }                            
                        }
                    }
                    mdTab = null;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exp)
            {
                mdTab = null;
                Trace.WriteLine("Error occured during reading device information: Message - " + exp.Message);
                return false;
            }
        }

        /// <summary>
        /// Works like the overload above but without the XML description. Ordinals count earlier
        /// devices with the same model name, compared ignoring case, rather than the same device
        /// type.
        /// </summary>
        public bool PopulateDeviceInformation(ref List<Device> deviceList)
        {
            Tab mdTab = null;
            try
            {
                if (null != m_AcqRes) // go for Reg file information                
                {
                    if (m_AcqRes.tab("ModuleInfo").Exists)   // goto Table ModuleInfo
                    {
                        mdTab = m_AcqRes.tab("ModuleInfo"); // get reference to table
                        for (int rIx = 1; rIx <= mdTab.Rows; ++rIx)
                        {
                            string deviceName = string.Empty;
                            DeviceType devType = DeviceType.Unknown;
                            StoredDataType storedDataType = StoredDataType.unknown;
                            Device newDevice = new Device();
                            try
                            {
                                CTranslateUtilities.GetDeviceNameDeviceTypeAndStoredDataType(((object)mdTab[rIx,
                                      "PartNumber"]).ToString(), out deviceName, out devType, out storedDataType);
                            }
                            catch
                            { // do not go for a device
                            }
                            if (devType != 0) // ignore the device of unknown type
                            {
                                newDevice.DeviceName = deviceName;
                                newDevice.DeviceType = devType;
                                newDevice.ModelName = ((object)mdTab[rIx, "PartNumber"]).ToString();
                                newDevice.OrdinalNumber = 1;
                                foreach (Device dev in deviceList)
                                {
                                    // Two modules with the same part number get ordinals 1 and 2,
                                    // while two different part numbers of the same type both get
                                    // 1.
                                    if (string.Compare(newDevice.ModelName, dev.ModelName, true, CultureInfo.InvariantCulture) == 0)
                                    {
                                        ++newDevice.OrdinalNumber;
                                    }
                                }
                                newDevice.SerialNumber = ((object)mdTab[rIx, "serialNumber"]).ToString();
                                newDevice.StoredDataType = storedDataType;
                                deviceList.Add(newDevice);
                            }
                        }
                    }
                    mdTab = null;
                    return true;
                }
                else
                {
                    return false;
                }                
            }
            catch (Exception exp)
            {
                mdTab = null;
                Trace.WriteLine("Error occured during reading device information: Message - " + exp.Message);
                return false;
            }
        }
        
        /// <summary>
        /// Returns four signal settings read from the Signals table of msacqinf.reg. Each slot
        /// starts with NotUsed, positive polarity and fragmentor 0; each polarity row sets its own
        /// slot, and the ionization mode row sets the mode of all four. Any failure, including an
        /// unrecognized mode or polarity text, is rethrown as IOException, and the caught exception
        /// is discarded.
        /// </summary>
        public MSSignalInfoStruct[] PopulateMSSignalInfo()
        {            
            try
            {
                IonizationMode defaultIonizationMode = IonizationMode.NotUsed;               
                MSSignalInfoStruct[] signalInfoStruct = new MSSignalInfoStruct[TOTALNOOF_CS_MSSIGNALS];
                // msacqinf.reg is reloaded here rather than read from m_MSAcqInf.
                Reg msinfoReg = new Reg(REGISTRYSTRING);
                if (string.IsNullOrEmpty(m_strDataFile))
                {
                    throw new System.ArgumentException(
                        "Source data file name can not be NULL or Empty");
                }
                string filePath = Path.Combine(m_strDataFile, m_MSAcqInfFileName);
                // initialize the array first
                for (int i = 0; i < TOTALNOOF_CS_MSSIGNALS; i++)
                {
                    // Defaults are written before the file check, so these values are returned
                    // unchanged when msacqinf.reg is absent.
                    signalInfoStruct[i].ionizationMode = IonizationMode.NotUsed;
                    signalInfoStruct[i].ionPolarity = IonPolarity.Positive;
                    signalInfoStruct[i].FragmentorVoltage = 0;
                }

                if (File.Exists(filePath))
                {                
                    // load signal info table from msacqinf.reg
                    msinfoReg.LoadObj(filePath, 1, 0);                    
                    Tab ACQTable = null;
                    // Only the first object of the file is read.
                    if (msinfoReg.obj(1).tab(MSACQINFO_SIGNALS).Exists)
                    {
                        ACQTable = msinfoReg.obj(1).tab(MSACQINFO_SIGNALS);

                        for (int i = 1; i <= ACQTable.Rows; i++)
                        {
                            string desc = Convert.ToString(ACQTable[i, MSACQINFO_SIGNALS_COL_DESC], 
                                CultureInfo.InvariantCulture);
                            switch (desc)
                            {
                                case STR_IONMODE:
                                    string ionMode = Convert.ToString(ACQTable[i, MSACQINFO_SIGNALS_COL_VAR],
                                        CultureInfo.InvariantCulture);
                                    // If the table holds several ionization mode rows, the last
                                    // one wins, because the mode is only applied after the loop.
                                    defaultIonizationMode = GetArcherIonMode(ionMode);
                                    break;
                                case POLARITY_SIG1:
                                    string polarity = Convert.ToString(ACQTable[i, MSACQINFO_SIGNALS_COL_VAR],
                                        CultureInfo.InvariantCulture);
                                    signalInfoStruct[0].ionPolarity = GetSignalPolarity(polarity);
                                    break;
                                case POLARITY_SIG2:
                                    string polarity1 = Convert.ToString(ACQTable[i, MSACQINFO_SIGNALS_COL_VAR],
                                        CultureInfo.InvariantCulture);
                                    signalInfoStruct[1].ionPolarity = GetSignalPolarity(polarity1);
                                    break;
                                case POLARITY_SIG3:
                                    string polarity2 = Convert.ToString(ACQTable[i, MSACQINFO_SIGNALS_COL_VAR],
                                        CultureInfo.InvariantCulture);
                                    signalInfoStruct[2].ionPolarity = GetSignalPolarity(polarity2);
                                    break;
                                case POLARITY_SIG4:
                                    string polarity3 = Convert.ToString(ACQTable[i, MSACQINFO_SIGNALS_COL_VAR],
                                        CultureInfo.InvariantCulture);
                                    signalInfoStruct[3].ionPolarity = GetSignalPolarity(polarity3);
                                    break;
                                default:
                                    // ignore other parameters
                                    break;                                                               
                            }
                        }
                    }

                    // Applying the mode after the loop lets it reach all four slots wherever its
                    // row sits in the table. A table without that row leaves every slot NotUsed.
                    for (int i = 0; i < TOTALNOOF_CS_MSSIGNALS; i++)
                    {
                        signalInfoStruct[i].ionizationMode = defaultIonizationMode;
                    }
                }
                return signalInfoStruct;
            }
            catch
            {
                // This also wraps ArgumentException from the mode and polarity helpers, so callers
                // only ever see IOException with this message.
                throw new IOException("Error occured while reading signal information");
            }
        }
        /// <summary>
        /// Builds one hardware actual definition named Drying Gas for each SprayChamber row whose
        /// first column contains DRYINGGAS in any letter case. Returns an empty list when that
        /// table is absent, and null when msacqinf.reg was not loaded or a read throws.
        /// </summary>
        public List<MSActualDef> ReadActuals()
        {
            int actualId = 0;
            MSActualDef actual = null;
            List<MSActualDef> actualList = new List<MSActualDef>();
            try
            {
                if (null != m_MSAcqInf)
                {
                    // signal information not in registry file, but available in .sl files, not using that sl file as of now
                    // using default value for the moment
                    Tab ACQTable = null;

                    if (m_MSAcqInf.tab("SprayChamber").Exists)
                    {
                        ACQTable = m_MSAcqInf.tab("SprayChamber");
                        int rowct = 0;                    
                        if (null != ACQTable)
                        {
                            rowct = 1;  // start from 1 instead of 2
                            for (int i = rowct; i <= ACQTable.Rows; ++i)
                            {
                                // Upper-casing with the invariant culture makes the match
                                // case-insensitive, so row text such as DryingGas_Actual
                                // qualifies.
                                if (((object)ACQTable[i, 1]).ToString().ToUpper(CultureInfo.InvariantCulture).Contains("DRYINGGAS"))
                                {
                                    actual = new MSActualDef();
                                    // IDs are numbered 1, 2, 3 in the row order of qualifying rows
                                    // only.
                                    ++actualId;
                                    actual.ActualId = actualId;
                                    actual.ActualType = ActualType.Hardware;
                                    actual.Category = "Source";
                                    actual.DataType = DataFileValueDataType.SingleFloat;
                                    actual.DisplayDigits = 2;
                                    actual.DisplayEffects = DisplayEffectType.None;
                                    actual.DisplayFormat = DisplayPrecisionType.FixedPrecision;
                                    actual.DisplayName = "Drying Gas"; // this part is different
                                    actual.Unit = "l/min";

                                    if (null != actualList)
                                    {
                                        actualList.Add(actual);
                                    }                                    
                                }
                            }
                        }
                    }                    
                    // When the SprayChamber table is missing, the list returned here is empty
                    // rather than null.
                    return actualList;
                }
                else
                {
                    Trace.WriteLine("Actual related file is missing");
                    return null;
                }
                
            }
            catch (Exception exp)
            {
                Trace.WriteLine("Error occured during reading acquisition information from acqres.reg: Message - " + exp.Message); 
            }
            return null;
        }
        /// <summary>
        /// Reads the fragmentor value of one MS signal from row 1 of its Scan or SIM table in
        /// msacqinf.reg, which is reloaded from disk on each call. Returns the parsed number; 0
        /// with bDynamicFrag set when the text reads variable in any case; -1 for any other
        /// non-numeric text; and 0 when the file or the table is missing.
        /// </summary>
        public double GetFragmentorVoltageOFMSSignal(int signalID, SpectralRecordType scanType, out bool bDynamicFrag)
        {
            double fragmentorVoltage = 0;
            bDynamicFrag = false;
            Reg msinfoReg = new Reg(REGISTRYSTRING);
            if (string.IsNullOrEmpty(m_strDataFile))
            {
                throw new System.ArgumentException(
                    "Source data file name can not be NULL or Empty");
            }
            string filePath = Path.Combine(m_strDataFile, m_MSAcqInfFileName);
            // A missing file returns 0 with bDynamicFrag false, the same result as a stored value
            // of 0.
            if (File.Exists(filePath))
            {
                // load signal info table from msacqinf.reg
                msinfoReg.LoadObj(filePath, 1, 0);

                // A signalID outside 1 to 4 or an unsupported scanType throws ArgumentException
                // from the name helper before any table is read.
                string csTableName = this.GetFragVoltageTableName(signalID, scanType);
                if (string.IsNullOrEmpty(csTableName))
                {
                    throw new System.InvalidOperationException(
                        "Read fragmentor voltage Error: Chemstation table name can not be empty or NULL");
                }

                Tab fragTable = null;                
                if (msinfoReg.obj(1).tab(csTableName).Exists)
                {
                    fragTable = msinfoReg.obj(1).tab(csTableName);
                    try
                    {
                        // Only the first row is read, and a failure reading the cell propagates to
                        // the caller.
                        string val = ((object)fragTable[1, FRAGMENTOR_COL_NAME]).ToString();
                        try
                        {
                            // Parsed with the invariant culture, so 120.5 gives 120.5, while 120,5
                            // fails and falls through to the text check, returning -1.
                            fragmentorVoltage = Convert.ToDouble(val,CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            // if the value is string "variable" then fragmentor should be declared variable                        
                            if (val.ToLower(CultureInfo.InvariantCulture).Equals(
                               "variable"))
                            {
                                // Zero together with the flag marks a variable fragmentor; callers
                                // must check bDynamicFrag to tell it apart from a stored 0.
                                fragmentorVoltage = 0;
                                bDynamicFrag = true;
                            }
                            else
                            {                                
                                // -1 marks text that is neither a number nor variable.
                                fragmentorVoltage = -1;
                            }                                
                        }
                    }
                    catch
                    {
                        throw;
                    }
                }
                fragTable = null;
            }
            return fragmentorVoltage;
        }
        #endregion

        #region private methods
        /// <summary>
        /// Maps a signal ID from 1 to 4 and a scan type to a table name. Signal 1 uses the bare
        /// name and the others append the ID, so signal 3 of a SIM record reads SIMValues3 and
        /// signal 1 of a profile scan reads ScanValues. Any other scan type throws
        /// ArgumentException.
        /// </summary>
        private string GetFragVoltageTableName(int signalID, SpectralRecordType scanType)
        {
            string tableName = string.Empty;
            // IDs are 1-based, so both 0 and 5 throw.
            if ((signalID < 1) || (signalID > TOTALNOOF_CS_MSSIGNALS))
            {
                throw new System.ArgumentException(
                    "Invalid signal ID: " + signalID.ToString());
            }
            switch (scanType)
            {
                // Normal and profile scans share the same table.
                case SpectralRecordType.NormalScanSpectrum:
                case SpectralRecordType.ProfileScanSpectrum:
                    if (1 == signalID)
                    {
                        tableName = "ScanValues";
                    }
                    else
                    {
                        tableName = "ScanValues" + signalID.ToString(CultureInfo.InvariantCulture);
                    }
                    break;
                case SpectralRecordType.SIMspectrum:
                    if (1 == signalID)
                    {
                        tableName = "SIMValues";
                    }
                    else
                    {
                        tableName = "SIMValues" + signalID.ToString(CultureInfo.InvariantCulture);
                    }
                    break;
                default:
                    throw new System.ArgumentException(
                        "Unsupported scan type: " + scanType.ToString());
            }
            return tableName;
        }
        /// <summary>
        /// Translates ionization mode text into IonizationMode by exact, case-sensitive match.
        /// Several texts share one mode, Not Used keeps NotUsed, and empty or unknown text throws
        /// ArgumentException.
        /// </summary>
        private IonizationMode GetArcherIonMode(string csIonModeString)
        {
            IonizationMode retVal = IonizationMode.NotUsed;
            if (string.IsNullOrEmpty(csIonModeString))
            {
                throw new System.ArgumentException(
                    "Chemstation Ionization mode string can not be null or Empty");
            }

            switch (csIonModeString)
            {
                case "EI":                                                                    
                    retVal = IonizationMode.ElectronIonization;                    
                    break;
                case "CI":                                                                    
                    retVal = IonizationMode.ChemicalIonization;                    
                    break;                
                // MM-ES gives ElectroSpray just as ES-API does, while MM-ES+APCI has its own
                // MultiMode value.
                case "ES-API":
                case "MM-ES":
                    retVal = IonizationMode.ElectroSpray;
                    break;
                case "APCI":
                case "MM-APCI":
                    retVal = IonizationMode.AtmosphericPressureChemicalIonization;
                    break;
                case "APPI":
                    retVal = IonizationMode.AtmosphericPressurePhotoIonization;
                    break;
                case "NanoSpray":
                    retVal = IonizationMode.NanoSpray;
                    break;               
                case "MM-ES+APCI":
                    retVal = IonizationMode.MultiMode;
                    break;
                case "AJS-ES":
                    retVal = IonizationMode.AJSESI;
                    break;
                case "ChipCube":
                    retVal = IonizationMode.ChipCube;
                    break;
                case "Not Used":
                    break;                
                default:
                    throw new System.ArgumentException(
                        "Unsupported ionization mode: " + csIonModeString);                    
            }

            return retVal;
        }
        /// <summary>
        /// Maps polarity text by exact match. Not Used falls back to Positive, so an unused signal
        /// reports positive polarity, and any other text, null included, throws ArgumentException.
        /// </summary>
        private IonPolarity GetSignalPolarity(string polarityString)
        {
            IonPolarity retVal = IonPolarity.Positive;
            switch (polarityString)
            {
                case "Not Used":
                    break;
                case "Negative":
                    retVal = IonPolarity.Negative;
                    break;
                case "Positive":
                    retVal = IonPolarity.Positive;
                    break;
                default:
                    throw new System.ArgumentException(
                        "Unsupported ion polarity: " + polarityString);                    
            }
            return retVal;
        }
        /// <summary>
        /// Resolves a title token such as ABC2 to a device type and ordinal from deviceList. The
        /// characters before the first digit form a model prefix; each device that the utility call
        /// matches to that prefix gets a running count, and the search stops when the prefix plus
        /// the count equals the full token. If no count equals it, the last matching device's type
        /// and ordinal are returned.
        /// </summary>
        private DeviceType GetDeviceType(string devType, List<Device> deviceList, out int ordinalNumber)
        {
            // -1 stays the result when no device matches, and callers treat that as an error.
            ordinalNumber = -1;
            DeviceType retVal = DeviceType.Unknown;
            if(string.IsNullOrEmpty(devType))
            {
                throw new System.ArgumentException("Device type can not be null or Empty");
            }
            StringBuilder sb = new StringBuilder();
            string modTypeStr = null;
            // to handle scenarios like G1114C(G1314ES)3
            char[] charArr = devType.ToCharArray();
            foreach (char c in charArr)
            { // get all the characters before the first digit
                int v = Convert.ToInt32(c);
                // Character codes 48 to 57 are the digits 0 to 9, so for G1114C(G1314ES)3 the
                // prefix is only G.
                if ((v >= 48) && (v <= 57))
                    break;
                sb.Append(c);
            }
            modTypeStr = sb.ToString();
            // A token that starts with a digit has an empty prefix and throws.
            if (string.IsNullOrEmpty(modTypeStr))
            {
                throw new System.ArgumentException("Invalid device type string");
            }
            // get the ordinal number
            int count = 0;
            string p = modTypeStr; //default value            
            // Iteration follows deviceList order, so the count and the chosen ordinal depend on
            // the order in which devices were added.
            foreach (Device dev in deviceList)
            {
                p = modTypeStr;
                DeviceType deduceType;
                // Whether a device matches the prefix, and which DeviceType it has, comes from
                // CTranslateUtilities.
                bool bGot = CTranslateUtilities.GetSpecifiedDeviceFromModelNumber(dev.ModelName, modTypeStr, out deduceType);                
                if (bGot)
                {
                    ++count;
                    // For token ABC2 with two matching devices, the first gives ABC1 and the loop
                    // continues; the second gives ABC2 and the loop stops with that device's
                    // ordinal. Only matching devices advance the count, not list positions.
                    p = p + count.ToString(CultureInfo.InvariantCulture);
                    retVal = deduceType;
                    ordinalNumber = dev.OrdinalNumber;
                }                
                // p is reset to the bare prefix on each pass, so a token with no digits stops the
                // loop at the first device that does not match.
                if (p == devType)
                {
                    break;
                }
            }
            return retVal;
        }
        /// <summary>
        /// Uses the same matching as the overload above, except that the model lookup also receives
        /// the XML instrument description.
        /// </summary>
        private DeviceType GetDeviceType(ref XmlDocument instrumentType, string devType, List<Device> deviceList, out int ordinalNumber)
        {
            ordinalNumber = -1;
            DeviceType retVal = DeviceType.Unknown;
            if (string.IsNullOrEmpty(devType))
            {
                throw new System.ArgumentException("Device type can not be null or Empty");
            }
            StringBuilder sb = new StringBuilder();
            string modTypeStr = null;
            // to handle scenarios like G1114C(G1314ES)3
            char[] charArr = devType.ToCharArray();
            foreach (char c in charArr)
            { // get all the characters before the first digit
                int v = Convert.ToInt32(c);
                if ((v >= 48) && (v <= 57))
                    break;
                sb.Append(c);
            }
            modTypeStr = sb.ToString();
            if (string.IsNullOrEmpty(modTypeStr))
            {
                throw new System.ArgumentException("Invalid device type string");
            }
            // get the ordinal number
            int count = 0;
            string p = modTypeStr; //default value            
            foreach (Device dev in deviceList)
            {
                p = modTypeStr;
                DeviceType deduceType;
                bool bGot = CTranslateUtilities.GetSpecifiedDeviceFromModelNumber(ref instrumentType, dev.ModelName, modTypeStr, out deduceType);                
                if (bGot)
                {
                    ++count;
                    p = p + count.ToString(CultureInfo.InvariantCulture);
                    retVal = deduceType;
                    ordinalNumber = dev.OrdinalNumber;
                }
                             
                if (p == devType)
                {
                    break;
                }
            }
            return retVal;
        }
        #endregion        
    }
}
