using System;
using System.Runtime.InteropServices;
using System.Resources;

namespace Agilent.MassSpectrometry.DataAnalysis
    {
    /// <summary>
    /// Represents a collection of non-overlapping time segments.
    /// </summary>    
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual), Guid("2262DEB9-FB77-458a-AC45-D0187D12D132"), ProgId("BaseDataWriter.MSTimeSegments")]
    public class MSTimeSegments
        {
        /// <summary>
        /// Null until TimeSegments is assigned. Assignment runs Validate first.
        /// </summary>
        private Timesegment[] m_timeSegments;
        private IRMStatus m_irmStatus;
        
        /// <summary>
        /// To create the MSTimeSegments object.
        /// <note> The default constructor for each class sets the values for the properties in that class.</note> 
        /// </summary>
        public MSTimeSegments()
            {
            }

        /// <summary>
        /// Represents an array of time segments containing 1 or more time segments.
        /// </summary>
        public Timesegment[] TimeSegments
            {
            get { return m_timeSegments; }
            set
                {
                // Validate runs before the store, so a rejected array leaves the previous one in
                // place.
                Validate(value);
                m_timeSegments = value;
                }
            }

        
        /// <summary>
        /// Represents data file preparation for IRM calibration.
        /// </summary>
        public IRMStatus StatusForIRM
            {
            get { return m_irmStatus; }
            set
                {
                // Only the three listed statuses are stored. Any other integer cast to IRMStatus,
                // for example through COM, throws.
                switch (value)
                    {
                    case IRMStatus.IRM_STATUS_NOT_SET:
                    case IRMStatus.IRM_STATUS_READY:
                    case IRMStatus.IRM_STATUS_NOT_READY:
                        {
                        m_irmStatus = value;
                        break;
                        }
                    default:
                        {
                        throw new ArgumentException(BaseUtilities.GetResourceString("InvalidIRMStatus", true));
                        }
                    }
                }                
            }

        /// <summary>
        /// A null array and an empty one both throw ArgumentNullException with the same message.
        /// Each element must have end time at or after start time.
        /// </summary>
        internal void Validate(Timesegment[] tsArray)
            {
            if (tsArray == null)
                {
                throw new ArgumentNullException(BaseUtilities.GetResourceString("InvalidTimeSegmentsArray", true));
                }
            if (tsArray.Length <= 0)
                {
                throw new ArgumentNullException(BaseUtilities.GetResourceString("InvalidTimeSegmentsArray", true));
                }
            // Elements are checked only at assignment. Later changes to a stored segment are not
            // re-checked here.
            foreach (Timesegment tsElement in tsArray)
                {
                tsElement.Validate();            
                }
            }
        }
    }
