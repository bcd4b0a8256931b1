namespace Agilent.MassSpectrometry.DataAnalysis {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.IO.Compression;
    using System.Reflection;
    using System.Text;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.XPath;
    using System.Runtime.InteropServices;
    using System.Globalization;
    using Agilent.MassSpectrometry;
    using Agilent.MSAcquisition.HashSignature;
    using Agilent.MSAcquisition.CustomizeFolder;
    using Agilent.MassSpectrometry.Acquisition;

    /// <summary>
    /// This object provides the functionality to create MassHunter (.d) data files.
    /// The program shall first create the data file structure, i.e. the 
    /// top level folder that has the extension .d and an empty folder
    /// called AcqData, the result of this action will be the creation
    /// of a "virtual data file."
    /// </summary>
    [Guid("3C4CEB80-4819-4195-B491-9A2F5531C307")]
    [ProgId("BaseDataWriter.BaseDataWriter")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class BaseDataWriter : DisposableBase, IBaseDataWriter, Agilent.MassSpectrometry.DataAnalysis.IBaseNonMSDataWriter {

        #region Constants
        // Create a numeric enumeration starting at 0 and going to 99 specifically for the different stages of routines.
        // Note that if you change the numbers, there is certain code that depends on the numeric relationship between
        // different enumerations.
        // 
        protected double INITIALIZE = Convert.ToDouble(0, CultureInfo.InvariantCulture);           // Initialization


        /// <summary>
        /// Steps are compared with &lt; and &gt;=, so the numbers encode the call order: create 1,
        /// begin storing 2, scan header 3, begin writing 4, write data 5 (repeatable), end writing
        /// 6, end storing.
        /// </summary>
        protected double DATAFILECREATED = Convert.ToDouble(1, CultureInfo.InvariantCulture);      // Create the Virtual Data File

        protected double BEGINSTORIGNDATA = Convert.ToDouble(2, CultureInfo.InvariantCulture);    // Begin Storing Data

        protected double WRITESCANHEADER = Convert.ToDouble(3, CultureInfo.InvariantCulture);      // Write the Scan Header Data

        protected double BEGINWRITINGSCANDATA = Convert.ToDouble(4, CultureInfo.InvariantCulture);  // Begin Writing the Scan Data in bin file

        protected double WRITESCANDATA = Convert.ToDouble(5, CultureInfo.InvariantCulture);         // Write the Scan Data

        protected double ENDWRITINGSCANDATA = Convert.ToDouble(6, CultureInfo.InvariantCulture);         // End Writing the Scan Data

        /// <summary>
        /// Non-MS mode sits above every MS scan step but below ENDSTORINGDATA.
        /// </summary>
        protected double WRITINGNONMSDATA = Convert.ToDouble(7, CultureInfo.InvariantCulture);

        // Step 10 reserved for future use

        protected double ENDSTORINGDATA = Convert.ToDouble(10, CultureInfo.InvariantCulture);       // End Storing the Data, close all the files

        //Schema as per OwnerSchema_MSScan.xsd...
        private string CALIBRATIONID = Convert.ToString("CalibrationID", CultureInfo.InvariantCulture);

        private string CYCLENUMBER = Convert.ToString("CycleNumber", CultureInfo.InvariantCulture);

        private string STATUS = Convert.ToString("Status", CultureInfo.InvariantCulture);

        private string IONMODE = Convert.ToString("IonMode", CultureInfo.InvariantCulture);

        private string IONPOLARITY = Convert.ToString("IonPolarity", CultureInfo.InvariantCulture);

        private string FRAGMENTOR = Convert.ToString("Fragmentor", CultureInfo.InvariantCulture);

        private string COLLISIONENERGY = Convert.ToString("CollisionEnergy", CultureInfo.InvariantCulture);

        private string MZOFINTEREST = Convert.ToString("MzOfInterest", CultureInfo.InvariantCulture);

        private string ABUNDANCELIMIT = Convert.ToString("AbundanceLimit", CultureInfo.InvariantCulture);

        private string SAMPLINGPERIOD = Convert.ToString("SamplingPeriod", CultureInfo.InvariantCulture);

        private string MEASUREDMASSRANGEMIN = Convert.ToString("MeasuredMassRangeMin", CultureInfo.InvariantCulture);

        private string MEASUREDMASSRANGEMAX = Convert.ToString("MeasuredMassRangeMax", CultureInfo.InvariantCulture);

        private string THRESHOLD = Convert.ToString("Threshold", CultureInfo.InvariantCulture);

        private string CHARGESTATE = Convert.ToString("ChargeState", CultureInfo.InvariantCulture);

        private string FRAGMENTATIONMODE = Convert.ToString("FragmentationMode", CultureInfo.InvariantCulture);

        private string ISFRAGMENTORDYNAMC = Convert.ToString("IsFragmentorDynamic", CultureInfo.InvariantCulture);

        private string ISCOLLISIONENERGYDYNAMC = Convert.ToString("IsCollisionEnergyDynamic", CultureInfo.InvariantCulture);

        private string CHROMSCALEFACTOR = Convert.ToString("ChromScaleFactor", CultureInfo.InvariantCulture);

        private string MASSCALOFFSET = Convert.ToString("MassCalOffset", CultureInfo.InvariantCulture);

        private string ACTUALSOFFSET = Convert.ToString("ActualsOffset", CultureInfo.InvariantCulture);

        private string NOOFACTUALSPERSCAN = Convert.ToString("NumOfActualsPerScan", CultureInfo.InvariantCulture);

        private string DATADEPENDENTSCANPARAMS = Convert.ToString("DataDependentScanParamType", CultureInfo.InvariantCulture);

        private string SPECTRUMPARAMS = Convert.ToString("SpectrumParamValues", CultureInfo.InvariantCulture);

        private string XSPECIFICPARAM = Convert.ToString("XSpecificParamType", CultureInfo.InvariantCulture);

        private string PADDINGBYTES = Convert.ToString("Padding", CultureInfo.InvariantCulture);

        private string UNCOMPRESSEDBYTECOUNT = Convert.ToString("UncompressedByteCount", CultureInfo.InvariantCulture);

        private string MEASUREDNOISE = Convert.ToString("MeasuredNoise", CultureInfo.InvariantCulture);

        private string ONEDATARANGEDELTAYOFFSET = Convert.ToString("OneDataRangeDeltaYOffset", CultureInfo.InvariantCulture);

        private string IONDETECTORMODE = Convert.ToString("IonDetectorMode", CultureInfo.InvariantCulture);

        private string ACCUMULATIONTIME = Convert.ToString("AccumulationTime", CultureInfo.InvariantCulture);

        //Schema as per Actuals_Defaults.xsd...
        private string ACTUALS = Convert.ToString("Actuals", CultureInfo.InvariantCulture);

        private string ACTUAL = Convert.ToString("Actual", CultureInfo.InvariantCulture);

        private string ACTUALTYPE = Convert.ToString("Type", CultureInfo.InvariantCulture);

        private string ACTUALID = Convert.ToString("ActualID", CultureInfo.InvariantCulture);

        //List of Periodic Actual IDs...
        protected List<int> m_PeriodicActualIDList = new List<int>();

        //List of Scan Actual ID...
        protected List<int> m_ScanActualIDList = new List<int>();

        private string XMLNODE_SEPARATOR = Convert.ToString("//", CultureInfo.InvariantCulture);
        #endregion // constants

        #region Attributes
        /// <summary>
        /// EndStoringData resets this to INITIALIZE.
        /// </summary>
        protected double m_CurrentStep = Convert.ToDouble(0, CultureInfo.InvariantCulture);                  // Current Step during data storage, initialized to 0

        protected string m_DataFilePathName = string.Empty;   // Physical Location where the virtual data file resides.

        protected string m_AcqDataPath = string.Empty;        // Path of the AcqData folder in the virtual data file

        protected string m_AssemblyLocation = string.Empty;   // Path of the Assembly

        // Private members...
        private string m_defCalibFilePathName = string.Empty;

        /// <summary>
        /// Filled from the schemas in CreateDataFile; WriteScanRecord writes an optional field only
        /// if its name is in the matching list.
        /// </summary>
        private List<string> m_schemaFieldsList = new List<string>();

        private List<string> m_spectrumParamsTypeFieldsList = new List<string>();

        private List<string> m_xSpecificSchemaFieldsList = new List<string>();

        /// <summary>
        /// Gets the physical Location where the virtual data file resides
        /// </summary>
        public string DataFilePathName {
            get {
                return m_DataFilePathName;
            }
        }

        /// <summary>
        /// Gets the AcqData path in the virtual data file
        /// </summary>
        public string AcqDataPath {
            get {
                return m_AcqDataPath;
            }
        }

        public bool IsMSDataSupported {
            // False only after CreateDataFileForNonMSTranslation.
            get { return !m_OnlyNONMS; }
        }
        #region File Streams
        // All file streams...
        private FileStream m_MSScanFileStream;

        private FileStream m_ProfileFileStream;

        private FileStream m_PeakFileStream;
        #endregion

        #region Binary Writers
        // All binary writers...
        private BinaryWriter m_MSScanWriter;

        private BinaryWriter m_ProfileScanWriter;

        private BinaryWriter m_PeakScanWriter;

        private ArcherBinaryWriter m_XSpecificScanWriter;

        private ArcherBinaryWriter m_MSMassCalWriter;
        #endregion

        #region XML Document & Node
        // XML Document and Node for Default Calibration...
        private XmlDocument m_defaultCalibDoc;

        private XmlNode m_defaultCalibNode;

        #endregion

        #region Actuals
        // Actuals Writer...
        private ArcherBinaryWriter m_ScanActualWriter;

        private ArcherBinaryWriter m_PeriodicActualWriter;
        #endregion

        private ScanHeader m_ScanHeader;

        private int m_scancount;

        private ILCDataWriter m_lcDataWriter = null;

        private Device m_NonMSDevice = null;

        protected bool m_writtenNonMSDevice = false;
        protected bool m_OnlyNONMS = false;

        // Special case for Profile scans...
        private byte[] m_ProfileCompressByteArray = null;

        /// <summary>
        /// These buffers are reused across spectra, reallocated only when the needed size changes,
        /// and released by Close.
        /// </summary>
        private int m_ProfileCompressTotalByteCount = 0;

        private byte[] m_ProfileXByteArray = null;

        private byte[] m_ProfileYByteArray = null;

        private int m_ProfileXTotalByteCount = 0;

        private int m_ProfileYTotalByteCount = 0;

        // Special case for Peak Detection scans
        private byte[] m_PeakXByteArray = null;

        private byte[] m_PeakYByteArray = null;

        private int m_PeakXTotalByteCount = 0;

        private int m_PeakYTotalByteCount = 0;

        // Generate checksum and custom icon flag...
        private bool m_GenerateChecksum;

        private bool m_SetCustomIcon;

        private LzfCompression m_lzfCompression;

        public const int RUNTIME_CALIB_FILEVERSION = 1;

        public const int SCAN_ACTUALS_FILEVERSION = 1;

        public const int PERIODIC_ACTUALS_FILEVERSION = 1;

        public const int XSPECIFIC_MSSCAN_FILEVERSION = 1;
        #endregion // attributes

        #region Methods

        #region Construction and Destruction

        /// <summary>
        /// Initializes the writer and resolves the folder of the executing assembly.
        /// </summary>
        public BaseDataWriter() {
            // Template files such as Contents_Example.xml are resolved in the folder of this
            // assembly. The trailing separator lets file names be appended directly.
            m_CurrentStep = INITIALIZE;
            m_AssemblyLocation = Assembly.GetExecutingAssembly().Location;
            m_AssemblyLocation = Directory.GetParent(m_AssemblyLocation).FullName;
            m_AssemblyLocation += Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Cleans up any unmanaged resources owned by this instance.
        /// </summary>
        protected override void Cleanup() {

            // Closing is attempted first, and the base cleanup runs even if closing throws.
            try {
                Close();
            }
            finally {
                base.Cleanup();
            }
        }
        #endregion
        #region Write Methods
        /// <summary>
        /// This function creates a virtual data file in the file system when the file does not have a Schema file
        /// i.e. no file that defines the contents of the .Xml files. It is to be used when only the writing of Non-MS data is required
        /// </summary>
        /// <param name="dataFileName">The name of the virtual data file that is to be created</param>
        /// <param name="bOverwrite">Flag to control overwriting of the files in the virtual data file</param>
        public void CreateDataFileForNonMSTranslation(string dataFileName, bool bOverwrite) {
            if (m_CurrentStep >= DATAFILECREATED) {
                throw new InvalidOperationException();
            }
            m_OnlyNONMS = false;
            CreateArcherDataFile(dataFileName, bOverwrite);

            m_DataFilePathName = dataFileName;
            // The AcqData path ends with a separator, so file names are appended to it directly.
            this.m_AcqDataPath = m_DataFilePathName + Path.DirectorySeparatorChar + "AcqData" + Path.DirectorySeparatorChar;
            // The flag is set only after the folder exists; it was cleared above, so a failed
            // create leaves it false. No schema is read in this mode, so the schema field lists
            // stay empty.
            m_OnlyNONMS = true;
        }

        /// <summary>
        /// This function creates a virtual data file in the file system and copies the appropriate schema file into 
        /// the AcqData folder.
        /// </summary>
        /// <param name="dataFileName">The name of the virtual data file that is to be created</param>
        /// <param name="schemaFile">The Schema file with the description of the contents of the .Xml documents that will be written</param>
        /// <param name="bOverwrite">Flag to control overwriting of the files in the virtual data file</param>
        /// <remarks>In addition to writing MS data this method will also write MS TimeSegments data and Contents .Xml files</remarks>
        public void CreateDataFile(string dataFileName, string schemaFile, bool bOverwrite) {
            if (m_CurrentStep >= DATAFILECREATED) {
                throw new InvalidOperationException();
            }
            if (dataFileName.Equals(string.Empty) || schemaFile.Equals(string.Empty)) {
                throw new System.ArgumentException();
            }
            m_OnlyNONMS = false;
            CreateArcherDataFile(dataFileName, bOverwrite);

            m_DataFilePathName = dataFileName;
            this.m_AcqDataPath = m_DataFilePathName + Path.DirectorySeparatorChar + "AcqData" + Path.DirectorySeparatorChar;
            // This path is used only by WriteDefaultCalibration.
            m_defCalibFilePathName = m_AcqDataPath + "DefaultMassCal.xml";
            // Now go through the schema file and save away all the fields of
            // the MSScan.xml in the schemaFieldsList array. Later on when we query fields during
            // a writedata operation we only check if the field exists in the list and not go through the
            // schema again.
            try {
                XmlTextReader readerSchema = new XmlTextReader(schemaFile);
                // With a null resolver, the reader does not fetch external entities or DTDs
                // referenced by the schema file.
                readerSchema.XmlResolver = null;
                XmlSchema msScanSchema = XmlSchema.Read(readerSchema, null);
                readerSchema.Close();
                XmlSchemaSet schemaSet = new XmlSchemaSet();
                schemaSet.Add(msScanSchema);
                // Compiling fills in ElementSchemaType on the schema's elements; the traversal
                // below reads it, and it is unset on an uncompiled schema.
                schemaSet.Compile();

                File.Copy(schemaFile, m_AcqDataPath + "MSScan.xsd", true);

                // Now start looping through the schema...
                foreach (XmlSchemaElement schemaElement in msScanSchema.Elements.Values) {

                    // The schema must have the shape root element, sequence of elements, each with
                    // a sequence of field elements. Any other shape makes one of the "as" casts
                    // yield null and the walk throw.
                    XmlSchemaComplexType complexType = schemaElement.ElementSchemaType as XmlSchemaComplexType;
                    XmlSchemaSequence complexTypeSequence = complexType.ContentTypeParticle as XmlSchemaSequence;

                    foreach(XmlSchemaElement elementInSequence in complexTypeSequence.Items) {
                        XmlSchemaComplexType elementComplexType = elementInSequence.ElementSchemaType as XmlSchemaComplexType;
                        XmlSchemaSequence elementComplexTypeSequence = elementComplexType.ContentTypeParticle as XmlSchemaSequence;

                        foreach (XmlSchemaElement elementObject in elementComplexTypeSequence.Items) {
                            m_schemaFieldsList.Add(elementObject.Name);
                            // Only an element typed SpectrumParamsType is expanded further. Its
                            // child names go to a separate list that controls the per-spectrum
                            // optional fields.
                            if (elementObject.ElementSchemaType.Name == "SpectrumParamsType") {
                                ReadComplexType(elementObject, m_spectrumParamsTypeFieldsList);
                            }
                        }
                    }
                }
                m_CurrentStep = DATAFILECREATED;;
            }
            catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// This function creates a virtual data file in the file system and copies the appropriate schema files into 
        /// the AcqData folder. If the MSScan_XSpecific schema file is sent the fields specified in the file will be written out.
        /// </summary>
        /// <param name="dataFileName">The name of the virtual data file that is to be created</param>
        /// <param name="schemaFile">The Schema file with the description of the contents of the .Xml documents that will be written</param>
        /// <param name="msscanXSpecificSchemaFileName">The name of the schema definition for the MSScan_XSpecific file</param>
        /// <param name="bOverwrite">Flag to control overwriting of the files in the virtual data file</param>
        /// <remarks>In addition to writing MS data this method will also write MS TimeSegments data and Contents .Xml files</remarks>
        public void CreateDataFile(string dataFileName, string schemaFile, string msscanXSpecificSchemaFileName, bool bOverwrite) {
            if (dataFileName.Equals(string.Empty) || schemaFile.Equals(string.Empty) || msscanXSpecificSchemaFileName.Equals(string.Empty)) {
                throw new System.ArgumentException();
            }

            if (m_CurrentStep >= DATAFILECREATED) {
                throw new InvalidOperationException();
            }
            m_OnlyNONMS = false;
            // Now go through the MSScan_XSpecific schema file and save away all the fields in
            // the MSScan_XSpecific.xml in the schemaFieldsList array. Later on when we query fields during
            // a writedata operation we only check if the field exists in the list and not go through the
            // schema again.
            XmlTextReader readerSchema = new XmlTextReader(msscanXSpecificSchemaFileName);
            readerSchema.XmlResolver = null;
            XmlSchema msScanXSpecificSchema = XmlSchema.Read(readerSchema, null);
            readerSchema.Close();
            XmlSchemaSet schemaSet = new XmlSchemaSet();
            schemaSet.Add(msScanXSpecificSchema);
            schemaSet.Compile();

            try {
                // The XSpecific schema was read and compiled above, before this call touches the
                // file system, so a malformed schema throws while an existing folder is still
                // intact.
                CreateDataFile(dataFileName, schemaFile, bOverwrite);
                File.Copy(msscanXSpecificSchemaFileName, m_AcqDataPath + "MSScan_XSpecific.xsd", true);
                // Now start looping through the schema...
                foreach (XmlSchemaElement schemaElement in msScanXSpecificSchema.Elements.Values) {

                    XmlSchemaComplexType complexType = schemaElement.ElementSchemaType as XmlSchemaComplexType;
                    XmlSchemaSequence complexTypeSequence = complexType.ContentTypeParticle as XmlSchemaSequence;

                    foreach (XmlSchemaElement elementInSequence in complexTypeSequence.Items) {

                        // This schema is walked one level less deep than MSScan.xsd. The children
                        // of each element in the root's sequence decide whether IonDetectorMode
                        // and AccumulationTime are written per XSpecific entry.
                        ReadComplexType(elementInSequence, m_xSpecificSchemaFieldsList);
                    }
                }
                m_CurrentStep = DATAFILECREATED;;
            }
            catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// This method corresponds to "instrument start" acquisition event. This event begins the data acquisition operation.
        /// </summary>
        /// <param name="contentsInfo">The contents information of the data file</param>
        public void BeginStoringData(Contents contentsInfo) {

            // Local constants for the function only
            string CONTENTS_FILE = Convert.ToString("Contents_Example.xml", CultureInfo.InvariantCulture);
            string DATETIMESTRING = Convert.ToString("s", CultureInfo.InvariantCulture);
            string TIMEZONE = Convert.ToString("Z", CultureInfo.InvariantCulture);

            if (m_CurrentStep >= BEGINSTORIGNDATA) {
                throw new InvalidOperationException();
            }

            contentsInfo.Validate();

            //Copy Contents_Example.xml into Contents.xml and populate Contents.xml...
            string path = m_AcqDataPath + "Contents.xml";
            // The template must sit in the assembly folder. File.Copy carries the template's
            // attributes, so read-only is cleared before the document is saved over the copy.
            File.Copy(m_AssemblyLocation + CONTENTS_FILE, path, true);
            File.SetAttributes(path, FileAttributes.Normal);

            try {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(path);
                string strxmlPath = string.Empty;
                XmlNode xmlNode = null;

                // Set Acquired Time...


                strxmlPath = XMLNODE_SEPARATOR + "Contents" + XMLNODE_SEPARATOR + "AcquiredTime";
                // AcquiredTime, InstrumentName and AcqStatus must exist in the template, since a
                // missing node throws. MeasurementType and SeparationTechnique below are optional.
                xmlNode = xmlDoc.SelectSingleNode(strxmlPath);
                // The "s" pattern gives yyyy-MM-ddTHH:mm:ss with no zone, so "Z" is appended. The
                // DateTime is written as-is and is not converted to UTC first.
                xmlNode.InnerText = contentsInfo.AcquiredTime.ToString(DATETIMESTRING, CultureInfo.InvariantCulture)+ TIMEZONE;


                // Set Instrument name...
                strxmlPath = XMLNODE_SEPARATOR + "Contents" + XMLNODE_SEPARATOR + "InstrumentName";
                xmlNode = xmlDoc.SelectSingleNode(strxmlPath);
                xmlNode.InnerText = contentsInfo.InstrumentName;
                // The name is kept for the InstrumentName field that WriteSample writes.
                m_InstrumentName = contentsInfo.InstrumentName;
                // Set AcqStatus...
                AcqStatus acqCode = AcqStatus.AcqBegin;
                strxmlPath = XMLNODE_SEPARATOR + "Contents" + XMLNODE_SEPARATOR + "AcqStatus";
                xmlNode = xmlDoc.SelectSingleNode(strxmlPath);
                xmlNode.InnerText = ((int)acqCode).ToString(CultureInfo.InvariantCulture);
            


                //Write the Measurement Type...
                strxmlPath = XMLNODE_SEPARATOR + "Contents" + XMLNODE_SEPARATOR + "MeasurementType";

                xmlNode = xmlDoc.SelectSingleNode(strxmlPath);

                // The enum is written as its numeric value. The element is filled only when the
                // template has it.
                if (xmlNode != null) {
                    int mt = Convert.ToInt32(contentsInfo.MeasurementType, CultureInfo.InvariantCulture);
                    xmlNode.InnerText = mt.ToString(CultureInfo.InvariantCulture);
                }


                //Write the Separation Technique...

                strxmlPath = XMLNODE_SEPARATOR + "Contents" + XMLNODE_SEPARATOR + "SeparationTechnique";

                xmlNode = xmlDoc.SelectSingleNode(strxmlPath);

                if (xmlNode != null) {
                    int sp = Convert.ToInt32(contentsInfo.SeparationTechnique, CultureInfo.InvariantCulture);

                    xmlNode.InnerText = sp.ToString(CultureInfo.InvariantCulture);

                }

                xmlDoc.Save(path);

                if (!m_OnlyNONMS) {
                    m_CurrentStep = BEGINSTORIGNDATA;
                }
                else {
                    // Non-MS mode jumps straight to step 7. This is above every MS step, so
                    // WriteScanHeader, BeginWritingData, WriteData and EndWritingData all reject
                    // the call. It is still below ENDSTORINGDATA, so sample, time segment and
                    // device calls are accepted.
                    m_CurrentStep = WRITINGNONMSDATA;

                }
            }
            catch (Exception) {
                throw;
            }

        }

        /// <summary>
        /// This method corresponds to "instrument stop" acquisition event. All the acquisition activities are stopped.
        /// </summary>
        public void EndStoringData() {
            if (m_CurrentStep >= ENDSTORINGDATA) {
                throw new InvalidOperationException();
            }

            try {
                // Close runs first, so every bin writer and the LC writer are closed before
                // Contents.xml is finalized and the folder is validated. It also clears the actual
                // ID lists.
                Close();

                string path = m_AcqDataPath + "Contents.xml";
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(path);
                string strxmlPath = string.Empty;
                XmlNode xmlNode = null;

                // Set AcqStatus...
                AcqStatus acqCode = AcqStatus.AcqEnd;
                // AcqEnd is written before validation and checksum generation run.
                strxmlPath = XMLNODE_SEPARATOR + "Contents" + XMLNODE_SEPARATOR + "AcqStatus";
                xmlNode = xmlDoc.SelectSingleNode(strxmlPath);
                xmlNode.InnerText = ((int)acqCode).ToString(CultureInfo.InvariantCulture);

                xmlNode = null;

                xmlDoc.Save(path);

                // Validate the data file...
                ValidateDataFile();

                // Generate checksum...
                if (GenerateChecksum) {
                    try {
                        IHashComponent hashComponent = new global::Agilent.MSAcquisition.HashSignature.CHashComponent();

                        hashComponent.GenerateHash(m_DataFilePathName, "AcqData");
                    }
                    catch {
                        // A hash failure surfaces as a CHECKSUM_WARNING exception. The step is
                        // then not reset, because the reset below is skipped.
                        IUserMessage userMsg = new UserMessage(AppModule.BaseDataWriter, string.Empty, ProgramModule.General, BaseDataWriterMessages.CHECKSUM_WARNING);
                        throw new MSDAApplicationException(userMsg);
                    }
                }

                // Let's set icon for the data file...
                if (GenerateIconFile) {
                    try {
                        IFenbeFen iCustomizeFolder = new global::Agilent.MSAcquisition.CustomizeFolder.FenbeFen();
                        iCustomizeFolder.SetMassHunterDataFolderIcon(m_DataFilePathName);
                    }
                    catch {
                        IUserMessage userMsg = new UserMessage(AppModule.BaseDataWriter, string.Empty, ProgramModule.General, BaseDataWriterMessages.CUSTOMICON_WARNING);
                        throw new MSDAApplicationException(userMsg);
                    }
                }

                // The step returns to INITIALIZE rather than ENDSTORINGDATA, so the instance can
                // create another data file afterwards.
                m_CurrentStep = INITIALIZE;
            }
            catch (Exception) {
                throw;
            }

        }

        /// <summary>
        /// This function validates the contents of the data file.
        /// </summary>
        protected void ValidateDataFile() {

            DataFileValidation dataFileValidation = new DataFileValidation();
            bool bValid = dataFileValidation.Validate(m_DataFilePathName);

            if (!bValid) {
                IUserMessage userMsg = new UserMessage(AppModule.BaseDataWriter, string.Empty, ProgramModule.General, BaseDataWriterMessages.InvalidDataFile);
                throw new MSDAApplicationException(userMsg);
            }
        }

        /// <summary>
        /// Write the Scan Header information in the MSScan.bin data file
        /// </summary>
        /// <param name="scanheaderInfo">ScanHeader Information</param>
        public void WriteScanHeader(ScanHeader scanheaderInfo) {
            if (m_CurrentStep >= WRITESCANHEADER) {
                throw new InvalidOperationException();
            }

            scanheaderInfo.ValidateHeaderInfo();

            // Lets write valid entries to the file.
            string path = m_AcqDataPath + "MSScan.bin";

            // FileMode.Create truncates an existing MSScan.bin.
            m_MSScanFileStream = new FileStream(path, FileMode.Create);

            m_MSScanWriter = new BinaryWriter(m_MSScanFileStream);

            int scanRecordLengthPosition = 0;

            try {
                // The write order here is the header layout: FileType, CheckSum, FileVersion,
                // DeviceType, NumOfSpectraPerScan, NumOfSpectraFormats, ScanRecordPadding, then
                // the offset slot.
                m_MSScanWriter.Write((int)scanheaderInfo.FileType);
                m_MSScanWriter.Write(scanheaderInfo.CheckSum);
                m_MSScanWriter.Write(scanheaderInfo.FileVersion);
                m_MSScanWriter.Write((int)scanheaderInfo.DeviceType);
                m_MSScanWriter.Write(scanheaderInfo.NumOfSpectraPerScan);
                m_MSScanWriter.Write(scanheaderInfo.NumOfSpectraFormats);
                m_MSScanWriter.Write(scanheaderInfo.ScanRecordPadding);
                // This is the byte position of the ScanRecordOffset slot. The stream is new and
                // written only forward up to here, so Length equals the position the next write
                // fills.
                scanRecordLengthPosition = (int)m_MSScanWriter.BaseStream.Length;

                m_MSScanWriter.Write(scanheaderInfo.ScanRecordOffset);

                SpectrumFormat spectrumFormat = null;

                PointValueFormat pointValue = null;

                // Each format is written as FormatId, storage mode, compression, X sampling type
                // and value count, followed by five fields per point value.
                for (int i = scanheaderInfo.NumOfSpectraFormats, j = 0; j < i; j++) {
                    spectrumFormat = scanheaderInfo.GetElementForIndex(j);
                    m_MSScanWriter.Write(spectrumFormat.FormatId);
                    m_MSScanWriter.Write((int)spectrumFormat.MSStorageMode);
                    m_MSScanWriter.Write((int)spectrumFormat.CompressionScheme);
                    m_MSScanWriter.Write((int)spectrumFormat.XSamplingType);
                    m_MSScanWriter.Write(spectrumFormat.NumOfValuesPerPoint);

                    for (int k = spectrumFormat.NumOfValuesPerPoint, l = 0; l < k; l++) {
                        pointValue = spectrumFormat.GetElementForIndex(l);
                        m_MSScanWriter.Write(pointValue.PointID);
                        m_MSScanWriter.Write((int)pointValue.Type);
                        m_MSScanWriter.Write(pointValue.ScaleFactor);
                        m_MSScanWriter.Write((int)pointValue.DataType);
                        m_MSScanWriter.Write((int)pointValue.StorageScheme);
                    }
                }

                int iScanRecordLength = (int)m_MSScanWriter.BaseStream.Length;
                // The ScanRecordOffset value from the caller only reserves this slot. Once the
                // format table is written, the header's total length overwrites it, so the field
                // points at the first scan record. The writer then seeks back to the end, so every
                // WriteScanRecord call appends after the header.
                m_MSScanWriter.Seek(scanRecordLengthPosition, SeekOrigin.Begin);
                m_MSScanWriter.Write(iScanRecordLength);
                m_MSScanWriter.Seek(iScanRecordLength, SeekOrigin.Begin);
                m_MSScanWriter.Flush();

                // The header is kept because WriteData and WriteScanRecord read the spectrum
                // count, the padding and the formats by ID from it.
                m_ScanHeader = scanheaderInfo;

                m_CurrentStep = WRITESCANHEADER;
            }
            catch (Exception) {
                // Any failure is replaced by ERR_SCANHEADER, and the step stays unchanged.
                IUserMessage userMsg = new UserMessage(AppModule.BaseDataWriter, string.Empty, ProgramModule.General, BaseDataWriterMessages.ERR_SCANHEADER);
                throw new MSDAApplicationException(userMsg);
            }

        }

        /// <summary>
        /// Write the MSTimeSegments data in the XML file 
        /// </summary>
        /// <param name="msTimeSegments">Collection of Time Segments</param>
        public void WriteTimeSegments(MSTimeSegments msTimeSegments) {

            // Local constants for the method only
            string M_MSTS_FILE = Convert.ToString("MSTS_Example.xml", CultureInfo.InvariantCulture);
            string TIMESEGMENT = Convert.ToString("TIMESEGMENT", CultureInfo.InvariantCulture);
            string TIMESEGMENTS = Convert.ToString("TimeSegments", CultureInfo.InvariantCulture);
            string TIMESEGMENTEXAMPLE = Convert.ToString("TimeSegment[@TimeSegmentID='1']", CultureInfo.InvariantCulture);
            string STARTTIME = Convert.ToString("STARTTIME", CultureInfo.InvariantCulture);
            string ENDTIME = Convert.ToString("ENDTIME", CultureInfo.InvariantCulture);
            string NUMOFSCANS = Convert.ToString("NUMOFSCANS", CultureInfo.InvariantCulture);
            string FIXEDCYCLELENGTH = Convert.ToString("FIXEDCYCLELENGTH", CultureInfo.InvariantCulture);
            string TIMESEGMENTID = Convert.ToString("TimeSegmentID", CultureInfo.InvariantCulture);
            string TIMESEGMENTIDELM = Convert.ToString("TIMESEGMENTID", CultureInfo.InvariantCulture);
            string IRM = Convert.ToString("IRMStatus", CultureInfo.InvariantCulture);

            if (m_CurrentStep < BEGINSTORIGNDATA || m_CurrentStep >= ENDSTORINGDATA) {
                throw new InvalidOperationException();
            }
            Timesegment[] msTimeseg = msTimeSegments.TimeSegments;
            // An empty collection is rejected before the template is copied, so an existing
            // MSTS.xml is kept.
            if (msTimeseg == null || msTimeseg.Length <= 0) {
                throw new ArgumentException();
            }

            // Copy MSTS_Example.xml into MSTS.xml...
            try {
                String filepath = m_AcqDataPath + "MSTS.xml";
                File.Copy(m_AssemblyLocation + M_MSTS_FILE, filepath, true);
                File.SetAttributes(filepath, FileAttributes.Normal);

                // To write the config file info into the archer file
                XmlDocument xmlDoc = new XmlDocument();
                XmlNode timSegNode = null;
                XmlNode tNode = null;
                XmlNode tsParent = null;

                xmlDoc.Load(filepath);

                // Pick up the MSTimeSegment Node                
                String timsegPath = XMLNODE_SEPARATOR + TIMESEGMENTS + XMLNODE_SEPARATOR + TIMESEGMENTEXAMPLE;
                // The TimeSegment with ID 1 is cloned as the prototype and must exist in the
                // template.
                tNode = xmlDoc.SelectSingleNode(timsegPath);
                tsParent = tNode.ParentNode;
                timSegNode = tNode.CloneNode(true);

                //Remove obsolete nodes...
                while (tNode != null) {
                    // Removal walks forward from the sample, so it and later TimeSegment siblings
                    // are removed; nodes before it and other node types stay.
                    if (tNode.NodeType == XmlNodeType.Element && tNode.Name.ToUpperInvariant() == TIMESEGMENT) {
                        XmlNode ele = tNode;
                        tNode = tNode.NextSibling;
                        ele.ParentNode.RemoveChild(ele);
                    }
                    else {
                        tNode = tNode.NextSibling;
                    }
                }
                // Write the master MSTimeSegment Node
                Timesegment timesegment = null;

                Int32 len = msTimeseg.Length;

                for (int enumindex = 0; enumindex < len; enumindex++) {
                    timesegment = msTimeseg[enumindex];
                    timesegment.Validate();
                    // Both the TimeSegmentID attribute and the TimeSegmentID child element are
                    // set, when the template has them.
                    XmlNode newsNode = timSegNode.Clone();
                    //write the MSTS attributes


                    XmlElement tFatNode = newsNode as XmlElement;
                    tFatNode.SetAttribute(TIMESEGMENTID, timesegment.TimeSegmentID.ToString(CultureInfo.InvariantCulture));

                    // Write the children

                    XmlNode childNode = newsNode.FirstChild;
                    while (childNode != null) {
                        if (childNode.NodeType == XmlNodeType.Element) {
                            if (childNode.Name.ToUpperInvariant() == STARTTIME) {
                                // "R" writes a double that parses back to the same value.
                                childNode.InnerText = timesegment.Starttime.ToString("R", CultureInfo.InvariantCulture);
                            }
                            else if (childNode.Name.ToUpperInvariant() == ENDTIME) {
                                childNode.InnerText = timesegment.Endtime.ToString("R", CultureInfo.InvariantCulture);
                            }
                            else if (childNode.Name.ToUpperInvariant() == NUMOFSCANS) {
                                childNode.InnerText = timesegment.NumberOfScans.ToString(CultureInfo.InvariantCulture);
                            }
                            else if (childNode.Name.ToUpperInvariant() == FIXEDCYCLELENGTH) {
                                // The bool becomes 1 or 0.
                                int cle = Convert.ToInt32(timesegment.FixedCycleLength);
                                childNode.InnerText = cle.ToString(CultureInfo.InvariantCulture);
                            }
                            else if (childNode.Name.ToUpperInvariant() == TIMESEGMENTIDELM) {
                                childNode.InnerText = timesegment.TimeSegmentID.ToString(CultureInfo.InvariantCulture);
                            }
                        }
                        childNode = childNode.NextSibling;
                    }

                    // Add the master MSTimeSegment Node to the Document...
                    tsParent.AppendChild(newsNode);
                }

                // Write the IRMStatus if it is valid.
                timSegNode = null;
                timsegPath = XMLNODE_SEPARATOR + TIMESEGMENTS + XMLNODE_SEPARATOR + IRM;
                tNode = xmlDoc.SelectSingleNode(timsegPath);

                if (tNode != null) {
                    // IRMStatus is optional. When present, a filled clone is appended to the end
                    // of its parent and the original is removed, so it ends up behind the
                    // TimeSegment elements appended above.
                    timSegNode = tNode.Clone();
                    tsParent = tNode.ParentNode;
                    int irmStatus = (int)msTimeSegments.StatusForIRM;
                    timSegNode.InnerText = irmStatus.ToString(CultureInfo.InvariantCulture);
                    tsParent.AppendChild(timSegNode);
                    tsParent.RemoveChild(tNode);
                }


                // Save the Xml Document...
                xmlDoc.Save(filepath);
            }
            catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// Function to write the begin logging data...
        /// This function changes the state of the archer file writer.
        /// Once this function is called, the user can call WriteData to 
        /// write the scans.
        /// </summary>
        /// <param name="msdevice">Device Information</param>
        public void BeginWritingData(Device msdevice) {
            // The scan header must be written first; the MS device is optional.
            if (m_CurrentStep >= BEGINWRITINGSCANDATA || m_CurrentStep < WRITESCANHEADER) {
                throw new InvalidOperationException();
            }

            if (msdevice != null) {
                Device[] deviceInfo = new Device[1] { msdevice };
                // WriteDevices needs a step between BeginStoringData and the end of storing, which
                // holds here.
                WriteDevices(deviceInfo);
            }

            m_CurrentStep = BEGINWRITINGSCANDATA;
        }

        /// <summary>
        /// Function to write the scan data and the MS spectrum definition
        /// </summary>
        /// <param name="fileData">Collection of structure containing the spectra values</param>
        /// <param name="scanRecords">Collection of structure containing the spectrum parameter values</param>
        public void WriteData(BinaryFileInfo[] fileData, ScanDetails[] scanRecords) {
            if (m_CurrentStep < BEGINWRITINGSCANDATA || m_CurrentStep >= ENDWRITINGSCANDATA) {
                throw new InvalidOperationException();
            }

            if (fileData.Length <= 0 || fileData.Length != scanRecords.Length) {
                throw new ArgumentException();
            }

            try {
                WriteData(fileData, scanRecords, null, null);
            }
            catch (Exception) {
                throw;
            }

            // WRITESCANDATA is below ENDWRITINGSCANDATA, so WriteData can be called repeatedly
            // until EndWritingData.
            m_CurrentStep = WRITESCANDATA;
        }

        /// <summary>
        /// Function to write the scan data, MS spectrum definition and the MSScan
        /// Xspecific values
        /// </summary>
        /// <param name="fileData">Collection of structure containing the spectra values</param>
        /// <param name="scanRecords">Collection of structure containing the spectrum parameter values</param>
        /// <param name="msscanXSpecificData">Collection of structure containing the MS Scan XSpecific values</param>
        public void WriteData(BinaryFileInfo[] fileData, ScanDetails[] scanRecords, ICoreList<MSScan_XSpecific[]> msscanXSpecificData) {
            if (m_CurrentStep < BEGINWRITINGSCANDATA || m_CurrentStep >= ENDWRITINGSCANDATA) {
                throw new InvalidOperationException();
            }

            if (fileData.Length <= 0 || fileData.Length != scanRecords.Length || fileData.Length != msscanXSpecificData.Count) {
                throw new ArgumentException();
            }

            try {
                int xSpecificByteCount = 0;

                long offset = 0;
                MSScan_XSpecific[] msScanXSpec = null;

                for (int i = scanRecords.Length, j = 0; j < i; j++) {
                    msScanXSpec = msscanXSpecificData[j];
                    offset = WriteXSpecificScanData(msScanXSpec, out xSpecificByteCount);
                    // The XSpecific values go to their own file first, so their offset and byte
                    // count can be stored in the caller's ScanDetails before the records are
                    // written. The caller's array is modified in place.
                    scanRecords[j].XSpecificParamType.Offset = offset;
                    scanRecords[j].XSpecificParamType.ByteCount = xSpecificByteCount;
                }
                WriteData(fileData, scanRecords, null, null);
            }
            catch (Exception) {
                throw;
            }

            m_CurrentStep = WRITESCANDATA;
        }

        /// <summary>
        /// Function to write the scan data, MS spectrum definition, Scan Actuals info and
        /// the Runtime calbration values.
        /// </summary>
        /// <param name="fileData">Collection of structure containing the spectra values</param>
        /// <param name="scanRecords">Collection of structure containing the spectrum parameter values</param>
        /// <param name="scanActuals">Collection of arrays containing the MSActualInfo data</param>
        /// <param name="runtimeCalibration">Collection of Runtime calibration values</param>
        public void WriteData(BinaryFileInfo[] fileData, ScanDetails[] scanRecords, ICoreList<MSActualInfo[]> scanActuals, RunTimeCalibCoeff[] runtimeCalibration) {
            if (m_CurrentStep < BEGINWRITINGSCANDATA || m_CurrentStep >= ENDWRITINGSCANDATA) {
                throw new InvalidOperationException();
            }

            try {

                if (fileData.Length <= 0 || fileData.Length != scanRecords.Length) {
                    throw new ArgumentException();
                }

                // Let's start writing the scan data...
                bool bActuals = false;
                bool bRumtimeCalib = false;

                // Check for Scan Actuals...
                if (scanActuals != null && scanActuals.Count > 0) {
                    bActuals = true;
                }

                // Check for Runtime calibration...
                if (runtimeCalibration != null && runtimeCalibration.Length > 0) {
                    bRumtimeCalib = true;
                }

                BinaryFileInfo scanData = null;
                int i = scanRecords.Length;
                int specPerScan = m_ScanHeader.NumOfSpectraPerScan;
                int scanRecPadding = m_ScanHeader.ScanRecordPadding;

                for (int j = 0; j < i; j++) {
                    scanData = fileData[j];
                    scanData.Validate();
                    long offset = 0;

                    int scanByteCount = 0;
                    int pointCount = 0;
                    int uncompressedbytecount = 0;

                    ScanDetails aScanRecord = scanRecords[j];

                    // Every scan must describe exactly NumOfSpectraPerScan spectra, as fixed by
                    // the scan header.
                    if (aScanRecord.GetSpectrumParamCount() != specPerScan) {
                        throw new Exception(BaseUtilities.GetResourceString("Invalid_SpectrumParamCount", true));
                    }

                    // Loop Thru the SpectrumParamType Struct...
                    for (int k = 0; k < specPerScan; k++) {
                        SpectrumParams spectrumParamsData = aScanRecord.GetElementByIndex(k);
                        int specFormatId = spectrumParamsData.SpectrumFormatId;
                        // Format IDs are matched against the formats written in the scan header.
                        // Zero and negative IDs are rejected before the lookup.
                        if (specFormatId <= 0) {
                            throw new InvalidDataException(BaseUtilities.GetResourceString("UndefinedSpectrumFormat", true));
                        }
                        // Get the Structure...
                        SpectrumFormat spectrumFormat = m_ScanHeader.GetElement(specFormatId);
                        // An unknown format ID means the spectrum cannot be encoded, so the whole
                        // call fails at this scan.
                        if (spectrumFormat == null) {
                            throw new InvalidDataException(BaseUtilities.GetResourceString("InvalidSpectrumFormat", true));
                        }

                        // Get the Spectral format from Scan Header...
                        MSStorageMode msStoragemode = spectrumFormat.MSStorageMode;

                        if (msStoragemode == MSStorageMode.ProfileSpectrum) {
                            offset = WriteProfileScanData(scanData, spectrumFormat, specPerScan, out scanByteCount, out pointCount, out uncompressedbytecount);
                        }
                        else if (msStoragemode == MSStorageMode.PeakDetectedSpectrum) {
                            offset = WritePeakDetectedScanData(scanData, spectrumFormat, specPerScan, out scanByteCount, out pointCount);
                        }
                        else {
                            IUserMessage userMsg = new UserMessage(AppModule.BaseDataWriter, string.Empty, ProgramModule.General, BaseDataWriterMessages.UnSupported_MSStorage);
                            throw new MSDAApplicationException(userMsg);
                        }

                        // Update the ScanDetails
                        spectrumParamsData.SpectrumOffset = offset;
                        spectrumParamsData.ByteCount = scanByteCount;
                        spectrumParamsData.PointCount = pointCount;
                        spectrumParamsData.UncompressedByteCount = uncompressedbytecount;
                    }

                    // Both offsets are reset for every scan, so values the caller left in the
                    // record are never written when no calibration or actuals are stored here. A
                    // value of 0 means none.
                    scanRecords[j].MassCalOffset = 0;
                    // If Runtime calibration is specified, write the Runtime calibration
                    if (bRumtimeCalib) {
                        // runtimeCalibration and scanActuals are indexed by scan. When supplied,
                        // each needs an entry for every scan record; a short array throws part way
                        // through, after the earlier scans are already in the files.
                        runtimeCalibration[j].Validate();
                        scanRecords[j].MassCalOffset = WriteRunTimeCalibCoeffInFile(runtimeCalibration[j].CalibCoeff);
                    }

                    scanRecords[j].NumOfActuals = 0;
                    scanRecords[j].ActualsOffset = 0;

                    // Write Scan Actuals Info...
                    if (bActuals) {
                        // The count and offset written in the record describe one contiguous run
                        // of actuals in MSScanActuals.bin.
                        MSActualInfo[] actualsData = scanActuals[j];
                        scanRecords[j].NumOfActuals = actualsData.Length;
                        scanRecords[j].ActualsOffset = WriteScanActualsInfo(actualsData);
                    }

                    if (scanRecPadding != 0) {
                        // With non-zero header padding, every record must carry exactly
                        // ScanRecordPadding bytes, or the records would drift from the layout the
                        // header declares.
                        if ((scanRecords[j].PaddingBytes == null) || (scanRecords[j].PaddingBytes.Length != m_ScanHeader.ScanRecordPadding)) {
                            throw new InvalidDataException(BaseUtilities.GetResourceString("PaddingBytesMismatch", true));
                        }
                    }
                    WriteScanRecord(scanRecords[j]);
                    m_scancount++;
                } // for (int j = 0; j < i; j++)
            }
            catch (Exception) {
                throw;
            }
            m_CurrentStep = WRITESCANDATA;
        }


        /// <summary>
        /// Write the MSTS_XSpecific values in the XML file 
        /// </summary>
        /// <param name="mstsXSpecificData">Collection containing the MSTS Xspecific Values</param>
        public void WriteTimeSegmentXSpecificData(MSTS_XSpecific[] mstsXSpecificData) {

            // Local constants for the method only
            string M_MSTS_XSPECIFIC = Convert.ToString("MSTS_XSpecific_Example.xml", CultureInfo.InvariantCulture);
            string IONRECORDS = Convert.ToString("IonRecords", CultureInfo.InvariantCulture);
            string IONRECORDEXAMPLE = Convert.ToString("IonRecord[@TimeSegmentID='1']", CultureInfo.InvariantCulture);
            string MASSES = Convert.ToString("MASSES", CultureInfo.InvariantCulture);
            string IONRECORD = Convert.ToString("IONRECORD", CultureInfo.InvariantCulture);
            string TIMESEGMENTID = Convert.ToString("TimeSegmentID", CultureInfo.InvariantCulture);
            string EXPANDXVALUE = Convert.ToString("EXPANDXVALUE", CultureInfo.InvariantCulture);
            string LOWXEXPANDLIMIT = Convert.ToString("LOWXEXPANDLIMIT", CultureInfo.InvariantCulture);
            string HIGHXEXPANDLIMIT = Convert.ToString("HIGHXEXPANDLIMIT", CultureInfo.InvariantCulture);
            string MASS = Convert.ToString("MASS", CultureInfo.InvariantCulture);
            string NAME = Convert.ToString("NAME", CultureInfo.InvariantCulture);
            string ACCUMULATIONTIME = Convert.ToString("ACCUMULATIONTIME", CultureInfo.InvariantCulture);

            if (m_CurrentStep < BEGINSTORIGNDATA || m_CurrentStep >= ENDSTORINGDATA) {
                throw new InvalidOperationException();
            }
            // A null or empty array is rejected before MSTS_XSpecific.xml is touched.
            if (mstsXSpecificData == null || mstsXSpecificData.Length <= 0) {
                throw new ArgumentException();
            }

            // Copy MSTS_XSpecific_Example.xml into MSTS_XSpecific.xml...
            try {
                String filepath = m_AcqDataPath + "MSTS_XSpecific.xml";
                File.Copy(m_AssemblyLocation + M_MSTS_XSPECIFIC, filepath, true);
                File.SetAttributes(filepath, FileAttributes.Normal);

                // To write the config file info into the archer file
                XmlDocument xmlDoc = new XmlDocument();
                XmlNode ionRecNode = null;
                XmlNode tNode = null;
                XmlNode irParent = null;

                xmlDoc.Load(filepath);

                // Pick up the IonRecord Node                
                String timsegXspecificPath = XMLNODE_SEPARATOR + IONRECORDS + XMLNODE_SEPARATOR + IONRECORDEXAMPLE;
                tNode = xmlDoc.SelectSingleNode(timsegXspecificPath);
                irParent = tNode.ParentNode;
                // The IonRecord with TimeSegmentID 1 is the prototype and must exist in the
                // template.
                ionRecNode = tNode.CloneNode(true);

                // Remove the Masses example from Ion Record
                // Goto the first child of the cloned Ion Record.
                XmlNode massNode = ionRecNode.FirstChild;
                bool bMassesNodeExists = false;

                // The prototype keeps only its first Masses element; any others are dropped, so
                // each mass is cloned from a single template.
                while (massNode != null) {
                    if (massNode.NodeType == XmlNodeType.Element && massNode.Name.ToUpperInvariant() == MASSES) {
                        if (bMassesNodeExists) {
                            XmlNode ele = massNode;
                            massNode = massNode.NextSibling;
                            ele.ParentNode.RemoveChild(ele);
                            continue;
                        }
                        else {
                            bMassesNodeExists = true;
                        }
                    }
                    massNode = massNode.NextSibling;
                }

                //Remove obsolete nodes...
                while (tNode != null) {
                    // As with time segments, removal starts at the sample and walks forward.
                    if (tNode.NodeType == XmlNodeType.Element && tNode.Name.ToUpperInvariant() == IONRECORD) {
                        XmlNode ele = tNode;
                        tNode = tNode.NextSibling;
                        ele.ParentNode.RemoveChild(ele);
                    }
                    else {
                        tNode = tNode.NextSibling;
                    }
                }
                // Write the master IonRecord Node
                MSTS_XSpecific timeSegXSpecific = null;

                Int32 len = mstsXSpecificData.Length;

                for (int enumindex = 0; enumindex < len; enumindex++) {
                    timeSegXSpecific = mstsXSpecificData[enumindex];
                    timeSegXSpecific.validate();
                    XmlNode newsNode = ionRecNode.Clone();
                    //write the MSTS attributes
                    XmlElement tFatNode = newsNode as XmlElement;
                    tFatNode.SetAttribute(TIMESEGMENTID, timeSegXSpecific.TimeSegmentID.ToString(CultureInfo.InvariantCulture));

                    // Write the children

                    XmlNode childNode = newsNode.FirstChild;
                    XmlNode ionMassesNode = null;
                    while (childNode != null) {
                        if (childNode.NodeType == XmlNodeType.Element) {
                            if (childNode.Name.ToUpperInvariant() == EXPANDXVALUE) {
                                // The bool becomes 1 or 0.
                                childNode.InnerText = Convert.ToInt32(timeSegXSpecific.ExpandXValues).ToString(CultureInfo.InvariantCulture);
                            }
                            else if (childNode.Name.ToUpperInvariant() == LOWXEXPANDLIMIT) {
                                childNode.InnerText = timeSegXSpecific.LowXExpandLimit.ToString(CultureInfo.InvariantCulture);
                            }
                            else if (childNode.Name.ToUpperInvariant() == HIGHXEXPANDLIMIT) {
                                childNode.InnerText = timeSegXSpecific.HighXExpandLimit.ToString(CultureInfo.InvariantCulture);
                            }
                            else if (childNode.Name.ToUpperInvariant() == MASSES) {
                                ionMassesNode = childNode;
                            }
                        }
                        childNode = childNode.NextSibling;
                    }

                    if (ionMassesNode != null) {
                        if (timeSegXSpecific.Masses != null) {
                            int arrLen = timeSegXSpecific.Masses.Length;
                            for (int Idx = 0; Idx < arrLen; Idx++) {
                                // One Masses clone per mass is appended at the end of the record,
                                // after the other children, in the order of the Masses array.
                                XmlNode ionMassesNodeClone = ionMassesNode.Clone();
                                ionMassesNode.ParentNode.AppendChild(ionMassesNodeClone);
                                for (XmlNode nodeInMasses = ionMassesNodeClone.FirstChild; nodeInMasses != null; nodeInMasses = nodeInMasses.NextSibling) {
                                    if (nodeInMasses.Name.ToUpperInvariant() == MASS) {
                                        nodeInMasses.InnerText = timeSegXSpecific.Masses[Idx].XValue.ToString(CultureInfo.InvariantCulture);
                                    }
                                    else if (nodeInMasses.Name.ToUpperInvariant() == NAME) {
                                        nodeInMasses.InnerText = timeSegXSpecific.Masses[Idx].Name.ToString();
                                    }
                                    else if (nodeInMasses.Name.ToUpperInvariant() == ACCUMULATIONTIME) {
                                        nodeInMasses.InnerText = timeSegXSpecific.Masses[Idx].AccumulationTime.ToString(CultureInfo.InvariantCulture);
                                    }
                                }
                            }
                            // The template Masses element is removed once its clones are in place.
                            ionMassesNode.ParentNode.RemoveChild(ionMassesNode);
                        }
                    }

                    // Add the IonRecord Node to the Document...
                    irParent.AppendChild(newsNode);
                }
                // Save the Xml Document...
                xmlDoc.Save(filepath);
            }
            catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// Function to End the mass spec logging data...
        /// Once this function is called, no more scans can be written to it.
        /// Thus any required data such as massrange and such must be provided
        /// in the construct properties prior to calling this function.
        /// This function changes the state of the archer file writer.
        /// </summary>
        public void EndWritingData() {
            if (m_CurrentStep >= ENDWRITINGSCANDATA || m_CurrentStep < BEGINWRITINGSCANDATA) {
                throw new InvalidOperationException();
            }
            // Closing the scan files also closes the XSpecific, mass-cal and actuals files and
            // drops the default calibration document.
            CloseScanDataFiles();
            m_CurrentStep = ENDWRITINGSCANDATA;
        }

        /// <summary>
        /// This function stores the default calibration in an XML file and returns
        /// the version of the default calibration stored...
        /// </summary>
        /// <param name="calCoeff">The Default Calibration</param>
        public int WriteDefaultCalibration(DefaultCalibCoeff calCoeff) {

            // Local constants for the method only
            string DEFAULTCALIBDEFAULTS = Convert.ToString("DefaultMassCal_Example.xml", CultureInfo.InvariantCulture);
            string DEFAULTMASSCALIBRATION = Convert.ToString("DefaultMassCalibration", CultureInfo.InvariantCulture);
            string DEFAULTCALIBRATIONS = Convert.ToString("DefaultCalibrations", CultureInfo.InvariantCulture);
            string DEFAULTCALIBRATION = Convert.ToString("DefaultCalibration", CultureInfo.InvariantCulture);
            string FILE = Convert.ToString("DefaultMassCalibration", CultureInfo.InvariantCulture);
            string DEFAULTCALIBRATIONID = Convert.ToString("DefaultCalibrationID", CultureInfo.InvariantCulture);
            string STEP = Convert.ToString("STEP", CultureInfo.InvariantCulture);
            string NUMBER = Convert.ToString("Number", CultureInfo.InvariantCulture);
            string NUMBER1 = Convert.ToString("1", CultureInfo.InvariantCulture);
            string NUMBER2 = Convert.ToString("2", CultureInfo.InvariantCulture);

            // Default calibrations are accepted only between BeginStoringData and the end of
            // storing.
            if (m_CurrentStep < BEGINSTORIGNDATA || m_CurrentStep >= ENDSTORINGDATA) {
                throw new InvalidOperationException();
            }

            calCoeff.Validate();

            XmlNode defaultCalNode = null;
            string xmlPath = string.Empty;
            int iID = 0;

            // Copy DefaultMassCal_Example.xml into DefaultMassCal.xml...
            try {
                //Copy defaults only once...
                if (m_defaultCalibNode == null) {
                    // The template is copied and its sample taken as the prototype only on the
                    // first call for this data file. Later calls add to the loaded document and
                    // save all of it again.
                    File.Copy(m_AssemblyLocation + DEFAULTCALIBDEFAULTS, m_defCalibFilePathName, true);
                    File.SetAttributes(m_defCalibFilePathName, FileAttributes.Normal);
                    m_defaultCalibDoc = new XmlDocument();
                    m_defaultCalibDoc.Load(m_defCalibFilePathName);

                    xmlPath = XMLNODE_SEPARATOR + DEFAULTMASSCALIBRATION + XMLNODE_SEPARATOR + DEFAULTCALIBRATIONS + XMLNODE_SEPARATOR + DEFAULTCALIBRATION;
                    defaultCalNode = m_defaultCalibDoc.SelectSingleNode(xmlPath);
                    // The sample calibration is detached so it is neither counted in the IDs nor
                    // saved.
                    m_defaultCalibNode = defaultCalNode.CloneNode(true);
                    defaultCalNode.ParentNode.RemoveChild(defaultCalNode);
                    defaultCalNode = null;
                }
                XmlNode mainNode = null;
                xmlPath = XMLNODE_SEPARATOR + FILE + XMLNODE_SEPARATOR + DEFAULTCALIBRATIONS;
                mainNode = m_defaultCalibDoc.SelectSingleNode(xmlPath);

                //Create and add a new node to the temp doc...
                defaultCalNode = m_defaultCalibNode.Clone();
                // The ID returned is the child count after this append, so IDs are 1-based per
                // data file: the first call returns 1, the second 2. This holds only while the
                // container has no child nodes other than these calibrations, because ChildNodes
                // counts every node kind.
                mainNode.AppendChild(defaultCalNode);

                //Get the current count of this node under Default Calibrations.
                iID = mainNode.ChildNodes.Count;

                //Write in the ID...
                XmlElement defCalibNode = defaultCalNode as XmlElement;
                defCalibNode.SetAttribute(DEFAULTCALIBRATIONID, iID.ToString(CultureInfo.InvariantCulture));


                // Now we have the default calibration node selected...
                // Go through its elements and populate the values.
                for (XmlNode calLevel = defaultCalNode.FirstChild; calLevel != null; calLevel = calLevel.NextSibling) {
                    // Steps are matched by their trimmed Number attribute. Steps other than 1 and
                    // 2 keep their template content.
                    if (calLevel.NodeType == XmlNodeType.Element && calLevel.Name.ToUpperInvariant() == STEP) {
                        XmlElement stepCalLevel = calLevel as XmlElement;
                        if (stepCalLevel.GetAttribute(NUMBER).Trim() == NUMBER1) {
                            UpdateDefaultCalStep1(calLevel, calCoeff);
                        }
                        else if (stepCalLevel.GetAttribute(NUMBER).Trim() == NUMBER2) {
                            UpdateDefaultCalStep2(calLevel, calCoeff);
                        }
                    }
                }
                m_defaultCalibDoc.Save(m_defCalibFilePathName);
            }
            catch (Exception) {
                throw;
            }

            
            return iID;
        }

        /// <summary>
        /// This function takes an input of as an array of MSActualDef and
        /// writes them out to MSActualDefs.xml file under the AcqData folder.
        /// </summary>
        /// <param name="actualDefintions">The array of MSActualDef</param>
        public void WriteActualDefinitions(MSActualDef[] actualDefintions) {

            // Local constants for the method only
            string MSACTUALDEFS = Convert.ToString("MSActualDefs_Example.xml", CultureInfo.InvariantCulture);
            string ACTUALSDEF = Convert.ToString("ActualsDef", CultureInfo.InvariantCulture);
            string ACTUALS = Convert.ToString("Actuals[@Type='", CultureInfo.InvariantCulture);
            string SUFFIX = Convert.ToString("']", CultureInfo.InvariantCulture);

            if (m_CurrentStep < BEGINSTORIGNDATA || m_CurrentStep >= ENDSTORINGDATA) {
                throw new InvalidOperationException();
            }

            // Copy MSActualDefs_Example.xml into MSActualDefs.xml...
            try {
                String filepath = m_AcqDataPath + "MSActualDefs.xml";
                File.Copy(m_AssemblyLocation + MSACTUALDEFS, filepath, true);
                File.SetAttributes(filepath, FileAttributes.Normal);

                // With no definitions, the template is kept unchanged and no IDs are registered.
                if (actualDefintions != null && actualDefintions.Length > 0) {
                    // Let's parse the incoming array to see if they are valid...
                    //Let's have some temporary arrays...
                    List<MSActualDef> tempScanActualsDef = new List<MSActualDef>();
                    List<MSActualDef> tempPeriodicActualsDef = new List<MSActualDef>();

                    for (int actDefLength = actualDefintions.Length, i = 0; i < actDefLength; i++) {
                        if (actualDefintions[i].ActualType == ActualType.ScanActual) {
                            tempScanActualsDef.Add(actualDefintions[i]);
                        }
                        else if (actualDefintions[i].ActualType == ActualType.PeriodicActual) {
                            tempPeriodicActualsDef.Add(actualDefintions[i]);
                        }
                        else {
                            // The template copy has already replaced MSActualDefs.xml when this
                            // throws.
                            throw new ArgumentException(BaseUtilities.GetResourceString("IncorrectActualType", true));
                        }
                    }

                    // To write the config file info into the archer file
                    XmlDocument xmlDoc = new XmlDocument();
                    XmlNode actualNode = null;
                    XmlNode tempNode = null;
                    XmlNode actParent = null;

                    xmlDoc.Load(filepath);
                    string actPath = string.Empty;

                    // Write the Scan Actuals only if there are valid entries...
                    actPath = XMLNODE_SEPARATOR + ACTUALSDEF + XMLNODE_SEPARATOR + ACTUALS + (int)ActualType.ScanActual + SUFFIX;
                    actParent = xmlDoc.SelectSingleNode(actPath);
                    if (tempScanActualsDef.Count > 0) {
                        //Copy the ScanActual sample node into actualNode
                        tempNode = actParent.FirstChild;
                        // The first child of each Actuals section is the prototype.
                        // RemoveAllChildren keeps the section's attributes, so the Type attribute
                        // that located it survives.
                        actualNode = tempNode.CloneNode(true);
                        RemoveAllChildren(actParent);
                        tempNode = null;

                        // Write the master ScanActual Nodes
                        for (int actualslength = tempScanActualsDef.Count, j = 0; j < actualslength; j++) {

                            tempNode = actualNode.Clone();
                            UpdateActualsNode(tempNode, tempScanActualsDef[j]);
                            actParent.AppendChild(tempNode);
                            // IDs are appended without clearing the lists, so IDs from earlier
                            // calls for the same data file stay valid.
                            m_ScanActualIDList.Add(tempScanActualsDef[j].ActualId);
                        }
                    }
                    else {
                        // A kind with no definitions has its whole Actuals section removed from
                        // the file.
                        actParent.ParentNode.RemoveChild(actParent);
                    }


                    // Write the Periodic Actuals only if there are valid entries...

                    actPath = XMLNODE_SEPARATOR + ACTUALSDEF + XMLNODE_SEPARATOR + ACTUALS + (int)ActualType.PeriodicActual + SUFFIX;
                    actParent = xmlDoc.SelectSingleNode(actPath);
                    if (tempPeriodicActualsDef.Count > 0) {

                        //Copy the PeriodicActual sample node into actualNode
                        tempNode = actParent.FirstChild;
                        actualNode = tempNode.CloneNode(true);
                        RemoveAllChildren(actParent);
                        tempNode = null;

                        // Write the master PeriodicActual Nodes
                        for (int actualslength = tempPeriodicActualsDef.Count, j = 0; j < actualslength; j++) {

                            tempNode = actualNode.Clone();
                            UpdateActualsNode(tempNode, tempPeriodicActualsDef[j]);
                            actParent.AppendChild(tempNode);
                            m_PeriodicActualIDList.Add(tempPeriodicActualsDef[j].ActualId);
                        }
                    }
                    else {
                        actParent.ParentNode.RemoveChild(actParent);
                    }

                    xmlDoc.Save(filepath);    
                }
            }
            catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// This function copies the contents of the specified file to the 
        /// AcqData folder as MSActualDefs.xml file
        /// </summary>
        /// <param name="actualDefintionsXmlFile">The file containing the actual defnitions</param>
        public void WriteActualDefinitions(string actualDefintionsXmlFile) {

            if (String.IsNullOrEmpty(actualDefintionsXmlFile)) {
                throw new ArgumentNullException(actualDefintionsXmlFile);
            }
            else if (!File.Exists(actualDefintionsXmlFile)) {
                string resMsg = BaseUtilities.GetResourceString("FileNotFound", true);
                StringBuilder outMsg = new StringBuilder();
                outMsg.AppendFormat(resMsg, actualDefintionsXmlFile);
                throw new FileNotFoundException(outMsg.ToString());
            }

            // The IDs are parsed before the copy, so an unreadable definitions file throws without
            // replacing MSActualDefs.xml.
            ReadActualsDefDetails(actualDefintionsXmlFile);

            string actualsDefDestination = m_AcqDataPath + "MSActualDefs.xml";
            File.Copy(actualDefintionsXmlFile, actualsDefDestination, true);
            File.SetAttributes(actualsDefDestination, FileAttributes.Normal);
        }

        /// <summary>
        /// This function writes the periodicActuals information.
        /// Periodic Actuals should contain a unique ActualId and correspond to the
        /// periodicActualsId present in the MSActualDefs.xml file. There should not be
        /// a previously written periodicActual with the same timestamp.
        /// </summary>
        /// <param name="periodicActuals">The array of Periodic actuals that are to be written</param>
        public void WritePeriodicActuals(MSActualInfo[] periodicActuals) {
            // No step check is made here. The periodic actuals file is created on the first
            // non-empty call, and an empty array returns offset 0 without creating it.
            WriteActualsInfo(m_PeriodicActualWriter, periodicActuals, false);
        }

        /// <summary>
        /// Writes the sample information into AcqData/sample_info.xml through the sample information writer.
        /// </summary>
        /// <param name="sampleInfo">The sample information, null if there is none</param>
        public void WriteSample(Sample sampleInfo) {
            if (m_CurrentStep < BEGINSTORIGNDATA || m_CurrentStep >= ENDSTORINGDATA) {
                throw new InvalidOperationException();
            }
            // A null sample writes nothing, and no sample_info.xml is produced.
            if (sampleInfo == null) {
                return;
            }
            sampleInfo.Validate();

            // systemNames and dataValues are parallel and must keep the same order and length, 24
            // entries each.
            string[] systemNames = { "Sample ID", "Sample Name", "Rack Code", "Rack Position", "Plate Code", "Plate Position",
                "Sample Position", "Method", "Override DA Method", "Data File", "Sample Type", "Balance Override",
                "Inj Vol (\u00b5l)", "Equilib Time (min)", "Dilution", "Wt/Vol", "Comment", "Barcode", "Level Name",
                "AcqTime", "SampleLockedRunMode", "RunCompletedFlag", "OperatorName", "InstrumentName" };
            string[] dataValues = { sampleInfo.SampleId, sampleInfo.SampleName, sampleInfo.RackCode, sampleInfo.RackPosition,
                sampleInfo.PlateCode, sampleInfo.PlatePosition, sampleInfo.SamplePosition, sampleInfo.AcqMethodNamePath,
                sampleInfo.DaMethodNamePath, sampleInfo.DataFileNamePath, sampleInfo.SampleType, sampleInfo.BalanceType,
                sampleInfo.InjectionVolume.ToString(CultureInfo.InvariantCulture), sampleInfo.EquilibrationTime.ToString(CultureInfo.InvariantCulture),
                sampleInfo.DilutionFactor.ToString(CultureInfo.InvariantCulture), sampleInfo.WeightToVolume.ToString(CultureInfo.InvariantCulture),
                sampleInfo.Comments, sampleInfo.BarCode, sampleInfo.CalibLevelName,
                sampleInfo.AcqTime.ToString("s", CultureInfo.InvariantCulture), sampleInfo.LockedMode.ToString(CultureInfo.InvariantCulture),
                sampleInfo.SampleCompletedStatus.ToString(CultureInfo.InvariantCulture), sampleInfo.UserName, m_InstrumentName };
            int[] dataTypes = new int[systemNames.Length];
            for (int i = 0; i < dataTypes.Length; i++) {
                dataTypes[i] = (int)VarEnum.VT_BSTR;
            }
            // These indices point into systemNames. 12 to 15 are Inj Vol, Equilib Time, Dilution
            // and Wt/Vol as doubles; 19 is AcqTime as a date; 20 and 21 are SampleLockedRunMode
            // and RunCompletedFlag as bools. Reordering the names means moving these indices too.
            dataTypes[12] = dataTypes[13] = dataTypes[14] = dataTypes[15] = (int)VarEnum.VT_R8;
            dataTypes[19] = (int)VarEnum.VT_DATE;
            dataTypes[20] = dataTypes[21] = (int)VarEnum.VT_BOOL;

            // Custom attributes follow the standard fields, named by their system name prefix.
            List<string> names = new List<string>(systemNames);
            List<string> displayNames = new List<string>(systemNames);
            List<string> values = new List<string>(dataValues);
            List<int> types = new List<int>(dataTypes);
            if (sampleInfo.CustomAttributes != null) {
                foreach (SampleCustomAttribute attribute in sampleInfo.CustomAttributes) {
                    // A custom attribute's internal name is its prefix plus its name, while its
                    // display name is the bare name. All custom values are strings, and no units
                    // are passed for any field.
                    names.Add(attribute.SystemNamePrefix + attribute.AttributeName);
                    displayNames.Add(attribute.AttributeName);
                    values.Add(attribute.AttributeValue);
                    types.Add((int)VarEnum.VT_BSTR);
                }
            }
            string[] arrNames = names.ToArray();
            string[] arrDisplayNames = displayNames.ToArray();
            string[] arrValues = values.ToArray();
            int[] arrTypes = types.ToArray();
            string[] arrUnits = null;

            global::Agilent.MSAcquisition.SampleInfoRW.ITallalorSampleInfoWriter sampleWriter = new global::Agilent.MSAcquisition.SampleInfoRW.TallalorSampleInfo();
            sampleWriter.SaveSampleInfo(m_DataFilePathName, "AcqData", ref arrNames, ref arrDisplayNames, ref arrValues, ref arrTypes, ref arrUnits);
        }

        /// <summary>
        /// Use this function to start writing a Non-MS device
        /// with the LCDataWriter class.
        /// </summary>
        /// <param name="device">Non-MS device for Translation</param>
        public void BeginWritingNonMSDataForDevice(Device device) {
            if (m_CurrentStep < BEGINSTORIGNDATA || m_CurrentStep >= ENDSTORINGDATA) {
                throw new InvalidOperationException();
            }

            // One LCDataWriter serves every non-MS device of the data file. It is opened on the
            // first device and closed only by Close.
            if (m_lcDataWriter == null) {
                m_lcDataWriter = new Agilent.MassSpectrometry.Acquisition.LCDataWriter();
                m_lcDataWriter.Open(m_DataFilePathName);
            }

            // The device type and vendor enums are passed as their numeric values.
            m_lcDataWriter.StartDevice(device.DeviceName, device.ModelName, device.OrdinalNumber, device.SerialNumber, Convert.ToInt32(device.DeviceType, CultureInfo.InvariantCulture));

            m_lcDataWriter.SetDeviceVendor(Convert.ToInt32(device.DeviceVendor, CultureInfo.InvariantCulture));

            // A non-null device marks an open device; AddChromatogram, AddSignal, AddSpectrum and
            // EndWritingNonMSDataForDevice require one.
            m_NonMSDevice = device;
        }

        /// <summary>
        /// Requires an open non-MS device between BeginStoringData and the end of storing.
        /// </summary>
        public void AddChromatogram(string Name, string Description, double XStart, double XDelta,
            string YAxisLabel, double[] YArray) {
            if (m_CurrentStep < BEGINSTORIGNDATA || m_CurrentStep >= ENDSTORINGDATA || m_NonMSDevice == null) {
                throw new InvalidOperationException();
            }
            
            m_lcDataWriter.AddChromatogram(Name, Description, XStart, XDelta, YAxisLabel, YArray);


        }

        public void AddSignal(string Name, string Description, double XStart, double XDelta, string YAxisLabel,
            double[] YArray) {
            if (m_CurrentStep < BEGINSTORIGNDATA || m_CurrentStep >= ENDSTORINGDATA || m_NonMSDevice == null) {
                throw new InvalidOperationException();
            }

            m_lcDataWriter.AddSignal(Name, Description, XStart, XDelta, YAxisLabel, YArray);
        }

        public void AddSpectrum(double ScanTime, double SamplingPeriod, double XStart, double[] YArray) {
            if (m_CurrentStep < BEGINSTORIGNDATA || m_CurrentStep >= ENDSTORINGDATA || m_NonMSDevice == null) {
                throw new InvalidOperationException();
            }
            m_lcDataWriter.AddSpectrum(ScanTime, SamplingPeriod, XStart, YArray);
        }

        /// <summary>
        /// Use this function to end writing the current Non-MS device
        /// with the LCDataWriter class.
        /// </summary>
        public void EndWritingNonMSDataForDevice() {
            if (m_CurrentStep < BEGINSTORIGNDATA || m_CurrentStep >= ENDSTORINGDATA || m_NonMSDevice == null) {
                throw new InvalidOperationException();
            }

            m_lcDataWriter.EndDevice();
            m_NonMSDevice = null;
            // After this, WriteDevices extends the existing Devices.xml instead of replacing it
            // with the template.
            m_writtenNonMSDevice = true;
        }

        /// <summary>
        /// Sets and gets whether or not the data file checksum file
        /// is to be created when the data file is generated.
        /// </summary>
        public bool GenerateChecksum {
            get { return m_GenerateChecksum; }
            set { m_GenerateChecksum = value; }
        }

        /// <summary>
        /// Sets and gets whether or not the data file is to have
        /// an icon assigned to it based on the instrument that
        /// created it.
        /// </summary>
        public bool GenerateIconFile {
            get { return m_SetCustomIcon; }
            set { m_SetCustomIcon = value; }
        }
        #endregion // Write Methods
        #region Archer File creation, Validation and Closure Methods
        /// <summary>
        /// Internal function to create a virtual data file structure
        /// </summary>
        /// <param name="dataFileName">Path and name of the top level folder for the .d file</param>
        /// <param name="bOverwrite">Boolean value indicating whether to overwrite the existing file or not</param>
        protected virtual void CreateArcherDataFile(string dataFileName, bool bOverwrite) {

            if (dataFileName.Equals(string.Empty)) {
                throw new ArgumentException();
            }

            // Check our step, the data file can only be created once.
            if (m_CurrentStep >= DATAFILECREATED) {
                throw new InvalidOperationException();
            }
            // A plain file bearing the folder's name is deleted so the folder can be created. Its
            // read-only flag is cleared first because File.Delete refuses read-only files.
            if (File.Exists(dataFileName)) {
                if ((File.GetAttributes(dataFileName) & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly) {
                    File.SetAttributes(dataFileName, System.IO.FileAttributes.Normal);
                }
                File.Delete(dataFileName);
            }

            // Create the folder structure


            if (!(Directory.Exists(dataFileName))) {
                Directory.CreateDirectory(dataFileName);
            }
            else {
                // Without overwrite, an existing folder keeps its other contents, but AcqData
                // below is always wiped and recreated and Results is removed.
                if (bOverwrite) {
                    // remove the read-only attribute if any
                    string[] files = Directory.GetFiles(dataFileName, "*", System.IO.SearchOption.AllDirectories);
                    // A recursive Directory.Delete fails on read-only files, so every file's
                    // attributes are reset before deleting.
                    foreach (string fileName in files) {
                        File.SetAttributes(fileName, FileAttributes.Normal);
                    }
                    // delete the sub folders and files...
                    Directory.Delete(dataFileName, true);
                    // create a new one...
                    Directory.CreateDirectory(dataFileName);
                }
            }

            string acqdataDir = dataFileName + Path.DirectorySeparatorChar + "AcqData";
            // AcqData always starts empty, whatever bOverwrite says.
            if (!(Directory.Exists(acqdataDir))) {
                Directory.CreateDirectory(acqdataDir);
            }
            else {
                // remove the read-only attribute if any
                string[] files = Directory.GetFiles(acqdataDir, "*", System.IO.SearchOption.AllDirectories);
                foreach (string fileName in files) {
                    File.SetAttributes(fileName, FileAttributes.Normal);
                }
                // delete the sub folders and files...
                Directory.Delete(acqdataDir, true);
                // create a new one...
                Directory.CreateDirectory(acqdataDir);
            }

            string resultsDir = dataFileName + Path.DirectorySeparatorChar + "Results";
            // Results is only removed here, never recreated.
            if (Directory.Exists(resultsDir)) {
                // remove the read-only attribute if any
                string[] files = Directory.GetFiles(resultsDir, "*", System.IO.SearchOption.AllDirectories);
                foreach (string fileName in files) {
                    File.SetAttributes(fileName, FileAttributes.Normal);
                }
                // delete the sub folders and files...
                Directory.Delete(resultsDir, true);
            }

            // Write the step...
            m_CurrentStep = DATAFILECREATED;
        }
        #endregion // Archer File creation, Validation and Closure Methods

        #region Methods to write out scan data (Profile and Peakdetected only)

        /// <summary>
        /// Writes a profile spectrum into MSProfile.bin and returns its offset.
        /// </summary>
        /// <param name="scanData">Spectra values of the scan</param>
        /// <param name="spectrumFormat">Format of the spectrum</param>
        /// <param name="numOfSpectraPerScan">Number of spectra per scan</param>
        /// <param name="byteCountWritten">Bytes written</param>
        /// <param name="pointCountWritten">Points written</param>
        /// <param name="uncompressedbytecount">Byte count before compression</param>
        protected long WriteProfileScanData(BinaryFileInfo scanData, SpectrumFormat spectrumFormat, int numOfSpectraPerScan, out int byteCountWritten, out int pointCountWritten, out int uncompressedbytecount) {
            byteCountWritten = 0;
            pointCountWritten = 0;
            uncompressedbytecount = 0;

            long offset = 0;
            try {
                // Check to see if the bw has been created...
                if (m_ProfileScanWriter == null) {
                    string path = m_AcqDataPath + "MSProfile.bin";

                    m_ProfileFileStream = new FileStream(path, FileMode.Create);

                    m_ProfileScanWriter = new BinaryWriter(m_ProfileFileStream);
                    m_ProfileScanWriter.Write((int)FileType.MSProfileDataBin);

                    // Every MSProfile.bin starts with the 4-byte FileType value followed by 64
                    // zero bytes. The first spectrum therefore lands at offset 68.
                    const int numberOfBytes = 64;
                    byte[] nullBytes = new byte[numberOfBytes];
                    m_ProfileScanWriter.Write(nullBytes);
                }

                // The bin file and its header are created before this check, so a scan made only
                // of dummy spectra still leaves a header-only MSProfile.bin. A real spectrum's
                // offset is the file length before its first byte is appended.
                bool bDummy = scanData.GetDummyFlagInfo(spectrumFormat.FormatId);

                if (bDummy) {
                    if (numOfSpectraPerScan > 1) {
                        // -1 marks a dummy spectrum that holds no bytes. This is allowed only when
                        // a scan carries more than one spectrum; a single dummy spectrum is
                        // rejected below.
                        offset = -1;
                        return offset;
                    }
                    else {
                        throw new InvalidDataException(BaseUtilities.GetResourceString("Err_DummySpecFormat", true));
                    }
                }

                // Get the current position, this is where the scan will start...
                offset = m_ProfileScanWriter.BaseStream.Length;

                // The compression stuff...
                PointValueFormat pointValue = null;
                int pointCount = 0;

                CompressionScheme compressionScheme = spectrumFormat.CompressionScheme;

                //Storing the sizes of all components that may have to
                //be compressed.
                List<int> lBytes = new List<int>();

                //Storing the Data into 2d array list array that  may have to
                //be compressed.
                List<Array> lStorage = new List<Array>();


                int totalBytesWritten = 0;

                // Get the points in the data file, there are two points per data point,
                // the x value and the corresponding y value...
                int TotalNumOfPoints = spectrumFormat.NumOfValuesPerPoint;
                int formatId = spectrumFormat.FormatId;

                for (int i = 0; i < TotalNumOfPoints; i++) {
                    pointValue = spectrumFormat.GetElementForIndex(i);

                    object dataarray = scanData.GetScanData(formatId, pointValue.Type);

                    if (dataarray != null) {
                        Array dataArrayForStartAndDelta = GetDataArrayForStartAndDelta(dataarray, pointValue.DataType, pointValue.StorageScheme);
                        if (dataArrayForStartAndDelta == null) {
                            throw new ArgumentException(BaseUtilities.GetResourceString("ValueNotAnArray", true));
                        }
                        int byteCount = GetByteCount(dataArrayForStartAndDelta.Length, pointValue.DataType);


                        // if take the no compression route, write it straight into the binary writer...
                        if (compressionScheme == CompressionScheme.NoCompression) {
                            WriteProfileDataIntoBinaryFile(i, dataArrayForStartAndDelta, byteCount, pointValue.StorageScheme, out pointCount);
                        }
                        else {
                            // Storing the size... 
                            lStorage.Add(dataArrayForStartAndDelta);
                            // For compressed formats the arrays are only collected here; they are
                            // written once after the loop.
                            lBytes.Add(byteCount);
                            totalBytesWritten += byteCount;
                            pointCount = GetPointCount(dataArrayForStartAndDelta, pointValue.StorageScheme);
                        }
                        // The point count reported is the largest across the point values. A
                        // StartPlusIncrement X array, which counts 0, therefore does not lower it.
                        if (pointCount > pointCountWritten) {
                            pointCountWritten = pointCount;
                        }
                    }
                    else {
                        throw new Exception(BaseUtilities.GetResourceString("MissingScanData", true));
                    }
                }

                // Check if there is compression...
                if (compressionScheme == CompressionScheme.NoCompression) {
                    // Uncompressed, the byte count is simply what was appended since the offset.
                    byteCountWritten = (int)(m_ProfileScanWriter.BaseStream.Length - offset);
                }
                else if (totalBytesWritten > 0) {

                    // The concatenation buffer is kept between spectra and reallocated only when
                    // the total size changes. Its Length therefore always equals
                    // totalBytesWritten, which the LZF call below relies on.
                    if (m_ProfileCompressByteArray == null || m_ProfileCompressTotalByteCount != totalBytesWritten) {
                        m_ProfileCompressByteArray = new byte[totalBytesWritten];
                        m_ProfileCompressTotalByteCount = totalBytesWritten;
                    }

                    byte[] tempStataArray = m_ProfileCompressByteArray;

                    // Copy stuff stored in the list into a temporary byte array, for it to be compressed later...
                    int idx = 0;
                    // All point-value arrays of one spectrum are joined in format order and
                    // compressed as a single block. Only the combined compressed length and
                    // uncompressed length are recorded, not per-array sizes.
                    for (int count = lStorage.Count, j = 0; j < count; j++) {
                        int byteCount = lBytes[j];
                        System.Buffer.BlockCopy(lStorage[j], 0, tempStataArray, idx, byteCount);
                        idx += byteCount;
                    }

                    MemoryStream tempFileStream = new MemoryStream();
                    byte[] compressedArray = null;

                    //compression...
                    if (compressionScheme == CompressionScheme.GZip) {
                        DeflateStream compressStream = new DeflateStream(tempFileStream, CompressionMode.Compress, true);
                        compressStream.Write(tempStataArray, 0, totalBytesWritten);
                        compressStream.Close();
                        compressedArray = tempFileStream.ToArray();
                    }
                    else if (compressionScheme == CompressionScheme.LZ77) {
                        GZipStream compressStream = new GZipStream(tempFileStream, CompressionMode.Compress, true);
                        compressStream.Write(tempStataArray, 0, totalBytesWritten);
                        compressStream.Close();
                        compressedArray = tempFileStream.ToArray();
                    }
                    else if (compressionScheme == CompressionScheme.LZF) {
                        if (m_lzfCompression == null) {
                            m_lzfCompression = new LzfCompression();
                        }
                        // LZF can make incompressible input slightly larger, so the output buffer
                        // is the input size plus a 1/32 margin plus 100 bytes. For a 3200-byte
                        // spectrum that is 3200 + 100 + 100 = 3400 bytes. Only the first size
                        // bytes returned are copied out.
                        byte[] temp = new byte[tempStataArray.Length + tempStataArray.Length / 32 + 100];

                        int size = m_lzfCompression.CompressToBuffer(tempStataArray, tempStataArray.Length, temp);
                        compressedArray = new byte[size];
                        System.Buffer.BlockCopy(temp, 0, compressedArray, 0, size);
                    }
                    else {
                        throw new System.NotSupportedException(compressionScheme.ToString());
                    }

                    // Done...Write it into the binary writer...
                    m_ProfileScanWriter.Write(compressedArray);

                    // With compression, the record holds both the compressed and the uncompressed
                    // size.
                    uncompressedbytecount = totalBytesWritten;
                    byteCountWritten = compressedArray.Length;
                }
                else {
                    // If every array was empty, nothing is written and the spectrum gets offset 0.
                    uncompressedbytecount = 0;
                    byteCountWritten = 0;
                }
                m_ProfileScanWriter.Flush();
            }

            catch (Exception) {
                throw;
            }

            // A spectrum with neither bytes nor points gets offset 0. Real spectra start at 68 or
            // later because of the file header, so 0 cannot be taken for stored data.
            if (byteCountWritten == 0 && pointCountWritten == 0) {
                offset = 0;
            }

            return offset;


        }

        /// <summary>
        /// Writes a peak detected spectrum into MSPeak.bin and returns its offset.
        /// </summary>
        /// <param name="scanData">Spectra values of the scan</param>
        /// <param name="spectrumFormat">Format of the spectrum</param>
        /// <param name="numOfSpectraPerScan">Number of spectra per scan</param>
        /// <param name="byteCountWritten">Bytes written</param>
        /// <param name="pointCountWritten">Points written</param>
        protected virtual long WritePeakDetectedScanData(BinaryFileInfo scanData, SpectrumFormat spectrumFormat, int numOfSpectraPerScan, out int byteCountWritten, out int pointCountWritten) {
            byteCountWritten = 0;
            pointCountWritten = 0;

            long offset = 0;
            try {
                // Check to see if the bw has been created...				

                if (m_PeakScanWriter == null) {
                    string path = m_AcqDataPath + "MSPeak.bin";

                    m_PeakFileStream = new FileStream(path, FileMode.Create);

                    m_PeakScanWriter = new BinaryWriter(m_PeakFileStream);
                    m_PeakScanWriter.Write((int)FileType.MSPeakDataBin);

                    const int numberOfBytes = 64;
                    byte[] nullBytes = new byte[numberOfBytes];
                    m_PeakScanWriter.Write(nullBytes);
                }

                bool bDummy = scanData.GetDummyFlagInfo(spectrumFormat.FormatId);

                if (bDummy) {
                    if (numOfSpectraPerScan > 1) {
                        offset = -1;
                        return offset;
                    }
                    else {
                        throw new InvalidDataException(BaseUtilities.GetResourceString("Err_DummySpecFormat", true));
                    }
                }

                offset = m_PeakScanWriter.BaseStream.Length;

                byteCountWritten = 0;
                pointCountWritten = 0;

                PointValueFormat pointValue = null;
                int pointCount = 0;

                // Get the points in the data file, there are two points per data point,
                // the x value and the corresponding y value...
                int TotalNumOfPoints = spectrumFormat.NumOfValuesPerPoint;
                int formatId = spectrumFormat.FormatId;

                for (int i = 0; i < TotalNumOfPoints; i++) {
                    pointValue = spectrumFormat.GetElementForIndex(i);

                    object dataarray = scanData.GetScanData(formatId, pointValue.Type);

                    if (dataarray != null) {
                        Array dataArrayForStartAndDelta = null;

                        dataArrayForStartAndDelta = GetDataArrayForStartAndDelta(dataarray, pointValue.DataType, pointValue.StorageScheme);
                        // Point values are written back to back in format order, with no length
                        // prefix per array.
                        WritePeakDataIntoBinaryFile(i, dataArrayForStartAndDelta, pointValue.DataType, pointValue.StorageScheme, out pointCount);
                        if (pointCount > pointCountWritten) {
                            pointCountWritten = pointCount;
                        }
                    }
                    else {
                        throw new Exception(BaseUtilities.GetResourceString("MissingScanData", true));
                    }
                }
                byteCountWritten = (int)(m_PeakScanWriter.BaseStream.Length - offset);
                m_PeakScanWriter.Flush();
            }
            catch (Exception) {
                throw;
            }

            if (byteCountWritten == 0 && pointCountWritten == 0) {
                offset = 0;
            }

            return offset;
        }
        #endregion

        #region Methods to write out scan data (MSScan_XSpecific values only)

        /// <summary>
        /// The function writes the MSScan XSpecific values of a scan and returns
        /// the offset at which they were written.
        /// </summary>
        /// <param name="msscanXSpecificData">the ms scan XSpecific values</param>
        /// <param name="byteCountWritten">Bytes written</param>
        private long WriteXSpecificScanData(MSScan_XSpecific[] msscanXSpecificData, out int byteCountWritten) {

            try {
                // Check to see if the bw has been created...				
                if (m_XSpecificScanWriter == null) {
                    string path = m_AcqDataPath + "MSScan_XSpecific.bin";

                    FileStream m_XSpectrumFileStream = new FileStream(path, FileMode.Create);

                    // The XSpecific file is created on first use and stays open until the scan
                    // files are closed.
                    m_XSpecificScanWriter = new ArcherBinaryWriter(ref m_XSpectrumFileStream, FileType.MSScanXSpecificDataBin, BaseDataWriter.XSPECIFIC_MSSCAN_FILEVERSION);
                }

                // The offset is the file length before this scan's values, because all writes
                // append.
                long offset = m_XSpecificScanWriter.BaseStream.Length;

                // Write out the MSScan XSpecific values one per each SpectrumParams and the Xspecifc masses
                // for each of those XSpecific values.

                for (int i = msscanXSpecificData.Length, j = 0; j < i; j++) {
                    MSScan_XSpecific spectrumMSScanXSpecific = msscanXSpecificData[j];
                    spectrumMSScanXSpecific.validate();
                    m_XSpecificScanWriter.Write(spectrumMSScanXSpecific.XValue);
                    // XValue is always written. The optional fields follow only when the XSpecific
                    // schema names them.
                    if (m_xSpecificSchemaFieldsList.Contains(IONDETECTORMODE)) {
                        m_XSpecificScanWriter.Write((int)spectrumMSScanXSpecific.IonDetectorMode);
                    }
                    if (m_xSpecificSchemaFieldsList.Contains(ACCUMULATIONTIME)) {
                        m_XSpecificScanWriter.Write(spectrumMSScanXSpecific.AccumulationTime);
                    }
                }
                byteCountWritten = (int)(m_XSpecificScanWriter.BaseStream.Length - offset);
                m_XSpecificScanWriter.Flush();

                return offset;
            }
            catch (Exception) {
                throw;
            }
        }
        #endregion


        #region Utility methods
        /// <summary>
        /// Returns the number of bytes taken up by a data array given the data type...
        /// </summary>
        /// <param name="totalPoints">Total number of points of the scan (in a 1-1 array of x and y values)</param>
        /// <param name="dataType">The datatype</param>
        /// <returns>The byte count</returns>
        private int GetByteCount(int totalPoints, DataFileValueDataType dataType) {
            int totalBytes = 0;

            switch (dataType) {
                case DataFileValueDataType.DFI16BitInteger:
                    // Byte counts are element count × element size. 500 values of DFI32BitReal
                    // take 2000 bytes; None and unknown types are rejected.
                    totalBytes = totalPoints * 2;
                    break;

                case DataFileValueDataType.DFI32BitInteger:
                    totalBytes = totalPoints * 4;
                    break;

                case DataFileValueDataType.DFI64BitInteger:
                    totalBytes = totalPoints * 8;
                    break;

                case DataFileValueDataType.DFI32BitReal:
                    totalBytes = totalPoints * 4;
                    break;

                case DataFileValueDataType.DFI64BitReal:
                    totalBytes = totalPoints * 8;
                    break;

                case DataFileValueDataType.DFIDataTypeNone:
                default:
                    throw new InvalidDataException(BaseUtilities.GetResourceString("InvalidValueDataType", true));
            }

            return totalBytes;
        }
        #endregion // Utility methods

        #region ProfileScan Utility Method
        // Profile Mode relevant function...

        /// <summary>
        /// Writes the profile mode data into the binary file...
        /// </summary>
        /// <param name="ptvalueindex">Point Value Index - 0 = X, 1 = Y, 2 = Other</param>
        /// <param name="array">Array Data</param>
        /// <param name="totalBytesToWrite">Total Bytes to write</param>
        /// <param name="storageScheme">The Storage Scheme</param>
        /// <param name="pointCountWritten">Point Count Written</param>
        private void WriteProfileDataIntoBinaryFile(int ptvalueindex, System.Array array, int totalBytesToWrite, PointValueStorageScheme storageScheme, out int pointCountWritten) {
            pointCountWritten = 0;
            if (array == null) {
                throw new System.ArgumentException(BaseUtilities.GetResourceString("ValueNotAnArray", true));
            }

            if (totalBytesToWrite <= 0) {
                pointCountWritten = 0;
                return;
            }

            byte[] tempdataArray = null;

            // Buffers for point values 0 and 1 are reused across spectra and reallocated only when
            // the size changes. Other indices get a new buffer on every call.
            if (ptvalueindex == 0) {
                if (m_ProfileXByteArray == null || m_ProfileXTotalByteCount != totalBytesToWrite) {
                    m_ProfileXByteArray = new byte[totalBytesToWrite];
                    m_ProfileXTotalByteCount = totalBytesToWrite;
                }
                tempdataArray = m_ProfileXByteArray;
            }
            else if (ptvalueindex == 1) {
                if (m_ProfileYByteArray == null || m_ProfileYTotalByteCount != totalBytesToWrite) {
                    m_ProfileYByteArray = new byte[totalBytesToWrite];
                    m_ProfileYTotalByteCount = totalBytesToWrite;
                }
                tempdataArray = m_ProfileYByteArray;
            }
            else {
                tempdataArray = new byte[totalBytesToWrite];
            }

            // BlockCopy needs an array of primitives whose byte length is at least
            // totalBytesToWrite. An array whose elements are smaller than the declared data type
            // makes it throw.
            System.Buffer.BlockCopy(array, 0, tempdataArray, 0, totalBytesToWrite);
            m_ProfileScanWriter.Write(tempdataArray);
            pointCountWritten = GetPointCount(array, storageScheme);
        }

        // PeakScan Utility Method
        // Peak relevant function...
        // Write into Bin files...
        private void WritePeakDataIntoBinaryFile(int ptvalueindex, System.Array array, DataFileValueDataType dataType, PointValueStorageScheme storageScheme, out int pointCountWritten) {
            pointCountWritten = 0;
            if (array == null) {
                throw new System.ArgumentException(BaseUtilities.GetResourceString("ValueNotAnArray", true));
            }

            int count = array.Length;
            // An empty array appends nothing and counts 0 points. A spectrum whose arrays are all
            // empty therefore gets offset 0.
            if (count <= 0) {
                pointCountWritten = 0;
                return;
            }

            int totalBytesToWrite = GetByteCount(count, dataType);
            byte[] tempdataArray = null;

            if (ptvalueindex == 0) {
                if (m_PeakXByteArray == null || m_PeakXTotalByteCount != totalBytesToWrite) {
                    m_PeakXByteArray = new byte[totalBytesToWrite];
                    m_PeakXTotalByteCount = totalBytesToWrite;
                }
                tempdataArray = m_PeakXByteArray;
            }
            else if (ptvalueindex == 1) {
                if (m_PeakYByteArray == null || m_PeakYTotalByteCount != totalBytesToWrite) {
                    m_PeakYByteArray = new byte[totalBytesToWrite];
                    m_PeakYTotalByteCount = totalBytesToWrite;
                }
                tempdataArray = m_PeakYByteArray;
            }
            else {
                tempdataArray = new byte[totalBytesToWrite];
            }

            Buffer.BlockCopy(array, 0, tempdataArray, 0, totalBytesToWrite);
            m_PeakScanWriter.Write(tempdataArray);
            pointCountWritten = this.GetPointCount(array, storageScheme);
        }

        #endregion

        #region Methods to write out ScanHeader Information

        #endregion

        #region Methods to write out ScanRecord Information

        /// <summary>
        /// The function writes a scan record into the MSScan.bin file.
        /// </summary>
        /// <param name="scanRecord">The scan record to be written</param>
        protected virtual void WriteScanRecord(ScanDetails scanRecord) {
            try {
                if (scanRecord == null) {
                    throw new ArgumentException();
                }
                if (m_MSScanWriter == null) {
                    IUserMessage userMsg = new UserMessage(AppModule.BaseDataWriter, string.Empty, ProgramModule.General, BaseDataWriterMessages.SCAN_HEADER_NOT_WRITTEN);
                    throw new MSDAApplicationException(userMsg);
                }

                //write scan rec into file stream... many write functions will
                //ensure that the positioning in the file is ok as all
                //writes are in sequence...
                m_MSScanWriter.Write(scanRecord.ScanID);
                m_MSScanWriter.Write(scanRecord.MethodID);
                m_MSScanWriter.Write(scanRecord.TimeSegmentID);
                m_MSScanWriter.Write(scanRecord.ScanTime);
                m_MSScanWriter.Write((int)scanRecord.MSLevel);
                m_MSScanWriter.Write((int)scanRecord.MSScanType);
                m_MSScanWriter.Write(scanRecord.TIC);
                m_MSScanWriter.Write(scanRecord.BasePeakMZ);
                m_MSScanWriter.Write(scanRecord.BasePeakValue);

                // The nine fields above are always written. From here on, each field is written
                // only when the MSScan.xsd copied into AcqData names it. The record layout is
                // exactly this sequence of writes, so reordering or inserting a write changes the
                // file format.
                if (m_schemaFieldsList.Contains(CALIBRATIONID)) {
                    m_MSScanWriter.Write(scanRecord.CalibrationID);
                }
                if (m_schemaFieldsList.Contains(CYCLENUMBER)) {
                    m_MSScanWriter.Write(scanRecord.CycleNumber);
                }
                if (m_schemaFieldsList.Contains(STATUS)) {
                    m_MSScanWriter.Write(scanRecord.Status);
                }
                if (m_schemaFieldsList.Contains(IONMODE)) {
                    m_MSScanWriter.Write((int)scanRecord.IonMode);
                }
                if (m_schemaFieldsList.Contains(IONPOLARITY)) {
                    m_MSScanWriter.Write((int)scanRecord.IonPolarity);
                }
                if (m_schemaFieldsList.Contains(FRAGMENTOR)) {
                    m_MSScanWriter.Write(scanRecord.Fragmentor);
                }
                if (m_schemaFieldsList.Contains(COLLISIONENERGY)) {
                    m_MSScanWriter.Write(scanRecord.CollisionEnergy);
                }
                if (m_schemaFieldsList.Contains(MZOFINTEREST)) {
                    m_MSScanWriter.Write(scanRecord.MZOfInterest);
                }
                if (m_schemaFieldsList.Contains(ABUNDANCELIMIT)) {
                    m_MSScanWriter.Write(scanRecord.AbundanceLimit);
                }
                if (m_schemaFieldsList.Contains(SAMPLINGPERIOD)) {
                    m_MSScanWriter.Write(scanRecord.SamplingPeriod);
                }
                if (m_schemaFieldsList.Contains(MEASUREDMASSRANGEMIN)) {
                    m_MSScanWriter.Write(scanRecord.MeasuredMassRangeMin);
                }
                if (m_schemaFieldsList.Contains(MEASUREDMASSRANGEMAX)) {
                    m_MSScanWriter.Write(scanRecord.MeasuredMassRangeMax);
                }
                if (m_schemaFieldsList.Contains(THRESHOLD)) {
                    m_MSScanWriter.Write(scanRecord.Threshold);
                }
                if (m_schemaFieldsList.Contains(CHARGESTATE)) {
                    m_MSScanWriter.Write(scanRecord.ChargeState);
                }
                if (m_schemaFieldsList.Contains(FRAGMENTATIONMODE)) {
                    m_MSScanWriter.Write((int)scanRecord.FragmentationMode);
                }
                if (m_schemaFieldsList.Contains(ISFRAGMENTORDYNAMC)) {
                    m_MSScanWriter.Write(Convert.ToInt32(scanRecord.IsFragmentorDynamic));
                }
                if (m_schemaFieldsList.Contains(ISCOLLISIONENERGYDYNAMC)) {
                    m_MSScanWriter.Write(Convert.ToInt32(scanRecord.IsCollisionEnergyDynamic));
                }
                if (m_schemaFieldsList.Contains(CHROMSCALEFACTOR)) {
                    m_MSScanWriter.Write(scanRecord.ChromScaleFactor);
                }
                if (m_schemaFieldsList.Contains(MASSCALOFFSET)) {
                    m_MSScanWriter.Write(scanRecord.MassCalOffset);
                }
                if (m_schemaFieldsList.Contains(ACTUALSOFFSET)) {
                    m_MSScanWriter.Write(scanRecord.ActualsOffset);
                }
                if (m_schemaFieldsList.Contains(NOOFACTUALSPERSCAN)) {
                    m_MSScanWriter.Write(scanRecord.NumOfActuals);
                }
                if (m_schemaFieldsList.Contains(DATADEPENDENTSCANPARAMS)) {

                    DataDependentParams ddparam = scanRecord.DataDependentParams;
                    // A null DataDependentParams is rejected only when the schema has this field;
                    // otherwise it is never read.
                    if (ddparam == null) {
                        throw new NullReferenceException(BaseUtilities.GetResourceString("NullDDParams", true));
                    }


                    m_MSScanWriter.Write(ddparam.ParentScanId);
                    m_MSScanWriter.Write(ddparam.ParentMzOfInterest);

                    // No element count precedes these doubles, and a null array writes nothing, so
                    // this part of the record varies in length with the array.
                    double[] ddOtherParams = ddparam.DDOtherParams;
                    if (ddOtherParams != null) {
                        for (int count = ddOtherParams.Length, j = 0; j < count; j++) {
                            m_MSScanWriter.Write(ddOtherParams[j]);
                        }
                    }
                }
                if (m_schemaFieldsList.Contains(SPECTRUMPARAMS)) {
                    // One SpectrumParams block is written per spectrum in the header. WriteData
                    // has already checked that the record holds exactly that many.
                    for (int i = 0; i < m_ScanHeader.NumOfSpectraPerScan; i++) {
                        SpectrumParams specParams = scanRecord.GetElementByIndex(i);

                        m_MSScanWriter.Write(specParams.SpectrumFormatId);
                        m_MSScanWriter.Write(specParams.SpectrumOffset);
                        m_MSScanWriter.Write(specParams.ByteCount);
                        m_MSScanWriter.Write(specParams.PointCount);
                        // The optional per-spectrum fields depend on the fields of
                        // SpectrumParamsType collected from the schema, not on the main field
                        // list.
                        if (m_spectrumParamsTypeFieldsList.Contains(UNCOMPRESSEDBYTECOUNT)) {

                            m_MSScanWriter.Write(specParams.UncompressedByteCount);
                        }
                        m_MSScanWriter.Write(specParams.MinX);
                        m_MSScanWriter.Write(specParams.MaxX);
                        m_MSScanWriter.Write(specParams.MinY);
                        m_MSScanWriter.Write(specParams.MaxY);
                        if (m_spectrumParamsTypeFieldsList.Contains(MEASUREDNOISE)) {
                            m_MSScanWriter.Write(specParams.MeasuredNoise);
                        }
                        if (m_spectrumParamsTypeFieldsList.Contains(ONEDATARANGEDELTAYOFFSET)) {
                            m_MSScanWriter.Write(specParams.OneDataRangeDeltaYOffset);
                        }
                    }
                }
                if (m_schemaFieldsList.Contains(XSPECIFICPARAM)) {
                    m_MSScanWriter.Write(scanRecord.XSpecificParamType.Offset);
                    m_MSScanWriter.Write(scanRecord.XSpecificParamType.ByteCount);
                }
                if (m_schemaFieldsList.Contains(PADDINGBYTES)) {
                    // When the header's ScanRecordPadding is non-zero, WriteData has already
                    // required exactly that many padding bytes per record.
                    if (scanRecord.PaddingBytes != null && scanRecord.PaddingBytes.Length > 0) {
                        m_MSScanWriter.Write(scanRecord.PaddingBytes);
                    }
                }
                m_MSScanWriter.Flush();
            }
            catch (Exception) {
                throw;
            }
        }
        #endregion

        #region Methods to write out ActualDefs and Periodic Actuals
        /// <summary>
        /// Fills the scan and periodic actual ID lists from a definitions file; the IDs checked in
        /// WriteActualsInfo come from here or from the array form of WriteActualDefinitions.
        /// </summary>
        private void ReadActualsDefDetails(string actDefFileName) {
            if (actDefFileName == null) {
                throw new InvalidOperationException(BaseUtilities.GetResourceString("InvalidActualsDefFileName", true));
            }

            XmlReader reader = null;
            try {
                // Both lists are replaced, so loading a definitions file discards IDs registered
                // by earlier calls.
                m_PeriodicActualIDList = new List<int>();
                m_ScanActualIDList = new List<int>();

                reader = XmlReader.Create(actDefFileName);
                XPathDocument doc = new XPathDocument(reader);
                XPathNavigator nav = doc.CreateNavigator();

                XPathNodeIterator iter = nav.Select(XMLNODE_SEPARATOR + ACTUALS);

                while (iter.MoveNext()) {
                    // Type must be a numeric attribute. A missing or non-numeric value throws and
                    // empties the lists.
                    ActualType type = (ActualType)Convert.ToInt32(iter.Current.GetAttribute(ACTUALTYPE, string.Empty), CultureInfo.InvariantCulture);

                    XPathNodeIterator innerIter = null;
                    innerIter = iter.Current.SelectChildren(ACTUAL, string.Empty);

                    if (innerIter.Count > 0) // this has at least 1 value...
                    {
                        while (innerIter.MoveNext()) {
                            int actId = 0;

                            actId = Convert.ToInt32(innerIter.Current.GetAttribute(ACTUALID, string.Empty), CultureInfo.InvariantCulture);

                            // Any type other than PeriodicActual is registered as a scan actual.
                            if (type == ActualType.PeriodicActual) {
                                m_PeriodicActualIDList.Add(actId);
                            }
                            else {
                                m_ScanActualIDList.Add(actId);
                            }
                        }
                    }
                }
            }
            catch {
                // On any parse failure both lists are emptied, so a half-read file registers no
                // IDs.
                m_PeriodicActualIDList.Clear();
                m_ScanActualIDList.Clear();
                throw;
            }
            finally {
                if (reader != null) {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// This function writes the run time calibration...
        /// 
        /// </summary>
        /// <param name="runtimeCalibration">Numeric array containing the run time calibration values
        /// for the particular scan/spectrum</param>
        private long WriteRunTimeCalibCoeffInFile(double[] runtimeCalibration) {
            long offset = 0;
            try {
                // An empty coefficient array writes nothing and yields offset 0.
                if (runtimeCalibration.Length > 0) {
                    // Check to see if the bw has been created...				
                    if (m_MSMassCalWriter == null) {
                        string path = this.m_AcqDataPath + "MSMassCal.bin";

                        FileStream m_RTMassCalFileStream = new FileStream(path, FileMode.Create);

                        m_MSMassCalWriter = new ArcherBinaryWriter(ref m_RTMassCalFileStream, FileType.MSRuntimeCalibrationDataBin, BaseDataWriter.RUNTIME_CALIB_FILEVERSION);
                    }

                    offset = m_MSMassCalWriter.BaseStream.Length;

                    int len = runtimeCalibration.Length;

                    // A record is an int count followed by that many doubles. Three coefficients
                    // take 4 + 3 × 8 = 28 bytes.
                    m_MSMassCalWriter.Write(len);
                    for (int i = 0; i < len; i++) {
                        m_MSMassCalWriter.Write(runtimeCalibration[i]);
                    }
                }
                m_MSMassCalWriter.Flush();
            }
            catch (Exception) {
                throw;
            }

            return offset;
        }

        /// <summary>
        /// Write the scan actuals info in Archer.
        /// </summary>
        /// <param name="scanActuals">Scan Actual info to be written in Archer</param>
        private long WriteScanActualsInfo(MSActualInfo[] scanActuals) {

            return WriteActualsInfo(m_ScanActualWriter, scanActuals, true);
        }

        /// <summary>
        /// This function writes the actuals into the specified binary file.
        /// </summary>
        /// <param name="actualBinWriter">The binary writer of the actuals file</param>
        /// <param name="actualsInfo">Actuals that are to be written in the binary file</param>
        /// <param name="actualType">True for scan actuals, false for periodic actuals</param>
        private long WriteActualsInfo(ArcherBinaryWriter actualBinWriter, MSActualInfo[] actualsInfo, bool actualType) {
            long offset = 0;
            try {
                List<int> testingList = null;

                if (actualsInfo.Length > 0) {

                    // Check to see if the bw has been created...
                    if (actualBinWriter == null) {
                        String path = string.Empty;
                        // actualBinWriter is a copy of the field passed in, so the new writer is
                        // also stored in the field. Later calls then reuse it instead of
                        // recreating and truncating the file.
                        if (actualType) {
                            path = this.m_AcqDataPath + "MSScanActuals.bin";

                            FileStream m_ScanActualsFileStream = new FileStream(path, FileMode.Create);

                            m_ScanActualWriter = new ArcherBinaryWriter(ref m_ScanActualsFileStream, FileType.MSScanActualDataBin, BaseDataWriter.SCAN_ACTUALS_FILEVERSION);
                            actualBinWriter = m_ScanActualWriter;
                        }
                        else {
                            path = this.m_AcqDataPath + "MSPeriodicActuals.bin";

                            FileStream m_PeriodicActualsFileStream = new FileStream(path, FileMode.Create);

                            m_PeriodicActualWriter = new ArcherBinaryWriter(ref m_PeriodicActualsFileStream, FileType.MSPeriodicActualDataBin, BaseDataWriter.PERIODIC_ACTUALS_FILEVERSION);
                            actualBinWriter = m_PeriodicActualWriter;
                        }
                    }

                    // Pick the correct
                    if (actualType) {
                        testingList = this.m_ScanActualIDList;
                    }
                    else {
                        testingList = this.m_PeriodicActualIDList;
                    }

                    offset = actualBinWriter.BaseStream.Length;

                    int len = actualsInfo.Length;
                    MSActualInfo actualsData = null;
                    for (int i = 0; i < len; i++) {
                        actualsData = actualsInfo[i];
                        // Each actual must use an ID registered by WriteActualDefinitions, in the
                        // list for its kind. Scan and periodic IDs are kept apart, and Close
                        // clears both lists, so definitions have to be written again for every
                        // data file.
                        actualsData.Validate();

                        // Check if the ActualsId was written into the Actuals Def file
                        if (!testingList.Contains(actualsData.ActualId)) {
                            throw new ArgumentOutOfRangeException(BaseUtilities.GetResourceString("UndefinedActualId", true));
                        }

                        // Each record is ActualId, Time and Value back to back. The offset
                        // returned above marks where this batch starts.
                        actualBinWriter.Write(actualsData.ActualId);
                        actualBinWriter.Write(actualsData.Time);
                        actualBinWriter.Write(actualsData.Value);
                    }
                }
                if (actualBinWriter != null) {
                    actualBinWriter.Flush();
                }
            }
            catch (Exception) {
                throw;
            }

            return offset;
        }
        #endregion

        #region Methods for default calibration

        /// <summary>
        /// Updates the DefaultStep1MassCalibration XmlNode with the values
        /// in the DefaultMassCalibStep1 class.
        /// </summary>
        /// <param name="stepNode">The XmlNode for updating</param>
        /// <param name="calCoeff">CalCoeff values for updating the node</param>
        private void UpdateDefaultCalStep1(XmlNode stepNode, DefaultCalibCoeff calCoeff) {

            // Local constants for the method only
            string VALUEUSEFLAGS = Convert.ToString("VALUEUSEFLAGS", CultureInfo.InvariantCulture);
            string VALUES = Convert.ToString("VALUES", CultureInfo.InvariantCulture);
            string VALUE = Convert.ToString("VALUE", CultureInfo.InvariantCulture);
            string NUMBER = Convert.ToString("Number", CultureInfo.InvariantCulture);
            string WEIGHTING = Convert.ToString("Weighting", CultureInfo.InvariantCulture);

            try {
                for (XmlNode child = stepNode.FirstChild; child != null; child = child.NextSibling) {
                    if (child.NodeType == XmlNodeType.Element && child.Name.ToUpperInvariant() == VALUEUSEFLAGS) {
                        // The value use flags of step 1 are left as they are in the template.
                    }

                    else if (child.NodeType == XmlNodeType.Element && child.Name.ToUpperInvariant() == VALUES) {
                        for (XmlNode grandchild = child.FirstChild; grandchild != null; grandchild = grandchild.NextSibling) {
                            if (grandchild.NodeType == XmlNodeType.Element && grandchild.Name.ToUpperInvariant() == VALUE) {
                                XmlElement element = grandchild as XmlElement;
                                if ("1" == element.GetAttribute(NUMBER).Trim()){
                                    // Value 1 takes A and Value 2 takes To. Values with other
                                    // Number attributes keep their template text, and
                                    // ValueUseFlags is left untouched for step 1.
                                    grandchild.InnerText = calCoeff.A.ToString(CultureInfo.InvariantCulture);
                                }
                                if ("2" == element.GetAttribute(NUMBER).Trim()){
                                    grandchild.InnerText = calCoeff.To.ToString(CultureInfo.InvariantCulture);
                                }
                            }
                        }
                    }
                }

                int temp = calCoeff.TraditionalWeighting;
                // A Weighting element is appended at the end of step 1 only when
                // TraditionalWeighting differs from 1; 1 is left out of the file.
                if (temp != 1) {
                    XmlElement tempWeightElement = stepNode.OwnerDocument.CreateElement(WEIGHTING);
                    XmlText tempWeightNode = stepNode.OwnerDocument.CreateTextNode(Convert.ToString(temp));

                    //add element child node...
                    stepNode.AppendChild(tempWeightElement);
                    stepNode.LastChild.AppendChild(tempWeightNode);
                }
            }
            catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// Updates the DefaultStep2MassCalibration XmlNode with the values
        /// in the DefaultMassCalibStep2 class.
        /// </summary>
        /// <param name="stepNode">The XmlNode for updating</param>
        /// <param name="calCoeff">CalCoeff values for updating the node</param>
        private void UpdateDefaultCalStep2(XmlNode stepNode, DefaultCalibCoeff calCoeff) {

            // Local constants for the method only
            string NUMBEROFCOEFFICIENTS = Convert.ToString("NUMBEROFCOEFFICIENTS", CultureInfo.InvariantCulture);
            string VALUEUSEFLAGS = Convert.ToString("VALUEUSEFLAGS", CultureInfo.InvariantCulture);
            string VALUES = Convert.ToString("VALUES", CultureInfo.InvariantCulture);
            string NUMBER = Convert.ToString("Number", CultureInfo.InvariantCulture);
            string WEIGHTING = Convert.ToString("Weighting", CultureInfo.InvariantCulture);

            try {
                for (XmlNode child = stepNode.FirstChild; child != null; child = child.NextSibling) {
                    if (child.NodeType == XmlNodeType.Element && child.Name.ToUpperInvariant() == NUMBEROFCOEFFICIENTS) {
                        // The value list is MinFlightTime, MaxFlightTime, then the polynomial
                        // coefficients. Five coefficients therefore give 7.
                        int numberOfCoefficients = calCoeff.PolynomialCoeff.Length + 2;
                        child.InnerText = numberOfCoefficients.ToString(CultureInfo.InvariantCulture);
                    }
                    else if (child.NodeType == XmlNodeType.Element && child.Name.ToUpperInvariant() == VALUEUSEFLAGS) {
                        child.InnerText = calCoeff.ValueUseFlag.ToString(CultureInfo.InvariantCulture);
                    }
                    else if (child.NodeType == XmlNodeType.Element && child.Name.ToUpperInvariant() == VALUES) {
                        XmlNode tempNode = child.FirstChild;
                        XmlElement element = tempNode as XmlElement;
                        int i = child.ChildNodes.Count;

                        // Add extra nodes...
                        i = child.ChildNodes.Count;

                        // The first Value element is the template for any extra ones, so Values
                        // must hold at least one Value. The list is grown or trimmed from the end
                        // to exactly coefficient count + 2 nodes.
                        for (; i < calCoeff.PolynomialCoeff.Length + 2; i++) {
                            XmlNode clone = tempNode.Clone();
                            tempNode.ParentNode.AppendChild(clone);

                        }
                        // ChildNodes counts every node kind, so the resize assumes Values holds
                        // only Value elements.
                        i = child.ChildNodes.Count;

                        // Remove extra nodes...
                        for (; i > calCoeff.PolynomialCoeff.Length + 2; i--) {
                            XmlNode extra = tempNode.ParentNode.LastChild;
                            tempNode.ParentNode.RemoveChild(extra);
                        }

                        // Numbering is 1-based and overwrites any Number from the template. With 5
                        // coefficients, Value 1 is MinFlightTime, Value 2 is MaxFlightTime, and
                        // Values 3 to 7 hold PolynomialCoeff[0] to [4].
                        int c = 0;
                        int j1 = 0;

                        // Minimum flight time...
                        element = tempNode as XmlElement;
                        c++;
                        element.SetAttribute(NUMBER, c.ToString(CultureInfo.InvariantCulture));
                        tempNode.InnerText = calCoeff.MinFlightTime.ToString(CultureInfo.InvariantCulture);
                        tempNode = tempNode.NextSibling;

                        // Maximum flight time...
                        element = tempNode as XmlElement;
                        c++;
                        element.SetAttribute(NUMBER, c.ToString(CultureInfo.InvariantCulture));
                        tempNode.InnerText = calCoeff.MaxFlightTime.ToString(CultureInfo.InvariantCulture);
                        tempNode = tempNode.NextSibling;

                        // Polynomial coefficients...
                        for (c++; c <= calCoeff.PolynomialCoeff.Length + 2; c++) {
                            element = tempNode as XmlElement;
                            element.SetAttribute(NUMBER, c.ToString(CultureInfo.InvariantCulture));
                            tempNode.InnerText = calCoeff.PolynomialCoeff[j1].ToString(CultureInfo.InvariantCulture);
                            j1++;
                            tempNode = tempNode.NextSibling;
                        }
                    }
                }
                int temp = calCoeff.PolynomialWeighting;
                // A Weighting element is appended at the end of the step only when the value
                // differs from 6; a value of 6 is left out of the file.
                if (temp != 6) {
                    XmlElement tempWeightElement = stepNode.OwnerDocument.CreateElement(WEIGHTING);
                    XmlText tempWeightNode = stepNode.OwnerDocument.CreateTextNode(Convert.ToString(temp));

                    //add element child node...
                    stepNode.AppendChild(tempWeightElement);
                    stepNode.LastChild.AppendChild(tempWeightNode);
                }
            }
            catch (Exception) {
                throw;
            }
        }
        #endregion

        #region Generic methods

        #region Actuals Generic Method
        /// <summary>
        /// This function fills in an actuals record of the MSActualDefs.xml with the 
        /// corresponding MSActualDef value...
        /// </summary>
        /// <param name="actualNode">actuals record of the MSActualDefs.xml to be filled in</param>
        /// <param name="actualDefintion">Actual definition</param>
        private void UpdateActualsNode(XmlNode actualNode, MSActualDef actualDefintion) {

            // Local constants for the method only
            string ACTUALIDATTRIBUTE = Convert.ToString("ActualID", CultureInfo.InvariantCulture);
            string DISPLAYNAME = Convert.ToString("DISPLAYNAME", CultureInfo.InvariantCulture);
            string DATATYPE = Convert.ToString("DATATYPE", CultureInfo.InvariantCulture);
            string DISPLAYFORMAT = Convert.ToString("DISPLAYFORMAT", CultureInfo.InvariantCulture);
            string DISPLAYEFFECTS = Convert.ToString("DISPLAYEFFECTS", CultureInfo.InvariantCulture);
            string DISPLAYDIGITS = Convert.ToString("DISPLAYDIGITS", CultureInfo.InvariantCulture);
            string CATEGORY = Convert.ToString("CATEGORY", CultureInfo.InvariantCulture);
            string UNIT = Convert.ToString("UNIT", CultureInfo.InvariantCulture);

            actualDefintion.Validate();
            try {
                XmlElement curNode = actualNode as XmlElement;
                curNode.SetAttribute(ACTUALIDATTRIBUTE, actualDefintion.ActualId.ToString(CultureInfo.InvariantCulture));

                for (XmlNode child = actualNode.FirstChild; child != null; child = child.NextSibling) {
                    if (child.NodeType == XmlNodeType.Element) {
                        if (child.Name.ToUpperInvariant() == DISPLAYNAME) {
                            child.InnerText = actualDefintion.DisplayName;
                        }
                        else if (child.Name.ToUpperInvariant() == DATATYPE) {
                            child.InnerText = ((int)actualDefintion.DataType).ToString(CultureInfo.InvariantCulture);
                        }
                        else if (child.Name.ToUpperInvariant() == DISPLAYFORMAT) {
                            child.InnerText = ((int)actualDefintion.DisplayFormat).ToString(CultureInfo.InvariantCulture);
                        }
                        else if (child.Name.ToUpperInvariant() == DISPLAYEFFECTS) {
                            child.InnerText = ((int)actualDefintion.DisplayEffects).ToString(CultureInfo.InvariantCulture);
                        }
                        else if (child.Name.ToUpperInvariant() == DISPLAYDIGITS) {
                            child.InnerText = actualDefintion.DisplayDigits.ToString(CultureInfo.InvariantCulture);
                        }
                        else if (child.Name.ToUpperInvariant() == CATEGORY) {
                            child.InnerText = actualDefintion.Category;
                        }
                        else if (child.Name.ToUpperInvariant() == UNIT) {
                            child.InnerText = actualDefintion.Unit;
                        }
                    }
                }
            }
            catch (Exception) {
                throw;
            }
        }

        #endregion

        #region Device Generic Method
        /// <summary>
        /// This function takes an input of an Array of Devices and writes them out as devices
        /// with a corresponding deviceID matching the idx in the array.
        /// The parent node "Devices" is written first if it doesn't exist then we start writing
        /// all the Device.
        /// </summary>
        /// <param name="devices">Array of devices with their attributes</param>
        private void WriteDevices(Device[] devices) {

            // Local constants for the method only
            string DEVICESEXAMPLE = Convert.ToString("Devices_Example.xml", CultureInfo.InvariantCulture);
            string DEVICES = Convert.ToString("Devices ", CultureInfo.InvariantCulture);
            string DEVICEEXAMPLE = Convert.ToString("Device [@DeviceID='1']", CultureInfo.InvariantCulture);
            string DEVICE = Convert.ToString("DEVICE", CultureInfo.InvariantCulture);
            string DEVICEELEMENT = Convert.ToString("Device", CultureInfo.InvariantCulture);
            string NAME = Convert.ToString("NAME", CultureInfo.InvariantCulture);
            string MODELNUMBER = Convert.ToString("MODELNUMBER", CultureInfo.InvariantCulture);
            string ORDINALNUMBER = Convert.ToString("ORDINALNUMBER", CultureInfo.InvariantCulture);
            string SERIALNUMBER = Convert.ToString("SERIALNUMBER", CultureInfo.InvariantCulture);
            string TYPE = Convert.ToString("TYPE", CultureInfo.InvariantCulture);
            string STOREDDATATYPE = Convert.ToString("STOREDDATATYPE", CultureInfo.InvariantCulture);
            string DELAY = Convert.ToString("DELAY", CultureInfo.InvariantCulture);
            string VENDOR = Convert.ToString("VENDOR", CultureInfo.InvariantCulture);

            if (m_CurrentStep < BEGINSTORIGNDATA || m_CurrentStep >= ENDSTORINGDATA) {
                throw new InvalidOperationException();
            }

            try {
                String filepath = m_AcqDataPath + "Devices.xml";
                // Once a non-MS device has been written, the existing Devices.xml is loaded and
                // extended rather than replaced by the template. It must then still hold a Device
                // with DeviceID 1 to act as the prototype below.
                bool bReplace = !m_writtenNonMSDevice;

                if (bReplace) {
                    //Copy the template...
                    File.Copy(m_AssemblyLocation + DEVICESEXAMPLE, filepath, true);
                    File.SetAttributes(filepath, FileAttributes.Normal);
                }

                if (devices != null && devices.Length > 0) {

                    // To write the config file info into the archer file
                    XmlDocument xmlDoc = new XmlDocument();
                    XmlNode deviceNode = null;
                    XmlNode tNode = null;
                    XmlNode devParent = null;

                    xmlDoc.Load(filepath);

                    // Pick up the Device Node                
                    String devicePath = XMLNODE_SEPARATOR + DEVICES + XMLNODE_SEPARATOR + DEVICEEXAMPLE;
                    // The sample Device with DeviceID 1 is cloned as the prototype before any
                    // sample removal. If it is missing, tNode is null and the next line throws.
                    tNode = xmlDoc.SelectSingleNode(devicePath);
                    devParent = tNode.ParentNode;
                    deviceNode = tNode.CloneNode(true);

                    if (bReplace) {
                        // Remove sample devices...
                        while (tNode != null) {
                            // Removal walks forward from the sample device, so only it and later
                            // Device siblings are removed; earlier siblings and other node types
                            // stay.
                            if (tNode.NodeType == XmlNodeType.Element && tNode.Name.ToUpperInvariant() == DEVICE) {
                                XmlNode ele = tNode;
                                tNode = tNode.NextSibling;
                                ele.ParentNode.RemoveChild(ele);
                            }
                            else {
                                tNode = tNode.NextSibling;
                            }
                        }
                    }
                    // Write the master Device Node
                    
                    int deviceslen = devices.Length;

                    for (int i = 0; i < deviceslen; i++) {
                        devices[i].Validate();
                        XmlNode newsNode = deviceNode.Clone();
                        //write the Device attributes

                        XmlElement tFatNode = newsNode as XmlElement;
                        String deviceMainPath = XMLNODE_SEPARATOR + DEVICES + XMLNODE_SEPARATOR + DEVICEELEMENT;
                        XmlNodeList deviceNodeList = xmlDoc.SelectNodes(deviceMainPath);
                        // DeviceID is the number of Device elements already in the document plus
                        // one. After the sample devices are removed, the first device gets 1. If
                        // two devices were kept from earlier non-MS writes, the next one gets 3.
                        tFatNode.SetAttribute("DeviceID", (deviceNodeList.Count + 1).ToString(CultureInfo.InvariantCulture));

                        // Write the children

                        XmlNode childNode;
                        for (childNode = newsNode.FirstChild; childNode != null; childNode = childNode.NextSibling) {
                            if (childNode.NodeType == XmlNodeType.Element) {
                                if (childNode.Name.ToUpperInvariant() == NAME) {
                                    childNode.InnerText = devices[i].DeviceName.ToString();
                                }
                                else if (childNode.Name.ToUpperInvariant() == MODELNUMBER) {
                                    childNode.InnerText = devices[i].ModelName.ToString();
                                }
                                else if (childNode.Name.ToUpperInvariant() == ORDINALNUMBER) {
                                    childNode.InnerText = devices[i].OrdinalNumber.ToString(CultureInfo.InvariantCulture);
                                }
                                else if (childNode.Name.ToUpperInvariant() == SERIALNUMBER) {
                                    childNode.InnerText = devices[i].SerialNumber.ToString(CultureInfo.InvariantCulture);
                                }
                                else if (childNode.Name.ToUpperInvariant() == TYPE) {
                                    childNode.InnerText = ((int)devices[i].DeviceType).ToString(CultureInfo.InvariantCulture);
                                }
                                else if (childNode.Name.ToUpperInvariant() == STOREDDATATYPE) {
                                    childNode.InnerText = ((int)devices[i].StoredDataType).ToString(CultureInfo.InvariantCulture);
                                }
                                else if (childNode.Name.ToUpperInvariant() == DELAY) {
                                    childNode.InnerText = devices[i].Delay.ToString(CultureInfo.InvariantCulture);
                                }
                                else if (childNode.Name.ToUpperInvariant() == VENDOR) {
                                    childNode.InnerText = ((int)devices[i].DeviceVendor).ToString(CultureInfo.InvariantCulture);
                                }
                            }
                        }
                        devParent.AppendChild(newsNode);
                    }

                    xmlDoc.Save(filepath);
                }
            }
            catch (Exception) {
                throw;
            }
        }

        #endregion

        #region Runtime calibration and MSScan Xspecific - Generic method
        /// <summary>
        /// This function writes the run time calibration...
        /// 
        /// </summary>
        /// <param name="runtimeCalibration">Cal coefficients used to calibrate the mass spec data</param>
        /// <param name="scanRecord">The scan record receiving the calibration offset</param>
        protected void WriteRunTimeCalibCoeff(RunTimeCalibCoeff runtimeCalibration, ref ScanDetails scanRecord) {
            runtimeCalibration.Validate();
            scanRecord.MassCalOffset = WriteRunTimeCalibCoeffInFile(runtimeCalibration.CalibCoeff);
        }
        #endregion

        #region schema Generic Method
        /// <summary>
        /// This function reads the complex type of a schema element...
        /// </summary>
        /// <param name="schemaElement">The schema element to be read</param>
        /// <param name="fieldList">The field list containing the entries from the schema element</param>

        private void ReadComplexType(XmlSchemaElement schemaElement, List<string> fieldList) {
            XmlSchemaComplexType complexType = schemaElement.ElementSchemaType as XmlSchemaComplexType;
            // The element type must be complex with a sequence; otherwise a null from the "as"
            // cast makes the walk throw.
            XmlSchemaSequence complexTypeSequence = complexType.ContentTypeParticle as XmlSchemaSequence;

            foreach (XmlSchemaElement elementInSequence in complexTypeSequence.Items) {

                fieldList.Add(elementInSequence.Name);
            }
        }
        #endregion

        #region General Utility Methods...

        /// <summary>
        /// This function returns the natural point spacing by finding out
        /// the smallest difference in a value array
        /// </summary>
        /// <param name="xArray"> The array to search for</param>
        /// <param name="epsilon">The smallest difference to be considered</param>
        /// <returns>the Natural Point Spacing</returns>
        private double GetNaturalPointSpacing(double[] xArray, double epsilon) {
            double MinPointSpacing = xArray[1] - xArray[0];
            int len = xArray.Length - 1;
            // doesn't matter start with 2^nd + 1 pt...
            for (int count = 2; count < len; count++) {
                double nextDiff = xArray[count] - xArray[count - 1];
                // for some strange reason, the value when it is an integer stored
                // as a double actually has a value slightly less than zero
                // therefore, check to see if the distance is < than some epsilon
                // threshold and discard that point...
                if (nextDiff < MinPointSpacing && nextDiff >= epsilon) {
                    MinPointSpacing = nextDiff;
                }
            }
            return MinPointSpacing;
        }

        /// <summary>
        /// This function removes all the children of an XmlNode...
        /// </summary>
        /// <param name="node">The node from which all the children are to be removed</param>
        private void RemoveAllChildren(XmlNode node) {
            try {
                XmlNode tempCopy = node.Clone();
                node.RemoveAll();
                // RemoveAll strips attributes as well as children, so the attributes, such as the
                // Actuals Type used in the XPath lookups, are copied back from the clone. Append
                // moves each attribute out of the clone, so Count falls and the loop ends.
                while (tempCopy.Attributes.Count > 0) {
                    node.Attributes.Append(tempCopy.Attributes[0]);
                }
            }
            catch (System.Exception) {
            }
        }

        /// <summary>
        /// This function returns the point count based on the StorageType...
        /// This is required specifically for Profile scans and peak detected scans...
        /// </summary>
        /// <param name="array">The value array</param>
        /// <param name="storageScheme">Point Value StorageType</param>
        /// <returns>the point count...</returns>
        private int GetPointCount(System.Array array, PointValueStorageScheme storageScheme) {
            int count = array.Length;
            if (storageScheme == PointValueStorageScheme.StartPlusIncrement) {
                // A StartPlusIncrement array here is the two-element [start, delta] form, so it
                // counts 0 points. A plain array of 500 values counts 500. The clamp keeps arrays
                // shorter than two at 0.
                count -= 2;
            }
            else
            {
                count = array.Length;
            }

            if (count < 0) {
                count = 0;
            }
            return count;
        }

        /// <summary>
        /// This method returns the value array, converted to the start and increment
        /// format as explained in the schema when that storage scheme is used.
        /// </summary>
        /// <param name="dataArray">The value array</param>
        /// <param name="dataType">The data type of the values</param>
        /// <param name="storageScheme">The storage scheme of the values</param>
        /// <returns>The array to be stored</returns>
        private Array GetDataArrayForStartAndDelta(object dataArray, DataFileValueDataType dataType, PointValueStorageScheme storageScheme) {
            // For schemes other than StartPlusIncrement a non-array input yields null, and the
            // callers reject it.
            Array returnArray = dataArray as System.Array;

            if (storageScheme != PointValueStorageScheme.StartPlusIncrement) {
                // just return the array in the value start field...
                return returnArray;
            }

            // If we are here, we have to replace the Xvalue array into this format:
            // Xvalue[0] = Xvalue[0]
            // Xvalue[1] = Xvalue[1] - Xvalue[0]
            if (returnArray == null) {
                throw new ArgumentException(BaseUtilities.GetResourceString("ValueNotAnArray", true));
            }

            // Arrays of two or fewer values are stored unchanged even under StartPlusIncrement.
            // Longer arrays keep only the start and the first step: [100.0, 100.5, 101.0] becomes
            // [100.0, 0.5], and later values are dropped.
            if (returnArray.Length <= 2) {
                return returnArray;
            }

            switch (dataType) {
                case DataFileValueDataType.DFI32BitReal: {
                        float[] start = new Single[2];

                        // The cast throws InvalidCastException when the array's element type
                        // differs from dataType.
                        float[] tempXvalues = (float[])dataArray;
                        if (tempXvalues != null) {
                            start[0] = tempXvalues[0];
                            start[1] = tempXvalues[1] - tempXvalues[0];
                            returnArray = start;
                        }
                        else {
                            throw new ArgumentException(BaseUtilities.GetResourceString("InvalidArrayType", true));
                        }
                        break;
                    }
                case DataFileValueDataType.DFI64BitReal: {
                        double[] start = new Double[2];

                        double[] tempXvalues = (double[])dataArray;
                        if (tempXvalues != null) {
                            start[0] = tempXvalues[0];
                            start[1] = tempXvalues[1] - tempXvalues[0];
                            returnArray = start;
                        }
                        else {
                            throw new ArgumentException(BaseUtilities.GetResourceString("InvalidArrayType", true));
                        }
                        break;
                    }
                case DataFileValueDataType.DFI16BitInteger: {
                        short[] tempX16 = (short[])dataArray;
                        short[] xvalues = new Int16[2];
                        if (tempX16 != null) {
                            xvalues[0] = tempX16[0];
                            // The subtraction is done in int and cast back to short, so a step
                            // outside the short range wraps in an unchecked context. For example,
                            // 30000 - (-10000) = 40000 is stored as -25536.
                            xvalues[1] = (Int16)(tempX16[1] - tempX16[0]);
                            returnArray = xvalues;
                        }
                        else {
                            throw new ArgumentException(BaseUtilities.GetResourceString("InvalidArrayType", true));
                        }
                        break;
                    }
                case DataFileValueDataType.DFI32BitInteger: {

                        int[] tempX32 = (int[])dataArray;
                        int[] xvalues = new Int32[2];
                        if (tempX32 != null) {
                            xvalues[0] = tempX32[0];
                            xvalues[1] = tempX32[1] - tempX32[0];
                            returnArray = xvalues;
                        }
                        else {
                            throw new ArgumentException(BaseUtilities.GetResourceString("InvalidArrayType", true));
                        }
                        break;
                    }
                case DataFileValueDataType.DFI64BitInteger: {
                        long[] tempX64 = (long[])dataArray;
                        long[] xvalues = new Int64[2];
                        if (tempX64 != null) {
                            xvalues[0] = tempX64[0];
                            xvalues[1] = tempX64[1] - tempX64[0];
                            returnArray = xvalues;
                        }
                        else {
                            throw new ArgumentException(BaseUtilities.GetResourceString("InvalidArrayType", true));
                        }
                        break;
                    }

                default:
                    throw new ArgumentException(BaseUtilities.GetResourceString("InvalidArrayType", true));
            }
            return returnArray;
        }
        #endregion

        #region Cleanup Functions

        /// <summary>
        /// This function closes the Scan Data FileStreams and BinaryWriters,
        /// sets all the data files to null.
        /// </summary>
        private void CloseScanDataFiles() {
            // Close all files using the function or inline...
            CloseProfileFileStream();
            // Each write method flushes after writing, so closing a stream before its BinaryWriter
            // loses no data; the writer's Close then meets a stream that is already closed, and
            // errors are swallowed.
            CloseProfileBinWriter();
            ClosePeakFileStream();
            ClosePeakBinWriter();
            // Close the writers && set the memory back to null...

            // XSpecific files Stream and Bin Writer...
            if (m_XSpecificScanWriter != null) {
                m_XSpecificScanWriter.Close();
                m_XSpecificScanWriter = null;
            }

            // MassCalFiles Stream and Bin Writer...
            if (m_MSMassCalWriter != null) {
                m_MSMassCalWriter.Close();
                m_MSMassCalWriter = null;
            }

            // Default Calibration file Doc...
            if (m_defaultCalibDoc != null) {
                // The calibration path is set again by CreateDataFile.
                m_defaultCalibNode = null;
                m_defCalibFilePathName = string.Empty;
                m_defaultCalibDoc = null;
            }

            // Actuals Stream and Bin Writer...
            if (m_ScanActualWriter != null) {
                m_ScanActualWriter.Close();
                m_ScanActualWriter = null;
            }

            if (m_PeriodicActualWriter != null) {
                m_PeriodicActualWriter.Close();
                m_PeriodicActualWriter = null;
            }

            CloseMSScanFileStream();
            CloseMSScanBinWriter();
        }

        private void CloseLCDataWriter() {
            try {
                if (null != m_lcDataWriter) {
                    m_lcDataWriter.Close();
                    m_lcDataWriter = null;
                }
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// Releases every file and writer and clears the actual ID lists and cached buffers, so
        /// nothing carries over into the next data file.
        /// </summary>
        protected void Close() {
            CloseScanDataFiles();
            CloseLCDataWriter();
            // Actual definitions must be written again for each data file before any actuals.
            m_PeriodicActualIDList.Clear();
            m_ScanActualIDList.Clear();
            m_ProfileCompressByteArray = null;
            m_ProfileCompressTotalByteCount = 0;
            m_ProfileXByteArray = null;
            m_ProfileYByteArray = null;
            m_ProfileXTotalByteCount = 0;
            m_ProfileYTotalByteCount = 0;
            m_PeakXByteArray = null;
            m_PeakYByteArray = null;
            m_PeakXTotalByteCount = 0;
            m_PeakYTotalByteCount = 0;
        }
        /// <summary>
        /// Close Profile FileStream
        /// </summary>
        private void CloseProfileFileStream() {
            try {
                if (m_ProfileFileStream != null) {
                    m_ProfileFileStream.Close();
                    m_ProfileFileStream = null;
                }
            }
            catch (Exception) {

            }
        }

        /// <summary>
        /// Close the Profile Binary Writers
        /// </summary>
        private void CloseProfileBinWriter() {
            try {
                if (m_ProfileScanWriter != null) {
                    m_ProfileScanWriter.Close();
                    m_ProfileScanWriter = null;
                }
            }
            catch (Exception) {

            }
        }

        /// <summary>
        /// Close Peak File Stream
        /// </summary>
        private void ClosePeakFileStream() {
            try {
                if (m_PeakFileStream != null) {
                    m_PeakFileStream.Close();
                    m_PeakFileStream = null;
                }
            }
            catch (Exception) {

            }
        }

        /// <summary>
        /// Close the Peak Binary Writers
        /// </summary>
        private void ClosePeakBinWriter() {
            try {
                if (m_PeakScanWriter != null) {
                    m_PeakScanWriter.Close();
                    m_PeakScanWriter = null;
                }
            }
            catch (Exception) {

            }
        }

        /// <summary>
        /// Close the MSScan.bin FileStream...
        /// </summary>
        private void CloseMSScanFileStream() {
            try {
                if (m_MSScanFileStream != null) {
                    m_MSScanFileStream.Close();
                    m_MSScanFileStream = null;
                }
            }
            catch (Exception) {

            }
        }

        /// <summary>
        /// Close the MSScan.bin BinaryWriter.
        /// </summary>
        private void CloseMSScanBinWriter() {
            try {
                if (m_MSScanWriter != null) {
                    m_MSScanWriter.Close();
                    m_MSScanWriter = null;
                }
            }
            catch (Exception) {

            }
        }
 
         #endregion

        #endregion // Generic methods
        #endregion // methods

        private string m_InstrumentName = String.Empty;

    } // BaseDataWriter Class

} // namespace :  Agilent.MassSpectrometry.DataAnalysis
