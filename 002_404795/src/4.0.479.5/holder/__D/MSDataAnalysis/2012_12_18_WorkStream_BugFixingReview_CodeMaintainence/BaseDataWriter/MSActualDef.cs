using System;
using System.Runtime.InteropServices;
using System.Resources;


namespace Agilent.MassSpectrometry.DataAnalysis
    {
    /// <summary>
    /// Represents the definition of an Actual in a data file.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual), Guid("88B6BFE5-8BF6-4e16-AB79-AB427D330BA1"), ProgId("BaseDataWriter.MSActualDef")]
    public class MSActualDef
        {
        /// <summary>
        /// The setter accepts any ActualType. Validate alone restricts it to ACTUAL_DOCUMENTED or
        /// ACTUAL_UNDOCUMENTED.
        /// </summary>
        private ActualType m_ActualType;
        /// <summary>
        /// Defaults to 1 because the setter rejects zero and negatives.
        /// </summary>
        private int m_ActualId = 1;
        private string m_Category = string.Empty;
        /// <summary>
        /// Rejected in the setter when unspecified. Validate repeats the check to catch a DataType
        /// that was never assigned.
        /// </summary>
        private DataFileValueDataType m_DataType;
        /// <summary>
        /// Starts empty, so Validate throws until a DisplayName is set. The setter rejects null and
        /// empty, which keeps Length safe to read in Validate.
        /// </summary>
        private string m_DisplayName = string.Empty;
        /// <summary>
        /// Defaults to 2. Zero is allowed and no upper bound is enforced.
        /// </summary>
        private int m_DisplayDigits = 2;
        private DisplayEffectType m_DisplayEffects;
        private DisplayPrecisionType m_DisplayFormat;
        private string m_Unit = string.Empty;

        /// <summary>
        /// To create the MSActualDef object.
        /// <note> The default constructor for each class sets the values for the properties in that class.</note> 
        /// </summary>
        public MSActualDef()
            {
            }

        /// <summary>
        /// Represents the type of the actual.
        /// </summary>
        public ActualType ActualType
            {
            get { return m_ActualType; }
            // Any value is stored here; out-of-range types surface only in Validate.
            set { m_ActualType = value; }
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
        /// Represents the category of the Actual.
        /// </summary>
        public string Category
            {
            get { return m_Category; }
            set { m_Category = value; }
            }

        /// <summary>
        /// Represents the data type of the Actual.
        /// </summary>
        public DataFileValueDataType DataType
            {
            get { return m_DataType; }
            set
                {
                if (value == DataFileValueDataType.DATAFILEVALUE_TYPE_UNSPECIFIED)
                    {
                    throw new ArgumentOutOfRangeException(BaseUtilities.GetResourceString("UnspecifiedDataType", true));
                    }
                m_DataType = value;
                }
            }

        /// <summary>
        /// Specifies the total number of digits to be displayed for a Real Actual.
        /// While displaying, numeric digits are rounded beyond specified limit.
        /// This Enumeration value is typically ignored for custom attributes of type "integer", "date" and "text".
        /// Specifically, any Custom Attribute where 'DisplayDigits' is set to 10 will automatically have 'Long' selected in the Format/Choice column of 'Column Chooser' dialog, and if
        /// This value is unspecified when the actual is added, the acquisition subsystem will automatically set it.
        /// the same attribute has DataType of 'Integer', only 'Long' can be chosen in Format/Choice column. If an invalid combination is specified while adding a custom attribute (or a sample with that attribute),
        /// the results for that attribute during any access using Mass hunter may not be acceptable.
        /// </summary>
        public int DisplayDigits
            {
            get { return m_DisplayDigits; }
            set
                {
                // Only negatives throw; zero and any positive value are stored.
                if (value < 0)
                    {
                    throw new ArgumentOutOfRangeException(BaseUtilities.GetResourceString("InvalidDisplayDigits", true));
                    }
                m_DisplayDigits = value;
                }
            }

        /// <summary>
        /// Specifies display options to apply to the Actual value.
        /// This value is undefined and irrelevant for Actuals that are not of type Real or Integer.
        /// This value is typically ignored for Custom Attributes of type "Integer","Date" and "Text".
        /// Specifically, if a Custom Attribute has this value set to DISPLAY_EFFECT_TYPE_GROUPWITHCOMMAS, the Actual will automatically be rounded to
        /// it's largest whole number when it is displayed. If the attribute also has DisplayDigits set to 1 or greater, this may result in unexpected displays.
        /// None of the values that UndefinedDisplayEffects can be set to achieves the desired display effect of "rounding off a real Custom Attribute for display
        /// but full precision reporting on data retrieval". If this display behavior is desired, it has to be explicitly implemented by the user. 
        /// If this value is unspecified when the actual is added, the acquisition subsystem will automatically set it.
        /// 
        /// </summary>
        public DisplayEffectType DisplayEffects
            {
            get { return m_DisplayEffects; }
            // Stored without checks. Validate does not look at display effects.
            set { m_DisplayEffects = value; }
            }

        /// <summary>
        /// Specifies the display mode for a Real or Integer Actual. This value is undefined and irrelevant for Actuals
        /// that are of type Boolean or Time. If this value is unspecified when the actual is added, the acquisition subsystem will automatically set it.
        /// This value is typically ignored for Custom Attributes of type Time and Integer.
        /// Specifically, any Custom Attribute of type 'Integer' will match 'Long' selected by user in Format/Choice column of 'Column Chooser' dialog.
        /// If a Double Attribute of type 'Real' is chosen in Format/Choice column to be either 'Exponential' or 'General', this value, if misused, may cause loss
        /// of precision while viewing samples using Mass Hunter.
        /// If invalid 'Data Type' with 'Format/Choice' combination is specified, then any results derived from accessing the custom attribute with Mass Hunter may have unexpected values.
        /// Therefore care needs to be taken to check what this value is currently set to, and modifying it appropriately if need be.
        /// </summary>
        public DisplayPrecisionType DisplayFormat
            {
            get { return m_DisplayFormat; }
            // Stored without checks. Validate does not look at the display format.
            set { m_DisplayFormat = value; }
            }

        /// <summary>
        /// Represents the display name of the Actual.
        /// </summary>
        public string DisplayName
            {
            get { return m_DisplayName; }
            set 
                {
                if (String.IsNullOrEmpty(value))
                    {
                    throw new ArgumentOutOfRangeException(BaseUtilities.GetResourceString("InvalidDisplayName", true));
                    }
                m_DisplayName = value;
                }
            }

        /// <summary>
        /// Represents the unit of the Actual.
        /// </summary>
        public string Unit
            {
            get { return m_Unit; }
            // Unit is unchecked and may be null or empty.
            set { m_Unit = value; }
            }

        /// <summary>
        /// Checks the type, data type and display name. Category, Unit, DisplayDigits and the
        /// display settings are not examined.
        /// </summary>
        internal void Validate()
            {
            if (!((m_ActualType == ActualType.ACTUAL_DOCUMENTED)
                || (m_ActualType == ActualType.ACTUAL_UNDOCUMENTED)))
                {
                throw new ArgumentOutOfRangeException(BaseUtilities.GetResourceString("InvalidActualType", true));
                }

            if (m_DataType == DataFileValueDataType.DATAFILEVALUE_TYPE_UNSPECIFIED)
                {
                throw new ArgumentOutOfRangeException(BaseUtilities.GetResourceString("UnspecifiedDataType", true));
                
                }

            // m_DisplayName cannot be null here because it starts empty and its setter rejects
            // null.
            if (m_DisplayName.Length <= 0)
                {
                throw new ArgumentOutOfRangeException(BaseUtilities.GetResourceString("InvalidDisplayName", true));
                }
            }
        }
    }
