using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using Agilent.MassSpectrometry.LCMSAcquisition.AgtVoyTrace;
using System.Reflection;
using Agilent.MassSpectrometry.Acquisition;
using Agilent.MassSpectrometry.Acquisition.Properties;
  
namespace Agilent.MassSpectrometry.Acquisition
{  
    /// <summary>
    /// This class manages the Devices.xml file
    /// </summary>
    public class DevicesManager
    {
        /// <summary>   
        /// Currently supported version numbers for respective XML files.
        /// </summary> 
        private const int m_CurFileVersion = 1;
        private const string DeviceConst = "Device";
        private const string TRACEKEY_LCDATAWRITER = "LCDW";
        private string m_AcqDataPath; 
        private string m_DevicesFileName;
        private XmlReaderSettings m_xmlReaderSettings;
        private XmlNode m_ExampleDeviceNode;
        /// <summary>
        /// The number of known devices in the Devices.xml file
        /// </summary>
        private int m_DevicesCount;
        bool m_bIsDirty;
        string m_SchemasDefaultDir;
        private Dictionary<string, DeviceInfo> m_AddedDevices;

        /// <summary>
        /// This constructor will create a new instance of DevicesManager class
        /// </summary> 
        public DevicesManager()
        {
            try
            {
                TraceMe.Entry(1, "DevicesManager::DevicesManager");
                m_AddedDevices = new Dictionary<string, DeviceInfo>();
            }
            finally
            {
                TraceMe.Exit(1, "DevicesManager::DevicesManager");
            }
        }

        /// <summary>
        /// Clears the added devices
        /// </summary>
        /// <remarks>
        /// Call the Close method to release the added devices. 
        /// </remarks>
        public void Close()
        {
            try
            {
                TraceMe.Entry(1, "DevicesManager::Close");
                if (m_AddedDevices != null)
                {
                    m_AddedDevices.Clear();
                    m_AddedDevices = null;
                }
            }
            finally
            {
                TraceMe.Exit(1, "DevicesManager::Close");
            }
        }
        /// <summary>
        /// Initialize the DevicesManager object with acquisition path and Devices Path.   
        /// If the Devices.xml file does not exist, it will create a new one in the specified directory. 
        /// If the Devices.xml file exists in the specified directory already, it will open the existing one. 
        /// </summary>
        /// <param name="acqDataPath">
        ///    Path of the acquisition data path
        /// </param>
        /// <exception cref="System.InvalidOperationException">
        ///    If acqDataPath is null.
        /// </exception> 
        public void Init(string acqDataPath)
        {
            try
            {
                TraceMe.Entry(1, "DevicesManager::Init");
                if (acqDataPath == null)
                {                    
                    TraceMe.TracePrint(1, "", "Null Data file path");
                    throw new InvalidOperationException(Resources.IDS_ACQDIR_NOTEXIST);
                }   
                m_AcqDataPath = acqDataPath;
                try
                {
                  AGTPICSYSSERVICESLib.Utility myFactory = null;
                  myFactory = new AGTPICSYSSERVICESLib.UtilityClass();
                  m_SchemasDefaultDir = myFactory.GetSchemasDefaultFolder();
                  myFactory = null;
                }
                catch
                {
                    m_SchemasDefaultDir = Directory.GetParent(Assembly.GetExecutingAssembly().Location).FullName;
                }
                TraceMe.TracePrint(1, "", "LCDW:InsideInit" + m_SchemasDefaultDir); 
                
                ReadDevicesInformation();
            }
            catch
            {
                throw;
            }
            finally
            {
                TraceMe.Exit(1, "DevicesManager::Init");
            }
        }


        /// <summary>
        /// Read devices information from the Devices.xml file in the specified directory  
        /// </summary>
        /// <remarks>
        /// This function will check if the internal member properties are already set from
        /// a previous read. If they are not set, it will call the OpenDevicesXmlFile function to 
        /// set all the internal properties. If the properties are set already, it will throw
        /// an InvalidOperationException
        /// </remarks>
        /// <exception cref="System.IO.InvalidDataException">
        ///    If the Devices.xml file has invalid XML content required for Devices data
        /// </exception>
        private void ReadDevicesInformation()
        {
            try
            {
                TraceMe.Entry(1, "DevicesManager::ReadDevicesInformation");
                
                if (m_DevicesFileName == null)
                {
                    OpenDevicesXmlFile();
                }
                else
                {
                    TraceMe.TracePrint(1, "", "Exception:- " + Resources.IDS_NEED_TO_CLOSE_FILE);
                    throw new InvalidOperationException(Resources.IDS_NEED_TO_CLOSE_FILE);
                }
            }
            catch 
            {
                throw;
            }
            finally
            {
                TraceMe.Exit(1, "DevicesManager::ReadDevicesInformation");
            }
        }

        /// <summary>
        /// Adds a device to the device collection. This function does not write to the file. 
        /// Required to call Write function to complete the write process.
        /// </summary>
        /// <param name="Name">
        /// Name of the device
        /// </param>
        /// <param name="ModelNumber">
        /// Model number of the device
        /// </param>  
        /// <param name="OrdinalNumber">
        /// Ordinal number of the device
        /// </param>  
        /// <param name="SerialNumber">
        /// Serial number of the device
        /// </param>  
        /// <param name="Type">
        /// Type of the device
        /// </param>  
        /// <param name="StoredDataType">
        /// StoredDataType
        /// </param>  
        /// <param name="Delay">
        /// TimeDelay
        /// </param>  
        /// <param name="VendorId">
        /// VendorId
        /// </param>  
        /// <remarks>
        ///    If this is a new device, then, this function appends the device under 
        ///    the Devices node with all the specified content. 
        /// </remarks> 
        public void AddDevice(string Name,string ModelNumber,int OrdinalNumber,
              string SerialNumber,int Type,int StoredDataType,double Delay,int VendorId)
        {          
            try
            {
                TraceMe.Entry(1, "DevicesManager::AddDevice");
                string Key = Name+OrdinalNumber.ToString();
                DeviceInfo existDeviceInfo;
                if (!m_AddedDevices.ContainsKey(Key))
                {
                    DeviceInfo NewdeviceInfo = null;
                   NewdeviceInfo = new DeviceInfo(++m_DevicesCount,Name,ModelNumber,OrdinalNumber,
                      SerialNumber,Type,StoredDataType,Delay,VendorId);
                    m_AddedDevices.Add(Key, NewdeviceInfo);
                    m_bIsDirty = true;
                 }
                else
                {
                    m_AddedDevices.TryGetValue(Key, out existDeviceInfo);
                    if ((existDeviceInfo.StoredDataType&StoredDataType) == StoredDataType)
                    {
                        TraceMe.TracePrint(1, "", "Stored Data Type is the same");
                     }
                    else
                    {
                         existDeviceInfo.StoredDataType |=StoredDataType;
                         existDeviceInfo.VendorId = VendorId;
                         m_bIsDirty=true;
                     }
                  }
            }
            catch (Exception ex)
            {
                TraceMe.TracePrint(1, "", "Exception:- " + ex.Message);
                throw;
            }
            finally
            {
                TraceMe.Exit(1, "DevicesManager::AddDevice");
            }
        }       

        /// <summary>
        /// Write the changes to the underlying opened stream
        /// </summary>
        /// <remarks>
        /// Call the Write method after making changes to this class.
        /// </remarks>  
        public void Write()
        {
            try
            {
                TraceMe.Entry(1, "DevicesManager::Write");
                if (m_bIsDirty)
                {
                    WriteDevicesXMLFile(m_DevicesFileName);
                }
            }
            finally
            {
                TraceMe.Exit(1, "DevicesManager::Write");
            }
        }

        /// <summary>
        /// Checks for the existence of the device and returns 
        /// the device ID of it. Returns the next device ID if the device doesn't exist.
        /// </summary>
        /// <param name="Name">
        /// Name of the device to be checked
        /// </param>
        /// <param name="OrdinalNumber">
        /// Ordinal number of the device
        /// </param>  
        /// <remarks>
        /// This method can help contructing a signal to pass it on to the 
        /// LCSigAction.        
        /// </remarks>
        /// <returns>     
        /// Device ID
        /// </returns>
        
        public int GetDeviceID(string Name, int OrdinalNumber)
        {
            try
            {
                TraceMe.Entry(1, "DevicesManager::GetDeviceID");
                string deviceKey = Name + OrdinalNumber.ToString();
                if (m_AddedDevices.ContainsKey(deviceKey))
                {
                    DeviceInfo requestedDeviceInfo;
                    m_AddedDevices.TryGetValue(deviceKey, out requestedDeviceInfo);
                    return requestedDeviceInfo.DeviceID;
                }
                else
                  return m_DevicesCount + 1;
            }
            finally
            {
                TraceMe.Exit(1, "DevicesManager::GetDeviceID");
            }
        }  

         /// <summary>
        /// Validates if the file has been opened successfully.  
        /// </summary>
        /// <remarks>
        /// If the file has not been opened successfully, then this function will throw an
        /// exception
        /// </remarks>
        /// <exception cref="System.InvalidOperationException">
        ///    If the file does not exist or if the file has not been opened yet.
        /// </exception> 
        private void ValidateFileOpen()
        {
            try
            {
                TraceMe.Entry(1, "DevicesManager::ValidateFileOpen");

                if (m_DevicesFileName == null)
                {
                    TraceMe.TracePrint(1, "", "Exception:- Need to call Read function before accessing data");

                    throw new InvalidOperationException("Need to call Read function before accessing data ");
                }
            }
            finally
            {
                TraceMe.Exit(1, "DevicesManager::ValidateFileOpen");
            }
        }

        /// <summary>
        /// Opens the Devices.xml file in the specified directory and sets the internal member properties
        /// </summary>
        /// <remarks>
        /// If the Devices.xml file does not exist, it will create a new one from the example file
        /// in the default schema location. 
        /// </remarks>
        /// <exception cref="System.IO.FileNotFoundException">
        ///    If Devices.xml file does not exist in the specified directory or if the file path has 
        ///    invalid characters or if the path speciefied is invalid. 
        /// </exception>
        /// <exception cref="System.IO.InvalidDataException">
        ///    If the Devices.xml does not have valid XML content. 
        /// </exception>
        private void OpenDevicesXmlFile()
        {
            string devicesPath = Path.Combine(m_AcqDataPath, "Devices.xml");
            try
            {

                TraceMe.Entry(1, "DevicesManager::OpenDevicesXmlFile");

                if (m_DevicesFileName != null && m_DevicesFileName != devicesPath)
                {
                    Close();
                }

                try
                {
                    if (!System.IO.File.Exists(devicesPath))
                    {
                        TraceMe.TracePrint(1, "", "DevicexXML does not exist");
                        XmlDocument tempSigDoc = new XmlDocument();
                        tempSigDoc.XmlResolver = null;
                        tempSigDoc.Load(Path.Combine(m_SchemasDefaultDir, "Devices_Example.xml"));
                        m_ExampleDeviceNode = tempSigDoc.SelectSingleNode("//Devices//Device");
                        m_DevicesCount = 0;

                        XmlNode deviceTopNode = tempSigDoc.SelectSingleNode("//Devices");
                        deviceTopNode = tempSigDoc.DocumentElement;
                        XmlNodeList deletableDevices = tempSigDoc.SelectNodes("//Devices//Device");
                        XmlNode deviceNode = null;
                        for (int Count = deletableDevices.Count,i=0; i < Count; i++)
                        {
                            deviceNode = deletableDevices[i];
                            deviceTopNode.RemoveChild(deviceNode);
                        }
                        tempSigDoc.Save(devicesPath);
                    }
                    else
                    {
                        if (m_ExampleDeviceNode == null)
                        {
                            XmlDocument tempSigDoc = new XmlDocument();
                            tempSigDoc.XmlResolver = null;
                            tempSigDoc.Load(Path.Combine(m_SchemasDefaultDir, "Devices_Example.xml"));
                            m_ExampleDeviceNode = tempSigDoc.SelectSingleNode("//Devices//Device");
                        }
                    }
                }
                catch (Exception e)
                {
                    TraceMe.TracePrint(1, "", "Exception:- " + e.ToString());
                    throw;
                }

                ReadDevicesXMLFile(devicesPath);

                //Since file has been opened successfully, set the member variables   
                m_DevicesFileName = devicesPath;

            }
            catch (Exception ex)
            {
                TraceMe.TracePrint(1, "", "Exception:- " + ex.ToString());
                Close();
                throw;
            }
            finally
            {
                TraceMe.Exit(1, "DevicesManager::OpenDevicesXmlFile");
            }
        }

        /// <summary>
        /// Validates the Devices.xml file agains the expected version and reads it
        /// </summary>   
        /// <remarks>
        /// This function will validate the Devices.xml file version against the 
        /// expected version number. Once the version is validated, it will count
        /// the devices in the Devices.xml file and keep each under its device ID
        /// </remarks>
        /// <exception cref="System.ArgumentNullException">
        ///    If devicesFileName is null or empty string 
        /// </exception> 
        /// <exception cref="System.IO.InvalidDataException">
        ///    If the devices.xml has invalid XML content.
        /// </exception>
        /// <exception cref="System.IO.FileNotFoundException">
        ///    If Devices.xml file does not exist in the specified directory or if the file path has 
        ///    invalid characters or if the path speciefied is invalid. 
        /// </exception> 
        private void ReadDevicesXMLFile(string devicesFileName)
        {
            TraceMe.Entry(1, "DevicesManager::ReadDevicesXMLFile");
            if ((String.IsNullOrEmpty(devicesFileName)))
            {
                TraceMe.TracePrint(1, "", "Exception:- ReadDevicesXMLFile");
                throw new ArgumentNullException("devicesFileName", "ReadDevicesXMLFile");
            }
            XmlReader reader = null;
            try
            {
                /* Now open Devices.xml file to read its contents */
                TraceMe.TracePrint(1, "", "Creating Device reader from file :-" + devicesFileName);
                XmlTextReader textReader = new XmlTextReader(new StreamReader(devicesFileName));
                textReader.XmlResolver = null;
                reader = textReader;
                TraceMe.TracePrint(1, "", "DeviceReader Created successfully");

                XPathDocument eventDoc = new XPathDocument(reader);
                XPathNavigator deviceNav = eventDoc.CreateNavigator();
                // Get the file version
                XPathNavigator deviceVersion = deviceNav.SelectSingleNode("//Version");
                if (deviceVersion != null)
                {
                    int FileVersion = deviceVersion.ValueAsInt;

                    if (m_CurFileVersion != FileVersion)
                    {
                        throw new System.IO.InvalidDataException(
                            Resources.IDS_GIVEN_FILE_VERSION + " "  +
                            FileVersion                             +
                            ". " + Resources.IDS_EXPECTED_FILE_VERSION + " "+
                            m_CurFileVersion);
                    }
                }

                XPathNodeIterator nodes = deviceNav.Select("//Devices//Device");
                /* Count the existing devices, each kept under the ID the file gives it */
                while (nodes.MoveNext())
                {
                    m_DevicesCount++;
                    XPathNavigator device = nodes.Current;
                    DeviceInfo existDeviceInfo = new DeviceInfo(XmlConvert.ToInt32(device.GetAttribute("DeviceID", String.Empty)),
                        device.SelectSingleNode("Name").Value, device.SelectSingleNode("ModelNumber").Value,
                        device.SelectSingleNode("OrdinalNumber").ValueAsInt, device.SelectSingleNode("SerialNumber").Value,
                        device.SelectSingleNode("Type").ValueAsInt, device.SelectSingleNode("StoredDataType").ValueAsInt,
                        device.SelectSingleNode("Delay").ValueAsDouble, device.SelectSingleNode("Vendor").ValueAsInt);
                    m_AddedDevices[existDeviceInfo.Name + existDeviceInfo.OrdinalNumber.ToString()] = existDeviceInfo;
                }
            }
            catch (Exception e)
            {
                TraceMe.TracePrint(1, "", "Exception:- " + e.Message);

                throw;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                TraceMe.Exit(1, "DevicesManager::ReadDevicesXMLFile");
            }
        }

        /// <summary>
        /// Writes the devices to the actual Devices.xml file
        /// </summary>  
        /// <exception cref="System.IO.InvalidDataException">
        ///    If the underlying Devices.xml has invalid XML content.
        /// </exception> 
        private void WriteDevicesXMLFile(string devicesFileName)
        {
            try
            {
                TraceMe.Entry(1, "DevicesManager::WriteDevicesXMLFile");

                XmlDocument devicesDocument = new XmlDocument();
                devicesDocument.XmlResolver = null;

                devicesDocument.Load(devicesFileName);
                XmlNode devicesNode = devicesDocument.SelectSingleNode("//Devices");
               
                XmlNode TempdevicesNode = devicesDocument.DocumentElement;
                XmlNode deviceNode = devicesDocument.SelectSingleNode("//Devices//Device");
               
                Dictionary<string, DeviceInfo>.Enumerator iter;
                iter = new Dictionary<string, DeviceInfo>.Enumerator();
                iter = m_AddedDevices.GetEnumerator();
                DeviceInfo deviceInfo = null;
               while (iter.MoveNext())
                {
                   deviceInfo = iter.Current.Value;
                   XmlNode existingDeviceNode = null;
                   
                   XmlNodeList overrideNodes = null;
                   bool bIsDeviceAlreadyExist = false;
                   overrideNodes = TempdevicesNode.SelectNodes("//Devices//Device[Name='" + deviceInfo.Name + "']");
                   if (overrideNodes.Count > 0)
                   {
                       int devOrdinalNumber = -1;
                       foreach (XmlNode overrideChild in overrideNodes)
                       {
                           existingDeviceNode = overrideChild;
                           XmlNode devOrdinalNode = overrideChild.SelectSingleNode("OrdinalNumber");
                           if (devOrdinalNode != null)
                           {
                               try
                               {
                                   devOrdinalNumber = System.Xml.XmlConvert.ToInt32(devOrdinalNode.InnerText);
                               }
                               catch 
                               { 
                               }
                           }
                           if (-1 == devOrdinalNumber)
                           {
                               throw new System.IO.InvalidDataException(Resources.IDS_INVALID_ORDINAL_NUM + " " + deviceInfo.Name);
                           }
                           if (deviceInfo.OrdinalNumber == devOrdinalNumber)
                           {
                               bIsDeviceAlreadyExist = true;
                               break;
                           }
                       }
                   }

                   if (bIsDeviceAlreadyExist)
                   {
                       int alreadyExistingStoredDataType = Convert.ToInt32(existingDeviceNode.SelectSingleNode("StoredDataType").FirstChild.Value);
                       int newStoredDataType = deviceInfo.StoredDataType | alreadyExistingStoredDataType;
                       existingDeviceNode.SelectSingleNode("StoredDataType").FirstChild.Value = newStoredDataType.ToString();
                       existingDeviceNode.SelectSingleNode("Vendor").FirstChild.Value = deviceInfo.VendorId.ToString();
                   }
                   else
                   {
                       existingDeviceNode = devicesDocument.ImportNode(m_ExampleDeviceNode, true);
                       XmlNodeList exampleNodes = existingDeviceNode.ChildNodes;
                       existingDeviceNode.Attributes.Item(0).Value = deviceInfo.DeviceID.ToString();
                       foreach (XmlNode exampleChild in exampleNodes)
                       {
                           
                           switch (exampleChild.Name)
                           {
                               case "DeviceID":
                                   exampleChild.FirstChild.Value = deviceInfo.DeviceID.ToString();
                                   break;
                               case "Name":
                                   exampleChild.FirstChild.Value = deviceInfo.Name;
                                   break;
                               case "ModelNumber":
                                   exampleChild.FirstChild.Value = deviceInfo.ModelNumber;
                                   break;
                               case "OrdinalNumber":
                                   exampleChild.FirstChild.Value = deviceInfo.OrdinalNumber.ToString();
                                   break;
                               case "SerialNumber":
                                   if (exampleChild.FirstChild == null)
                                   {
                                       exampleChild.AppendChild(devicesDocument.CreateTextNode(deviceInfo.SerialNumber));
                                   }
                                   else
                                   {
                                       exampleChild.FirstChild.Value = deviceInfo.SerialNumber;
                                   }
                                   break;
                               case "Type":
                                   exampleChild.FirstChild.Value = deviceInfo.Type.ToString();
                                   break;
                               case "StoredDataType":
                                   exampleChild.FirstChild.Value = deviceInfo.StoredDataType.ToString();
                                   break;
                               case "Delay":
                                   exampleChild.FirstChild.Value = deviceInfo.Delay.ToString();
                                   break;
                               case "Vendor":
                                   exampleChild.FirstChild.Value = deviceInfo.VendorId.ToString();
                                   break;
                               default:
                                   TraceMe.TracePrint(1, "", "Invalid element " + exampleChild.Name + " in devices.xml file");
                                   continue;
                           }
                       }
                       devicesNode.AppendChild(existingDeviceNode);
                   }

                }//end of while (iter.MoveNext()

                devicesDocument.Save(devicesFileName);
            }
            catch (Exception ex)
            {
                TraceMe.TracePrint(1, "", "Exception:- " + ex.Message);
                throw;
            }
            finally
            {
                TraceMe.Exit(1, "DevicesManager::WriteDevicesXMLFile");
            }
        }
    }


/// <summary>
/// Key/Value Pairs
/// </summary>
internal class DataPoint
{
    private const string TRACEKEY_LCDATAWRITER = "LCDW";

    private int m_PointValueID;
    private int m_PointValueType;
    /// <summary>
    /// The y axis label corresponding to this key/value pair
    /// </summary>
    private string m_YAxisLabel;
    private double m_PointValueScaleFactor;
    private int m_PointValueDataType;
    private int m_PointValueStorageScheme;
    
    /// <summary>
    /// Creates a new DataPoint.  
    /// </summary>
    /// <remarks>
    /// Call this constructor to create a new DataPoint object.
    /// </remarks>
    public DataPoint()
    {
        try
        {
            TraceMe.Entry(1, "DataPoint::DataPoint");
            m_PointValueID = 0;
            m_PointValueType = 0;
            m_PointValueScaleFactor = 1;
            m_PointValueDataType = 0;
            m_PointValueStorageScheme = 0;  
        }
        finally
        {
            TraceMe.Exit(1, "DataPoint::DataPoint");
        }
    }


    /// <summary>
    /// Creates a new DataPoint  
    /// </summary>
    /// <param name="ValueID">
    ///    ValueID 
    /// </param>
    /// <param name="ValueType">
    ///    ValueType 
    /// </param>
    /// <param name="ValueDataType">
    ///   ValueDataType 
    /// </param>
    /// <param name="ValueStorageScheme">
    ///   ValueStorageScheme 
    /// </param>
    /// <param name="YAxisLabel">
    ///  Y Axis Label
    /// </param>
    /// <remarks>
    /// Call this constructor to create a new DataPoint object.
    /// </remarks> 
    public DataPoint(int ValueID,
        int ValueType,
        int ValueDataType,
        int ValueStorageScheme,
        string YAxisLabel)
    {
        try
        {
            TraceMe.Entry(1, "DataPoint::DataPoint(...)");
            m_PointValueID = ValueID;
            m_PointValueType = ValueType;
            m_PointValueDataType = ValueDataType;
            m_PointValueStorageScheme = ValueStorageScheme;
            m_PointValueScaleFactor = 1;
            m_YAxisLabel = YAxisLabel;
            TraceMe.TracePrint(1, "", "ValueID:- " + ValueID.ToString() + " ValueType:- " + ValueType.ToString() + " ValueDataType:- " + ValueDataType.ToString() + " ValueStorageScheme:- " + ValueStorageScheme.ToString() + " YAxisLabel:- " + YAxisLabel);

        }
        catch (Exception ex)
        {
            
            TraceMe.TracePrint(1, "", "Exception:- " + ex.Message);
            throw;
        }
        finally
        {
            TraceMe.Exit(1, "DataPoint::DataPoint(...)");
        }
    }


    public void WriteDataPointInfo(System.IO.BinaryWriter sigDirWriter)
    {
        try
        {
            TraceMe.Entry(1, "DataPoint::WriteDataPointInfo");
            sigDirWriter.Write(m_PointValueID);
            sigDirWriter.Write(m_PointValueType);
            if (m_PointValueType == 0)
            {
                sigDirWriter.Write(m_YAxisLabel);
            }
            
            sigDirWriter.Write(m_PointValueScaleFactor);
            sigDirWriter.Write(m_PointValueDataType);
            sigDirWriter.Write(m_PointValueStorageScheme);
        }
        catch (Exception ex)
        {
            TraceMe.TracePrint(1, "", "Exception:- " + ex.Message);
            throw;
        }
        finally
        {
            TraceMe.Exit(1, "DataPoint::WriteDataPointInfo");
        }
    }   
}
}
