/*
 * Writes a device's spectra to two files in the acquisition data folder: a .sd scan directory
 * holding a header, format descriptors and per-scan records, and a .sp file holding the spectrum
 * values. SetDeviceInfo must be called first, because it builds both file names and opens the
 * writers. Each AddSpectrum wraps one spectrum in a ScanRecord, advances the running data offset
 * and widens the measured X range; WriteSpectrumInfo then rewrites both headers and appends the
 * record. Both files are flushed after every spectrum, and Close releases the writers and streams.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Agilent.MassSpectrometry.LCMSAcquisition;
using Agilent.MassSpectrometry.LCMSAcquisition.AgtVoyTrace;

namespace Agilent.MassSpectrometry.Acquisition
{
    /// <summary>
    /// Holds the information about the
    /// scan directory.
    /// </summary>
    class SpectrumScanDirectory 
    {
        #region member variables
        const string m_SpectrumScanDirectoryFileExtension   = ".sd";
        const string m_SpectrumFileExtension                = ".sp";
        /// <summary>
        /// Bytes before the first spectrum in the .sp file: the 4-byte reserved int plus the
        /// 64-byte checksum written by WriteSpectrumInfo. This is also the starting value of
        /// m_CurrentOffset.
        /// </summary>
        const int m_SpectrumFileHeaderSize                  = 68;
        /// <summary>
        /// Stored in the .sd header as the scan record offset.
        /// </summary>
        const int m_SpectrumScanDirHeaderSize               = 164;
        private const string TRACEKEY_LCDATAWRITER = "LCDW";

        int                         m_FileType;
        /// <summary>
        /// 64 zero bytes written into both file headers. Close sets this to null.
        /// </summary>
        byte[]                      m_CheckSum;
        int                         m_FileVersion;
        int                         m_DeviceID;
        int                         m_ScanRecordOffset;
        /// <summary>
        /// Incremented before each record is built, so the first scan is numbered 1. It is written
        /// to the header after every spectrum.
        /// </summary>
        int                         m_NumberOfScanRecords;
        /// <summary>
        /// NaN until the first spectrum arrives; AddSpectrum uses this to recognise the first
        /// value.
        /// </summary>
        double                      m_MeasuredMinX;
        double                      m_MeasuredMaxX;
        int                         m_NumOfSpectraFormats;
        int                         m_SpectraFormatID;
        int                         m_XSamplingType;
        int                         m_NumberOfValuesPerPoint;
        ScanRecord                  m_scanRecord;


        // The streams and writers of the *.sd and *.sp files
        FileStream                  m_fs;
        BinaryWriter                m_spectrumScanDirWriter;
        FileStream                  m_fsSpectrumFile;
        BinaryWriter                m_spectrumFileWriter;
        string                      m_DeviceName;
        int                         m_OrdinalNumber;
        string                      m_AcqDataDir;
        /// <summary>
        /// Byte position in the .sp file where the next spectrum's data is placed.
        /// </summary>
        long                        m_CurrentOffset;
        string                      m_SpectrumScanDirFile;
        string                      m_SpectrumFile;
        bool                        m_bSpectrumScanDirExists;

        /// <summary>
        /// The two format descriptors written into the .sd header, keyed 1 and 2.
        /// </summary>
        Dictionary<int, DataPoint>  m_DataPoints;
        #endregion

                
        /// <summary>
        /// Constructor. Takes the Path where the output files 
        /// are located.
        /// </summary>
        public SpectrumScanDirectory(string AcqDataDir)
        {
            TraceMe.TR_SET_MODULE(SpectrumScanDirectory.TRACEKEY_LCDATAWRITER);
            TraceMe.Entry(1,"SpectrumScanDirectory::SpectrumScanDirectory");

            m_FileType = 514;
            m_CheckSum = new byte[64];
            m_FileVersion = 1;
            m_DeviceID = 0;
            m_ScanRecordOffset = m_SpectrumScanDirHeaderSize;
            m_NumberOfScanRecords = 0;
            m_MeasuredMinX = double.NaN;
            m_MeasuredMaxX = double.NaN;
            m_NumOfSpectraFormats = 1;
            m_SpectraFormatID = 1;
            m_XSamplingType = 1;
            m_NumberOfValuesPerPoint = 2;
            m_AcqDataDir = AcqDataDir;

            // Create Header data
            m_DataPoints = new Dictionary<int, DataPoint>();
            // Two descriptors are built, matching m_NumberOfValuesPerPoint = 2. Their arguments
            // are passed to DataPoint unchanged.
            DataPoint  dp1 = new DataPoint(1, 
                4,
                6,
                3,
                String.Empty
                );
            m_DataPoints.Add(1, dp1);

            DataPoint dp2 = new DataPoint(2,
                10,
                6,
                2,
                String.Empty
                );

            m_DataPoints.Add(2, dp2);

            // The first spectrum starts right after the 68-byte .sp header.
            m_CurrentOffset = m_SpectrumFileHeaderSize;

            TraceMe.Exit(1,"SpectrumScanDirectory::SpectrumScanDirectory");
        }

        public void SetDeviceInfo(String DeviceName, int OrdinalNumber, int DeviceID)
        {
            TraceMe.Entry(1,"SpectrumScanDirectory::SetDeviceInfo");

            this.m_DeviceName = DeviceName;
            this.m_OrdinalNumber = OrdinalNumber;
            this.m_DeviceID = DeviceID;

            // File names combine the folder, the device name and the ordinal: device "Pump" with
            // ordinal 2 gives Pump2.sd and Pump2.sp.
            m_SpectrumScanDirFile = HelperFunctions.AppendDoubleBackSlash(m_AcqDataDir) + m_DeviceName 
                + m_OrdinalNumber.ToString() + m_SpectrumScanDirectoryFileExtension;
            m_SpectrumFile = HelperFunctions.AppendDoubleBackSlash(m_AcqDataDir) + m_DeviceName
                + m_OrdinalNumber.ToString() + m_SpectrumFileExtension;

            // OpenOrCreate does not truncate an existing file. Because the counters and offset
            // start from their initial values, writing begins again from the header.
            m_fs = new FileStream(m_SpectrumScanDirFile, FileMode.OpenOrCreate);
            m_spectrumScanDirWriter = new BinaryWriter(m_fs);

            m_fsSpectrumFile = new FileStream(m_SpectrumFile, FileMode.OpenOrCreate);
            m_spectrumFileWriter = new BinaryWriter(m_fsSpectrumFile);

            TraceMe.Exit(1,"SpectrumScanDirectory::SetDeviceInfo");
        }

        /// <summary>
        /// Close the SpectrumScanDirectory
        /// </summary>
        public void Close()
        {
            TraceMe.Entry(1,"SpectrumScanDirectory::Close");
            try
            {
                m_CheckSum = null;

                // Each member is checked for null before it is closed and cleared, so Close also
                // works before SetDeviceInfo or when called a second time. Writers are closed
                // before their streams.
                if(m_spectrumFileWriter != null)
                {
                    m_spectrumFileWriter.Close();
                    m_spectrumFileWriter = null;
                }
                if(m_spectrumScanDirWriter != null)
                {
                    m_spectrumScanDirWriter.Close();
                    m_spectrumScanDirWriter = null;
                }        
                if(m_fsSpectrumFile != null)
                {
                    m_fsSpectrumFile.Close();
                    m_fsSpectrumFile = null;
                }
                if(m_fs != null)
                {
                    m_fs.Close();
                    m_fs = null;
                }
            }
            catch (Exception e)
            {
                TraceMe.TracePrint(1,"","Exception:- " + e.Message);
                throw;
            }
            finally
            {
                TraceMe.Exit(1,"SpectrumScanDirectory::Close");
            }
        }

        /// <summary>
        /// Adds a spectrum and writes it to the files.
        /// </summary>
        /// <param name="ScanTime">Elapsed time</param>
        /// <param name="SamplingPeriod">Scan Period</param>
        /// <param name="XStart">Mass Offset</param>
        /// <param name="YArray">Array of Y values</param> 
        public void AddSpectrum(double ScanTime,
                                double SamplingPeriod,
                                double XStart,
                                double[] YArray)
        {
            TraceMe.Entry(1,"SpectrumScanDirectory::AddSpectrum");
            try
            {

            m_bSpectrumScanDirExists = DoesSpectrumScanDirectoryExist();

            m_scanRecord = new ScanRecord();
            // The pre-increment numbers the first scan 1. The record receives the offset where its
            // values belong in the .sp file.
            m_scanRecord.AddSpectrum(++m_NumberOfScanRecords,
                                     m_CurrentOffset,
                                     ScanTime,
                                     SamplingPeriod,
                                     m_SpectraFormatID,
                                     XStart,
                                     YArray
                                     );

            // Advances past this spectrum's block, which holds its Y values plus two more 8-byte
            // values. For example, 100 Y values starting at offset 68 move the next offset to 68 +
            // 816 = 884.
            m_CurrentOffset += (YArray.GetLength(0) + 2) * 8;

            // Math.Min returns NaN when either argument is NaN, so the first spectrum's value is
            // taken directly instead.
            if (Double.IsNaN(m_MeasuredMinX))
            {
                m_MeasuredMinX = XStart;
            }
            else
            {
                m_MeasuredMinX = Math.Min(m_MeasuredMinX, XStart);
            }

            if (Double.IsNaN(m_MeasuredMaxX))
            {
                // The last X is the start plus (n - 1) sampling steps: XStart 100, period 0.5 and
                // 5 points give 102.
                m_MeasuredMaxX = XStart + (YArray.GetLength(0) - 1) * SamplingPeriod;
            }
            else
            {
                m_MeasuredMaxX = Math.Max(m_MeasuredMaxX, XStart + (YArray.GetLength(0) - 1) * SamplingPeriod);
            }

            // Runs after the count and range updates above, so the rewritten headers carry the new
            // values.
            WriteSpectrumInfo();
            // Each record is closed once written; the next AddSpectrum builds a new one.
            m_scanRecord.Close();
            m_scanRecord = null;
            }
            catch (Exception e)
            {
                TraceMe.TracePrint(1,"","Exception:- " + e.Message);
                throw;
            }
            finally
            {
                TraceMe.Exit(1,"SpectrumScanDirectory::AddSpectrum");
            }
        }


        private void WriteSpectrumInfo()
        {
            TraceMe.Entry(1,"SpectrumScanDirectory::WriteSpectrumInfo");
            try
            {

            // On every spectrum, both headers are rewritten in place at the start of their files.
            m_spectrumFileWriter.BaseStream.Seek(0, SeekOrigin.Begin);

            m_spectrumScanDirWriter.BaseStream.Seek(0, SeekOrigin.Begin);
            int Reserved = 0x0203;
            // The 4-byte reserved int plus the 64-byte checksum fill the 68 bytes set aside by
            // m_SpectrumFileHeaderSize.
            m_spectrumFileWriter.Write(Reserved);
            m_spectrumFileWriter.Write(m_CheckSum);
            // Leaves the .sp position at the end of the file before the scan record writes.
            m_spectrumFileWriter.BaseStream.Seek(0, SeekOrigin.End);

            // This field order is the .sd header layout that GetNumberOfScanRecords relies on to
            // find the record count.
            m_spectrumScanDirWriter.Write(m_FileType);
            m_spectrumScanDirWriter.Write(m_CheckSum);
            m_spectrumScanDirWriter.Write(m_FileVersion);
            m_spectrumScanDirWriter.Write(m_DeviceID);
            m_spectrumScanDirWriter.Write(m_ScanRecordOffset);
            m_spectrumScanDirWriter.Write(m_NumberOfScanRecords);
            m_spectrumScanDirWriter.Write(m_MeasuredMinX);
            m_spectrumScanDirWriter.Write(m_MeasuredMaxX);
            m_spectrumScanDirWriter.Write(m_NumOfSpectraFormats);
            m_spectrumScanDirWriter.Write(m_SpectraFormatID);
            m_spectrumScanDirWriter.Write(m_XSamplingType);
            m_spectrumScanDirWriter.Write(m_NumberOfValuesPerPoint);

            foreach(KeyValuePair<int, DataPoint> kvp in m_DataPoints)
            {
                DataPoint dp = kvp.Value;
                dp.WriteDataPointInfo(m_spectrumScanDirWriter);
            }

            // Moves past the header and all earlier records so the new scan record is appended.
            m_spectrumScanDirWriter.BaseStream.Seek(0, SeekOrigin.End);

            m_scanRecord.WriteScanInfo(m_spectrumScanDirWriter, m_spectrumFileWriter);

            // Flushing both writers and both streams after each spectrum pushes the updated
            // headers and data out to the files.
            m_spectrumFileWriter.Flush();
            m_spectrumScanDirWriter.Flush();
            m_fsSpectrumFile.Flush();
            m_fs.Flush();

            }
            catch (Exception e)
            {
                TraceMe.TracePrint(1,"","Exception:- " + e.Message);
                throw;
            }
            finally
            {
                TraceMe.Exit(1,"SpectrumScanDirectory::WriteSpectrumInfo");
            }
        }

        private bool DoesSpectrumScanDirectoryExist()
        {
            TraceMe.Entry(1,"SpectrumScanDirectory::DoesSpectrumScanDirectoryExist");

            // Checks the .sd path built by SetDeviceInfo. Before that call the path is null, and
            // File.Exists returns false.
            if(File.Exists(m_SpectrumScanDirFile)) 
            {
                TraceMe.TracePrint(1,"","Spectrum Directory Exist");
                TraceMe.Exit(1,"SpectrumScanDirectory::DoesSpectrumScanDirectoryExist");

                return true;
            }
            else 
            {
                TraceMe.TracePrint(1,"","Spectrum Directory Does Not Exist");
                TraceMe.Exit(1,"SpectrumScanDirectory::DoesSpectrumScanDirectoryExist");

                return false;
            }
        }

        private int GetNumberOfScanRecords()
        {
            TraceMe.Entry(1,"SpectrumScanDirectory::GetNumberOfScanRecords");

            FileStream fs2 = null;
            BinaryReader br = null;
            int NumberOfScanRecords = 0;

            try
            {

            // FileMode.Open throws if the .sd file does not exist; the exception is traced and
            // rethrown.
            fs2 = new FileStream(m_SpectrumScanDirFile,FileMode.Open);
            br = new BinaryReader(fs2);
    
            // Skips FileType, checksum, FileVersion, DeviceID and ScanRecordOffset: 4 + 64 + 4 + 4
            // + 4 = 80 bytes. This lands on the scan record count in the header that
            // WriteSpectrumInfo writes.
            int FileTypeSize = 4;
            // Uses the checksum array's length, so this must run before Close sets the array to
            // null.
            int CheckSumSize = m_CheckSum.GetLength(0);
            int FileVersionSize = 4;
            int DeviceIDSize = 4;
            int ScanRecordOffsetSize = 4;
            int SeekIndex = FileTypeSize + CheckSumSize + FileVersionSize + DeviceIDSize + ScanRecordOffsetSize;

            System.Diagnostics.Debug.Print("Seek to Position = " + SeekIndex);

            br.BaseStream.Seek(SeekIndex,SeekOrigin.Begin);

            NumberOfScanRecords = br.ReadInt32();

            System.Diagnostics.Debug.Print("Number of ScanRecords = " + NumberOfScanRecords);

            }
            catch (Exception e)
            {
                TraceMe.TracePrint(1,"","Exception:- " + e.Message);
                throw;
            }
            finally
            {
                // The reader and stream are closed in finally, so the file is released even when
                // the read throws.
                if(br != null)
                {
                    br.Close();
                    br = null;
                }
                if(fs2 != null)
                {
                    fs2.Close();
                    fs2 = null;
                }
                TraceMe.Exit(1,"SpectrumScanDirectory::GetNumberOfScanRecords");
            }

            return NumberOfScanRecords;

        }
        private long GetNextOffsetInSpectrumFile()
        {
            TraceMe.Entry(1,"SpectrumScanDirectory::GetNextOffsetInSpectrumFile");

           FileStream fs = null;
           long lNextOffset = 0;

           try
           {
                // An existing .sp file's length marks where the next spectrum would go. Without a
                // file, data starts after the 68-byte header.
                if (File.Exists(m_SpectrumFile))
                {
                    fs = File.OpenRead(m_SpectrumFile);
                    lNextOffset = fs.Length;
                }
                else
                {
                    lNextOffset = m_SpectrumFileHeaderSize;
                    System.Diagnostics.Debug.Print("Next Offset = " + lNextOffset);
                }
            }
            catch (Exception e)
            {
                TraceMe.TracePrint(1,"","Exception:- " + e.Message);
                throw;
            }
            finally
            {
                if(fs != null)
                {
                    fs.Close();
                    fs = null;
                }
                TraceMe.Exit(1,"SpectrumScanDirectory::GetNextOffsetInSpectrumFile");
            }

            return lNextOffset;
        }
    }
}
