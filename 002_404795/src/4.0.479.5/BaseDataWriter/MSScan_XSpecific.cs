using System;
using System.Runtime.InteropServices;
using System.Resources;

namespace Agilent.MassSpectrometry.DataAnalysis
    {
    /// <summary>
    /// Represents additional data that can vary for different entries of an X array.
    /// </summary>
	[ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual), Guid("77E31687-E2EF-49d1-94E1-FF07E46B6371"), ProgId("BaseDataWriter.MSScan_XSpecific")]
	public class MSScan_XSpecific 
		{
        /// <summary>
        /// All fields start at zero, and a fresh object passes validate.
        /// </summary>
        private double m_XValue;
        private IonDetectorMode m_IonDetectorMode;
        private Single m_AccumulationTime;

        
        /// <summary>
        /// To create XSpecific object for scan data.
        /// </summary>
		public MSScan_XSpecific() 
			{
			}

        /// <summary>
        /// Represents the X-axis value for which this object is storing additional information.
        /// </summary>
		public double XValue {
            get { return m_XValue; }
            set
                {
                // Zero is allowed and only negatives throw. NaN compares false and is accepted.
                if (value < 0.0)
                    {
                    throw new ArgumentException(BaseUtilities.GetResourceString("InvalidXValue", true));
                    }
                m_XValue = value;
                }
			}
		

        /// <summary>
        /// Represents the Ion Detector Mode.
        /// </summary>
		public IonDetectorMode IonDetectorMode {
            get { return m_IonDetectorMode; }
            set
                {
                // Only this setter rejects the unspecified mode; validate does not look at the
                // detector mode.
                if (value == IonDetectorMode.DETECTOR_MODE_UNSPECIFIED)
                    {
                    throw new ArgumentException(BaseUtilities.GetResourceString("UnspecifiedIonDetectorMode", true));                    
                    }
                m_IonDetectorMode = value;
                }
			}
		

        /// <summary>
        /// Represents the time duration of the data acquired for an X value.
        /// </summary>
		public float AccumulationTime {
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
        /// Repeats the setter range checks for X value and accumulation time. The detector mode and
        /// NaN values are not checked.
        /// </summary>
        internal void validate()
            {
            if (m_XValue < 0.0)
                {
                throw new ArgumentException(BaseUtilities.GetResourceString("InvalidXValue", true));
                }

            if (m_AccumulationTime < 0.0)
                {
                throw new ArgumentException(BaseUtilities.GetResourceString("InvalidAccumulationTime", true));
                }
            }
		}

    }
