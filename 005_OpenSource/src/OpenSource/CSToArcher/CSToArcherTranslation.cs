using System;
using System.IO;
using System.Diagnostics;

using System.Collections.Generic;

using System.Xml;
using Microsoft.Win32;
using Agilent.MassSpectrometry.MSDChemIO;
using System.Globalization;

using System.Runtime.InteropServices;


namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    ///Class to perform actual translation of ChemStation data to MassHunter Archer data
    /// </summary>
    class CSToArcherTranslation
    {
        #region -- Local variables and objects --

        private const int SAMPLE_AMOUNT = 1; // Amount of sample 1 mg

        /// <summary>
        /// The schema XML File for MSScan Data
        /// </summary>
        private const string CSTOARCHER_MSSCAN_SCHEMAFILE = "MSDChemMSScan.xsd";
        private string m_AssemblyLocation = string.Empty;

        /// <summary>
        /// Section name in SampleInfo.ini
        /// </summary>
        private const string SECTION_SAMPLEINFO = "SampleInfo";

        /// <summary>
        /// Key name for sample type in SampleInfo.ini
        /// </summary>
        private const string KEY_SAMPLEINFO_SAMPLETYPE = "SampleType";

        /// <summary>
        /// Key name for DA method in SampleInfo.ini
        /// </summary>
        private const string KEY_SAMPLEINFO_DAMETHOD = "DAMethod";
        /// <summary>
        /// Key name for dilution in SampleInfo.ini
        /// </summary>
        private const string KEY_SAMPLEINFO_DILUTION = "Dilution";
        /// <summary>
        /// Key name for calib level in SampleInfo.ini
        /// </summary>
        private const string KEY_SAMPLEINFO_CALIBLEVEL = "CalLevel";

        /// <summary>
        /// Key name for target mass
        /// </summary>
        private const string KEY_SAMPLEINFO_TARGETMASSES = "TargetMass";

        #endregion

        private RegFileReader regfilereader = null;
        /// <summary>
        /// These are defaults, used when CSToArcherConfig.xml is absent or lacks the element. See
        /// ReadMSStorageModeParametersFromXml.
        /// </summary>
        private long m_NumOfScanDataPoints = 50; // A single scan will not have more than 50 points for min and max 
        private int m_NumOfReqEquidistantPoints = 4; // Required equidistant points 0, 0.33, 0.66, 1
        private double m_Tolerance = 0.025;
        private int m_AvgPointsPerMZ = 2;
        /// <summary>
        /// This is twice m_NumOfScanDataPoints, for example 100 for the default of 50. It is set
        /// only by ReadMSStorageModeParametersFromXml.
        /// </summary>
        private long m_MinScanDataArrLength;
        private System.Resources.ResourceManager m_resman = null;

        public CSToArcherTranslation()
        {
            // The result is the assembly folder with a trailing separator. For example,
            // C:\Bin\Tool.dll gives C:\Bin\.
            m_AssemblyLocation = System.Reflection.Assembly.GetExecutingAssembly().Location;
            m_AssemblyLocation = System.IO.Directory.GetParent(m_AssemblyLocation).FullName;
            m_AssemblyLocation = m_AssemblyLocation + System.IO.Path.DirectorySeparatorChar; 
             
            System.Reflection.Assembly myassembly = this.GetType().Assembly;         
             m_resman = new System.Resources.ResourceManager("Agilent.MassSpectrometry.DataAnalysis",myassembly); //msda wrapper
        }

		#region -- PInvock for reading file --
        /// <summary>
        /// A delegate that wraps the Win32 GetPrivateProfileString function
        /// </summary>
        /// <param name="lpAppName">Name of the application</param>
        /// <param name="lpKeyName">Name of the key</param>
        /// <param name="lpDefault">Default value</param>
        /// <param name="lpReturnedString">Reference to return the read string</param>
        /// <param name="nSize">Size of the return string</param>
        /// <param name="lpFileName">File from which string is read</param>
        /// <returns></returns>
        [DllImport("KERNEL32.DLL", EntryPoint="GetPrivateProfileStringA", CharSet=CharSet.Ansi)]
        private static extern uint GetPrivateProfileString(
            string lpAppName, // points to section name
            string lpKeyName,      // points to key name
            string lpDefault,      // points to default string
            System.Text.StringBuilder lpReturnedString,     // points to destination buffer
            int nSize,      // size of destination buffer
            string lpFileName);      // points to initialization filename
		#endregion


        /// <summary>Driver function for translation of ChemStation data .D to a Archer .D</summary>
        /// <param name="transParams">Parameters that need to be passed to the translator</param>
        public void DoTranslation(ICSTranslationParams transParams)
        {
            // Order matters here. First the overwrite check and the source scan, then the output
            // file is created. Contents and sample info are collected next, then BeginStoringData,
            // MS data, non-MS data, WriteSample and EndStoringData. Errors recorded on
            // ChemStationDataReader are thrown only after EndStoringData.
            ChemstationReader ChemStationDataReader = null;

            IBaseDataWriter MSDataWriter = null; //this is used to write the .D
            IBaseNonMSDataWriter NONMSDataWriter = null;
            MSDAApplicationException mydotnetexecption = null;

            System.Collections.Generic.List<string> strFileNamesMScanSignals, strFileNamesLCSignals;
            
            List<Device> availableDevices = new List<Device>();
            bool isMsScanSignalsExist = true;
            bool isNonMsScanSignalsExist = true;
            
            try
            {
                string strSchemaFile = Path.Combine(m_AssemblyLocation, CSTOARCHER_MSSCAN_SCHEMAFILE);
				string OutputFullPath = Path.Combine (transParams.DestinationPath, transParams.OutputFileName);
                string strChemstationDotDPath = transParams.FileName;

                // Do not over-write output file
                if (!OverwriteFile(transParams, OutputFullPath))
                {
                    // The output counts as existing only when its AcqData folder exists (see
                    // OverwriteFile). The writers are still null here, so the finally block has
                    // nothing to dispose.
                    Trace.WriteLine("File already exists -- Did not translate file");
                    return;
                }

                //Reading the reg file
                string strHomeDir =
                    (string) Microsoft.Win32.Registry.GetValue(
                        @"HKEY_LOCAL_MACHINE\SOFTWARE\agilent\MassHunter\Workstation\ChemStation Integration", "Home",
                        "NULL");

                XmlDocument xmlDocument = new XmlDocument();
                // With a null resolver, loading the config document never fetches external DTDs or
                // entities.
                xmlDocument.XmlResolver = null;
                // When the registry value is missing, strHomeDir is the literal text "NULL" and
                // this path is resolved relative to the current directory. A failed Load ends the
                // translation through the outer catch.
                xmlDocument.Load(Path.Combine(strHomeDir, "bin", "translation_config.xml"));

                ChemStationDataReader = new ChemstationReader();            
                ChemStationDataReader.Initialize(strChemstationDotDPath, OutputFullPath);

                regfilereader = new RegFileReader(strChemstationDotDPath, OutputFullPath);
               
                #region -- Checking validity of source data file --

                // Looking under the ChemStation .d folder for MS scan signal data
                this.GetAllSignalFileNames(strChemstationDotDPath, out strFileNamesMScanSignals, out strFileNamesLCSignals);

                // This stops before any output is created when the .D folder holds neither .ms nor
                // .ch/.uv files.
                if (strFileNamesMScanSignals.Count <= 0 && strFileNamesLCSignals.Count <= 0)
                {
                    ChemStationDataReader.SetMSDAAppException(CSToArcherTranslatorMessage.NoValidMSChemstationAcqfile,
                                                              strChemstationDotDPath);
                    throw ChemStationDataReader.GetException();
                }

                IList<ChemstationReader.NONMSDeviceDetails> deviceDetailsList = null;
                // In this first pass, with no device list and the flag set, only the returned
                // count is used. A positive count keeps non-MS output on even when there are no
                // .ch/.uv files.
                int generalSignalsAvailable = regfilereader.GetLCInstrumentCurves(ref xmlDocument, ref deviceDetailsList, null, true);

                if (strFileNamesMScanSignals.Count <= 0)
                {
                    isMsScanSignalsExist = false;
                }

                if (strFileNamesLCSignals.Count <= 0 && generalSignalsAvailable <= 0)
                {
                    isNonMsScanSignalsExist = false;
                }

                #endregion

                // Creating a data writer instance
                MSDataWriter = new BaseDataWriter();

                // Setting a data flag that will turn on Checksums
                MSDataWriter.GenerateChecksum = true;


                MSDataWriter.GenerateIconFile = true;


                /*CACHE FILE WRITING*/
                bool IsDirectToFile = false;
                // Paths are compared case-insensitively. Writing goes directly to file only when
                // the output differs from the source .D.
                if (OutputFullPath.ToLower(CultureInfo.InvariantCulture) == strChemstationDotDPath.ToLower(CultureInfo.InvariantCulture))
                {
                    IsDirectToFile = false;
                }
                else
                {
                    IsDirectToFile = true;
                }
                 // The non-MS file layout is used only when there is no .ms file. Otherwise the
                 // schema-based MS file is created.
                 if (!isMsScanSignalsExist && isNonMsScanSignalsExist != false)
                {
                    //Creating non MS scan data file                        
                    MSDataWriter.CreateDataFileForNonMSTranslation(OutputFullPath, IsDirectToFile);
                }
                else
                {
                    // Writing the file.                    
                    MSDataWriter.CreateDataFile(OutputFullPath, strSchemaFile, IsDirectToFile);
                }

                Sample sampleInformation = new Sample();
                sampleInformation.SetValidDefaultSampleInfo();


                sampleInformation.DataFileNamePath = OutputFullPath;
                sampleInformation.LockedMode = false;
                sampleInformation.SampleCompletedStatus = true;

                // Regfile information contents information
                Contents ContentsInformation = new Contents();

                // This is tick 0. ObtainContentsInformation treats an AcquiredTime equal to new
                // DateTime(0) as unset.
                DateTime acqTime = new DateTime(); // Initialize but 0

                // Reg-file values come first. ObtainContentsInformation then fills only the
                // instrument name and acquired time if they are still empty.
                regfilereader.PopulateContentsXML(ref ContentsInformation, ref acqTime);

                if (strFileNamesMScanSignals.Count > 0)
                {
                    // Getting basic information like instrument name and acquired time from the MS data file
                    this.ObtainContentsInformation(strFileNamesMScanSignals[0], ref ContentsInformation, acqTime);
                }
                else if (strFileNamesLCSignals.Count > 0)
                {
                    ChemStationDataReader.GetContentsAndSampleInformationFromLCFile(strFileNamesLCSignals[0],
                                                                       ref ContentsInformation, ref sampleInformation);
                }
                else
                {
                    ChemStationDataReader.SetMSDAAppException(
                        CSToArcherTranslatorMessage.NoValidChemstationAcqfile, strChemstationDotDPath);
                    throw ChemStationDataReader.GetException();
                }

                // Reg-file sample values come first. Non-empty fields read from the .ms header
                // then override them, and AcqTime is always replaced.
                regfilereader.PopulateSampleInformation(ref sampleInformation);

                if (strFileNamesMScanSignals.Count > 0)
                {
                    // Getting basic information like instrument name and acquired time from the MS data file

                    this.ObtainSampleInformation(strFileNamesMScanSignals[0], ref sampleInformation, acqTime);
                }
                else if (strFileNamesLCSignals.Count > 0)
                {
                    ChemStationDataReader.GetContentsAndSampleInformationFromLCFile(strFileNamesLCSignals[0],
                                                                       ref ContentsInformation, ref sampleInformation);
                }
                else
                {
                    ChemStationDataReader.SetMSDAAppException(
                        CSToArcherTranslatorMessage.NoValidChemstationAcqfile, strChemstationDotDPath);
                    throw ChemStationDataReader.GetException();

                }

                Sample sampleInfoFromLCSignal = null;
                Contents contentsForLCSample = null;

                // When both MS and LC files exist, the sample position always comes from the LC
                // file. The bar code comes from it only when none was found before.
                if (strFileNamesMScanSignals.Count > 0 && strFileNamesLCSignals.Count > 0)
                {
                    // Getting the sample info from LC data is MSD signal and LC(ANAA) signal files are present in single .d
                    sampleInfoFromLCSignal = new Sample();
                    contentsForLCSample = new Contents();
                    ChemStationDataReader.GetContentsAndSampleInformationFromLCFile(strFileNamesLCSignals[0],
                                                                       ref contentsForLCSample, ref sampleInfoFromLCSignal);
                    
                    sampleInformation.SamplePosition = sampleInfoFromLCSignal.SamplePosition;

                    if (sampleInformation.BarCode == string.Empty)
                    {
                        sampleInformation.BarCode = sampleInfoFromLCSignal.BarCode;
                    }

                }

                // sample_info.ini is applied last, so its non-empty values override reg-file and
                // data-file sample fields. An empty value leaves the field as it was.
                CSINIReadWrite sampleIniReader = new CSINIReadWrite(Path.Combine(strChemstationDotDPath, "sample_info.ini"));
                if (sampleIniReader != null)
                {
                    string temp = sampleIniReader.IniReadValue(CSToArcherTranslation.SECTION_SAMPLEINFO, CSToArcherTranslation.KEY_SAMPLEINFO_DAMETHOD);
                    // DAMethod names a method folder whose DaMethod subfolder is copied. For
                    // example, a value of C:\Methods\Q.M copies C:\Methods\Q.M\DaMethod to
                    // <output>\AcqData\Q.M\DaMethod.
                    if (temp.Length > 0 && Directory.Exists(temp)) // if sample_info file contains "DAMethod"
                        {
                        string destDAPath = Path.Combine(OutputFullPath, "AcqData");
                        destDAPath = Path.Combine(destDAPath, Path.GetFileName(temp));
                        destDAPath = Path.Combine(destDAPath, "DaMethod");

                        // Copy DA method from the path specificed in the sampple_info file.
                        CTranslateUtilities.CopyDirectory(Path.Combine(temp, "DaMethod"), destDAPath);
                    }

                    temp = sampleIniReader.IniReadValue(CSToArcherTranslation.SECTION_SAMPLEINFO, CSToArcherTranslation.KEY_SAMPLEINFO_SAMPLETYPE);
                    if (temp.Length > 0)
                    {
                        sampleInformation.SampleType = CTranslateUtilities.GetMassHunterSampleType(temp);
                    }
                    temp = sampleIniReader.IniReadValue(CSToArcherTranslation.SECTION_SAMPLEINFO, CSToArcherTranslation.KEY_SAMPLEINFO_CALIBLEVEL);
                    if (temp.Length > 0)
                    {
                        sampleInformation.CalibLevelName = temp;
                    }

                    temp = sampleIniReader.IniReadValue(CSToArcherTranslation.SECTION_SAMPLEINFO, CSToArcherTranslation.KEY_SAMPLEINFO_DILUTION);
                    if (temp.Length > 0)
                    {
                        // A dilution that does not parse as an invariant-culture number is
                        // ignored, and the earlier value stays.
                        try
                        {
                            sampleInformation.DilutionFactor = Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                        }
                        catch { }
                    }

                    temp = sampleIniReader.IniReadValue(CSToArcherTranslation.SECTION_SAMPLEINFO, CSToArcherTranslation.KEY_SAMPLEINFO_TARGETMASSES);
                    // The target masses are appended as one extra custom attribute after the
                    // existing ones. i ends equal to the old length, so the new entry lands in the
                    // last slot.
                    if (temp.Length > 0)
                    {
                        // Adding custom attributes
                        int i = 0;
                        SampleCustomAttribute[] existingcustattributes = null;
                        SampleCustomAttribute[] newcustattributes = null;
                        if (sampleInformation.CustomAttributes != null)
                        {
                            existingcustattributes = sampleInformation.CustomAttributes;
                            newcustattributes = new SampleCustomAttribute[existingcustattributes.Length + 1];

                            for (i = 0; i < existingcustattributes.Length; i++)
                            {
                                newcustattributes[i].AttributeName = existingcustattributes[i].AttributeName;
                                newcustattributes[i].AttributeValue = existingcustattributes[i].AttributeValue;
                                newcustattributes[i].SystemNamePrefix = existingcustattributes[i].SystemNamePrefix;
                            }
                        }
                        else
                        {
                            newcustattributes = new SampleCustomAttribute[1];
                            newcustattributes[0] = new SampleCustomAttribute();
                        }

                        newcustattributes[i].AttributeName = Resource.Str_TargetMasses;
                        newcustattributes[i].AttributeValue = temp;
                        // AQ does this by default in custom view, but in MH, it has to be done by us. Hence hard-coding it.
                        newcustattributes[i].SystemNamePrefix = "MFC";
                        sampleInformation.CustomAttributes = newcustattributes;

                        existingcustattributes = null;
                    }
                }

                // Method called before making any other changes on data contents
                MSDataWriter.BeginStoringData(ContentsInformation);

                //getting info of all the device .
                regfilereader.PopulateDeviceInformation(ref xmlDocument, ref availableDevices);


                if (isMsScanSignalsExist)
                {
                    #region -- Obtaining Actuals Definitions and MSScan Data --
                    // Getting ms scan data
                    CChemStationMethod csMethod = null;
                    CSMethodMassHunter methodWriter = new CSMethodMassHunter();
                    // The same DAMethod key is read again. When it names an existing folder, the
                    // MS method goes to AcqData\<folder name>. Otherwise it goes to the first *.M
                    // folder already in AcqData, or to a new DUMMYQUAL.M.
                    string methodPath = sampleIniReader.IniReadValue(CSToArcherTranslation.SECTION_SAMPLEINFO, CSToArcherTranslation.KEY_SAMPLEINFO_DAMETHOD);
                    bool bIsDAMethodAvaiable = false;

                    if (methodPath.Length > 0 && Directory.Exists(methodPath)) // if sample_info file contains "DAMethod"
                    {
                        bIsDAMethodAvaiable = true;

                        string destMethodPath = Path.Combine(OutputFullPath, "AcqData");
                        destMethodPath = Path.Combine(destMethodPath, Path.GetFileName(methodPath));

                        // Search order is RUN.M then ACQ.M in the output .D, then RUN.M then ACQ.M
                        // in the source .D. The first one found wins, and if none exists no method
                        // is copied.
                        string sourceCSMethodPath = Path.Combine(OutputFullPath, "RUN.M");
                        if (Directory.Exists(sourceCSMethodPath))
                        {
                            csMethod = new CChemStationMethod(Path.Combine(sourceCSMethodPath, "ACQ.MS"));
                            methodWriter.DoCopyMSMethodToArcher(strChemstationDotDPath, destMethodPath, strHomeDir, csMethod);
                        }
                        else
                        {
                            sourceCSMethodPath = Path.Combine(OutputFullPath, "ACQ.M");
                            if (Directory.Exists(sourceCSMethodPath))
                            {
                                csMethod = new CChemStationMethod(Path.Combine(sourceCSMethodPath, "ACQ.MS"));
                                methodWriter.DoCopyMSMethodToArcher(strChemstationDotDPath, destMethodPath, strHomeDir, csMethod);
                            }
                            else
                            {
                                sourceCSMethodPath = Path.Combine(strChemstationDotDPath, "RUN.M");
                                if (Directory.Exists(sourceCSMethodPath))
                                {
                                    csMethod = new CChemStationMethod(Path.Combine(sourceCSMethodPath, "ACQ.MS"));
                                    methodWriter.DoCopyMSMethodToArcher(strChemstationDotDPath, destMethodPath, strHomeDir, csMethod);
                                }
                                else
                                {
                                    sourceCSMethodPath = Path.Combine(strChemstationDotDPath, "ACQ.M");
                                    if (Directory.Exists(sourceCSMethodPath))
                                    {
                                        csMethod = new CChemStationMethod(Path.Combine(sourceCSMethodPath, "ACQ.MS"));
                                        methodWriter.DoCopyMSMethodToArcher(strChemstationDotDPath, destMethodPath, strHomeDir, csMethod);
                                    }
                                }
                            }
                        }
                    }
                    if (!bIsDAMethodAvaiable)
                    {
                        //nothing in Sample_Info. Then dummy qual.m will be created 
                        string destMethodPath = Path.Combine(OutputFullPath, "AcqData");

                        bool tpexist = Directory.Exists(destMethodPath);
                        if (!tpexist)
                        {
                            Directory.CreateDirectory(destMethodPath);

                        }
                        // Directory.GetDirectories returns full paths, so the Path.Combine below
                        // yields that path unchanged.
                        string[] MethodPathsAvailable = Directory.GetDirectories(destMethodPath, "*.M");

                        // If MH method is not existing  then dummy Qual.m will be created
                        if (MethodPathsAvailable.Length > 0)
                        {
                            destMethodPath = Path.Combine(destMethodPath, MethodPathsAvailable[0]);
                        }
                        else
                        {
                            destMethodPath = Path.Combine(destMethodPath, "DUMMYQUAL.M");
                            Directory.CreateDirectory(destMethodPath);
                        }

                        // Unlike the DAMethod branch, only the output .D is searched here.
                        string sourceCSMethodPath = Path.Combine(OutputFullPath, "RUN.M");
                        if (Directory.Exists(sourceCSMethodPath))
                        {
                            csMethod = new CChemStationMethod(Path.Combine(sourceCSMethodPath, "ACQ.MS"));
                            methodWriter.DoCopyMSMethodToArcher(strChemstationDotDPath, destMethodPath, strHomeDir, csMethod);
                        }
                        else
                        {
                            sourceCSMethodPath = Path.Combine(OutputFullPath, "ACQ.M");
                            if (Directory.Exists(sourceCSMethodPath))
                            {
                                csMethod = new CChemStationMethod(Path.Combine(sourceCSMethodPath, "ACQ.MS"));
                                methodWriter.DoCopyMSMethodToArcher(strChemstationDotDPath, destMethodPath, strHomeDir, csMethod);
                            }
                        }

                    }

                    /*Read Storage mode related parameters from Xml*/
                    ReadMSStorageModeParametersFromXml();

                    //Read signal names with actual file(ms s X) from regFile for MS scan data type. This information is to read SIM parent and product values.
                    MSSignalInfoStruct[] msSignalsInfo = regfilereader.PopulateMSSignalInfo();

                    // Processing the MS data file
                    ProcessMSDataFiles(MSDataWriter, strChemstationDotDPath, OutputFullPath, strFileNamesMScanSignals, sampleInformation, msSignalsInfo, acqTime);
                    #endregion
                }

                if (isNonMsScanSignalsExist)
                {
                    # region -- Obtaing non msscan data type like LC curve or UV curve .We have to write all the available devices as zero.--

                    // Non-MS data is written only when the writer also implements
                    // IBaseNonMSDataWriter. Otherwise this block writes nothing.
                    NONMSDataWriter = MSDataWriter as IBaseNonMSDataWriter;
                    IList<ChemstationReader.NONMSDeviceDetails> deviceDetails = null;
                    if (NONMSDataWriter != null)
                    {
                        // A failure here is logged and recorded, not thrown. Sample info and
                        // EndStoringData still run, and the recorded exception is thrown at the
                        // end.
                        try
                        {
                            deviceDetails = ChemStationDataReader.GetNonMSDeviceDetails(ref xmlDocument, availableDevices);

                            // The second curve read, with the device list and the flag cleared,
                            // runs only when devices were found. deviceDetails is passed by
                            // reference.
                            if (availableDevices.Count > 0)
                                regfilereader.GetLCInstrumentCurves(ref xmlDocument, ref deviceDetails, availableDevices, false);


                            if (deviceDetails != null && deviceDetails.Count > 0)
                            {
                                WriteNonMSDeviceDetails(NONMSDataWriter, deviceDetails);
                            }
                        }
                        catch (Exception ex)
                        {
                            Trace.WriteLine("Error in readind LC data. Message: " + ex.Message);
                            ChemStationDataReader.SetMSDAAppException(
                                CSToArcherTranslatorMessage.CSToArch_ErrorInReadingNonMsData, OutputFullPath);
                        }

                    }
                  #endregion
                }

                //Write Sample parameter information like location in AS.
                try
                {
                    // As with non-MS data, a failure is recorded and thrown only after
                    // EndStoringData.
                    MSDataWriter.WriteSample(sampleInformation);
                }
                catch (System.Exception)
                {
                    ChemStationDataReader.SetMSDAAppException(
                        CSToArcherTranslatorMessage.CSToArch_ErrorInWritingSampleParameters, OutputFullPath);
                }

                // Singals End
                MSDataWriter.EndStoringData();

                // Any exception recorded during the run is thrown only here, after the output has
                // been closed.
                if (ChemStationDataReader.GetException() != null)
                {
                    mydotnetexecption = ChemStationDataReader.GetException();
                }

                if (mydotnetexecption != null)
                {
                    throw mydotnetexecption;
                }

            }
            catch (System.Exception ex)
            {
                Trace.WriteLine("Unexpected error occured during translation. Message: " + ex.Message);
                // A bare throw keeps the original stack trace. The finally block disposes the
                // writer on every path.
                throw;
            }
            finally
            {
                // Clearing up data writer
                // Clear non MS Data
                ClearNonMSDataWriter(NONMSDataWriter);

                // Clear MS Data
                ClearDataWriter(MSDataWriter);
            }

        }

        /// <summary>
        /// Function to read additional parameters needed for generic Storage mode based ms data format
        /// These valus can be passed through XML file
        /// </summary>
        private void ReadMSStorageModeParametersFromXml()
        {
            // The file is looked up next to the executing assembly. When it is missing, each
            // setting keeps its field default (50, 4, 0.025, 2). A bad value stops reading, and
            // values parsed before it are kept.
            string XmlFileName = "CSToArcherConfig.xml";
            
            try
            {
                string assemblyPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

                XmlFileName = Path.Combine(assemblyPath, XmlFileName);

                if (File.Exists(XmlFileName))
                {
                    XmlReader reader = XmlReader.Create(XmlFileName);
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            if (reader.IsStartElement())
                            {
                                switch (reader.Name)
                                {
                                    // ReadString returns the element text. XmlConvert parses it in
                                    // invariant format regardless of the current culture.
                                    case "NoOfScanDataPoints": m_NumOfScanDataPoints = XmlConvert.ToInt64(reader.ReadString());
                                        break;
                                    case "NoOfReqEquidistantPoints": m_NumOfReqEquidistantPoints = XmlConvert.ToInt32(reader.ReadString());
                                        break;
                                    case "mzDiffTolerance": m_Tolerance = XmlConvert.ToDouble(reader.ReadString());
                                        break;
                                    case "AvgPointsPermz": m_AvgPointsPerMZ = XmlConvert.ToInt32(reader.ReadString());
                                        break;
                                    default: break;
                                }

                            }
                        }
                    }
                }
            }
            catch { }
            // This runs even when the file could not be read. With the default of 50 points it
            // gives 100.
            m_MinScanDataArrLength = m_NumOfScanDataPoints * 2;
        }

        private MSActualDef[] ReadActualsDefinitions()
        {
            return null;


        }
        /// <summary>
        /// Returns false only when &lt;output&gt;\AcqData exists and Overwrite is off. An output
        /// folder without AcqData is written into.
        /// </summary>
        private bool OverwriteFile(ICSTranslationParams transParams, string outputFileName)
        {
            bool okToWrite = true;
            string strAcqFullPath = Path.Combine(outputFileName, "AcqData");
            if (Directory.Exists(strAcqFullPath) && !transParams.Overwrite)
            {
                okToWrite = false;
            }
            return okToWrite;
        }
        /// <summary>
        /// Method to write available non MS devices and its signals in the MassHunter .D
        /// </summary>
        /// <param name="nonMSDataWriter"></param>
        /// <param name="deviceDetails"></param>
        private void WriteNonMSDeviceDetails(IBaseNonMSDataWriter nonMSDataWriter, IList<ChemstationReader.NONMSDeviceDetails> deviceDetails)
        {
            // Each device gets one Begin/End pair. Total ion chromatograms go through
            // AddChromatogram, every other chromatogram type goes through AddSignal, and spectra
            // are added after the signals.
            if (nonMSDataWriter != null && deviceDetails != null)
            {
                foreach (ChemstationReader.NONMSDeviceDetails devicedetail in deviceDetails)
                {
                    nonMSDataWriter.BeginWritingNonMSDataForDevice(devicedetail.device);
                    if (devicedetail.deviceSignals != null)
                    {
                        foreach (ChemstationReader.DeviceSignal signal in devicedetail.deviceSignals)
                        {
                            if (signal.chromType == ChromType.TotalIon)
                            {
                                nonMSDataWriter.AddChromatogram(signal.Name, signal.description, signal.xStart,
                                                                    signal.xDelta, signal.yAxisLabel, signal.yArray);
                            }
                            else
                            {
                                nonMSDataWriter.AddSignal(signal.Name, signal.description, signal.xStart, 
                                    signal.xDelta, signal.yAxisLabel, signal.yArray);
                            }
                            
                        }
                    }

                    // Spectrum are single scan based data. Managing here
                    if (devicedetail.spectrumDetails != null)
                    {
                        foreach (ChemstationReader.LCSpectrumDetails detail in devicedetail.spectrumDetails)
                        {

                            nonMSDataWriter.AddSpectrum(detail.ScanTime, detail.SamplingPeriod, 
                                detail.XStart, detail.YArray);
                            
                        }
                    }


                    nonMSDataWriter.EndWritingNonMSDataForDevice();
                }
            }
        }

        /// <summary>
        /// 1 maps to 16-bit profile and 2 to 32-bit profile. Any other value, including 0, means no
        /// compression.
        /// </summary>
        internal static CompressionScheme ConvertCompressionScheme(long lngCompressScheme)
        {
            CompressionScheme compScheme = CompressionScheme.ncNoCompression;
            if (lngCompressScheme == 1) // its 16 bit
            {
                compScheme = CompressionScheme.ncProfile16;
            }
            else if (lngCompressScheme == 2) //its 32 bit
            {
                compScheme = CompressionScheme.ncProfile32;
            }
            return compScheme;
        }

        /// <summary>
        /// Clear the nonMS data writer object
        /// </summary>
        /// <param name="nonMSDataWriter"></param>
        private void ClearNonMSDataWriter(IBaseNonMSDataWriter nonMSDataWriter)
        {
            try
            {
                if (nonMSDataWriter != null)
                {
                    nonMSDataWriter = null;
                }
            }
            catch (Exception)
            {
                Trace.WriteLine(@"Exception encountered while cleaning up non-MS data writer object");
            }
        }

        /// <summary>
        /// Clear the MSData Writer Object
        /// </summary>
        /// <param name="msDataWriter"></param>
        internal static void ClearDataWriter(IBaseDataWriter msDataWriter)
        {
            // Errors while disposing are logged and swallowed, so they never replace an exception
            // thrown by the translation.
            try
            {
                if (msDataWriter != null)
                {
                    IDisposable disposableWriter = msDataWriter as IDisposable;
                    disposableWriter.Dispose();
                    disposableWriter = null;
                    msDataWriter = null;
                }
            }
            catch (Exception)
            {
                Trace.WriteLine(@"Exception encountered while cleaning up MS data writer object");
            }
        }

        /// <summary>
        /// To read the ini file as a string (implemented through PInvock= GetPrivateProfileString)
        /// </summary>
        /// <param name="sectionName">Ini file section name.</param>
        /// <param name="keyName">Ini file Key name.</param>
        /// <param name="defaultValue">Value to return of the section name and key name cannot be located.</param>
        /// <param name="iniFileName">Full path of the ini file.</param>
        /// <returns>Value stored in the iniFile at the key and section. If the keyeName is not available, the function
        /// returns the value set in defaultValue.</returns>
        public static string GetIniString(string sectionName, string keyName, string defaultValue, string iniFileName)
        {
            // The buffer holds 255 characters. GetPrivateProfileString truncates a longer value to
            // fit, including its terminator.
            System.Text.StringBuilder result = new System.Text.StringBuilder(255);

            GetPrivateProfileString(sectionName, keyName, defaultValue, result, 255, iniFileName);

            return result.ToString();
        }

        /// <summary>
        /// To read additional values from 
        /// </summary>
        /// <param name="strThisDotD"></param>
        /// <param name="sample"></param>
        private void ProcessPrePostIni(string strThisDotD, Sample sample)
        {
            //Temprorary ignoring as it is not clear how to use these information in Archer.
            string preIniFilePath = Path.Combine(strThisDotD, "pre_post.ini");

            // When there is no pre_post.ini, the sample is left untouched.
            if (!File.Exists(preIniFilePath))
            {
                return;
            }

            // Falls back to "1.0" when the POSTRUN key or the file entry is missing.
            string strValue = GetIniString("POSTRUN", "SampleAmount", "1.0", preIniFilePath);

            //Using only sample amount
            GetIniString("POSTRUN", "Multiplier", "1.0", preIniFilePath);

            if (strValue != null)
            {
                sample.CustomAttributes[1].AttributeValue = strValue;
            }


        }

        /// <summary>
        /// Function to get all .ms and LCD signal files
        /// </summary>
        /// <param name="thisDotD">Name of AcqData(.D) folder</param>
        /// <param name="strFileNamesMSSignals">MS Signal files available</param>
        /// <param name="strFileNamesLCSignals">LC Signal files available</param>
        private void GetAllSignalFileNames(string thisDotD, out List<string> strFileNamesMSSignals, out List<string> strFileNamesLCSignals)
        {
            strFileNamesMSSignals = new List<string>();
            strFileNamesLCSignals = new List<string>();
            
            // The extension match is exact and case-insensitive, so "a.MS" counts and "a.msd" does
            // not. Subfolders are not searched.
            string[] fileNames  = Array.FindAll(Directory.GetFiles(thisDotD), f => Path.GetExtension(f).Equals(".ms", StringComparison.OrdinalIgnoreCase));
            strFileNamesMSSignals.AddRange(fileNames);
            
            // .ch files are added before .uv files, so strFileNamesLCSignals[0] is a .ch file
            // whenever one exists.
            fileNames = Array.FindAll(Directory.GetFiles(thisDotD), f => Path.GetExtension(f).Equals(".ch", StringComparison.OrdinalIgnoreCase));
            strFileNamesLCSignals.AddRange(fileNames);
            // uv files - modified to read UV files too 
            fileNames = Array.FindAll(Directory.GetFiles(thisDotD), f => Path.GetExtension(f).Equals(".uv", StringComparison.OrdinalIgnoreCase));
            strFileNamesLCSignals.AddRange(fileNames);
            fileNames = null;
                      
        }

        private bool IsLCChemDataFile(string strMyFile)
        {
            // check if the file is a ChemStation MS data file
            string strExt = Path.GetExtension(strMyFile.ToUpper(CultureInfo.InvariantCulture));  // For further cross cultural correctness
            // Upper-casing with the invariant culture keeps the extension test independent of the
            // current culture.
            return strExt == ".CH" || strExt == ".UV";
        }

        private bool IsMSDChemDataFile(string strMyFile)
        {
            // check if the file is a ChemStation MS data file
            string strExt = Path.GetExtension(strMyFile.ToUpper(CultureInfo.InvariantCulture));  // For further cross cultural correctness
            return strExt == ".MS";
        }

        //convert ChemStation to Archer
        private void ProcessMSDataFiles(IBaseDataWriter iWriter, string strMSDChemSourceDotD, string strArcherPathDotD, List<string> MSFiles,
            Sample sampleInformation, MSSignalInfoStruct[] msSignalsInfo, DateTime toUniversalTime)
        {
            // Every .ms file is opened and stays open in aggregatedScanList until
            // TranslateScanByScan has seen all of them. They are closed only in the finally block
            // below.
            MSDChemDataMSFile msll = null;
            string newFullFileName = null;
            ScansStored enScansStored = ScansStored.PeakOnly;
            bool bPeakFound = false;
            bool bProfileFound = false;
            bool bSIMFound = false;

            int methodIndex = 0;
            if (MSFiles == null)
            {
                return;
            }
            // Adding MS data
            
            if (MSFiles.Count > 0)
            {
                int i;
                // Create a new generic list as in Storage Mode more than one acquisition are possible
                List<MSDChemDataMSFile> aggregatedScanList = new List<MSDChemDataMSFile>();

                //StorageMode for peak = 3, for profile =2. By default it is 0 in MSDChemdatafile
                MSStorageMode acqType;

                // Reading each .ms and writing them to individual data files If storage mode present multiple files (single for each mode)
                // are written, else only one acquisitioin is written
                SpectralRecordType storedSpectrumType;
                bool bFragmentorVoltageDynamic;

                for (i = 0; i < MSFiles.Count; i++)
                {
                    // Read all the MS scan data and add them to msll to combine them and map them to equidistant time.
                    acqType = MSStorageMode.StandardFullScan;                    
                    msll = new MSDChemDataMSFile();
                    newFullFileName = Path.Combine(strMSDChemSourceDotD, MSFiles[i]);
                    // Entries from GetAllSignalFileNames come from Directory.GetFiles. When those
                    // are rooted paths, Path.Combine returns them unchanged.
                    msll.OpenRead(newFullFileName, toUniversalTime);

                    // Assuming raw data is stored in ascending order. The data wriiter will arrange the data in this order assuming that, in future acquisition method storage mode order and raw data order may differs
                    // This is also to get the standard isolation mode when data is stored in full scan and SIM mode
                    msll.MethodIndex = ++methodIndex;

                    storedSpectrumType = msll.GetSpectrumDataTypeStoredInFile();
                    // SIM files are stored as ProfileAndPeak like normal scans and are marked only
                    // through bSIMFound. So a SIM file also sets bPeakFound further down.
                    if (SpectralRecordType.NormalScanSpectrum == storedSpectrumType)
                    {
                        msll.StorageMode = MSStorageMode.ProfileAndPeak;
                        acqType = MSStorageMode.ProfileAndPeak;
                    }
                    else if (SpectralRecordType.ProfileScanSpectrum == storedSpectrumType)
                    {
                        msll.StorageMode = MSStorageMode.ProfileOnly;
                        acqType = MSStorageMode.ProfileOnly;
                    }
                    else if (SpectralRecordType.SIMspectrum == storedSpectrumType)
                    {
                        msll.StorageMode = MSStorageMode.ProfileAndPeak;
                        acqType = MSStorageMode.ProfileAndPeak;
                        bSIMFound = true;
                    }
                    else
                    {
                        // Any other record type aborts the whole translation through the outer
                        // handler in DoTranslation.
                        throw new NotSupportedException("Unsupported Chemstation spectrum type: " + storedSpectrumType.ToString());
                    }


                    // Set Fragmentor voltage
                    msll.FragmentorVoltage = regfilereader.GetFragmentorVoltageOFMSSignal(msll.SignalIndex, storedSpectrumType, out bFragmentorVoltageDynamic);
                    msll.IsFragmentorVoltageDynamic = bFragmentorVoltageDynamic;

                    // Add the file to list
                    aggregatedScanList.Add(msll);

                    if (acqType == MSStorageMode.ProfileAndPeak)
                    {
                        bPeakFound = true;
                    }
                    else if (acqType == MSStorageMode.ProfileOnly)
                    {
                        bProfileFound = true;
                    }


                }
                // Set the data write mode
                if (bProfileFound && bPeakFound != false && !bSIMFound)
                {
                    enScansStored = ScansStored.PeakAndProfile;
                }
                else if (!bProfileFound && bPeakFound != false && !bSIMFound)
                {
                    enScansStored = ScansStored.PeakOnly;
                }
                else if (bProfileFound && !bPeakFound && !bSIMFound)
                {
                    enScansStored = ScansStored.ProfileOnly;
                }
                else if (!bProfileFound && !bPeakFound && bSIMFound != false)
                {
                    enScansStored = ScansStored.SIMOnly;
                }
                else if (bProfileFound && !bPeakFound && bSIMFound != false)
                {
                    enScansStored = ScansStored.SIMAndProfile;
                }
                else if (!bProfileFound && bPeakFound != false && bSIMFound != false)
                {
                    enScansStored = ScansStored.SIMAndPeak;
                }
                else if (bProfileFound)
                {
                    if (bPeakFound)
                    {
                        if (bSIMFound)
                        {
                            enScansStored = ScansStored.SIMAndPkProfile;
                        }
                    }
                }


                // The converter receives all files at once, so scans from several .ms files are
                // combined into one output acquisition.
                MSDChemToArcher msChemConverter = new MSDChemToArcher(iWriter, aggregatedScanList);
                msChemConverter.MSSignalsInfo = msSignalsInfo;
                // Calling translation function
                try
                {
                    msChemConverter.TranslateScanByScan(enScansStored);
                }

                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                    throw;
                }
                finally
                {
                    //Close all the opened MS Data files
                    foreach (MSDChemDataMSFile myfile in aggregatedScanList)
                    {
                        try
                        {
                            // A failing Close is logged and the loop goes on, so one bad file does
                            // not leave the others open.
                            myfile.Close();
                        }
                        catch (Exception)
                        {
                            Trace.WriteLine("Error occured while closing MS data file");
                        }
                    }

                    msChemConverter = null;
                    aggregatedScanList.Clear();
                    aggregatedScanList = null;

                }


            }
        }

        /// <summary>
        /// To get MS Device Sample details
        /// </summary>
        /// <param name="msfile">Access MS Data file</param>
        /// <param name="sampleInformation">Sample Information</param>
        private void ObtainMSSampleInformation(MSDChemDataMSFile msfile, ref Sample sampleInformation)
        {
            // Only non-empty header fields override the sample, but AcqTime is always replaced.
            // ALSBottle must be integer text, or Convert throws. The caller then returns false,
            // and fields set before that point are kept.
            if (msfile.MiscInfo.Length > 0)
            {
                sampleInformation.Comments = msfile.MiscInfo;
            }
            if (msfile.ActualBarcode.Length > 0)
            {
                sampleInformation.BarCode = msfile.ActualBarcode;
            }
            if (msfile.DataName.Length > 0)
            {
                sampleInformation.SampleName = msfile.DataName;
            }
            if (msfile.ALSBottle.Length > 0)
            {
                sampleInformation.SamplePosition = CTranslateUtilities.GetSamplePositionStringFromNumber(Convert.ToInt32(msfile.ALSBottle, System.Globalization.CultureInfo.InvariantCulture));
            }

            if (msfile.Operator.Length > 0)
            {
                sampleInformation.UserName = msfile.Operator;
            }

            if (msfile.AcquisitionMethod.Length > 0)
            {
                sampleInformation.AcqMethodNamePath = msfile.AcquisitionMethod;
            }

            sampleInformation.AcqTime = msfile.AcquisitionTime;


        }

        /// <summary>
        /// To get the acquired time of the Chemstation data file
        /// Can use either MS or LC data 
        /// </summary>
        /// <param name="dataMsFile">Path of data raw file</param>
        /// <param name="contents">Content informations</param>
        private bool ObtainContentsInformation(string dataMsFile, ref Contents contents, DateTime toUniversalTime)
        {
            MSDChemDataMSFile msFileData = null;

            try
            {
                if (File.Exists(dataMsFile))
                {
                    // Check which type file is to be opened so tht appropriate data reader will be opened
                    msFileData = new MSDChemDataMSFile();

                    // Returns false when the file is missing or cannot be opened, and contents
                    // stays unchanged then.
                    if (msFileData != null)
                    {
                        bool bRet = msFileData.OpenRead(dataMsFile, toUniversalTime);
                        if (!bRet)
                        {
                            msFileData = null;
                            return false;
                        }
                        // Only unset fields are filled, so values from the reg file take
                        // precedence.
                        if ((contents.AcquiredTime) == new DateTime(0))
                        {
                            contents.AcquiredTime = msFileData.AcquisitionTime;
                        }
                        if (contents.InstrumentName.Length <= 0)
                        {
                            contents.InstrumentName = msFileData.InstName;
                        }

                        msFileData.Close();
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                if (msFileData != null)
                {
                    msFileData.Close();
                    msFileData = null;
                }
                Trace.WriteLine("Error occured while getting information from file: " + dataMsFile);
                return false;
            }
            return false;
        }

        /// <summary>
        /// To get Sample information for a ChemStation MS and LC data file
        /// </summary>
        /// <param name="dataMsFile">Name and path of the MS data file</param>
        /// <param name="sample">Sample Information data structure in which the levels need to be written</param>
        private bool ObtainSampleInformation(string dataMsFile, ref Sample sample, DateTime toUniversalTime)
        {

            MSDChemDataMSFile msFileData = null;
            try
            {
                // A missing or unopenable file returns false with sample unchanged. An exception
                // after filling has started leaves the fields already copied.
                if (File.Exists(dataMsFile))
                {
                    // Check which type file is to be opened so tht appropriate data reader will be opened
                    msFileData = new MSDChemDataMSFile();

                    if (msFileData != null)
                    {
                        bool bRet = msFileData.OpenRead(dataMsFile, toUniversalTime);
                        if (!bRet)
                        {
                            msFileData = null;
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }

                    ObtainMSSampleInformation(msFileData, ref sample);

                    msFileData.Close();
                    msFileData = null;
                    return true;
                }
            }
            catch (Exception)
            {
                if (msFileData != null)
                {
                    msFileData.Close();
                    msFileData = null;
                }
                Trace.WriteLine("Error occured while getting information from file: " + dataMsFile);
                return false;
            }
            return false;
        }


    }
}
