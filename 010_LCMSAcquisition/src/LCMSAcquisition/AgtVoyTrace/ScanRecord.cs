using System.IO;
using System.Linq;

namespace Agilent.MassSpectrometry.Acquisition
{
    // Each instance of this class contains all of the data for one spectrum in the ".spec" file.
    // Writes the spectral information to the spec file and updates the spec directory (the ".specd" file)
    internal class ScanRecord
    {
        private const string TRACEKEY_LCDATAWRITER = "LCDW";

        // member variables
        int m_ScanID;
        double m_ScanTime;
        double m_TotalYValue;
        double m_SamplingPeriod;
        int m_SpectraFormatID;
        long m_SpectrumOffset;
        int m_ByteCount;
        int m_PointCount;
        double m_MinX;
        double m_MaxX;
        double m_MinY;
        double m_MaxY;

        double m_XStart;       // This and the following member variables are used only when we write the spectrum to the Spec file
        double m_XDelta;
        double[] m_YArray;

        public ScanRecord()
        {
            MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceMe.TR_SET_MODULE(TRACEKEY_LCDATAWRITER);
            MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceMe.Entry((int)MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceTag.FUNCTION, "ScanRecord::ScanRecord");

            m_ScanID = 0;
            m_ScanTime = 0;
            m_TotalYValue = 0;
            m_SamplingPeriod = 0;
            m_SpectrumOffset = 0;
            m_ByteCount = 0;
            m_PointCount = 0;
            m_MinX = 0;
            m_MaxX = 0;
            m_MinY = 0;
            m_MaxY = 0;

            MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceMe.Exit((int)MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceTag.FUNCTION, "ScanRecord::ScanRecord");
        }

        // Releases the intensity data held by this record.
        public void Close()
        {
            MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceMe.Entry((int)MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceTag.FUNCTION, "ScanRecord::Close");
            m_YArray = null;
            MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceMe.Exit((int)MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceTag.FUNCTION, "ScanRecord::Close");
        }

        // Initialice some info members and copy intensity data to Yarray member variable.
        public void AddSpectrum(int ScanID, long SpectrumOffset, double ScanTime, double SamplingPeriod, int SpectraFormatID, double XStart, double[] YArray)
        {
            MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceMe.Entry((int)MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceTag.FUNCTION, "ScanRecord::AddSpectrum");

            m_ScanID = ScanID;
            m_ScanTime = ScanTime;
            foreach (double dTemp in YArray)
            {
                m_TotalYValue += dTemp;
            }
            // This makes m_TotalYValue the mean of YArray rather than the sum. An empty YArray
            // gives 0/0, which is NaN for doubles.
            m_TotalYValue /= YArray.GetLength(0);
            m_SamplingPeriod = SamplingPeriod;
            m_SpectraFormatID = SpectraFormatID;
            m_SpectrumOffset = SpectrumOffset;
            // Size of the record in the spec file: XStart and sampling period (= 2*8 bytes) and finaly the recorded values (YData(n)*8)
            m_ByteCount = 8*2 + 8 * YArray.GetLength(0);
            m_PointCount = YArray.GetLength(0);
            m_MinX = XStart;
            // The last point's X value. For example, XStart 2.0, period 0.5 and 5 points give 2.0
            // + 4 * 0.5 = 4.0.
            m_MaxX = XStart + (m_PointCount - 1) * SamplingPeriod;
            // Min() and Max() throw InvalidOperationException on an empty YArray.
            m_MinY = YArray.Min();
            m_MaxY = YArray.Max();
            m_XStart = XStart;        // This and the next statment are used only when we write the spectrum to the Spec file
            // Only the reference is kept, so changes the caller makes to the array before
            // WriteScanInfo end up in the file.
            m_YArray = YArray;

            MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceMe.Exit((int)MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceTag.FUNCTION, "ScanRecord::AddSpectrum");
        }

        // Write data to the ".spec" file now, xstart, samplingperiod and the recorded values
        public void WriteScanInfo(BinaryWriter spectrumScanDirWriter, BinaryWriter spectrumFileWriter)
        {
            MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceMe.Entry((int)MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceTag.FUNCTION, "ScanRecord::WriteScanInfo");

            // Spectra are always appended at the end of the .spec file. m_SpectrumOffset must
            // already equal that end position, because readers locate the data through it.
            spectrumFileWriter.BaseStream.Seek(0, SeekOrigin.End);
            spectrumFileWriter.Write(m_XStart);
            spectrumFileWriter.Write(m_SamplingPeriod);
            foreach (double dTemp in m_YArray)
            {
                spectrumFileWriter.Write(dTemp);
            }

            //adding the scan info to scan directory file (.specd)
            spectrumScanDirWriter.Write(m_ScanID);
            spectrumScanDirWriter.Write(m_ScanTime);
            spectrumScanDirWriter.Write(m_TotalYValue);
            spectrumScanDirWriter.Write(m_SamplingPeriod);
            spectrumScanDirWriter.Write(m_SpectraFormatID);
            spectrumScanDirWriter.Write(m_SpectrumOffset);
            spectrumScanDirWriter.Write(m_ByteCount);
            spectrumScanDirWriter.Write(m_PointCount);
            spectrumScanDirWriter.Write(m_MinX);
            spectrumScanDirWriter.Write(m_MaxX);
            spectrumScanDirWriter.Write(m_MinY);
            spectrumScanDirWriter.Write(m_MaxY);

            MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceMe.Exit((int)MassSpectrometry.LCMSAcquisition.AgtVoyTrace.TraceTag.FUNCTION, "ScanRecord::WriteScanInfo");
        }
    }
}
