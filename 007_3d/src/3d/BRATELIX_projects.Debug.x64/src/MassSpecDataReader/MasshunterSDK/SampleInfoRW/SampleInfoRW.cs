namespace Agilent.MSAcquisition.SampleInfoRW
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Xml;
	using System.Xml.Schema;
	using System.Reflection;
    using System.Security;
    using System.Security.Permissions;
    using System.Runtime.InteropServices;
    using System.Globalization;

    /// <summary>
    /// Class for exposing Sample Information Reader and Writer Functions
    /// </summary>
    [Guid("A8EB3D7A-8F44-4ae0-95B1-71E04d91f8f9"), ComVisible(true)]
    public class TallalorSampleInfo : ITallalorSampleInfoReader, ITallalorSampleInfoWriter
    {
        //Number of rows added by reader from sample_info.xml
        private const Int32 m_nReservedAttributes = 6;

        //Old SampleInfo file doesn't contain AcqTime, LockedMode and AcqStatus
        //So number of rows to be added by reader has to be decremented by 3
        private const Int32 m_nInternalSampleMetaData = 3;

        //Number of rows added by reader from Params, it contains Operator name
        private const Int32 m_nExecutionInfo = 1;

        //Number of rows added by reader from contents.xml
        //Number of selective rows to be added by reader from contents file            
        private const Int32 m_nContentsInfo = 1;

        //Map of column names for reader
        private Dictionary<string, string> m_StandardColumnMap;

        //Map of display names for reader
        private Dictionary<string, string> m_StandardDisplayNameMap;

        //Containts data of Worklist.xml
        private XmlDocument m_XmlDocument;

        //Contains data of Contents.xml
        private XmlDocument m_XmlDoc;

        //Reference to sampleinfo xmlnode of Worklist.xml
        private XmlNode m_XMLLastSampleInfo;

        //Contains full path of the schema directory
        private string m_SchemaPath;

        //Flag to check whether contents schema validation is successful or not
        private bool m_IsSchemaValidateSuccessful;

        /// <summary>
        /// Constructor
        /// </summary>
        public TallalorSampleInfo()
        {
            try
            {
                // The display-name map is built here and not per call, because both the reader and
                // the writer rely on it.
                m_IsSchemaValidateSuccessful = false;
                InitializeDisplayNamesMaps();
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~TallalorSampleInfo()
        {
            try
            {
                m_XmlDocument = null;
                m_XmlDoc = null;
                m_StandardDisplayNameMap.Clear();
            }
            catch
            {
                throw;
            }
            
        }
		#region ITallalorSampleInfoReader Members

        /// <summary>
        /// SetSchemaPath Sets the schema path
        /// </summary>
        /// <param name="SchemaPath">Full path to directory containing schema files</param>
        void ITallalorSampleInfoReader.SetSchemaPath(string SchemaPath)
        {
            try
            {
                // A null or empty path is ignored and any earlier schema directory is kept.
                if (!String.IsNullOrEmpty(SchemaPath))
                {
                    m_SchemaPath = SchemaPath;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        //*************************************************
        /// <summary>
        /// GetSampleInfo - this function reads the sample information present in the data file
        /// </summary>
        /// <param name="DataFilePath">Full path to the data file (.d) </param>
        /// <param name="ProcessingMode">"AcqData" or "Reprocessing".  If empty or null, "Reprocessing" is used if it exists,
        /// otherwise AcqData is used.</param>
        /// <param name="ArrSystemNames">Out - A string array of Field or system names </param>
        /// <param name="ArrDisplayNames">Out - A string array of corresponding display names.</param>
        /// <param name="ArrDataValues">Out - A string array of corresponding field values.</param>
        /// <param name="ArrDataType">Out - An integer array of corresponding field types.</param>
        /// <param name="ArrUnits">Out - A string array of corresponding units.</param>
       void ITallalorSampleInfoReader.GetSampleInfo( string DataFilePath,
 									string ProcessingMode,
	                                out string[] ArrSystemNames,
									out string[] ArrDisplayNames,
									out string[] ArrDataValues,
									out int[] ArrDataType,
									out string[] ArrUnits)	         
       {

           try
           {
               //Initialize the out params
               ArrSystemNames = null;
               ArrDisplayNames = null;
               ArrDataValues = null;
               ArrDataType = null;
               ArrUnits = null;

               if (String.IsNullOrEmpty(DataFilePath))
               {
                   // An empty path and a path not ending in ".d" both end up as the general
                   // failure exception, because these exception types are not passed through by
                   // the catch blocks below.
                   throw new NullReferenceException(Properties.Resources.IDS_NULLFILEPATH);
               }

               Boolean bIsValidDataFile = false;

               bIsValidDataFile = IsValidDataFile(DataFilePath);
               if (!bIsValidDataFile)
               {
                   throw new Exception(Properties.Resources.IDS_INVALIDDATAFILE);
               }

               String sProcessingPath = null;

               //If ProcessingMode parameter is null or empty find the processingPath based on data file
               //Reprocessing has priority over AcqData.

               if (String.IsNullOrEmpty(ProcessingMode))
               {
                   // When no mode is given, Reprocessing is preferred whenever that folder exists,
                   // even if AcqData also exists.
                   String reprocPath = Path.Combine(DataFilePath, "Reprocessing");
                   if (Directory.Exists(reprocPath))
                   {
                       //"Reprocessing" is the reprocessed results
                       sProcessingPath = reprocPath;
                   }
                   else
                   {
                       //Otherwise, check the acquired data
                       sProcessingPath = Path.Combine(DataFilePath, "AcqData");
                   }
               }
               else
               {
                   sProcessingPath = Path.Combine(DataFilePath, ProcessingMode);
               }

               if (!Directory.Exists(sProcessingPath))
               {
                   throw new DirectoryNotFoundException();
               }
               
               //Checking whether sample_info.xml exists, if not get the required details from worklist.xml
               String smpFilePath = null;
               smpFilePath = Path.Combine(sProcessingPath, "sample_info.xml");

               // An existing sample_info.xml always takes precedence. worklist.xml and
               // contents.xml are read only when it is absent.
               if (!File.Exists(smpFilePath))
               {
                   //sample_info.xml is not available, get info from worklist.xml and contents files
                   //Get worklist.xml file path
                   String sWorklistPath = null;
                   sWorklistPath = Path.Combine(sProcessingPath, "worklist.xml");
                   if (!File.Exists(sWorklistPath))
                   {
                       throw new FileNotFoundException();
                   }

                   //Load worklist.xml
                   this.Load(sWorklistPath);

                   //Get ContentsFilePath
                   String contentsFilePath = null;
                   String filesDir = null;
                   // contents.xml is always read from AcqData, even when the sample data comes
                   // from Reprocessing.
                   filesDir = System.IO.Path.Combine(DataFilePath,"AcqData");
                   contentsFilePath = Path.Combine(filesDir, "contents.xml");

                   if (!File.Exists(contentsFilePath))
                   {
                       throw new FileNotFoundException();
                   }

                   //Build the contents schema path if its not null
                   String contentsSchemaPath = null;
                   // When a schema directory has been set, only that directory is checked.
                   // Otherwise Contents.xsd is looked for relative to the current working
                   // directory. If no file is found, the contents file is loaded without
                   // validation.
                   if (this.m_SchemaPath != null)
                   {
                       contentsSchemaPath = Path.Combine(m_SchemaPath, "Contents.xsd");
                       if (!File.Exists(contentsSchemaPath))
                       {
                           contentsSchemaPath = null;
                       }
                   }
                   else if (File.Exists("Contents.xsd"))
                   {
                       contentsSchemaPath = "Contents.xsd";
                   }

                   // Both documents must be loaded before the worklist read. The custom and
                   // execution rows come from worklist.xml, and the metadata and instrument rows
                   // come from contents.xml.
                   this.LoadContentsXml(contentsFilePath, contentsSchemaPath);
                   //Get sample info from worklist.xml file
                   this.GetSampleInfoFromWorklistXml(out ArrSystemNames,
                                                    out ArrDisplayNames,
                                                    out ArrDataValues,
                                                    out ArrDataType,
                                                    out ArrUnits);

               }
               else
               {
                   XmlDocument m_XmlSmpInfo = new XmlDocument();
                   // With no resolver, external DTDs and entities referenced by the file are not
                   // fetched.
                   m_XmlSmpInfo.XmlResolver = null;
                   m_XmlSmpInfo.Load(smpFilePath);

                   //Build sample_info schema path if its not null
                   String smpSchemaPath = null;
                   // The schema path is resolved the same way as for Contents.xsd. If no
                   // sample_info.xsd is found, sample_info.xml is read without validation.
                   if (this.m_SchemaPath != null)
                   {
                       smpSchemaPath = Path.Combine(m_SchemaPath, "sample_info.xsd");
                       if (!File.Exists(smpSchemaPath))
                       {
                           smpSchemaPath = null;
                       }
                   }
                   else if (File.Exists("sample_info.xsd")) 
                   {
                       smpSchemaPath = "sample_info.xsd";
                   }

                   if (!String.IsNullOrEmpty(smpSchemaPath))
                   {
                       //Validating sample_info.xml for schema validation
                       m_XmlSmpInfo.Schemas.ValidationEventHandler += new
                          ValidationEventHandler(SmpSchemas_ValidationEventHandler);
                       m_XmlSmpInfo.Schemas.Add(null, smpSchemaPath);
                       m_XmlSmpInfo.Validate(new ValidationEventHandler(SmpSchemas_ValidationEventHandler));
                   }
                   // GetElementsByTagName matches Field elements at any depth, in document order.
                   // The output arrays follow that order.
                   XmlNodeList fields = m_XmlSmpInfo.GetElementsByTagName("Field");

                   Int32 nFieldsCount = fields.Count;
                   ArrSystemNames = new string[nFieldsCount];
                   ArrDisplayNames = new string[nFieldsCount];
                   ArrDisplayNames.Initialize();
                   ArrDataValues = new string[nFieldsCount];
                   ArrDataType = new int[nFieldsCount];
                   ArrUnits = new string[nFieldsCount];
                   ArrUnits.Initialize();

                   Int32 nFieldIndex = 0;
                   foreach (XmlNode xField in fields)
                   {
                       if (xField.HasChildNodes)
                       {
                           XmlNodeList children = xField.ChildNodes;
                           foreach (XmlNode child in children)
                           {
                               switch (child.Name)
                               {
                                   case "Name":
                                       ArrSystemNames[nFieldIndex] = child.InnerText;
                                       break;

                                   case "DisplayName":
                                       ArrDisplayNames[nFieldIndex] = child.InnerText;
                                       break;

                                   case "Value":
                                       ArrDataValues[nFieldIndex] = child.InnerText;
                                       break;

                                   case "DataType":
                                       // An empty DataType is read as VT_BSTR. A non-numeric one
                                       // throws from Convert.ToInt32 and ends the whole read.
                                       if (String.IsNullOrEmpty(child.InnerText))
                                       {
                                           ArrDataType[nFieldIndex] = (Int32)VarEnum.VT_BSTR;
                                       }
                                       else
                                       {
                                           ArrDataType[nFieldIndex] = Convert.ToInt32(child.InnerText);
                                       }
                                       break;

                                   case "Units":
                                       if (!String.IsNullOrEmpty(child.InnerText))
                                       {
                                           ArrUnits[nFieldIndex] = child.InnerText;
                                       }
                                       break;

                               }
                           }
                       }           
                            // The index advances for every Field, including empty ones. This keeps
                            // all five arrays aligned one-to-one with the Field elements. Missing
                            // child elements leave null, or a type of 0.
                            nFieldIndex++;
                   }
               }
           }
           catch (ArgumentException)
           {
               throw;
           }
           catch (FileNotFoundException )
           {
               throw;
           }
           catch
           {
               throw new Exception(Properties.Resources.IDS_FAILED_GETSAMPLEINFO + " \"" + DataFilePath + "\"");
           }
           finally
           {
               // The loaded documents are dropped after every call, whether it succeeds or fails.
               // The next call starts from freshly created documents.
               m_XmlDocument = null;
               m_XmlDoc = null;
           }
       }
        
        #endregion

        #region ITallalorSampleInfoWriter Members

        //****************************************************

        /// <summary>
        /// SaveSampleInfo - this function saves the sample information present in the data file
        /// </summary>
        /// <param name="DataFilePath">Full path to the data file (.d) where the sample information should be stored.</param>
        /// <param name="ProcessingMode">Specify "AcqData" or "Reprocessing".  </param>
        /// <param name="ArrSystemNames">A string array of Field or system names to be stored. The array must not be null. Values must not be null and must be unique</param>
        /// <param name="ArrDisplayNames">A string array of corresponding display names. This parameter may be null or may contain contains empty strings.</param>
        /// <param name="ArrDataValues">A string array of corresponding field values. This array may be null and may contain empty strings.</param>
        /// <param name="ArrDataType">An integer array of corresponding field types. This array may be null. The integral values should be those from the following enumeration: Agilent.MassSpectrometry.DataAnalysis.SampleInfo.TallalorSampleInfo_DataType</param>
        /// <param name="ArrUnits">A string array of corresponding units. This array may be null and may contain empty strings.</param>
        /// Saves Sample Information to sample_info.xml
        void ITallalorSampleInfoWriter.SaveSampleInfo(   string DataFilePath,
									  string ProcessingMode,
		                              ref string[] ArrSystemNames,
									  ref string[] ArrDisplayNames,
									  ref string[] ArrDataValues,
									  ref int[] ArrDataType,
									  ref string[] ArrUnits)
        {
            try
            {
                //Validating the input parameters
                //DataFilePath must end with .d
                if (String.IsNullOrEmpty(DataFilePath))
                {
                    throw new NullReferenceException(Properties.Resources.IDS_NULLFILEPATH);
                }

                Boolean bIsValidDataFile = false;

                bIsValidDataFile = IsValidDataFile(DataFilePath);
                if (!bIsValidDataFile)
                {
                    throw new Exception(Properties.Resources.IDS_INVALIDDATAFILE);
                }

                String sProcessingPath = null;
                // Unlike the reader, the writer has no default mode. A null or empty
                // ProcessingMode is rejected.
                if (String.IsNullOrEmpty(ProcessingMode))
                {
                    throw new ApplicationException(String.Format(CultureInfo.CurrentUICulture, Properties.Resources.IDS_PATHNOTFOUND, DataFilePath));
                }
                else
                {
                    sProcessingPath = Path.Combine(DataFilePath, ProcessingMode);
                }

                if (!Directory.Exists(sProcessingPath))
                {
                   throw new ApplicationException(String.Format(CultureInfo.CurrentUICulture, Properties.Resources.IDS_PATHNOTFOUND, sProcessingPath));
                }

                //full path to the sample information file
                String sampleFilePath = null;
                sampleFilePath = Path.Combine(sProcessingPath, "sample_info.xml");

                // The arrays are passed by ref because CreateSampleXml replaces null optional
                // arrays with defaults. The caller gets those arrays back.
                CreateSampleXml( sampleFilePath, ref ArrSystemNames, ref ArrDisplayNames, ref ArrDataValues, ref ArrDataType, ref ArrUnits);
            }
            catch (ApplicationException ex)
            {
                throw ex;
            }
            catch
            {
                throw new Exception(Properties.Resources.IDS_FAILED_SAVESAMPLEINFO + " \"" + DataFilePath + "\"");
            }
        }

        #endregion

        //*************************************************
        /// <summary>
        /// IsValidDataFile - checks whether the path is indeed the Path for a .d folder
        /// and not any arbitrary folder
        /// </summary>
        /// <param name="dataFile">Path to a folder</param>
        /// <returns>True - if the path is indeed a pathname of a data file, false otherwise</returns>
        private Boolean IsValidDataFile( String dataFile )
        {
            try
            {
                Boolean bDataFile = false;

                //whether the folder name ends with ".d"
                bDataFile = dataFile.EndsWith(".d", true, System.Globalization.CultureInfo.CurrentCulture);

                return bDataFile;
           }
           catch
           {
               throw;
           }
        }

        //*************************************************

        /// <summary>
        /// CreateSampleXml- this function creates the Sample Information file (sample_info.xml) in the data file
        /// </summary>
        /// <param name="sampleFilePath">Full path to the sample information file (sample_info.xml) where the sample information should be stored. Should not be null.</param>
        /// <param name="systemNames">String array that specifies the field or system names. this array must not contain nulls. systemNames values must be unique.</param>
        /// <param name="displayNames">String array that specifies the corresponding display names. This parameter may be null or may contain contains empty strings.</param>
        /// <param name="dataValues">String array that specifies the field values. This array may be null and may contain empty strings.</param>
        /// <param name="dataTypes">Integer array that specifies the field types. This array may be null. The integral values should be those from the following enumeration: Agilent.MassSpectrometry.DataAnalysis.SampleInfo.TallalorSampleInfo_DataType</param>
        /// <param name="units">String array that specifies the corresponding units. This array may be null and may contain empty strings.</param>
        /// 
        private void CreateSampleXml(String sampleFilePath, ref String[] systemNames, ref String[] displayNames, ref String[] dataValues,
                                     ref Int32[] dataTypes, ref String[] units )
        {
            try
            {
                if (systemNames == null)
                {
                    throw new NullReferenceException();
                }

                //Create input xml document
                XmlDocument xDoc = new XmlDocument();

                XmlElement root = xDoc.CreateElement("SampleInfo");
                xDoc.AppendChild(root);

                XmlElement versionNode = xDoc.CreateElement("Version");
                // The Version element is prepended so that it always comes before every Field
                // element.
                XmlText versionNodeVal = xDoc.CreateTextNode("1.0");
                versionNode.AppendChild(versionNodeVal);
                xDoc.DocumentElement.PrependChild(versionNode);

                //Unique field names check
                Boolean bUnique = true;
                // System names must be unique ignoring case, so {"Barcode", "barcode"} is rejected
                // before anything is written.
                bUnique = IsUniqueValues(ref systemNames);
                if (!bUnique)
                {
                    throw new Exception(Properties.Resources.IDS_DUPLICATE_SYSTEMNAMES);
                }

                //Check displaynames length should be equal to systemnames length
                Int32 nLen = systemNames.GetLength(0);

                // A null optional array is replaced with one of length nLen. A non-null array must
                // have exactly nLen entries, or an ArgumentException is thrown.
                if (displayNames == null)
                {
                    displayNames = new string[nLen];
                    displayNames.Initialize();
                }
                else
                {
                    if (nLen != displayNames.GetLength(0))
                    {
                        throw new ArgumentException(Properties.Resources.IDS_INVALID_ARGUMENT);
                    }
                    //Unique check for display names
                    String[] nonEmptyDisplayNames = Array.FindAll(displayNames, delegate(String s) { return !String.IsNullOrEmpty(s); });
                    bUnique = IsUniqueValues(ref nonEmptyDisplayNames);
                    if (!bUnique)
                    {
                        throw new Exception(Properties.Resources.IDS_DUPLICATE_DISPLAYNAMES);
                    }
                }


                if (dataValues == null)
                {
                    dataValues = new string[nLen];
                    dataValues.Initialize();
                }
                else if (nLen != dataValues.GetLength(0))
                {
                    throw new ArgumentException(Properties.Resources.IDS_INVALID_ARGUMENT);
                }

                if (dataTypes == null)
                {
                    dataTypes = new Int32[nLen];
                    // Each missing type defaults to VT_BSTR, the same default used for types not
                    // defined in VarEnum below.
                    for (Int32 nIndex = 0; nIndex < nLen; nIndex++)
                    {
                        dataTypes[nIndex] = (Int32)VarEnum.VT_BSTR;
                    }
                }
                else if (nLen != dataTypes.GetLength(0))
                {
                    throw new ArgumentException(Properties.Resources.IDS_INVALID_ARGUMENT);
                }

                if (units == null)
                {
                    units = new string[nLen];
                    units.Initialize();
                }
                else if (nLen != units.GetLength(0))
                {
                    throw new ArgumentException(Properties.Resources.IDS_INVALID_ARGUMENT);
                }

                Int32 nIndex1 = 0;

                //Add fields to sample_info.xml to match different systemnames as required.
                
                foreach (String sSample in systemNames)
                {
                    //All the fields to be added in a specific sequence as per schema defined.
                    XmlElement fieldNode = xDoc.CreateElement("Field");
                    xDoc.DocumentElement.AppendChild(fieldNode);
                    XmlElement nameNode = xDoc.CreateElement("Name");
                    XmlElement displayNameNode = xDoc.CreateElement("DisplayName");
                    XmlElement valueNode = xDoc.CreateElement("Value");
                    XmlElement typeNode = xDoc.CreateElement("DataType");
                    XmlElement unitNode = xDoc.CreateElement("Units");

                    // This check runs for every entry, so a null system name at any index aborts
                    // the save before the file is touched.
                    if (systemNames[nIndex1] == null)
                    {
                        throw new NullReferenceException();
                    }

                    XmlText nodeName = xDoc.CreateTextNode(systemNames[nIndex1]);

                    XmlText nodeDisplayName = null;
                    // The display name falls back in this order: the caller's value, then the
                    // localized standard name for a known system name, then the system name
                    // itself.
                    if (String.IsNullOrEmpty(displayNames[nIndex1]))
                    {
                        String sDispName = null;

                        if (m_StandardDisplayNameMap.TryGetValue(systemNames[nIndex1], out sDispName))
                        {
                            nodeDisplayName = xDoc.CreateTextNode(sDispName);
                        }
                        else
                        {
                            nodeDisplayName = xDoc.CreateTextNode(systemNames[nIndex1]);
                        }
                    }
                    else
                    {
                        nodeDisplayName = xDoc.CreateTextNode(displayNames[nIndex1]);
                    }
                                        
                    XmlText nodeValue = xDoc.CreateTextNode(dataValues[nIndex1]);

                    //Check for enum defined range to ensure valid value
                    Boolean isValidType = false;
                    // Integers that are not VarEnum members are written as VT_BSTR instead of
                    // being rejected.
                    isValidType = Enum.IsDefined(typeof(VarEnum), dataTypes[nIndex1]);
                    XmlText nodeDatatype;
                    if (isValidType)
                    {
                        nodeDatatype = xDoc.CreateTextNode(dataTypes[nIndex1].ToString());
                    }
                    else
                    {
                        nodeDatatype = xDoc.CreateTextNode(((Int32)VarEnum.VT_BSTR).ToString());
                    }
                    XmlText nodeUnit = xDoc.CreateTextNode(units[nIndex1]);

                    //Make proper hierarchy tree in xml document
                    fieldNode.AppendChild(nameNode);
                    fieldNode.AppendChild(displayNameNode);
                    fieldNode.AppendChild(valueNode);
                    fieldNode.AppendChild(typeNode);
                    fieldNode.AppendChild(unitNode);

                    nameNode.AppendChild(nodeName);
                    displayNameNode.AppendChild(nodeDisplayName);
                    valueNode.AppendChild(nodeValue);
                    typeNode.AppendChild(nodeDatatype);
                    unitNode.AppendChild(nodeUnit);
                    nIndex1++;
                }

                //Delete existing file.
                if (File.Exists(sampleFilePath))
                {
                    // The read-only attribute must be cleared first, because this method leaves
                    // the file read-only and File.Delete does not remove read-only files. The
                    // whole document is built in memory before the old file is deleted, so input
                    // errors leave an existing file in place.
                    File.SetAttributes(sampleFilePath, FileAttributes.Normal);
                    File.Delete(sampleFilePath);
                }

                //Save the file
                xDoc.Save(sampleFilePath);

                //make sample_info.xml as readonly
                File.SetAttributes(sampleFilePath, FileAttributes.ReadOnly);

            }
            catch
            {
                throw;
            }
        }

        //**************************************************
        /// <summary>
        /// IsUniqueValues - Checks whether the specified array contains unique case-insensitive string values
        /// </summary>
        /// <param name="systemNames">Input - Contains array of system names </param>
        /// <returns>True- if systemnames contains unique values.</returns>
        private Boolean IsUniqueValues( ref String[] systemNames)
        {
                try
                {
                    Boolean bIsUnique = true;
                    // The check works on a sorted copy, so the caller's array order is kept. Case
                    // variants end up next to each other, which lets comparing neighbours find
                    // duplicates.
                    List<String> targetList = new List<String>(systemNames);
                    targetList.Sort();
                    for (Int32 nCounter = 1; nCounter < targetList.Count; nCounter++)
                    {
                        // A null reached after the first sorted position throws instead of
                        // counting as a duplicate.
                        if (targetList[nCounter] != null)
                        {
                            //case-insensitive comparison
                            if (targetList[nCounter].Equals(targetList[nCounter - 1], StringComparison.CurrentCultureIgnoreCase)) 
                            {
                                bIsUnique = false;
                                break;
                            }
                        }
                        else
                        {
                            throw new NullReferenceException();
                        }
                       
                    }
                    return bIsUnique;
                }
                catch
                {
                    throw;
                }

        }

        //*************************************************
        /// <summary>
        /// GetSampleInfoFromWorklistXml - Retrieves the sample info from WorkList.xml
        /// </summary>
        /// <param name="systemNames">Out - A string array of Field or system names </param>
        /// <param name="displayNames">Out - A string array of Field or display names.</param>
        /// <param name="dataValues">Out - A string array of corresponding field values</param>
        /// <param name="dataTypes">Out - An Integer array of corresponding field types</param>
        /// <param name="units">Out - A string array of corresponding units</param>
        private void GetSampleInfoFromWorklistXml(out String[] systemNames, out String[] displayNames,
                                                 out String[] dataValues, out Int32[] dataTypes,
                                                 out String[] units)
        {
            try
            {
                //Initializing the maps with all standard column names
                this.InitializeMaps();
                           
                this.GetLastSampleData(out systemNames, out displayNames, out dataTypes, out dataValues);

                //Initializing units to empty strings.
                units = null;
                // Worklist data has no units. Each field gets a null unit, in an array sized to
                // match the system names.
                if (systemNames != null)
                {
                    Int32 nLen = 0;
                    nLen = systemNames.GetLength(0);
                    units = new String[nLen];
                    units.Initialize();
                }
                m_StandardColumnMap.Clear();
            }
            catch
            {
                throw;
            }
            
               
        }

        //************************************************
        /// <summary>
        /// InitializeMaps - Initializes standard column names to dictionary
        /// </summary>
        private void InitializeMaps()
        {
            try
            {
                if (m_StandardColumnMap != null)
                {
                    m_StandardColumnMap.Clear();
                    m_StandardColumnMap = null;
                }

                // Keys are worklist SystemName values, and values are the SampleInfo child element
                // names that hold the data. Keys must be unique, or Add throws.
                m_StandardColumnMap = new Dictionary<String, String>();
                m_StandardColumnMap.Add("Sample ID", "Identifier");
                m_StandardColumnMap.Add("Sample Name", "Name");
                m_StandardColumnMap.Add("Rack Code", "RackCode");
                m_StandardColumnMap.Add("Rack Position", "RackPosition");
                m_StandardColumnMap.Add("Plate Code", "PlateCode");
                m_StandardColumnMap.Add("Plate Position", "PlatePosition");
                m_StandardColumnMap.Add("Sample Position", "SamplePosition");
                m_StandardColumnMap.Add("Acq Method", "AcqMethod");
                m_StandardColumnMap.Add("DA Method", "DAMethod");
                m_StandardColumnMap.Add("Data File", "DataFileName");
                m_StandardColumnMap.Add("Sample Type", "SampleType");
                m_StandardColumnMap.Add("Method Type", "MethodExecutionType");
                m_StandardColumnMap.Add("Balance Override", "BalanceType");
                m_StandardColumnMap.Add("Inj Vol (µl)", "InjectionVolume");
                m_StandardColumnMap.Add("Equilib Time (min)", "EquilibrationTime");
                m_StandardColumnMap.Add("Dilution", "DilutionFactor");
                m_StandardColumnMap.Add("Wt/Vol", "WeightPerVolume");
                m_StandardColumnMap.Add("Comment", "Description");
                m_StandardColumnMap.Add("Barcode", "Barcode");
                m_StandardColumnMap.Add("Level Name", "CalibLevelName");
            }
            catch
            {
                throw;
            }
        }

        private void InitializeDisplayNamesMaps()
        {
            try
            {
                if (m_StandardDisplayNameMap != null)
                {
                    m_StandardDisplayNameMap.Clear();
                    m_StandardDisplayNameMap = null;
                }
                // The map is keyed by system name. It includes the renamed "Method" and "Override
                // DA Method" entries and the internal rows added by the reader. The writer uses it
                // to fill in missing display names.
                m_StandardDisplayNameMap = new Dictionary<String, String>();
                m_StandardDisplayNameMap.Add("Sample ID", Properties.Resources.IDS_SAMPLEID);
                m_StandardDisplayNameMap.Add("Sample Name", Properties.Resources.IDS_SAMPLENAME);
                m_StandardDisplayNameMap.Add("Rack Code", Properties.Resources.IDS_RACKCODE);
                m_StandardDisplayNameMap.Add("Rack Position", Properties.Resources.IDS_RACKPOSITION);
                m_StandardDisplayNameMap.Add("Plate Code", Properties.Resources.IDS_PLATECODE);
                m_StandardDisplayNameMap.Add("Plate Position", Properties.Resources.IDS_PLATEPOSITION);
                m_StandardDisplayNameMap.Add("Sample Position", Properties.Resources.IDS_SAMPLEPOSITION);
                m_StandardDisplayNameMap.Add("Method", Properties.Resources.IDS_METHOD);
                m_StandardDisplayNameMap.Add("Override DA Method", Properties.Resources.IDS_OVERRIDEDAMETHOD);
                m_StandardDisplayNameMap.Add("Data File", Properties.Resources.IDS_DATAFILE);
                m_StandardDisplayNameMap.Add("Sample Type", Properties.Resources.IDS_SAMPLETYPE);
                m_StandardDisplayNameMap.Add("Method Type", Properties.Resources.IDS_METHODTYPE);
                m_StandardDisplayNameMap.Add("Balance Override", Properties.Resources.IDS_BALANCEOVERRIDE);
                m_StandardDisplayNameMap.Add("Inj Vol (µl)", Properties.Resources.IDS_INJVOL);
                m_StandardDisplayNameMap.Add("Equilib Time (min)", Properties.Resources.IDS_EQUILIBTIME);
                m_StandardDisplayNameMap.Add("Dilution", Properties.Resources.IDS_DILUTION);
                m_StandardDisplayNameMap.Add("Wt/Vol", Properties.Resources.IDS_WTVOL);
                m_StandardDisplayNameMap.Add("Comment", Properties.Resources.IDS_COMMENT);
                m_StandardDisplayNameMap.Add("Barcode", Properties.Resources.IDS_BARCODE);
                m_StandardDisplayNameMap.Add("Level Name", Properties.Resources.IDS_LEVELNAME);

                m_StandardDisplayNameMap.Add("AcqTime", Properties.Resources.IDS_ACQTIME);
                m_StandardDisplayNameMap.Add("SampleLockedRunMode", Properties.Resources.IDS_SAMPLELOCKED_RUNMODE);
                m_StandardDisplayNameMap.Add("RunCompletedFlag", Properties.Resources.IDS_RUNCOMPLETEDFLAG);
                m_StandardDisplayNameMap.Add("OperatorName", Properties.Resources.IDS_OPERATORNAME);
                m_StandardDisplayNameMap.Add("InstrumentName", Properties.Resources.IDS_INSTRUMENTNAME);
                m_StandardDisplayNameMap.Add("CombinedExportOutputFile", Properties.Resources.IDS_COMBINEDREPOUTPUTFILE);
            }
            catch
            {
                throw;
            }

        }

        //*************************************************
        /// <summary>
        ///  Load - Loads the data of worklist.xml in memory
        /// </summary>
        /// <param name="WklFileName">Full path to .d data file</param>
        private void Load(String WklFileName)
        {
            try
            {
                if (!String.IsNullOrEmpty(WklFileName))
                {
                    // The document is reused if it already exists. Load replaces its contents, so
                    // worklist data from an earlier file does not remain.
                    if (m_XmlDocument == null)
                    {
                        m_XmlDocument = new XmlDocument();
                        m_XmlDocument.XmlResolver = null;
                    }
                    m_XmlDocument.Load(WklFileName);

                }
                else
                {
                    throw new ArgumentException(Properties.Resources.IDS_INVALID_WOKRLIST_FILE);
                }
            }
            catch
            {
                throw;
            }

        }

        //*************************************************
        /// <summary>
        /// LoadContentsXml - Loads the data of contents.xml in memory
        /// </summary>
        /// <param name="contentsFilePath">Full path to contents.xml file</param>
        /// <param name="contentsSchemaPath">Full path to the schema file for contents.xml file</param>
        private void LoadContentsXml(String contentsFilePath, String contentsSchemaPath)
        {
            try
            {
                // The flag is set before loading so that a document with no schema to check counts
                // as valid. The validation handler sets it back to false.
                m_IsSchemaValidateSuccessful = true;
                if (!String.IsNullOrEmpty(contentsFilePath))
                {
                    if (m_XmlDoc == null)
                    {
                        m_XmlDoc = new XmlDocument();
                        m_XmlDoc.XmlResolver = null;
                    }
                    m_XmlDoc.Load(contentsFilePath);                    
                }
                else
                {
                    throw new ArgumentException(Properties.Resources.IDS_CONTENTS_FILE);
                }


                if (!String.IsNullOrEmpty(contentsSchemaPath))
                {
                    //Validating contents.xml for schema validation
                    m_XmlDoc.Schemas.ValidationEventHandler += new
                           ValidationEventHandler(Schemas_ValidationEventHandler);
                    m_XmlDoc.Schemas.Add(null, contentsSchemaPath);
                    m_XmlDoc.Validate(new ValidationEventHandler(Schemas_ValidationEventHandler));
                }
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// GetLastSampleMetaData - Retrieves three Job Data(For each sample) entries 
        /// of contents.xml and prepares output arrays.Padded with specific OffSet
        /// </summary>
        /// <param name="SystemNames">Out - A string array of Field or system names </param>
        /// <param name="DisplayNames">Out - A string array of Field or display names.</param>
        /// <param name="DataTypes">Out - A variant enum array of corresponding field types</param>
        /// <param name="DataValues">Out - A string array of corresponding field values</param>
        private void GetLastSampleMetaData(out String[] SystemNames, out String[] DisplayNames, out Int32[] DataTypes, out String[] DataValues)
        {

            Int32 nArraySize = 0;
            Int32 nInternalIndex = 0;

            try
            {
                // This needs LoadContentsXml to have run without a validation error. Calling it
                // with no contents document, or after a failed validation, throws instead of
                // returning partial data.
                if (!m_IsSchemaValidateSuccessful || m_XmlDoc == null)
                {
                    throw new XmlException(Properties.Resources.IDS_SCHEMA_VALIDATION_FAILED);
                }
                //Initializing null values to reference type
                SystemNames = null;
                DisplayNames = null;
                DataTypes = null;
                DataValues = null;

                nArraySize = m_nInternalSampleMetaData;

                SystemNames = new String[nArraySize];
                DisplayNames = new String[nArraySize];
                DisplayNames.Initialize();
                DataTypes = new Int32[nArraySize];
                DataValues = new String[nArraySize];

                nInternalIndex = 0;

                //Acquired time
                SystemNames[nInternalIndex] = "AcqTime";
                DataTypes[nInternalIndex] = (Int32)VarEnum.VT_BSTR;

                // "//" finds the first matching element anywhere in contents.xml. A missing
                // element leaves the value null but still returns the row.
                XmlNode m_XMLAcqTime = m_XmlDoc.SelectSingleNode("//AcquiredTime");
                if (m_XMLAcqTime != null)
                {
                    DataValues[nInternalIndex] = m_XMLAcqTime.InnerText;
                }

                DisplayNames[nInternalIndex] = Properties.Resources.IDS_ACQTIME;
                nInternalIndex++;

                //Locked Mode
                SystemNames[nInternalIndex] = "SampleLockedRunMode";
                DataTypes[nInternalIndex] = (Int32)VarEnum.VT_BOOL;

                XmlNode m_XMLLockedMode = null;
                m_XMLLockedMode = m_XmlDoc.SelectSingleNode("//LockedMode");
                if (m_XMLLockedMode != null)
                {
                    DataValues[nInternalIndex] = m_XMLLockedMode.InnerText;
                }

                DisplayNames[nInternalIndex] = Properties.Resources.IDS_SAMPLELOCKED_RUNMODE;
                nInternalIndex++;

                //Acquisition Status
                SystemNames[nInternalIndex] = "RunCompletedFlag";
                DataTypes[nInternalIndex] = (Int32)VarEnum.VT_BOOL;

                XmlNode m_XMLAcqStatus = null;
                m_XMLAcqStatus = m_XmlDoc.SelectSingleNode("//AcqStatus");
                if (m_XMLAcqStatus != null)
                {
                    // An AcqStatus of "2" means the run completed. It becomes "-1", the
                    // VARIANT_BOOL true value that matches the VT_BOOL type set above. Any other
                    // status becomes "0". If there is no AcqStatus element, the value stays null.
                    if ("2" == m_XMLAcqStatus.InnerText) //If sample is acquired, acquisition status has to be 2
                    {
                        DataValues[nInternalIndex] = "-1";
                    }
                    else
                    {
                        DataValues[nInternalIndex] = "0";
                    }
                }

                DisplayNames[nInternalIndex] = Properties.Resources.IDS_RUNCOMPLETEDFLAG;
                nInternalIndex++;
            }
            catch
            {
                //On thrown of exception just make output params to null
                SystemNames = null;
                DisplayNames = null;
                DataTypes = null;
                DataValues = null;
                throw;
            }

        }

        //***************************************
        /// <summary>
        /// GetCustomColumnData - Retrieves sample info from Worklist.xml for custom columns
        /// </summary>
        /// <param name="SystemNames">Out - A string array of Field or system names </param>
        /// <param name="DisplayNames">Out - A string array of Field or display names.</param>
        /// <param name="DataTypes">Out - A Integer array of corresponding field types</param>
        /// <param name="DataValues">Out - A string array of corresponding field values</param>
        private void GetCustomColumnData(out String[] SystemNames, out String[] DisplayNames, out Int32[] DataTypes, out String[] DataValues)
        {

            XmlNodeList nlAttributes = null;
            XmlNodeList nlDataArray = null;
            XmlNodeList nlCustomFieldList = null;

            Int32 actualStoredCustomColumns = 0;
            Int32 nCounter = 0; //loop counter for custom columns

            Int32 nArraySize = 0;
            try
            {
                SystemNames = null;
                DisplayNames = null;
                DataTypes = null;
                DataValues = null;

                //Get the list of attribute nodes
                nlAttributes = m_XmlDocument.SelectNodes("//AttributeInformation/Attributes");

                //Get the list of JobData nodes
                nlCustomFieldList = m_XmlDocument.SelectNodes("//JobDataList/JobData");

                //Get the BestMatch JobData node
                nlDataArray = nlCustomFieldList.Item(nlCustomFieldList.Count - 1).SelectNodes("SampleInfo/SampleDataArray");
                actualStoredCustomColumns = nlDataArray.Count;

                Int32 nAttributeID = -1;

                //Initializing output arrays
                nArraySize = actualStoredCustomColumns;

                SystemNames = new String[nArraySize];
                DisplayNames = new String[nArraySize];
                DisplayNames.Initialize();
                DataTypes = new Int32[nArraySize];
                DataValues = new String[nArraySize];

                // Attributes are walked with one shared enumerator, so matching can continue from
                // the last matched attribute instead of rescanning each time.
                System.Collections.IEnumerator attributeEnumerator = nlAttributes.GetEnumerator();
                attributeEnumerator.Reset();

                //Due to the File version compatibility issue in sample_info.xml, to maintain the
                //invariant that total number of output columns is a constant.
                //We have to explicitly fill up the vacant columns with null values.Otherwise
                //Some other columns will be added in their place which is incorrect.
                foreach (XmlNode xnCustomAttribute in nlDataArray)
                {
                    //DataArray AttributeID count and nlAttributes count has to be equal, Otherwise workgrid may crash.
                    nAttributeID = Convert.ToInt32(xnCustomAttribute.SelectSingleNode("AttributeID").InnerText);

                    // After a match, the enumerator stays on the matched attribute. This MoveNext
                    // therefore resumes the search just after it. When SampleDataArray entries are
                    // in the same order as the attributes, one forward pass is enough.
                    if (attributeEnumerator.MoveNext())
                    {
                        //verify whether any mismatch between attribute id and current enumerator position
                        if (GetCustomFieldTypes(ref attributeEnumerator, ref SystemNames[nCounter], ref DisplayNames[nCounter], ref DataTypes[nCounter], nAttributeID))
                        {
                            // The value is stored only after the attribute ID has matched. This
                            // keeps each value in the same slot as its system name, display name
                            // and type.
                            DataValues[nCounter] = xnCustomAttribute.SelectSingleNode("DataValue").InnerText;
                            nCounter++;
                        }
                        else
                        {
                            //when mismatch comparision failed,read from begin and proceed
                            attributeEnumerator.Reset();
                            attributeEnumerator.MoveNext();
                            if (GetCustomFieldTypes(ref attributeEnumerator, ref SystemNames[nCounter], ref DisplayNames[nCounter], ref DataTypes[nCounter], nAttributeID))
                            {
                                DataValues[nCounter] = xnCustomAttribute.SelectSingleNode("DataValue").InnerText;
                                nCounter++;
                            }
                        }
                    }
                    else
                    {
                        //If enumerator does not move reset it and then proceed.
                        attributeEnumerator.Reset();
                        attributeEnumerator.MoveNext();
                        //try to retrieve for the items in the beginning on column class. if failed ignore.
                        if (GetCustomFieldTypes(ref attributeEnumerator, ref SystemNames[nCounter], ref DisplayNames[nCounter], ref DataTypes[nCounter], nAttributeID))
                        {
                            DataValues[nCounter] = xnCustomAttribute.SelectSingleNode("DataValue").InnerText;
                            nCounter++;
                        }
                    }

                    //break from loop when it reaches total output size.
                    if (nCounter >= nArraySize)
                    {
                        break;
                    }
                }
            }
            catch
            {
                //On thrown of exception just make output params to null
                SystemNames = null;
                DisplayNames = null;
                DataTypes = null;
                DataValues = null;
                throw;
            }


        }

        /// <summary>
        /// GetExecutionInfo - Retrieves execution info from Worklist.xml for internal workflow
        /// </summary>
        /// <param name="SystemNames">Out - A string array of Field or system names </param>
        /// <param name="DisplayNames">Out - A string array of Field or display names.</param>
        /// <param name="DataTypes">Out - A Integer array of corresponding field types</param>
        /// <param name="DataValues">Out - A string array of corresponding field values</param>
        private void GetExecutionInfo(out String[] SystemNames, out String[] DisplayNames, out Int32[] DataTypes, out String[] DataValues)
        {

            Int32 nArraySize = 0;
            Int32 nParamIndex = 0;

            XmlNode m_XMLParams = null;
            XmlNode m_XMLOpName = null;
            try
            {
                SystemNames = null;
                DisplayNames = null;
                DataTypes = null;
                DataValues = null;

                nArraySize = m_nExecutionInfo;

                nParamIndex = 0;

                SystemNames = new String[nArraySize];
                DisplayNames = new String[nArraySize];
                DisplayNames.Initialize();
                DataTypes = new Int32[nArraySize];
                DataValues = new String[nArraySize];

                // Without a Params element this throws, and the whole worklist read fails. A
                // missing OperatorName only leaves the value null.
                m_XMLParams = m_XmlDocument.SelectSingleNode("//Params");

                //Operator Name
                SystemNames[nParamIndex] = "OperatorName";
                DataTypes[nParamIndex] = (Int32)VarEnum.VT_BSTR;

                m_XMLOpName = m_XMLParams.SelectSingleNode("OperatorName");
                if (m_XMLOpName != null)
                {
                    DataValues[nParamIndex] = m_XMLOpName.InnerText;
                }
                DisplayNames[nParamIndex] = Properties.Resources.IDS_OPERATORNAME;
                nParamIndex++;
            }
            catch
            {
                //On thrown of exception just make output params to null
                SystemNames = null;
                DisplayNames = null;
                DataTypes = null;
                DataValues = null;
                throw;
            }


        }

        /// <summary>
        /// GetCustomFieldTypes - Retrieves the specific information from worklist.xml for
        /// the user specified custom columns
        /// </summary>
        /// <param name="iEnumerator">IEnumerator to iterate thru the attribute information nodes</param>
        /// <param name="SysName">Out - system name for custom attribute</param>
        /// <param name="DispName">Out - display name for custom attribute</param>
        /// <param name="DataType">Out - data type for custom attribute</param>
        /// <param name="nAttributeID">custom attribute id</param>
        /// <returns>True- if attribute information retrieval is successful</returns>
        private Boolean GetCustomFieldTypes(ref System.Collections.IEnumerator iEnumerator, ref String SysName, ref String DispName, ref Int32 DataType, Int32 nAttributeID)
        {
            try
            {
                XmlNode m_XMLAttribute = null;
                Boolean bGetStatus = false;

                //Retrieve specific attribute info
                do
                {
                    m_XMLAttribute = (XmlNode)iEnumerator.Current;
                    // An AttributeID that is missing or not a number throws here instead of
                    // counting as a mismatch.
                    if (nAttributeID == Convert.ToInt32(m_XMLAttribute.SelectSingleNode("AttributeID").InnerText))
                    {
                        SysName = m_XMLAttribute.SelectSingleNode("SystemName").InnerText;
                        DispName = m_XMLAttribute.SelectSingleNode("HeaderName").InnerText;
                        DataType = Convert.ToInt32(m_XMLAttribute.SelectSingleNode("DataType").InnerText);
                        bGetStatus = true;
                        break;
                    }

                } while (iEnumerator.MoveNext());
                return bGetStatus;
            }
            catch
            {
                throw;
            }

        }

        private void GetLastSampleData(out String[] SystemNames, out String[] DisplayNames, out Int32[] DataTypes, out String[] DataValues)
        {
            XmlNodeList nlAttributes = null;
            XmlNodeList nlJobDataList = null;
            XmlNodeList nlDataArray = null;
            XmlNode nlJobData = null;

            String[] arrCustomSysNames = null;
            String[] arrCustomDispNames = null;
            Int32[] arrCustomColDataTypes = null;
            String[] arrCustomColValues = null;

            //No of standard columns actually present in the Worklist.xml
            Int32 nStandardColsCount = 0;

            //No of custom columns actually present in the Worklist.xml
            Int32 nCustomColsCount = 0;

            //No of rows to be added for Attributes from sample_info.xml
            Int32 TotalOutputColumns = 0;

            try
            {
                if (m_XmlDocument == null)
                {
                    throw new XmlException(Properties.Resources.IDS_INVALID_WOKRLIST_FILE);
                }

                //Initializing null values to reference type
                SystemNames = null;
                DisplayNames = null;
                DataTypes = null;
                DataValues = null;

                //total number of standard columns
                nlAttributes = m_XmlDocument.SelectNodes("//AttributeInformation/Attributes");

                //Get the JobData node associated with last sample (Best match)
                nlJobDataList = m_XmlDocument.SelectNodes("//JobDataList/JobData");
                // The last JobData node is taken as the sample for this data file. With no JobData
                // nodes, Item returns null and the next call throws.
                nlJobData = nlJobDataList.Item(nlJobDataList.Count - 1);

                //sample info for last sample acquired
                m_XMLLastSampleInfo = nlJobData.SelectSingleNode("SampleInfo");

                //custom column data of last sample acquired
                nlDataArray = nlJobData.SelectNodes("SampleInfo/SampleDataArray");
                nCustomColsCount = nlDataArray.Count;
                // Every attribute node counts toward this, so the standard columns are what is
                // left after removing the custom columns and the six reserved attributes. For
                // example, 32 attribute nodes with 4 SampleDataArray entries give 32 - 4 - 6 = 22
                // standard columns.
                nStandardColsCount = nlAttributes.Count - nCustomColsCount - m_nReservedAttributes;

                // The output size is fixed before any data is read. It is the standard and custom
                // columns plus 3 contents metadata rows, 1 execution row and 1 contents row. With
                // the example above that is 22 + 4 + 3 + 1 + 1 = 31 slots. Every block copied
                // below must fit inside this total.
                TotalOutputColumns = nStandardColsCount + nCustomColsCount
                + m_nInternalSampleMetaData + m_nExecutionInfo + m_nContentsInfo;

                //Initializing output containers to number of outputfields 
                SystemNames = new String[TotalOutputColumns];
                DisplayNames = new String[TotalOutputColumns];
                DisplayNames.Initialize();
                DataTypes = new Int32[TotalOutputColumns];
                DataValues = new String[TotalOutputColumns];

                //Retrieve standard columns from worklist.xml into output containers.
                String sStandardCol = null;
                Int32 nColumnCounter = 0;
                
                foreach (XmlNode xnAttributeNode in nlAttributes)
                {                  
                    if (m_StandardColumnMap.TryGetValue(xnAttributeNode.SelectSingleNode("SystemName").InnerText, out sStandardCol))
                    {
                        String sSystemName = xnAttributeNode.SelectSingleNode("SystemName").InnerText;
                        String sHeaderName = xnAttributeNode.SelectSingleNode("HeaderName").InnerText;

                        //Since WPF is not showing these fields correctly
                        if (sSystemName.Equals("Acq Method", StringComparison.CurrentCultureIgnoreCase))
                        {
                            sSystemName = "Method";
                            sHeaderName = Agilent.MSAcquisition.SampleInfoRW.Properties.Resources.IDS_METHOD;
                        }

                        //Since WPF is not showing these fields correctly
                        if (sSystemName.Equals("DA Method", StringComparison.CurrentCultureIgnoreCase))
                        {
                            sSystemName = "Override DA Method";
                            sHeaderName = Agilent.MSAcquisition.SampleInfoRW.Properties.Resources.IDS_OVERRIDEDAMETHOD;
                        }

                        SystemNames[nColumnCounter] = sSystemName;
                        DisplayNames[nColumnCounter] = sHeaderName;
                        DataTypes[nColumnCounter] = Convert.ToInt32(xnAttributeNode.SelectSingleNode("DataType").InnerText);

                        //Retrieve the value from SampleInfo element of Last Sample
                        DataValues[nColumnCounter] = m_XMLLastSampleInfo.SelectSingleNode(sStandardCol).InnerText;

                        nColumnCounter++;
                    }

                    //break if it reaches total number of standard columns
                    if (nColumnCounter >= nStandardColsCount)
                    {
                        break;
                    }
                }

                //Retrieve custom columns from worklist.xml into output containers.
                //Start from position nColumnCounter as standard columns occupy the first set of 
                //positions in the output containers.

                GetCustomColumnData(out arrCustomSysNames, out arrCustomDispNames, out arrCustomColDataTypes, out arrCustomColValues);
                // The custom block goes right after the standard columns that were actually
                // filled, not after nStandardColsCount. Its length equals nCustomColsCount because
                // both come from the same SampleDataArray list.
                arrCustomSysNames.CopyTo(SystemNames, nColumnCounter);
                arrCustomDispNames.CopyTo(DisplayNames, nColumnCounter);
                arrCustomColDataTypes.CopyTo(DataTypes, nColumnCounter);
                arrCustomColValues.CopyTo(DataValues, nColumnCounter);
                nColumnCounter += arrCustomSysNames.Length;

                //Retrieve ExecutionInfo for internal processing purpose
                GetExecutionInfo(out arrCustomSysNames, out arrCustomDispNames, out arrCustomColDataTypes, out arrCustomColValues);
                arrCustomSysNames.CopyTo(SystemNames, nColumnCounter);
                arrCustomDispNames.CopyTo(DisplayNames, nColumnCounter);
                arrCustomColDataTypes.CopyTo(DataTypes, nColumnCounter);
                arrCustomColValues.CopyTo(DataValues, nColumnCounter);
                nColumnCounter += arrCustomSysNames.Length;

                //Workaround for one time dock preview issue - where Acquisition time was not shown.
                //Retrieve AcqTime for internal processing purpose
                GetLastSampleMetaData(out arrCustomSysNames, out arrCustomDispNames, out arrCustomColDataTypes, out arrCustomColValues);
                arrCustomSysNames.CopyTo(SystemNames, nColumnCounter);
                arrCustomDispNames.CopyTo(DisplayNames, nColumnCounter);
                arrCustomColDataTypes.CopyTo(DataTypes, nColumnCounter);
                arrCustomColValues.CopyTo(DataValues, nColumnCounter);
                nColumnCounter += arrCustomSysNames.Length;

                //Retrieve contents info for internal processing purpose
                GetContentsInfo(out arrCustomSysNames, out arrCustomDispNames, out arrCustomColDataTypes, out arrCustomColValues);
                arrCustomSysNames.CopyTo(SystemNames, nColumnCounter);
                arrCustomDispNames.CopyTo(DisplayNames, nColumnCounter);
                arrCustomColDataTypes.CopyTo(DataTypes, nColumnCounter);
                arrCustomColValues.CopyTo(DataValues, nColumnCounter);
                nColumnCounter += arrCustomSysNames.Length;
            }
            catch
            {
                //On thrown of exception just make output params to null
                SystemNames = null;
                DisplayNames = null;
                DataTypes = null;
                DataValues = null;
                throw;
            }

        }
        /// <summary>
        /// GetContentsInfo - Retrieves contents information from Contents.xml
        /// </summary>
        /// <param name="SystemNames">Out - A string array of Field or system names </param>
        /// <param name="DisplayNames">Out - A string array of Field or display names.</param>
        /// <param name="DataTypes">Out - A Integer array of corresponding field types</param>
        /// <param name="DataValues">Out - A string array of corresponding field values</param>
        private void GetContentsInfo(out String[] SystemNames, out String[] DisplayNames, out Int32[] DataTypes, out String[] DataValues)
        {       
            try
            {
                if (!m_IsSchemaValidateSuccessful || m_XmlDoc == null)
                {
                    throw new XmlException(Properties.Resources.IDS_SCHEMA_VALIDATION_FAILED);
                }

                //Initializing null values to reference type
                SystemNames = null;
                DisplayNames = null;
                DataTypes = null;
                DataValues = null;

                //Specific number of columns to be read from Contents.xml.
                Int32 nArraySize = m_nContentsInfo;

                //Index for array intialization
                Int32 nContentsIndex = 0;

                SystemNames = new String[nArraySize];
                DisplayNames = new String[nArraySize];
                DisplayNames.Initialize();
                DataTypes = new Int32[nArraySize];
                DataValues = new String[nArraySize];
                
                SystemNames[nContentsIndex] = "InstrumentName";
                DataTypes[nContentsIndex] = (Int32)VarEnum.VT_BSTR;

                // A missing InstrumentName leaves the value null but still returns the row.
                XmlNode m_XMLinstName = m_XmlDoc.SelectSingleNode("//InstrumentName");
                if (m_XMLinstName != null)
                {
                    DataValues[nContentsIndex] = m_XMLinstName.InnerText;
                }

                DisplayNames[nContentsIndex] = Properties.Resources.IDS_INSTRUMENTNAME;
                nContentsIndex++;
            }

            catch
            {
                //On thrown of exception just make output params to null
                SystemNames = null;
                DisplayNames = null;
                DataTypes = null;
                DataValues = null;
                throw;
            }

        }

        /// <summary>
        /// Schemas_ValidationEventHandler - handler for Contents.xml's schema validation errors
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">ValidationEventArgs</param>
        private void Schemas_ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            // The flag is cleared before throwing so that later reads of m_XmlDoc reject the
            // document even if the exception is caught further up.
            m_IsSchemaValidateSuccessful = false;
            throw new XmlException(Properties.Resources.IDS_CONTENTS_VALIDATION_FAILED + e.Message);
        }

        /// <summary>
        /// SmpSchemas_ValidationEventHandler - handler for sample_info.xml's schema validation errors
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">ValidationEventArgs</param>
        private void SmpSchemas_ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            // The first schema error stops validation. GetSampleInfo turns this exception into its
            // general failure message.
            throw new XmlException(Properties.Resources.IDS_SAMPLE_VALIDATION_FAILED + e.Message);
        }
    }
}
