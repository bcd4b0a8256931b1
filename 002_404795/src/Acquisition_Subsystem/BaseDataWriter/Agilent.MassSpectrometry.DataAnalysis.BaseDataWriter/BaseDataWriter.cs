using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime;

using Agilent.MassSpectrometry.DataAnalysis.LCDataWriter;
using Agilent.MassSpectrometry.CoreCollections;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.RuntimeMassCalibration;
using Agilent.MassSpectrometry.DataAnalysis.LCDataProvider;
using Agilent.MassSpectrometry.DataAnalysis.NonMSDataProvider;
using Agilent.MassSpectrometry.DataAnalysis.ConvertXSpecificData;

using Agilent.UnknownsAnalysis.WorklistControl;
using Agilent.Hda.PICHashSignature;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Message Id's for the messages produced by BaseDataWrier
  /// </summary>
  public enum BaseDataWriterMessages
  {
    /// <summary>
    ///  Require an args to specify the name
    /// </summary>
    [MessageType(UserMessageType.Error)]
    InvalidDataFile = 0,
    /// <summary>
    /// No args
    /// </summary>
    [MessageType(UserMessageType.Error)]
    ERR_SCANHEADER,
    /// <summary>
    /// Members without an explicit value count on from InvalidDataFile = 0: ERR_SCANHEADER is 1,
    /// UnSupported_MSStorage 2, SCAN_HEADER_NOT_WRITTEN 3, CHECKSUM_WARNING 4 and
    /// CUSTOMICON_WARNING 5. Inserting a member anywhere but the end shifts every later id.
    /// </summary>
    [MessageType(UserMessageType.Error)]
    UnSupported_MSStorage,
    /// <summary>
    /// Error-level id, 3 by position. Its MessageType attribute, not its place in the list, sets
    /// its severity.
    /// </summary>
    [MessageType(UserMessageType.Error)]
    SCAN_HEADER_NOT_WRITTEN,
    /// <summary>
    /// Warning rather than Error, unlike the ids above it. Its value is 4 by position.
    /// </summary>
    [MessageType(UserMessageType.Warning)]
    CHECKSUM_WARNING,
    
    /// <summary>
    /// Message that indicates a problem with the custom icon.
    /// </summary>
    [MessageType(UserMessageType.Warning)]
    CUSTOMICON_WARNING,

  }

  /// <summary>
  /// The interface that provides methods for writing Base Data.
  /// </summary>
  [ComVisible(true),
  Guid("A60EF300-1B0E-4dd0-AB7D-0827736A9BEE"),
  InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IBaseDataWriter
  {
    /// <summary>
    ///   Creates and makes ready a non-existing MS  Data file and its directory structure and
    ///   tables. Requires a schema file which consists of the list of column names and 
    ///   attributes of each column.
    /// </summary>
    /// <param name="dataFileName">File name of the MS Data file</param>
    /// <param name="schemaFile">Scan schema file</param>
    /// <param name="bOverwrite">Force an overwrite</param>
    void CreateDataFile( string dataFileName, string schemaFile, bool bOverwrite );

    /// <summary>
    ///   Create and make at new MSData File and its directory structure and
    ///   tables. Requires two schema file. One for MSScan which contain the
    ///   list of column names and attribute, and one for MSScan_XSpecific.
    /// </summary>
    /// <param name="dataFileName">File name of the MS Data file</param>
    /// <param name="schemaFile">MSScan Schema file</param>
    /// <param name="msscanXSpecificSchemaFileName">MSScan_XSpecific schema file</param>
    /// <param name="bOverwrite">Overwrite if file exist</param>
    void CreateDataFile( string dataFileName,string schemaFile, string msscanXSpecificSchemaFileName, bool bOverwrite );


    /// <summary>
    ///   Function 'BeginStoringData' must be called before any data is stored.
    /// </summary>
    /// <param name="contentsInfo">Information about all MS class data present in the file</param>
    void BeginStoringData(Contents contentsInfo);

    /// <summary>
    ///   Function 'EndStoringData' must be called after all data has been stored.
    /// </summary>
    void EndStoringData();

    /// <summary>
    ///   Function writes the scan header information that is  common for all scans. After
    ///   this function is called, the data(along with  scan date) for each point, has to
    ///   be stored. If the analysis data has been modified, please
    ///   make sure to write the  ScanHeader data.
    /// </summary>  
    /// <param name="scanheaderInfo">ScanHeader data object</param>    
    void WriteScanHeader(ScanHeader scanheaderInfo);

    /// <summary>
    ///   Writes the sample information that is common for all scans.
    /// </summary>
    /// <param name="sampleInfo">Sample object containing information about the sample. 
    /// Use null if there is no Sample information.</param>
    void WriteSample(Sample sampleInfo);

    /// <summary>
    /// Begin writing actual data. 
    /// </summary>
    /// <param name="msdevices">Specifies the data type and information for each data set.</param>
    void BeginWritingData(Device msdevices);

    /// <summary>
    ///   This function writes the array of data into the file. All varying information is
    /// associated with one ScanDetail in fileData
    /// </summary>
    /// <param name="fileData">An array with of  BinaryFileInfo objects.</param>
    /// <param name="scanRecords">An array of ScanDetails with information about the acquisition.</param>
    void WriteData(BinaryFileInfo[] fileData, ScanDetails[] scanRecords);

    /// <summary>
    /// This function write all the MS class.
    /// </summary>
    /// <param name="fileData">An array with of  BinaryFileInfo objects.</param>
    /// <param name="scanRecords">An array of ScanDetails with information about the acquisition.</param>
    /// <param name="scanActuals">Scan actual values</param>
    /// <param name="runtimeCalibration">runtimeCalibration</param>
    void WriteData(BinaryFileInfo[] fileData, ScanDetails[] scanRecords, ICoreList<MSActualInfo[]> scanActuals, RunTimeCalibCoeff[] runtimeCalibration);

    /// <summary>
    /// This function write all the MS class.
    /// </summary>
    /// <param name="fileData">An array with of  BinaryFileInfo objects.</param>
    /// <param name="scanRecords">An array of ScanDetails with information about the acquisition.</param>
    /// <param name="msscanXSpecificData">Data that is associated to MSScan_XSpecif.bin file</param>
    void WriteData(BinaryFileInfo[] fileData, ScanDetails[] scanRecords, ICoreList<MSScan_XSpecific[]> msscanXSpecificData);
    /// <summary>
    /// TimeSegment Specific Data.
    /// </summary>
    /// <param name="mstsXSpecificData">An array with of  MSTS_XSpecific objects</param>
    void WriteTimeSegmentXSpecificData(MSTS_XSpecific[] mstsXSpecificData);
    /// <summary>
    /// End writing data. Call it when all data has been processed.
    /// </summary>
    void EndWritingData();

    /// <summary>
    /// Write to the MSCAL Directory in the .D, the default calibration values used for measurements.
    /// </summary>
    /// <param name="calCoeff">Calibration values used by applications.</param>
    /// <returns>Returns the index of calibration information written.</returns>
    int WriteDefaultCalibration(DefaultCalibCoeff calCoeff) ;

    /// <summary>
    /// Write ActualDefinition.xml file. This file contains information about all vendor specific informations 
    /// recored at every acquisition scan or periodic interval. 
    /// </summary>
    /// <param name="actualDefintions">Definition of actual that would be recorded during acquisition.</param>
    void WriteActualDefinitions(MSActualDef[] actualDefintions);


    /// <summary>
    /// Write ActualDefinition.xml file. This file contains information about all vendor specific informations 
    /// recored at every acquisition scan or periodic interval. 
    /// </summary>
    /// <param name="actualDefintionsXmlFile">Existing complete actual definition xml file</param>
    void WriteActualDefinitions(string actualDefintionsXmlFile);

    /// <summary>
    /// Write instrimented actuals stored at every 6s into the Periodic_Actuals file.
    /// </summary>
    /// <param name="actualDefintions">Actual Values that need to be recorded.</param>
    void WritePeriodicActuals(MSActualInfo[] actualDefintions);

    /// <summary>
    /// Create a .D for non-MS data files
    /// </summary>
    /// <param name="dataFileName">Path to the .D file</param>
    /// <param name="bOverwrite"> Overwrite is the .D exists</param>
    void CreateDataFileForNonMSTranslation(string dataFileName, bool bOverwrite);

    /// <summary>
    /// This is a dual COM interface, and its members take vtable slots in declaration order. Add
    /// new members after the existing ones, or compiled COM clients will call the wrong slot.
    /// </summary>
    void WriteTimeSegments(MSTimeSegments msTimeSegments);

    /// <summary>
    /// Gets or sets the flag which directs the base data writer whether or not to generate the
    /// checksum. The checksum are calculated for following files
    /// - data contents.schema.xml
    /// - MSScan_XSpecific.schema.xml, if it exists
    /// - Directory.contents.schema.xml
    /// - SpectrumInfo.schema.xml
    /// - SpectrumTranslationState.schema.xml
    /// - sampleinfo.xml
    /// - the 3 above Bin* files 
    /// </summary>
    bool GenerateChecksum
    {
      set;
      get;
    }

    /// <summary>
    /// Gets or sets the IconGeneration flag. The base data writer generates a
    /// preview icon from the MSPeakus_spectrum.bin and stores it as an CustomIcon.ico
    /// in the .D folder
    /// </summary>
    bool GenerateIconFile
    {
      set;
      get;
    }
  }       // IBaseDataWriter

  /// <summary>
  /// A dual COM interface with a fixed GUID. Changing the GUID, or reordering or inserting members,
  /// breaks COM clients built against the current layout.
  /// </summary>
  [ComVisible(true)]
  [GuidAttribute("6D050735-A7B6-49b8-90DD-A134C3A2B430")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IBaseNonMSDataWriter
  {
    /// <summary>
    /// Paired with EndWritingNonMSDataForDevice below.
    /// </summary>
    void BeginWritingNonMSDataForDevice(Device device);

    /// <summary>
    /// X is given as a start and a step, not as an array, so YArray alone sets the point count.
    /// Point i sits at XStart + i * XDelta; for example, XStart 0.5 and XDelta 0.01 put point 3 at
    /// 0.53.
    /// </summary>
    void AddChromatogram( string Name, string Description,
                      double XStart, double XDelta,
                      string YAxisLabel, double[] YArray );

    /// <summary>
    /// Takes the same parameter list as AddChromatogram, so X again comes from XStart and XDelta,
    /// with YArray setting the length.
    /// </summary>
    void AddSignal( string Name, string Description, double XStart, double XDelta, string YAxisLabel, double[] YArray );

    /// <summary>
    /// Unlike AddChromatogram and AddSignal, this takes no name, description, axis label or XDelta,
    /// only XStart.
    /// </summary>
    void AddSpectrum( double ScanTime, double SamplingPeriod, double XStart, double[] YArray );
    
    /// <summary>
    /// Closes the device opened by BeginWritingNonMSDataForDevice.
    /// </summary>
    void EndWritingNonMSDataForDevice();
    
  }
}
