/*
 * Appends one signal at a time to a pair of binary files per device in the acquisition directory:
 * a chromatogram directory (.cd) that holds a header and one entry per signal, and a chromatogram
 * data file (.cg) that holds the signal values after a fixed header. SetDeviceInfo must run before
 * AddSignal, because it builds both file paths from the device name and ordinal number. Each
 * AddSignal call reads the current signal count and the end of the data file from disk, hands the
 * values to a SignalInfo, rewrites both headers with the new count and lets that SignalInfo append
 * its entry and data. Disk state, not the fields, carries the count between calls once the
 * directory file exists.
 */
using System;
using System.IO;

namespace Agilent.MassSpectrometry.Acquisition
{
    internal class SignalDirectory
    {
        private const string m_ChromatogramDirectoryFileExtension = ".cd";
        private const string m_ChromatogramFileExtension = ".cg";
        /// <summary>
        /// Matches what WriteSignalInfo puts at the start of the .cg file: a 4-byte int file type
        /// plus the 64-byte checksum array, 4 + 64 = 68, so the first signal's data starts at
        /// offset 68.
        /// </summary>
        private const int m_ChromatoramFileHeaderSize = 68; //66 byte (header) + 2 bytes (file type)
        private const string TRACEKEY_LCDATAWRITER = "LCDW";
        private int m_FileType;
        private byte[] m_CheckSum;
        private int m_FileVersion;
        private int m_DeviceID;
        private int m_NumberOfSignals;
        private SignalInfo m_sigInfo;
        private string m_DeviceName;
        private int m_OrdinalNumber;
        /// <summary>
        /// Acquisition directory the .cd and .cg paths are built from.
        /// </summary>
        private string m_AcqDataDir;
        /// <summary>
        /// Byte offset in the .cg file where the next signal's data will start; it is passed to
        /// SignalInfo so the directory entry can point at that data.
        /// </summary>
        private long m_CurrentOffset;
        private string m_SignalDirFile;
        private string m_ChromFile;
        /// <summary>
        /// Set on each AddSignal; it decides whether the count and offset come from disk or from
        /// the in-memory values.
        /// </summary>
        bool m_bSignalDirExists;

        /// <summary>Types of the signals stored in the chromatogram directory (.cd)</summary>
        internal static readonly SignalTypes SignalType = new SignalTypes();

        /// <summary>
        /// Holds the two chromatogram type codes taken from SharedMSConstants, reached through the
        /// static SignalType instance.
        /// </summary>
        internal sealed class SignalTypes
        {
            /// <summary>A detector signal (chromatogram type Signal)</summary>
            public readonly int SignalType = SharedMSConstants.ChromType_Signal;
            /// <summary>An instrument curve (chromatogram type InstrumentParameter)</summary>
            public readonly int ChromatogramType = SharedMSConstants.ChromType_InstrumentParameter;
        }

        public SignalDirectory(string AcqDataDir)
        {
            MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceMe.TR_SET_MODULE(TRACEKEY_LCDATAWRITER);
            MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceMe.Entry((int)MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceTag.FUNCTION, "SignalDirectory::SignalDirectory");
            // File type written first in the .cd header; the .cg header uses 513 instead.
            m_FileType = 0x200;
            // A zero-filled 64-byte block written into both headers; its length also sets where
            // GetNumberOfSignals seeks.
            m_CheckSum = new byte[64];
            m_FileVersion = 1;
            m_DeviceID = 0;
            m_NumberOfSignals = 0;
            m_CurrentOffset = m_ChromatoramFileHeaderSize;
            m_AcqDataDir = AcqDataDir;
            MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceMe.Exit((int)MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceTag.FUNCTION, "SignalDirectory::SignalDirectory");
        }

        public void Close()
        {
            MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceMe.Entry((int)MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceTag.FUNCTION, "SignalDirectory::Close");
            // Nulling the checksum means AddSignal must not be called after Close, since both the
            // header writes and the count seek read this array.
            m_CheckSum = null;
            if (null != m_sigInfo)
            {
                m_sigInfo.Close();
                m_sigInfo = null;
            }
            MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceMe.Exit((int)MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceTag.FUNCTION, "SignalDirectory::Close");
        }

        public void SetDeviceInfo(string DeviceName, int OrdinalNumber, int DeviceID)
        {
            MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceMe.Entry((int)MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceTag.FUNCTION, "SignalDirectory::SetDeviceInfo");
            m_DeviceName = DeviceName;
            m_OrdinalNumber = OrdinalNumber;
            m_DeviceID = DeviceID;
            // Example: device name "Pump" with ordinal 1 gives files named Pump1.cd and Pump1.cg
            // under the acquisition directory.
            m_SignalDirFile = HelperFunctions.AppendDoubleBackSlash(m_AcqDataDir) +
                m_DeviceName + m_OrdinalNumber.ToString() + m_ChromatogramDirectoryFileExtension;
            m_ChromFile = HelperFunctions.AppendDoubleBackSlash(m_AcqDataDir) +
                m_DeviceName + m_OrdinalNumber.ToString() + m_ChromatogramFileExtension;
            MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceMe.Exit((int)MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceTag.FUNCTION, "SignalDirectory::SetDeviceInfo");
        }

        public void AddSignal(string Name, string Description, int Type, double XStart, double XDelta,
            string YAxisLabel, double[] YArray)
        {
            try
            {
                MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceMe.Entry((int)MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceTag.FUNCTION, "SignalDirectory::AddSignal");

                // When no .cd file exists yet, the count and offset keep their in-memory values,
                // which after construction are 0 and 68.
                m_bSignalDirExists = DoesSignalDirectoryExist();
                if (m_bSignalDirExists)
                {
                    m_NumberOfSignals = GetNumberOfSignals();
                    // Example: the first call finds no .cd, so the signal goes to offset 68 and
                    // the count becomes 1; the next call reads the count 1 from disk, bumps it to
                    // 2 and places data at the current length of the .cg file.
                    m_CurrentOffset = GetNextOffsetInChromFile();
                }

                m_sigInfo = new SignalInfo();

                //Method AddSignal will assume ownership of the YArray ignoring any copy cost.
                //Hence YArray passed to the method SHOULD NOT be used once AddSignal is called.
                m_sigInfo.AddSignal(Name, Description, m_CurrentOffset, Type, XStart, XDelta, YAxisLabel, YArray);

                // Incremented before writing so the rewritten .cd header already holds the new
                // total.
                m_NumberOfSignals++;

                WriteSignalInfo();

                //Free the resources in the SignalInfo class object.
                m_sigInfo.Close();
                // A new SignalInfo is made per call and dropped here, so no signal data stays in
                // memory between calls.
                m_sigInfo = null;
            }
            catch (System.Exception ex)
            {
                MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceMe.TracePrint((int)MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceTag.FUNCTION, "", "Exception:- " + ex.Message);
                // The exception is traced and then rethrown unchanged, so callers still see the
                // failure.
                throw;
            }
            finally
            {
                MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceMe.Exit((int)MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceTag.FUNCTION, "SignalDirectory::AddSignal");
            }
        }

        //Write Signal Directory File(cd) and Type of Signal Data File(.cg)

        private void WriteSignalInfo()
        {
            FileStream fsSigDir = null;
            BinaryWriter brsSigDir = null;
            FileStream fsChromFile = null;
            BinaryWriter brsChromFile = null;
            try
            {
                MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceMe.Entry((int)MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceTag.FUNCTION, "SignalDirectory::WriteSignalInfo");

                // OpenOrCreate does not truncate, so the header writes below overwrite the start
                // of an existing file in place and the earlier entries and data after the header
                // survive.
                fsSigDir = new FileStream(m_SignalDirFile, FileMode.OpenOrCreate);
                brsSigDir = new BinaryWriter(fsSigDir);
                fsChromFile = new FileStream(m_ChromFile, FileMode.OpenOrCreate);
                brsChromFile = new BinaryWriter(fsChromFile);

                //This FileType is used for 2D data (Regular Chromatogram).
                int FileType = 513;
                brsChromFile.Write(FileType);
                brsChromFile.Write(m_CheckSum);
                // The 4-byte type plus 64-byte checksum just written fill exactly the 68-byte
                // header; seeking to the end makes SignalInfo append its values after all earlier
                // signals.
                brsChromFile.BaseStream.Seek(0, SeekOrigin.End);

                //Writing .cd file here
                brsSigDir.Write(m_FileType);
                brsSigDir.Write(m_CheckSum);
                brsSigDir.Write(m_FileVersion);
                brsSigDir.Write(m_DeviceID);
                brsSigDir.Write(m_NumberOfSignals);
                // After the header, the stream moves to the end so the new directory entry follows
                // the earlier ones.
                brsSigDir.BaseStream.Seek(0, SeekOrigin.End);
                m_sigInfo.WriteSignalInfo(brsSigDir, brsChromFile);
            }
            catch (System.Exception ex)
            {
                MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceMe.TracePrint((int)MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceTag.FUNCTION, "", "Exception:- " + ex.Message);
                throw;
            }
            finally
            {
                // Writers are closed before their underlying streams, so buffered bytes reach the
                // files before the streams shut.
                if (null != brsChromFile)
                {
                    brsChromFile.Close();
                    brsChromFile = null;
                }
                if (null != brsSigDir)
                {
                    brsSigDir.Close();
                    brsSigDir = null;
                }
                if (null != fsChromFile)
                {
                    fsChromFile.Close();
                    fsChromFile = null;
                }
                if (null != fsSigDir)
                {
                    fsSigDir.Close();
                    fsSigDir = null;
                }
                MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceMe.Exit((int)MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceTag.FUNCTION, "SignalDirectory::WriteSignalInfo");
            }
        }

        /// <summary>
        /// Decides whether AddSignal takes the signal count and data offset from existing files.
        /// </summary>
        private bool DoesSignalDirectoryExist()
        {
            MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceMe.Entry((int)MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceTag.FUNCTION, "SignalDirectory::DoesSignalDirectoryExist");
            bool bReturnValue = false;
            if (File.Exists(m_SignalDirFile))
            {
                MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceMe.TracePrint((int)MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceTag.FUNCTION, "", "Signal Directory Exist");
                bReturnValue = true;
                MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceMe.Exit((int)MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceTag.FUNCTION, "SignalDirectory::DoesSignalDirectoryExist");
                return bReturnValue;
            }
            MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceMe.TracePrint((int)MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceTag.FUNCTION, "", "Signal Directory Does Not Exist");

            MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceMe.Exit((int)MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceTag.FUNCTION, "SignalDirectory::DoesSignalDirectoryExist");
            return bReturnValue;
        }

        /// <summary>
        /// Reads the signal count from an existing .cd file; the caller only calls this after
        /// confirming the file exists, since FileMode.Open fails on a missing file.
        /// </summary>
        private int GetNumberOfSignals()
        {
            MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceMe.Entry((int)MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceTag.FUNCTION, "SignalDirectory::GetNumberOfSignals");
            FileStream fsSigDir = null;
            BinaryReader brsSigDir = null;
            int numberOfSignals = 0;
            try
            {
                fsSigDir = new FileStream(m_SignalDirFile, FileMode.Open);
                brsSigDir = new BinaryReader(fsSigDir);
                // Compute position in file of the number of signals stored in the chromatogram directory (come after the DataFormat (4 bytes), checksum (m_CheckSum.Length bytes), FileVersion (4 bytes) and DeviceID (4 bytes))
                long seekPositionInFileForNumSigsAfterOpen = sizeof(Int32) // sizeof(m_FileType)
                                                          + m_CheckSum.GetLength(0)
                                                          + sizeof(Int32) // sizeof(m_FileVersion)
                                                          + sizeof(Int32); // sizeof(m_DeviceID)
                System.Diagnostics.Debug.Print("Seek to Position = " + seekPositionInFileForNumSigsAfterOpen);
                // Position 4 + 64 + 4 + 4 = 76, which skips the file type, checksum, version and
                // device ID and lands on the count written last in the 80-byte header.
                brsSigDir.BaseStream.Seek(seekPositionInFileForNumSigsAfterOpen, SeekOrigin.Begin);
                numberOfSignals = brsSigDir.ReadInt32();
                System.Diagnostics.Debug.Print("Number of Signals = " + numberOfSignals.ToString());
            }
            catch (System.Exception ex)
            {
                MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceMe.TracePrint((int)MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceTag.FUNCTION, "", "Exception:- " + ex.Message);
                throw;
            }
            finally
            {
                if (null != brsSigDir)
                {
                    brsSigDir.Close();
                }
                if (null != fsSigDir)
                {
                    fsSigDir.Close();
                }
                MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceMe.Exit((int)MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceTag.FUNCTION, "SignalDirectory::GetNumberOfSignals");
            }
            return numberOfSignals;
        }

        /// <summary>
        /// The next signal's data starts where the .cg file currently ends; if the .cg file is
        /// missing even though the .cd exists, data restarts right after the 68-byte header.
        /// </summary>
        private long GetNextOffsetInChromFile()
        {
            MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceMe.Entry((int)MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceTag.FUNCTION, "SignalDirectory::GetNextOffsetInChromFile");
            FileStream fsChromFile = null;
            long NextOffset = 0;
            try
            {
                if (File.Exists(m_ChromFile))
                {
                    fsChromFile = File.OpenRead(m_ChromFile);
                    NextOffset = fsChromFile.Length;

                }
                else
                {
                    NextOffset = m_ChromatoramFileHeaderSize;
                    System.Diagnostics.Debug.Print("Next Offset = " + NextOffset.ToString());
                }
            }
            catch (System.Exception ex)
            {
                // Unlike the other methods, this exception is traced but not rethrown, so on
                // failure the method returns the initial value 0.
                MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceMe.TracePrint((int)MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceTag.FUNCTION, "", "Exception:- " + ex.Message);
            }
            finally
            {
                if (null != fsChromFile)
                {
                    fsChromFile.Close();
                }
                MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceMe.Exit((int)MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceTag.FUNCTION, "SignalDirectory::GetNextOffsetInChromFile");
            }
            return NextOffset;
        }

    }
}
