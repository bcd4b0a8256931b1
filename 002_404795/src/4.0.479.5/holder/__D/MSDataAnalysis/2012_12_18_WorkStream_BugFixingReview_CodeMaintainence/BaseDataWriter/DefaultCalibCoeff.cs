using System;
using System.Runtime.InteropServices;

namespace Agilent.MassSpectrometry.DataAnalysis
    {
    /**
     * \addtogroup BaseDataWriter
     * @{
     */

    /*!
     * Represents the default Tof calibration function applied to a mass spectrum.
     * 
     * \sa RunTimeCalibCoeff
     */
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("3D2F2D0A-1E1E-4fcf-8DC7-35BCF7B2AD80")]
    [ProgId("BaseDataWriter.DefaultCalibCoeff")]
    public class DefaultCalibCoeff
        {

        private double m_A;
        private double m_To;
        private double m_MinFlightTime;
        private double m_MaxFlightTime;
        private double[] m_PolynomialCoeff;
        private long m_ValueUseFlag;
        /// <summary>
        /// Both weightings default to their ONE members. The setters can change them only to values
        /// within range.
        /// </summary>
        private WtcCalWtEnum m_tradWeighting = WtcCalWtEnum.TCWT_TCWGT_ONE;
        private WtcCalWtEnum m_polyWeighting = WtcCalWtEnum.PCWT_PCWGT_ONE;

        /// <summary>
        /// Set in the constructor to the enum member count minus one. The weighting setters accept
        /// only values below it.
        /// </summary>
        private int m_maxWeightingAsInt;
        
        /// <summary>
        /// To create DefaultCalibCoeff object.
        /// </summary>
        public DefaultCalibCoeff()
            {
            //cache the weighting enumeration length, to avoid reflection everytime
            //as the property setter gets called
            m_maxWeightingAsInt = Enum.GetValues(typeof(WtcCalWtEnum)).Length - 1;
            }


        /// <summary>
        /// Represents the time differential offset.
        /// </summary>
        public double A
            {
            get { return m_A; }
            set { m_A = value; }
            }

        /// <summary>
        /// Represents the mass differential offset.
        /// </summary>
        public double To
            {
            get { return m_To; }
            set { m_To = value; }
            }

        /// <summary>
        /// Represents the minimum flight time range limit over which the function is valid.
        /// </summary>
        public double MinFlightTime
            {
            get { return m_MinFlightTime; }
            set { m_MinFlightTime = value; }
            }

        /// <summary>
        /// Represents the maximum flight time range limit over which the function is valid.
        /// </summary>
        public double MaxFlightTime
            {
            get { return m_MaxFlightTime; }
            set { m_MaxFlightTime = value; }
            }

        /// <summary>
        /// Represents the polynomial coefficient array.
        /// </summary>
        public double[] PolynomialCoeff  
            {
            get { return m_PolynomialCoeff; }
            // Stored unchecked, so null or an empty array is accepted, and Validate does not look
            // at it.
            set { m_PolynomialCoeff = value; }
            }

        /// <summary>
        /// Reserved for future use.
        /// </summary>
        public long ValueUseFlag
            {
            get { return m_ValueUseFlag; }
            set { m_ValueUseFlag = value; }
            }

        /// <summary>
        /// Represents the traditional weighting factor.
        /// </summary>
        public int TraditionalWeighting
            {
            get { return (int)m_tradWeighting; }
            set
                {
                // Accepts 0 up to two less than the member count. With five members the cap is 4,
                // so 0 to 3 are stored, while 4, -1 and anything larger are ignored without an
                // error.
                if ((value >= 0) && (value < m_maxWeightingAsInt))
                    {
                    m_tradWeighting = (WtcCalWtEnum)value;
                    }                
                }
            }

        /// <summary>
        /// Represents the polynomial weighting factor.
        /// </summary>
        public int PolynomialWeighting
            {
            get { return (int)m_polyWeighting; }
            set
                {
                // Same range rule as TraditionalWeighting. Out-of-range values leave the current
                // weighting unchanged.
                if ((value >= 0) && (value < m_maxWeightingAsInt))
                    {
                    m_polyWeighting = (WtcCalWtEnum)value;
                    }
                }
            }

        /// <summary>
        /// Only the flight-time bounds are checked, and equal values pass: min 5.0 with max 5.0 is
        /// valid, while min 6.0 with max 5.0 throws.
        /// </summary>
        internal void Validate()
            {
            if (m_MinFlightTime > m_MaxFlightTime)
                {
                throw new ArgumentOutOfRangeException(BaseUtilities.GetResourceString("InvalidFlightTime", true));
                }
            }
        }

    /*! @} */
    }
