using System;
using System.Runtime.InteropServices;
using System.Resources;

namespace Agilent.MassSpectrometry.DataAnalysis
    {
    /// <summary>
    /// Represents the Tof calibration function that is applied to spectral data in real time.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual), Guid("D4DA8C62-6ACA-434a-8840-ED7C6DA2B388"), ProgId("BaseDataWriter.RunTimeCalibCoeff")]
    public class RunTimeCalibCoeff
        {
        /// <summary>
        /// Null until CalibCoeff is set. The setter keeps the caller's array reference, so later
        /// edits to that array show through.
        /// </summary>
        private double[] m_CalibCoeff;       

        /// <summary>
        /// To create the RunTimeCalibCoeff object.
        /// <note> The default constructor for each class sets the values for the properties in that class.</note> 
        /// </summary>
        public RunTimeCalibCoeff()
            {
            }

        /// <summary>
        /// Represents the Tof calibration function that is applied to spectral data in real time.
        /// </summary>
        public double[] CalibCoeff
            {
            get { return m_CalibCoeff; }
            set
                {
                if (value == null)
                    {
                    // Null is rejected without a message. An empty array is accepted.
                    throw new ArgumentNullException();
                    }
                m_CalibCoeff = value; 
                }
            }

        /// <summary>
        /// Checks only that coefficients were assigned; the length and the values are not checked.
        /// </summary>
        internal void Validate()
            {
            if (m_CalibCoeff == null)
                {
                throw new ArgumentNullException(BaseUtilities.GetResourceString("InvalidCalibrationDataArray", true));
                }
            }
        }
    }
