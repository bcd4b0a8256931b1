/*
 * Collects one signal's name, description, type, file offset and evenly spaced Y values, then
 * writes them in two parts: the raw values go into a chromatogram data stream at a fixed offset,
 * and a descriptive entry goes into a chromatogram directory stream. AddSignal must run before
 * WriteSignalInfo. AddSignal fills the fields and registers two DataPoint descriptors, which
 * WriteSignalInfo serializes after the fixed directory fields. Close drops the descriptors and the
 * Y array, so any later write needs another AddSignal first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Agilent.MassSpectrometry.LCMSAcquisition;
using Agilent.MassSpectrometry.LCMSAcquisition.AgtVoyTrace;

namespace Agilent.MassSpectrometry.Acquisition
{
    /// <summary>
    /// Holds the information about
    /// a signal.
    /// </summary>
    class SignalInfo
    {
        #region member variables

        private const string TRACEKEY_LCDATAWRITER = "LCDW";
        string                  m_Name;
        string                  m_Description;
        int                     m_Type;
        /// <summary>
        /// Byte position in the data stream where this signal's X start, X delta and Y values are
        /// written.
        /// </summary>
        long                    m_Offset;
        int                     m_NumberOfDataPoints;
        int                     m_XSamplingType;
        /// <summary>
        /// Counts the DataPoint descriptors added so far, and is also the key of the most recently
        /// added one.
        /// </summary>
        int                     m_NumberOfValuesPerPoint;
        /// <summary>
        /// DataPoint descriptors keyed 1, 2, ... in the order AddDataPoint adds them.
        /// </summary>
        Dictionary<int, DataPoint> m_DataPoints;

        double                  m_XStart;
        double                  m_XDelta;
        double[]                m_YArray;


        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public SignalInfo()
        {
            TraceMe.TR_SET_MODULE(SignalInfo.TRACEKEY_LCDATAWRITER);
            TraceMe.Entry(1, "SignalInfo::SignalInfo");

            m_Name = String.Empty;
            m_Description = String.Empty;
            m_Type = 0;
            m_Offset = 0;
            m_NumberOfDataPoints = 0;
            m_XSamplingType = 0;
            m_NumberOfValuesPerPoint = 0;
            m_DataPoints = new Dictionary<int, DataPoint>();

            TraceMe.Exit(1, "SignalInfo::SignalInfo");
        }

        /// <summary>
        /// Close the SignalInfo
        /// </summary>
        public void Close()
        {
            TraceMe.Entry(1, "SignalInfo::Close");

            m_DataPoints.Clear();
            // With the dictionary null, WriteSignalInfo would throw until AddSignal builds a new
            // one.
            m_DataPoints = null;

            m_YArray = null;

            TraceMe.Exit(1, "SignalInfo::Close");

        }

        public void AddSignal(String Name, String Description, long CurrentOffset, int Type,
            double XStart, double XDelta, String YAxisLabel, double[] YArray)
        {
            TraceMe.Entry(1, "SignalInfo::AddSignal");

            this.m_Name = Name;
            this.m_Description = Description;
            this.m_Type = Type;
            // YArray must not be null. Its length becomes the point count written to the
            // directory.
            this.m_NumberOfDataPoints = YArray.GetLength(0);
            this.m_XSamplingType = 1;
            // Reset so the two AddDataPoint calls below number their descriptors 1 and 2, which
            // leaves the count at 2.
            this.m_NumberOfValuesPerPoint = 0;
            this.m_Offset = CurrentOffset;
            // A fresh dictionary lets AddSignal be called again on the same instance without
            // colliding with the earlier keys 1 and 2.
            this.m_DataPoints = new Dictionary<int, DataPoint>();

            m_XStart = XStart;
            m_XDelta = XDelta;
            m_YArray = YArray;

            AddDataPoint(
                2,
                6,
                3, YAxisLabel
                );


            AddDataPoint(
                    0,
                    6,
                    2, YAxisLabel
                    );

            TraceMe.Exit(1, "SignalInfo::AddSignal");
        }

        private void AddDataPoint(int ValueType,
                                  int ValueDataType,
                                  int StorageScheme,
                                  String YAxisLabel)
        {
            TraceMe.Entry(1, "SignalInfo::AddDataPoint");

            // The pre-increment gives the new descriptor the next index, starting at 1.
            // Dictionary.Add throws on a duplicate key, which the reset in AddSignal avoids.
            ++this.m_NumberOfValuesPerPoint;

            DataPoint dp = new DataPoint(this.m_NumberOfValuesPerPoint,
                                          ValueType, ValueDataType, StorageScheme, YAxisLabel);
            this.m_DataPoints.Add((this.m_NumberOfValuesPerPoint), dp);

            TraceMe.Exit(1, "SignalInfo::AddDataPoint");
        }


        public void WriteSignalInfo(BinaryWriter chromDirWriter, BinaryWriter chromFileWriter)
        {
            TraceMe.Entry(1, "SignalInfo::WriteSignalInfo");

            try
            {
                // The data block is written at the stored offset, so the caller decides where each
                // signal lands. The block takes (n + 2) * 8 bytes: 10 Y values take 96 bytes.
                chromFileWriter.BaseStream.Seek(m_Offset, SeekOrigin.Begin);
                chromFileWriter.Write(m_XStart);
                chromFileWriter.Write(m_XDelta);
                foreach (double y in m_YArray)
                {
                    double temp_y = (double)y;
                    chromFileWriter.Write(temp_y);
                }

                // The directory writer is not seeked, so entries follow one another from its
                // current position. BinaryWriter writes each string with a length prefix.
                chromDirWriter.Write(m_Name);
                chromDirWriter.Write(m_Description);
                chromDirWriter.Write(m_Type);
                chromDirWriter.Write(m_Offset);
                chromDirWriter.Write(m_NumberOfDataPoints);
                chromDirWriter.Write(m_XSamplingType);
                chromDirWriter.Write(m_NumberOfValuesPerPoint);

                Dictionary<int, DataPoint>.Enumerator dpEnum = this.m_DataPoints.GetEnumerator();
                KeyValuePair<int, DataPoint> dpPair = dpEnum.Current;

                // Each descriptor writes its own fields after the fixed directory fields, in the
                // dictionary's enumeration order.
                while (dpEnum.MoveNext())
                {
                    dpPair = dpEnum.Current;
                    DataPoint dp = (DataPoint)dpPair.Value;
                    dp.WriteDataPointInfo(chromDirWriter);
                }

            }
            catch (Exception e)
            {
                TraceMe.TracePrint(1, "", "Exception:- " + e.Message);
                // Rethrowing with a bare throw keeps the original stack trace after the message
                // has been traced.
                throw;
            }
            finally
            {
                TraceMe.Exit(1, "SignalInfo::WriteSignalInfo");
            }
        } 

        #region properties

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        public int Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        public long Offset
        {
            get { return m_Offset; }
            set { m_Offset = value; }
        }

        public int NumberOfDataPoints
        {
            get { return m_NumberOfDataPoints; }
            set { m_NumberOfDataPoints = value; }
        }

        public int XSamplingType
        {
            get { return m_XSamplingType; }
            set { m_XSamplingType = value; }
        }

        public int NumberOfValuesPerPoint
        {
            get { return m_NumberOfValuesPerPoint; }
            set { m_NumberOfValuesPerPoint = value; }
        }

        #endregion
    }
}
