using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Resources;

namespace Agilent.MassSpectrometry.DataAnalysis
    {
    /**
     * \addtogroup BaseDataWriter
     * @{
     */

    /*!
    * Represents the sample information and custom column values.
    */
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual), Guid("C27BB4B9-75B3-43c6-953F-AF9C3E8014A6"), ProgId("BaseDataWriter.Sample")]
    public class Sample
        {
        private DateTime m_AcqTime;
        private bool m_LockedMode;
        /// <summary>
        /// Numeric fields start at 0.0. SetValidDefaultSampleInfo changes InjectionVolume to -1 and
        /// DilutionFactor to 1.
        /// </summary>
        private double m_InjectionVolume = Convert.ToDouble(0, CultureInfo.InvariantCulture);
        private double m_DilutionFactor = Convert.ToDouble(0, CultureInfo.InvariantCulture);
        private double m_WeightToVolume = Convert.ToDouble(0, CultureInfo.InvariantCulture);
        /// <summary>
        /// All strings start empty. A new Sample fails Validate until DataFileNamePath and
        /// AcqMethodNamePath are set to non-empty values.
        /// </summary>
        private string m_SampleId = string.Empty;
        private string m_SampleName = string.Empty;
        private string m_SamplePosition = string.Empty;
        private string m_SampleType = string.Empty;
        private string m_DataFileNamePath = string.Empty;
        private string m_AcqMethodNamePath = string.Empty;
        private string m_DaMethodNamePath = string.Empty;
        private string m_CalibLevelName = string.Empty;
        private string m_Comments = string.Empty;
        private string m_UserName = string.Empty;
        /// <summary>
        /// Null until assigned. The setter ignores null, so once set it cannot be cleared back to
        /// null.
        /// </summary>
        private SampleCustomAttribute[] m_CustomAttributes;
        /// <summary>
        /// A single space passes String.IsNullOrEmpty. This is how SetValidDefaultSampleInfo can
        /// fill SampleId and the two required paths through setters that reject empty strings.
        /// </summary>
        private string STR_SPACES =Convert.ToString(" ",CultureInfo.InvariantCulture);
        private string STR_DEFAULT_BALTYPE = Convert.ToString("No Override", CultureInfo.InvariantCulture);
        private string STR_DEFAULT_SAMPLETYPE = Convert.ToString("Sample", CultureInfo.InvariantCulture);

        /// <summary>
        /// Defaults to true, and SetValidDefaultSampleInfo sets it to true as well.
        /// </summary>
        private bool m_SampleCompletedStatus = true;
        private string m_BarCode = string.Empty;
        private double m_EquilibrationTime = Convert.ToDouble(0, CultureInfo.InvariantCulture);
        private string m_BalanceType = string.Empty;
        private string m_RackCode = string.Empty;
        private string m_RackPosition = string.Empty;
        private string m_PlateCode = string.Empty;
        private string m_PlatePosition = string.Empty;

        /*! 
		* Creates a Sample object to encapsulate information that pertains to a specific sample. 
		* 
        */
        public Sample()
            {
            }

         /*! 
		* Represents the rack code value. 
		* 
		* Gets or sets the string value that specifies the rack code value. 
        */
        public string RackCode
            {
            get { return m_RackCode; }
            set { m_RackCode = value; }
            }

        /*! 
		* Represents the rack position of the sample. 
		* 
		* Gets or sets the string value that specifies the rack position of the sample.
        */
        public string RackPosition
            {
            get { return m_RackPosition; }
            set { m_RackPosition = value; }
            }

    
        /*! 
		* Represents the plate code value. 
		* 
		* Gets or sets the string value that specifies the plate code value. 
        */
        public string PlateCode
            {
            get { return m_PlateCode; }
            set { m_PlateCode = value; }
            }

         /*! 
		* Represents the plate position of the sample. 
		* 
		* Gets or sets the string value that specifies the plate position of the sample.
        */
         public string PlatePosition
            {
            get { return m_PlatePosition; }
            set { m_PlatePosition = value; }
            }


	    /*! 
		* Represents the injection volume of the sample. 
		* 
		* Gets or sets the value that specifies the injection volume of the sample.
        */
        public double InjectionVolume
            {
            get { return m_InjectionVolume; }
            set { m_InjectionVolume = value; }
            }

	     /*! 
		* Represents the dilution factor applied to the sample. 
		* 
		* Gets or sets the value that specifies the dilution factor applied to the sample.
        */
        public double DilutionFactor
            {
            get { return m_DilutionFactor; }
            set { m_DilutionFactor = value; }
            }

	      /*! 
		* Represents the ratio of the sample. 
		* 
		* Gets or sets the value that specifies the ratio of the sample.
        */
        public double WeightToVolume
            {
            get { return m_WeightToVolume; }
            set { m_WeightToVolume = value; }
            }

	      /*! 
		* Represents the unique identifier of the sample. 
		* 
		* Gets or sets the value that specifies the unique identifier of the sample.
        */
        public string SampleId
            {
            get { return m_SampleId; }
            set
                {
                // Null and empty throw, but whitespace such as the single-space default is
                // accepted.
                if (String.IsNullOrEmpty(value))
                    {
                    throw new ArgumentNullException(BaseUtilities.GetResourceString("InvalidSampleID", true));
                    }
                m_SampleId = value;
                }
            }

        /*! 
		* Represents the name of the sample. 
		* 
		* Gets or sets the value that specifies the name of the sample.
        */
        public string SampleName
            {
            get { return m_SampleName; }
            set { m_SampleName = value; }
            }

        /*! 
		* Represents the position of the sample in the rack. 
		* 
		* Gets or sets the value that specifies the position of the sample in the rack.
        */
        public string SamplePosition
            {
            get { return m_SamplePosition; }
            set { m_SamplePosition = value; }
            }

        /*! 
		* Represents the type of the sample. 
		* 
		* Gets or sets the value that specifies the type of the sample.
        */
        public string SampleType
            {
            get { return m_SampleType; }
            set { m_SampleType = value; }
            }

        /*! 
		* Represents the name and path of the data file. 
		* 
		* Gets or sets the value that specifies the name and path of the data file.
        */
        public string DataFileNamePath
            {
            get { return m_DataFileNamePath; }
            set
                {
                // Same rule as SampleId: null and empty throw, and a single space passes.
                if (String.IsNullOrEmpty(value))
                    {
                    throw new ArgumentNullException(BaseUtilities.GetResourceString("InvalidDataFileName", true));
                    }
                m_DataFileNamePath = value;
                }
            }

        /*! 
		* Represents the name and path of the acquisition method of the sample. 
		* 
		* Gets or sets the value that specifies the name and path of the acquisition method of the sample.
        */
        public string AcqMethodNamePath
            {
            get { return m_AcqMethodNamePath; }
            set
                {
                // Same rule: null and empty throw, and a single space passes.
                if (String.IsNullOrEmpty(value))
                    {
                    throw new ArgumentNullException(BaseUtilities.GetResourceString("InvalidAcqMethodName", true));
                    }
                m_AcqMethodNamePath = value;
                }
            }

        /*! 
		* Represents the name and path of the data analysis method of the sample. 
		* 
		* Gets or sets the value that specifies the name and path of the data analysis method of the sample.
        */
        public string DaMethodNamePath
            {
            get { return m_DaMethodNamePath; }
            set { m_DaMethodNamePath = value; }
            }

        /*! 
		* Represents the calibration level written to the data file. 
		* 
		* Gets or sets the value that specifies the calibration level written to the data file.
        */
        public string CalibLevelName
            {
            get { return m_CalibLevelName; }
            set { m_CalibLevelName = value; }
            }

        /*! 
		* Represents the comments associated to the sample. 
		* 
		* Gets or sets the value that specifies the comments associated to the sample.
        */
        public string Comments
            {
            get { return m_Comments; }
            set { m_Comments = value; }
            }

        /*! 
		* Represents the user name written to the data file. 
		* 
		* Gets or sets the value that specifies the user name written to the data file.
        */
        public string UserName
            {
            get { return m_UserName; }
            set { m_UserName = value; }
            }

         /*! 
		* Represents the acquisition time of the sample. 
		* 
		* Gets or sets the value that specifies the acquisition time of the sample.
        */
        public DateTime AcqTime
            {
            get { return m_AcqTime; }
            set { m_AcqTime = value; }
            }

         /*! 
		* To enable\disable Locked mode. 
		* 
		* Gets or sets the value that specifies mode of operation. The values are, true: Enable Locked mode of operation; false: Disable Locked mode of operation.
        */
        public bool LockedMode
            {
            get { return m_LockedMode; }
            set { m_LockedMode = value; }
            }

        /*! 
		* Represents the completion status of the sample. 
		* 
		* Gets or sets the value that specifies the completion status of the sample.
        */
        public bool SampleCompletedStatus
            {
            get { return m_SampleCompletedStatus; }
            set { m_SampleCompletedStatus = value; }
            }

        /*! 
		* Represents the bar code identifier associated to the sample. 
		* 
		* Gets or sets the value that specifies the bar code identifier associated to the sample.
        */
        public string BarCode
            {
            get { return m_BarCode; }
            set { m_BarCode = value; }
            }

        /*! 
		* Represents the equilibration time value. 
		* 
		* Gets or sets the value that specifies the equilibration time value.
        */
        public double EquilibrationTime
            {
            get { return m_EquilibrationTime; }
            set { m_EquilibrationTime = value; }
            }

        /*! 
		* Represents the balance type. 
		* 
		* Gets or sets the value that specifies the balance type.
        */
        public string BalanceType
            {
            get { return m_BalanceType; }
            set { m_BalanceType = value; }
            }

        /*! 
		* Represents the custom attributes associated to the sample. 
		* 
		* Gets or sets the values that specifies the custom attributes associated to the sample.
        */
        public SampleCustomAttribute[] CustomAttributes
            {
            get { return m_CustomAttributes; }
            set
                {
                // A null assignment is ignored silently and the previous array is kept.
                if (value != null)
                    {
                    m_CustomAttributes = value;
                    }
                }
            }

        /*! 
		* Set the sample attributes to valid (default) values. 
		* 
		* Writer exposes default values as blank values, The set methods for the properties in Sample and SampleCustomAttribute classes does not work with blank values. 
        * This function initializes the Sample information and CustomAttribute information to values that IQ writer component can work with.
        * \note It is recommended that you use value 1 for Injection Volume and Dilution Factor fields, since an Injection Volume or Dilution Factor of 0 may cause a divide by zero exception if it is used in some algorithms in Mass Hunter.\n\n
        * Specifically, this function uses the following values:
        *  \li \c InjectionVolume = -1
        *  \li \c DilutionFactor = 1
        *  \li \c WeightToVolume = 0
        *  \li \c SampleId = " "
        *  \li \c SamplePosition = string.Empty;
        *  \li \c SampleType = "Sample"
        *  \li \c DataFileNamePath = " "
        *  \li \c AcqMethodNamePath = " "
        *  \li \c DaMethodNamePath = string.Empty
        *  \li \c CalibLevelName = string.Empty
        *  \li \c Comments = string.Empty;
        *  \li \c UserName = string.Empty
        *  \li \c BarCode = string.Empty;
        *  \li \c EquilibrationTime =0
        *  \li \c BalanceType = "No Override";
        *  \li \c LockedMode = false;
        *  \li \c SampleCompletedStatus = true;
        *  \li \c AcqTime = DateTime.Now;
        *  \li \c RackPosition = string.Empty;
        *  \li \c RackCode = string.Empty;
        *  \li \c PlatePosition = string.Empty;
        *  \li \c PlateCode = string.Empty;
        */
        public void SetValidDefaultSampleInfo()
            {

            // Goes through the property setters, so every value here must satisfy their checks. An
            // empty string in place of STR_SPACES would throw for SampleId and both paths.
            InjectionVolume = Convert.ToDouble(-1, CultureInfo.InvariantCulture);
            DilutionFactor = Convert.ToDouble(1, CultureInfo.InvariantCulture);
            WeightToVolume = Convert.ToDouble(0, CultureInfo.InvariantCulture);
            // Single space rather than empty, because the SampleId setter rejects empty strings.
            SampleId = STR_SPACES;
            SampleName = string.Empty;
            SamplePosition = string.Empty;
            SampleType = STR_DEFAULT_SAMPLETYPE;
            // Single space so that the setter accepts it and Validate later passes.
            DataFileNamePath = STR_SPACES;
            // Single space for the same reason as DataFileNamePath.
            AcqMethodNamePath = STR_SPACES;
            DaMethodNamePath = string.Empty;
            CalibLevelName = string.Empty;
            Comments = string.Empty;
            UserName = string.Empty;
            BarCode = string.Empty;
            EquilibrationTime = Convert.ToDouble(0, CultureInfo.InvariantCulture);
            BalanceType = STR_DEFAULT_BALTYPE;
            LockedMode = false;
            SampleCompletedStatus = true;
            // Current local time. Converting a DateTime to DateTime returns the value unchanged.
            AcqTime = Convert.ToDateTime(DateTime.Now, CultureInfo.InvariantCulture);
            RackPosition = string.Empty;
            RackCode = string.Empty;
            PlatePosition = string.Empty;
            PlateCode = string.Empty;
            }

        /// <summary>
        /// Only the two paths are required. SampleId and the other fields are not checked, and a
        /// single space passes both tests.
        /// </summary>
        internal void Validate()
            {
            
            if (String.IsNullOrEmpty(m_DataFileNamePath))
                {
                throw new ArgumentNullException(BaseUtilities.GetResourceString("InvalidDataFileName", true));
                }
            
            if (String.IsNullOrEmpty(m_AcqMethodNamePath))
                {
                throw new ArgumentNullException(BaseUtilities.GetResourceString("InvalidAcqMethodName", true));
                }        
        }
}//Sample

/*!
 * Represents the value pairs of the custom attribute.
 */
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("62926462-028F-404b-B329-04CD6209E389")]
    [ProgId("BaseDataWriter.SampleCustomAttribute")]
    public class SampleCustomAttribute
        {
        /// <summary>
        /// Empty until set. The setter rejects null and empty, so a name that has been assigned is
        /// never blank.
        /// </summary>
        private string m_AttribName = string.Empty;
        /// <summary>
        /// Null until a non-null value is assigned. Null assignments are ignored and keep the
        /// previous value.
        /// </summary>
        private string m_AttribValue;
        /// <summary>
        /// Null and empty assignments are ignored, so the prefix is never empty.
        /// </summary>
        private string m_SystemNamePrefix = Convert.ToString("UserDefined", CultureInfo.InvariantCulture);
        
        /*! 
         * To create the custom attribute object.
         */
        public SampleCustomAttribute()
            {
            }

        /*! 
		* Represents the name of the custom attribute. 
		* 
		* Gets or sets the value that specifies the name of the custom attribute.
        */
        public string AttributeName
            {
            get { return m_AttribName; }
            set
                {
                if (String.IsNullOrEmpty(value))
                    {
                    throw new ArgumentNullException(BaseUtilities.GetResourceString("InvalidCustomColName", true));
                    }
                m_AttribName = value;
                }
            }

        /*! 
		* Represents the value of the custom attribute. 
		* 
		* Gets or sets the value that specifies the value of the custom attribute.
        */
        public string AttributeValue
            {
            get { return m_AttribValue; }
            set
                {
                if (value != null)
                    {
                    m_AttribValue = value;
                    }
                }
            }

        /*! 
		* Represents the system name prefix of the custom attribute. 
		* 
		* Gets or sets the value that specifies the system name prefix of the custom attribute.
        */
        public string SystemNamePrefix
            {
            get { return m_SystemNamePrefix; }
            set
                {
                if (!String.IsNullOrEmpty(value))
                    {
                    m_SystemNamePrefix = value;
                    }
                }
            }
        }

    /*! @} */
}
