using System;
using System.Runtime.InteropServices;
using System.Resources;

namespace Agilent.MassSpectrometry.DataAnalysis
    {
    /// <summary>
    /// Represents a time range of an acquired MS data file.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual), Guid("9F9FF27A-2DBF-4463-A22C-8FC421322348"), ProgId("BaseDataWriter.Timesegment")]
    public class Timesegment
        {
        private double m_Starttime;
        private double m_Endtime;
        private Int32 m_NumberOfScans;
        private bool m_FixedCycleLength;
        /// <summary>
        /// Defaults to 1 because the setter rejects zero and negatives, so an untouched segment
        /// still has a valid id.
        /// </summary>
        private Int32 m_TimeSegmentID = 1;

        /// <summary>
        /// To create Timesegment object.
        /// </summary>
        public Timesegment()
            {
            }

        /// <summary>
        /// Represents the timesegment identifier.
        /// </summary>
        public Int32 TimeSegmentID
            {
            get { return m_TimeSegmentID; }
            set
                {
                if (value <= 0)
                    {
                    throw new ArgumentOutOfRangeException(BaseUtilities.GetResourceString("InvalidTimeSegmentID", true));
                    }
                m_TimeSegmentID = value;
                }
            }

        /// <summary>
        /// Represents the acquisition start time of the timesegment.
        /// </summary>
        public double Starttime
            {
            get { return m_Starttime; }
            set
                {
                // Each time setter checks only its own sign. Start and end can be set in any order
                // because their ordering is checked in Validate.
                if (value < 0)
                    {
                    throw new ArgumentOutOfRangeException(BaseUtilities.GetResourceString("InvalidStartTime", true));
                    }
                m_Starttime = value;
                }

            }

        /// <summary>
        /// Represents the acquisition end time of the timesegment.
        /// </summary>
        public double Endtime
            {
            get { return m_Endtime; }
            set
                {
                if (value < 0)
                    {
                    throw new ArgumentOutOfRangeException(BaseUtilities.GetResourceString("InvalidEndTime", true));
                    }
                m_Endtime = value;
                }

            }

        /// <summary>
        /// Represents the number of spectrum records that might be found in the binary data section of the data file.
        /// </summary>
        public Int32 NumberOfScans
            {
            get { return m_NumberOfScans; }
            set
                {
                // Zero scans is allowed and only negatives throw.
                if (value < 0)
                    {
                    throw new ArgumentOutOfRangeException(BaseUtilities.GetResourceString("InvalidNumberOfScans", true));
                    }
                m_NumberOfScans = value;
                }
            }

        /// <summary>
        /// Represents the value that indicates if the cycle length is fixed.
        /// </summary>
        public bool FixedCycleLength
            {
            get { return m_FixedCycleLength; }
            set { m_FixedCycleLength = value; }
            }

        /// <summary>
        /// Equal times pass. Start 2.0 with end 2.0 is accepted, while start 3.0 with end 2.5
        /// throws.
        /// </summary>
        internal void Validate()
            {
            if (m_Endtime < m_Starttime)
                {
                throw new ArgumentOutOfRangeException(BaseUtilities.GetResourceString("InvalidTimeValues", true));
                }
            }
        }
    }
