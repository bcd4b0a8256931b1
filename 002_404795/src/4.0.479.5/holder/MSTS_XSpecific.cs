using System;
using System.Runtime.InteropServices;
using System.Resources;

namespace Agilent.MassSpectrometry.DataAnalysis
    {
    /**
     * \addtogroup BaseDataWriter
     * @{
     */

    /*!
    * Represents the extra information that each time and X-array value associated with MSTSMassRange MSTSMRMType has. 
    */
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual), Guid("083791D3-3EEA-43bc-A42A-D4C9D53877B5"), ProgId("BaseDataWriter.MSTS_XSpecific_Masses")]
	public class MSTS_XSpecific_Masses 
		{
        /// <summary>
        /// Numeric fields start at zero and Name starts empty, so a new object passes validate.
        /// </summary>
        private double m_XValue;
        private double m_AccumulationTime;
        private string m_Name = string.Empty;

        /*! 
		* Creates an MSTS_XSpecific_Masses object to store m/z values.
        */
		public MSTS_XSpecific_Masses() 
			{
			}

         /*! 
		* Represents the X-axis value for which this object is storing additional information. 
		* 
		* Gets or sets the value of the X-axis for which this object is storing additional information.
        */
		public double XValue 
			{
            get { return m_XValue; }
            set 
                {
                // Zero passes and only negatives throw. NaN compares false and is accepted.
                if (value < 0)
                    {
                    throw new ArgumentException(BaseUtilities.GetResourceString("InvalidXValue", true));
                    }
                m_XValue = value; 
                }
			}
		
        /*! 
		* Represents the name of the m/z peak. 
		* 
		* Gets or sets the value that specifies the name of the m/z peak.
        */
		public string Name 
			{
            get { return m_Name; }
            set 
                {
                // Null is rejected but an empty string is accepted, and empty is also the default.
                if (value == null)
                    {
                    throw new ArgumentNullException(BaseUtilities.GetResourceString("MSTSXSpecific_InvalidName", true));
                    }
                m_Name = value; 
                }
			}

        /*! 
		* Represents the time duration of the data acquired for an X value. 
		* 
		* Gets or sets the value of the time duration of the data acquired for an X value.
        */
		public double AccumulationTime {
			
			get { return m_AccumulationTime; }
            set
                {
                if (value < 0)
                    {
                    throw new ArgumentException(BaseUtilities.GetResourceString("InvalidAccumulationTime", true));
                    }
                m_AccumulationTime = value; 
                }
			}


        /// <summary>
        /// Name is not checked here. Only the sign of the X value and of the accumulation time is
        /// tested.
        /// </summary>
        internal void validate()
            {
            if (m_XValue < 0)
                {
                throw new ArgumentException(BaseUtilities.GetResourceString("InvalidXValue", true));
                }

            if (m_AccumulationTime < 0)
                {
                throw new ArgumentException(BaseUtilities.GetResourceString("InvalidAccumulationTime", true));
                }
            }

		}

  
    /*! 
     * Represents the extra information that the X-Array values associated with MSTSMassRange MSTSMRMType have.
     */
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual), Guid("CFD3A0F9-BAAB-48d5-8410-30515BFC057D"), ProgId("BaseDataWriter.MSTS_XSpecific")]
    public class MSTS_XSpecific
        {
        /// <summary>
        /// Starts at 0, which validate rejects, so TimeSegmentID must be set before validation.
        /// Timesegment, by contrast, defaults its id to 1.
        /// </summary>
        private int m_TimeSegmentID;
        private bool m_ExpandXValues;
        /// <summary>
        /// Neither limit is range checked, and nothing requires the low limit to be at or below the
        /// high limit.
        /// </summary>
        private double m_LowXExpandLimit;
        private double m_HighXExpandLimit;
        private MSTS_XSpecific_Masses[] m_Masses;

         /*! 
		* Creates an MSTS_XSpecific object to store the extra time values.
        */
        public MSTS_XSpecific()
            {
            }

        /*! 
		* Represents the time segment identifier of the data. 
		* 
		* Gets or sets the value of the time segment identifier of the data.
        */
        public int TimeSegmentID
            {
            get { return m_TimeSegmentID; }
            set
                {
                if (value <= 0)
                    {
                    throw new ArgumentException(BaseUtilities.GetResourceString("InvalidTimeSegmentID", true));
                    }
                m_TimeSegmentID = value;
                }
            }

        /*! 
		* Represents the flag to set or retrieve the whether to expand the X-array values. 
		* 
		* Gets or sets the value of the flag to set or retrieve the whether to expand the X-array values.
        */
        public bool ExpandXValues
            {
            get { return m_ExpandXValues; }
            set { m_ExpandXValues = value; }
            }

        /*! 
		* Represents the low ends of the ranges over which MSTS data are interpolated. 
		* 
		* Gets or sets the value of the low ends of the ranges over which MSTS data are interpolated
        */
        public double LowXExpandLimit
            {
            get { return m_LowXExpandLimit; }
            set { m_LowXExpandLimit = value; }
            }

        /*! 
		* Represents the high ends of the ranges over which MSTS data are interpolated.
		* 
		* Gets or sets the value of the high ends of the ranges over which MSTS data are interpolated.
        */
        public double HighXExpandLimit
            {
            get { return m_HighXExpandLimit; }
            set { m_HighXExpandLimit = value; }
            }

        /*! 
		* Represents the array of masses. 
		* 
		* Gets or sets the value of the array of masses.
        */
        public MSTS_XSpecific_Masses[] Masses
            {
            get { return m_Masses; }
            set
                {
                // Null and empty arrays are both rejected, with different exception types.
                if (value == null)
                    {
                    throw new ArgumentNullException(BaseUtilities.GetResourceString("Err_MSTSXSpecificMass", true));
                    }
                if (value.Length <= 0)
                    {
                    throw new ArgumentOutOfRangeException(BaseUtilities.GetResourceString("IncorrectMassArraySize", true));
                    }
                m_Masses = value;
                }
            }

        /// <summary>
        /// Only the array itself is checked. The individual MSTS_XSpecific_Masses entries are not
        /// validated here.
        /// </summary>
        internal void validate()
            {
            if (m_TimeSegmentID <= 0)
                {
                throw new ArgumentException(BaseUtilities.GetResourceString("InvalidTimeSegmentID", true));
                }
            // Masses is null until set, so an object whose Masses was never assigned fails here.
            if (m_Masses == null)
                {
                throw new ArgumentNullException(BaseUtilities.GetResourceString("Err_MSTSXSpecificMass", true));
                }
            if (m_Masses.Length <= 0)
                {
                throw new ArgumentOutOfRangeException(BaseUtilities.GetResourceString("IncorrectMassArraySize", true));
                }
            }
        }


    }
