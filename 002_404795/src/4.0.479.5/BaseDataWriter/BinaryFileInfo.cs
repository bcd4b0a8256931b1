using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Resources;

namespace Agilent.MassSpectrometry.DataAnalysis
    {
    /**
     * \addtogroup BaseDataWriter
     * @{
     */

    /*!
    * Represents data formats for a profile mass spectrum, to ensure consistent X values across multiple spectra. 
    */
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual), Guid("975269B9-E517-4836-996B-25AD4A991FA9"), ProgId("BaseDataWriter.BinaryFileInfo")]
    public class BinaryFileInfo
        {

        /// <summary>
        /// Outer key is the spectrum format id. The inner dictionary maps each value type (time,
        /// mass, intensity and so on) to its array, and each value type can be stored once per
        /// format.
        /// </summary>
        private Dictionary<int, Dictionary<DataValueType, object>> m_scanDataDictionary;
        /// <summary>
        /// One dummy flag per format id. Every value type added under the same format must carry
        /// the same flag.
        /// </summary>
        private Dictionary<int, bool> m_IsDummySpectrumFormatDataList;
        
        /*! 
		* Creates a BinaryFileInfo object to retrieve the scan properties. 
        */
        public BinaryFileInfo()
            {
            // Both dictionaries are created here, so no method ever sees them null.
            Initialize();
            }

        /*! 
		* Initializes for each data file. 
		* 
		* \sa ClearData

        */
        public void Initialize()
            {
            // Replaces both dictionaries, so format ids are forgotten entirely. ClearData keeps
            // the format ids and only empties their arrays.
            m_scanDataDictionary = new Dictionary<int, Dictionary<DataValueType, object>>();
            m_IsDummySpectrumFormatDataList = new Dictionary<int, bool>();
            }

        /*! 
		* Clears the scan data for each mass spectrum.  
		* 
		* \sa Initialize
        */
        public void ClearData()
            {
            // The outer keys survive ClearData, so a later SetScanData for a known format id takes
            // the existing-format branch.
            foreach (int format in m_scanDataDictionary.Keys)
                {
                Dictionary<DataValueType, object> dataDictionary = m_scanDataDictionary[format];

                //Create new alias array and assign dataForFormat.Keys to it.
                //This is because you cannot remove from a dictionary while iterating on it.
                DataValueType[] alias = new DataValueType[dataDictionary.Keys.Count];
                // The removal loop runs over this copied snapshot, because the live Keys
                // collection cannot change during enumeration.
                dataDictionary.Keys.CopyTo(alias, 0);

                foreach (DataValueType key in alias)
                    {
                    dataDictionary.Remove(key);
                    }
                }
            // Flags are dropped while the format ids stay. SetScanData re-records a flag when it
            // finds a known id with no flag.
            m_IsDummySpectrumFormatDataList.Clear();
            }

        /*! 
		* Adds an array of values for the spectrum point in the mass spectrum. 
		* 
		* \param spectrumFormatId Specifies the primary key for the spectrum format.
		* \param pointValueType Specifies the data type of the array to be added (such as, time, mass,and so on).
		* \param dataArray Specifies the array of values. This protected variable is used internally. The values are, list of short,integer,long,float and double values.
        */
        public void SetScanData(int spectrumFormatId, DataValueType pointValueType, object dataArray)
            {
            // Treats the data as non-dummy, so mixing this overload with dummy data for the same
            // format throws a mismatch.
            SetScanData(spectrumFormatId, false, pointValueType, dataArray);
            }

        /*! 
		* Adds an array of values for the spectrum point in the mass spectrum. 
		* 
		* \param spectrumFormatId Specifies the primary key for the spectrum format.
		* \param bDummySpectrumFormatData Identifies the empty flag for the spectrum format.
		* \param pointValueType Specifies the data type of the array to be added (such as, time, mass, and so on).
		* \param dataArray Specifies the array of values. This protected variable is used internally. The values are, list of short,integer,long,float and double values.
        */
        public void SetScanData(
            int spectrumFormatId,
            bool bDummySpectrumFormatData,
            DataValueType pointValueType,
            object dataArray)
            {
            //Users will call this function with a valid array as data argument.
            //Validate that the array is valid.
            ValidateDataArray(dataArray);

            // The array is validated before any dictionary is touched, so a bad array leaves no
            // trace.
            Dictionary<DataValueType, object> dataForFormat = null;
            if (!m_scanDataDictionary.ContainsKey(spectrumFormatId))
                {
                //This is a new spectrum format.
                //Add a new dictionary that contains the new format id and the dictionary
                //for value pairs (time, mass, intensity and so on) for this sformat.
                dataForFormat = new Dictionary<DataValueType, object>();
                m_scanDataDictionary.Add(spectrumFormatId, dataForFormat);
                // The first call for a format fixes its dummy flag until ClearData or Initialize.
                m_IsDummySpectrumFormatDataList.Add(spectrumFormatId, bDummySpectrumFormatData);
                }
            else
                {
                dataForFormat = m_scanDataDictionary[spectrumFormatId];

                //If this is not the first time this format is being added,
                //Check that previous record and this record both have consistent Dummy flags.                
                bool bAlreadyAddedValue;
                // A known id has no flag only after ClearData. The current call's flag then
                // becomes the format's flag.
                if (!m_IsDummySpectrumFormatDataList.TryGetValue(spectrumFormatId, out bAlreadyAddedValue))
                    {
                    //The flags were cleared by ClearData; record the flag again for this format.
                    m_IsDummySpectrumFormatDataList.Add(spectrumFormatId, bDummySpectrumFormatData);
                    bAlreadyAddedValue = bDummySpectrumFormatData;
                    }

                // A mismatch throws before the array is stored, and arrays already added for the
                // format are kept.
                if (bDummySpectrumFormatData != bAlreadyAddedValue)
                    {
                    //User has tried to specify inconsistent values for dummy flag.
                    //This is an error. They cannot specify for (time, intensity) in a format as being dummy
                    //and then set (mass,intensity) in the same format as not dummy. This is inconsistent.
                    throw new ArgumentOutOfRangeException(BaseUtilities.GetResourceString("DummyFlagMismatch", true));
                    }
                }

            // Dictionary.Add throws ArgumentException if this value type was already set for the
            // format since the last clear. The existing array is not replaced.
            dataForFormat.Add(pointValueType, dataArray);
            }

        /*! 
		* Retrieves the scan data. 
		* 
		* \param spectrumFormatId Specifies the primary key for the spectrum format.
		* \param pointValueType Specifies the data type to retrieve (such as, time, mass, and so on).
		* \return Returns the scan data for the specified point value type in the spectrum format. The values are, list of short,integer,long,float and double values.
        */
        public object GetScanData(int spectrumFormatId, DataValueType pointValueType)
            {
            // Any failed lookup, whether an unknown format or a missing value type, gives null
            // instead of an exception, so callers must check for null.
            try
                {
                Dictionary<DataValueType, object> dataForFormat = m_scanDataDictionary[spectrumFormatId];
                return dataForFormat[pointValueType];
                }
            catch (Exception)
                {
                return null;
                }
            }

        /*! 
		* Retrieves the empty flag value. 
		* 
		* \param spectrumFormatId Specifies the primary key for the spectrum format.
		* \return Returns the empty flag for the specified spectrum format. The values are, true: Empty spectrum; false: Non-empty spectrum.
        */
        public bool GetDummyFlagInfo(int spectrumFormatId)
            {
            try
                {
                // An unknown format id reads as false, the same as a non-dummy format.
                return m_IsDummySpectrumFormatDataList[spectrumFormatId];
                }
            catch (Exception)
                {
                return false;
                }
            }

        /// <summary>
        /// Both maps must be non-empty. After ClearData with no new SetScanData, the format ids
        /// remain but no flags do, so the second check throws.
        /// </summary>
        internal void Validate()
            {
            if (m_scanDataDictionary.Count <= 0)
                {
                throw new Exception(BaseUtilities.GetResourceString("Err_ScanData", true));
                }
            if (m_IsDummySpectrumFormatDataList.Count <= 0)
                {
                throw new Exception(BaseUtilities.GetResourceString("IncorrectDummyData", true));
                }
            }

        /// <summary>
        /// Only exact one-dimensional short, int, long, float or double arrays pass, so byte[] or
        /// double[,] are rejected. An empty array of an allowed type passes.
        /// </summary>
        private void ValidateDataArray(object dataArray)
            {
            if (dataArray == null)
                {
                throw new ArgumentException(BaseUtilities.GetResourceString("NullDataArray", true));
                }
            // Runs before the element-type test so that a non-array gets its own error message.
            Array arrayValue = dataArray as Array;
            if (arrayValue == null)
                {
                throw new ArgumentException(BaseUtilities.GetResourceString("ValueNotAnArray", true));
                }

            Type arrayType = dataArray.GetType();
            if (arrayType != typeof(Int16[]) &&
                arrayType != typeof(Int32[]) &&
                arrayType != typeof(Int64[]) &&
                arrayType != typeof(Single[]) &&
                arrayType != typeof(Double[]))
                {
                throw new ArgumentException(BaseUtilities.GetResourceString("InvalidArrayType", true));
                }
            }

        }
    }
