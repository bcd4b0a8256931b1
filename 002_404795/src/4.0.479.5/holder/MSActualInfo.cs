using System;
using System.Runtime.InteropServices;

using System.Resources;

namespace Agilent.MassSpectrometry.DataAnalysis
    {
    /// <summary>
    /// Represents the value pairs of Actuals associated with a spectrum.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual), Guid("30F98B82-8773-486d-8EC0-61B4ABCB7ECC"), ProgId("BaseDataWriter.MSActualInfo")]
    public class MSActualInfo
        {
        private double m_Time;
        /// <summary>
        /// Null until Value is set, and Validate then throws.
        /// </summary>
        private byte[] m_Value;
        /// <summary>
        /// Defaults to 1 because the setter rejects zero and negatives.
        /// </summary>
        private Int32 m_ActualId = 1;

        /// <summary>
        /// To create the MSActualInfo object.
        /// <note> The default constructor for each class sets the values for the properties in that class.</note> 
        /// </summary>
        public MSActualInfo()
            {
            }

        /// <summary>
        /// Represents the Actual primary key.
        /// </summary>
        public int ActualId
            {
            get { return m_ActualId; }
            set
                {
                if (value <= 0)
                    {
                    throw new ArgumentOutOfRangeException(BaseUtilities.GetResourceString("InvalidActualID", true));
                    }
                m_ActualId = value;
                }
            }

        /// <summary>
        /// Represents the acquisition time associated with the value of the Actual.
        /// </summary>
        public double Time
            {
            get { return m_Time; }
            // Time is not range checked, so negative values are stored.
            set { m_Time = value; }
            }

        /// <summary>
        /// Represents a fixed-length array of bytes that stores the data of an Actual.
        /// </summary>
        public byte[] Value
            {
            get { return m_Value; }
            set
                {
                if (value == null)
                    {
                    throw new ArgumentNullException(BaseUtilities.GetResourceString("InvalidActualValue", true));
                    }
                // Exactly 8 bytes are required. A 4-byte or 16-byte array throws
                // ArgumentOutOfRangeException.
                if (value.Length != 8)
                    {
                    throw new ArgumentOutOfRangeException(BaseUtilities.GetResourceString("IncorrectActualsArraySize", true));
                    }
                m_Value = value;
                }
            }

        /// <summary>
        /// Repeats the setter checks so that an Actual whose Value was never assigned is caught.
        /// </summary>
        internal void Validate()
            {
            if (m_Value == null)
                {
                throw new ArgumentNullException(BaseUtilities.GetResourceString("InvalidActualValue", true));
                }
            if (m_Value.Length != 8)
                {
                throw new ArgumentOutOfRangeException(BaseUtilities.GetResourceString("IncorrectActualsArraySize", true));
                }
            }
        }
    }
