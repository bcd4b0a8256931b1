/*
 * Converts one or more MSD ChemStation MS data files into scan records written through an
 * IBaseDataWriter. TranslateScanByScan drives the conversion. It builds a scan header that
 * registers a format ID for each stored spectrum kind. It derives time segments by walking every
 * file's spectra in retention-time order, opening a new segment when a SIM file's ion list
 * changes. It then writes those segments and, segment by segment, emits the earliest unwritten
 * spectrum among all files together with its statistics. MSFileScanIndexMap keeps each file's
 * 1-based read cursor, and MSSignalsInfo must be assigned first because polarity and ionization
 * mode are looked up by signal index.
 */
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Carries the time-segment table built by GetTimeSegments together with an entry count;
    /// GetTimeSegments sets Count to the number of segments, and TranslateScanByScan loops over
    /// that many entries of the stored MSTimeSegments.
    /// </summary>
    class SuperSetOfTimeSegments
    {
        /// <summary>
        /// Starts with a zero count and no table, so GetTimeSegments() returns null until
        /// AddTimeSegments has been called.
        /// </summary>
        public SuperSetOfTimeSegments()
        {
            m_numberOfDataFiles = 0;
            m_times = null;
        }
        public int Count
        {
            get
            {
                return m_numberOfDataFiles;
            }
            set
            {
                m_numberOfDataFiles = value;
            }
        }

        /// <summary>
        /// Stores the reference as given; a second call replaces the earlier table rather than
        /// merging with it.
        /// </summary>
        public void AddTimeSegments(MSTimeSegments times)
        {
            m_times = times;
        }

        public MSTimeSegments GetTimeSegments()
        {
            return m_times;
        }

        private int m_numberOfDataFiles;
        private MSTimeSegments m_times;
    }

    /// <summary>
    /// Holds the writer, the per-file cursors, the running scan ID and the format-ID table, which
    /// the header, segment and data passes all share.
    /// </summary>
    class MSDChemToArcher
    {
        /// <summary>
        /// Accumulates one time segment while GetTimeSegments walks the merged spectra. The start
        /// time is the retention time of the segment's first spectrum, the end time is overwritten
        /// by each later one, and IncrementScans holds the number of spectra counted so far.
        /// </summary>
        internal class DataTimeSegment
        {
            /// <summary>
            /// All fields start at zero, so the first += 1 on IncrementScans gives a count of 1.
            /// </summary>
            public DataTimeSegment()
            {
                m_dStartTime = 0;
                m_dEndTime = 0;
                m_numberOfScans = 0;
                m_timeSegment = 0;
	        }

            public DataTimeSegment(double startTime, double endTime, int numberOfScans, int timeSegment)
            {
                m_dStartTime = startTime;
                m_dEndTime = endTime;
                m_numberOfScans = numberOfScans;
                m_timeSegment = timeSegment;
            }

            public double EndTime
            {
                get
                {
                    return m_dEndTime;
                }
                set
                {
                    m_dEndTime = value;
                }
            }
            public double StartTime
            {
                get
                {
                    return m_dStartTime;
                }
                set
                {
                    m_dStartTime = value;
                }
            }
            public int TimeSegement
            {
                get
                {
                    return m_timeSegment;
                }
                set
                {
                    m_timeSegment = value;
                }
            }

            public int IncrementScans {
                get
                {
                    return m_numberOfScans;
                }
                set
                {
                    m_numberOfScans = value;
                }
            }
            private double m_dStartTime;
            private double m_dEndTime;
            private int m_numberOfScans;
            private int m_timeSegment;
        }
        private IBaseDataWriter iWriter;
        private MSDChemDataMSFile msdchemScanDataFile;
        private MSDChemDataMSFile msdchemSIMDataFile;
        /// <summary>
        /// Holds one cursor per input file, in the order the list was passed in. That order decides
        /// ties on retention time and sets the turn order used for cycle numbers. It is null when
        /// the two-file constructor was used.
        /// </summary>
        private List<MSFileScanIndexMap> msdchemDataFilesMap;
        /// <summary>
        /// Defaults to PeakOnly; TranslateScanByScan overwrites it with its argument.
        /// </summary>
        private ScansStored m_scansInCSFile = ScansStored.PeakOnly;
        /// <summary>
        /// Holds the next ScanID to assign; GenerateOneSpectralRecord uses it and then increments
        /// it, so IDs run 1, 2, 3 in write order across all segments and files.
        /// </summary>
        private int m_i32ScanID;
        private int m_timeSegment;
        /// <summary>
        /// NewScanHeader fills this with the format ID assigned to each spectral record type, and
        /// GetFormatIDFromSpectralType reads it for every spectrum written.
        /// </summary>
        private Dictionary<SpectralRecordType, int> spectralFormatsDic = new System.Collections.Generic.Dictionary<SpectralRecordType, int>();
        /// <summary>
        /// Indexed with SignalIndex - 1 when ScanDetails are filled, so signal indices are expected
        /// to run from 1 to 4.
        /// </summary>
        private MSSignalInfoStruct[] m_MSSignalsInfo;
        /// <summary>
        /// Leaves msdchemDataFilesMap null. GetTimeSegments and ProcessSpectrasInAllFiles then skip
        /// their work, so a translation writes a header and an empty segment table but no spectra.
        /// </summary>
        internal MSDChemToArcher(IBaseDataWriter iWriter, MSDChemDataMSFile msdchemScanDataFile, MSDChemDataMSFile msdchemSIMDataFile)
        {
            this.iWriter = iWriter;
            this.msdchemScanDataFile = msdchemScanDataFile;
            this.msdchemSIMDataFile = msdchemSIMDataFile;
        }

        /// <summary>
        /// Wraps each file in its own MSFileScanIndexMap whose cursor starts at scan 1.
        /// </summary>
        internal MSDChemToArcher(IBaseDataWriter iWriter, List<MSDChemDataMSFile> chemMSDataFiles)
        {
            this.iWriter = iWriter;
            msdchemScanDataFile = null;
            msdchemSIMDataFile = null;
            msdchemDataFilesMap = new List<MSFileScanIndexMap>();
            MSFileScanIndexMap map;
            foreach(MSDChemDataMSFile chemMSDataFile in chemMSDataFiles)
            {
                map = new MSFileScanIndexMap(chemMSDataFile);
                msdchemDataFilesMap.Add(map);
            }
        }

        /// <summary>
        /// Runs once per instance, because NewScanHeader adds to spectralFormatsDic with
        /// Dictionary.Add, which throws on a key already present. The header is built first because
        /// the format IDs it registers are looked up for every spectrum written later.
        /// </summary>
        internal void TranslateScanByScan(ScansStored scansInCSFile)
        {
            VerifySpectralRecordCounts();
            ScanHeader scanHeader = NewScanHeader(scansInCSFile);
            iWriter.WriteScanHeader(scanHeader);

            // Segments are computed from all files' retention times before anything is written.
            // Each segment carries a scan count that the data loop below consumes.
            SuperSetOfTimeSegments superSetOfTimeSegs = GetTimeSegments();

            //
            // "SetTimeSegments" has to be called before BeginWriteData.  
            //
            iWriter.WriteTimeSegments(superSetOfTimeSegs.GetTimeSegments());

            Device device = NewDevice();
            iWriter.BeginWritingData(device);

            // Scan IDs and segment IDs both count up from 1, so the IDs passed per segment match
            // the TimeSegmentID values GetTimeSegments assigned in the same order.
            m_i32ScanID = 1;
            m_timeSegment = 1;
            m_scansInCSFile = scansInCSFile;
            // The cycle counter is passed by reference, so cycle numbers keep increasing across
            // segments instead of restarting at 1 in each one.
            int i32CycleCounter = 1;
            for (int i = 0; i < superSetOfTimeSegs.Count; i++)
            {
                // The number of spectra to write for this segment comes from the count
                // GetTimeSegments recorded. Both walks choose the earliest retention time, with
                // the earlier file winning ties, so the counts line up with the spectra actually
                // written here.
                int totalScans = superSetOfTimeSegs.GetTimeSegments().TimeSegments[i].NumberOfScans;
                ProcessSpectrasInAllFiles(totalScans, m_timeSegment++, ref i32CycleCounter);
            }

            iWriter.EndWritingData();
        }
        /// <summary>
        /// Writes iTotalScans spectra for one segment by merging the files on retention time. On
        /// each pass it reads the pending spectrum of every file whose cursor is not exhausted and
        /// picks the smallest retention time; the strict &lt; lets earlier files win ties. It then
        /// advances only that file's cursor and writes the spectrum. Example: file A at 1.0 and 3.0
        /// min and file B at 2.0 min are written in the order A1, B1, A2.
        /// </summary>
        private void ProcessSpectrasInAllFiles(int iTotalScans, int timeSegment, ref int iCycleIndex)
        {
            // The writer takes arrays; these one-element arrays are refilled for each spectrum, so
            // every WriteData call carries exactly one record.
            BinaryFileInfo[] binaryFileInfoArray = new BinaryFileInfo[1];
            ScanDetails[] scanDetailsArray = new ScanDetails[1];
            try
            {
                if (msdchemDataFilesMap != null)
                {
                    double minimumRetentionTime = 9999999;
                    MSScanType scanType = MSScanType.FullScan;
                    MSFileScanIndexMap currentMSFile = null;
                    int currentIndex = 0;
                    float[] fArray = null;
                    int countFiles = msdchemDataFilesMap.Count;
                    int countFilesCounter = 0;

                    // Holds each file's SignalIndex in list order; together with countFilesCounter
                    // it tracks whose turn it is within the current cycle.
                    int[] m_limitedCounter1BasedIndex = null;
                    int i = 0;
                    m_limitedCounter1BasedIndex = new int[countFiles];
                    foreach (MSFileScanIndexMap map in msdchemDataFilesMap)
                    {
                        m_limitedCounter1BasedIndex[i++] = map.GetMSDataFile().SignalIndex;
                    }

                    // The post-decrement runs the body exactly iTotalScans times; a count of zero
                    // or less writes nothing.
                    while (iTotalScans-- > 0)
                    {
                        currentMSFile = null;
                        // Reset on each pass; a retention time at or above this value is never
                        // chosen.
                        minimumRetentionTime = 9999999;

                        double currentRetention;
                        foreach (MSFileScanIndexMap map in msdchemDataFilesMap)
                        {
                            currentRetention = 0.0;
                            if (!map.AllScansWritten)
                            {
                                // Reads the whole spectrum only to learn its retention time; the
                                // data is dropped, and the chosen file's spectrum is read again
                                // below.
                                fArray = map.GetMSDataFile().GetSpectrumByIndex1Based(map.GetCurrentScanIndex(), out currentRetention);
                                if (currentRetention < minimumRetentionTime)
                                {
                                    minimumRetentionTime = currentRetention;
                                    currentMSFile = map;
                                }
                                fArray = null;
                            }
                        }

                        // currentMSFile stays null when no file has an unwritten spectrum below
                        // the start value, for example when the segment asks for more spectra than
                        // remain; that case raises the exception below.
                        if (currentMSFile != null)
                        {
                            // Takes the index to write and moves the cursor past it in one step,
                            // so the next pass sees this file's following spectrum.
                            currentIndex = currentMSFile.GetCurrentScanIndexAndIncrement();
                            SpectralRecordType recordType = SpectralRecordType.NormalScanSpectrum;
                            recordType = currentMSFile.GetMSDataFile().GetSpectrumDataTypeStoredInFile();
                            scanType = GetArcherScanType(recordType);
                            int iIndexOfDataFile = currentMSFile.GetMSDataFile().SignalIndex;
                            int iMethodIndex = currentMSFile.GetMSDataFile().MethodIndex;
                            int iFormatID = GetFormatIDFromSpectralType(currentMSFile.GetMSDataFile().GetSpectrumDataTypeStoredInFile());
                            // Reading the same index again yields the retention time found in the
                            // search, which then becomes the record's scan time.
                            fArray = currentMSFile.GetMSDataFile().GetSpectrumByIndex1Based(currentIndex, out minimumRetentionTime);
                            scanDetailsArray[0] = new ScanDetails();
                            scanDetailsArray[0].Initialize();
                            scanDetailsArray[0].TimeSegmentID = timeSegment;
                            // Polarity and ion mode are looked up by SignalIndex - 1, so
                            // MSSignalsInfo must be set before TranslateScanByScan runs, or these
                            // lines throw on a null array.
                            scanDetailsArray[0].IonPolarity = m_MSSignalsInfo[currentMSFile.GetMSDataFile().SignalIndex - 1].ionPolarity;
                            scanDetailsArray[0].IonMode = m_MSSignalsInfo[currentMSFile.GetMSDataFile().SignalIndex - 1].ionizationMode;
                            scanDetailsArray[0].Fragmentor = currentMSFile.GetMSDataFile().FragmentorVoltage;
                            scanDetailsArray[0].IsFragmentorDynamic = currentMSFile.GetMSDataFile().IsFragmentorVoltageDynamic;
                            // Advances the turn pointer to the chosen file's signal, starting a
                            // new cycle whenever it wraps past the last file. Example with signals
                            // [1, 2] and cycle 1: writing signal 1 and then signal 2 keeps cycle
                            // 1, and the wrap moves it to 2. If signal 2 is written again, the
                            // turn for signal 1 is skipped, the record still gets cycle 2, and the
                            // next wrap gives cycle 3. The loop ends because the chosen file's
                            // SignalIndex is always in the array.
                            while (iIndexOfDataFile != m_limitedCounter1BasedIndex[countFilesCounter])
                            {
                                countFilesCounter++;
                                if (countFilesCounter >= countFiles)
                                {
                                    iCycleIndex++;
                                    countFilesCounter = 0;
                                }
                            }
                            GenerateOneSpectralRecord(fArray, 0, minimumRetentionTime, ref binaryFileInfoArray[0], ref scanDetailsArray[0], scanType, iFormatID, recordType, iMethodIndex, iCycleIndex);
                            iWriter.WriteData(binaryFileInfoArray, scanDetailsArray);
                            // Moves the turn past the file just written. countFilesCounter is
                            // local, so every segment starts its turns at the first file while the
                            // cycle number carries over.
                            countFilesCounter++;
                            if (countFilesCounter >= countFiles)
                            {
                                iCycleIndex++;
                                countFilesCounter = 0;
                            }
                        }
                        else
                        {
                            throw new ApplicationException("Some problem in getting RT with min scan");
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        private void VerifySpectralRecordCounts()
        {
        }
        // Scans
        private void GenerateOneSpectralRecord(float[] fArray, int i32CycleCounter, double dSpectrumRetentionTime, ref BinaryFileInfo binaryFileInfo, ref ScanDetails scanDetails, MSScanType scanType, int iFormatID, SpectralRecordType specType, int iMethodIndex, int iCycleCount)
        {
            // Fills binaryFileInfo and scanDetails for one spectrum. The float array becomes m/z
            // and intensity vectors, which are stored under iFormatID and then scanned for range,
            // base peak and TIC. binaryFileInfo is always replaced by a new object, while
            // scanDetails is created only when null. Each call uses up one ScanID.
            double[] dMZ = null;
            double[] dIntensity = null;

            double dBasePeakMZ, dBasePeakValue, dTIC, dMinX, dMaxX, dMaxY;
            dTIC = dMinX = dMaxX = dMaxY = dBasePeakMZ = dBasePeakValue = 0;

            //
            // Convert to MZ and Intensity vectors. 
            //
            CTranslateUtilities.ProduceMZAndIntensityVectors(fArray, out dMZ, out dIntensity);

            //
            // Create binary data holders. 
            //
            binaryFileInfo = new BinaryFileInfo();

            //
            // Set binary data in holders. 
            //
            SetBinaryFileInfo(binaryFileInfo, dMZ, dIntensity, iFormatID);

            //
            // Get spectral statistics 
            //
            GetSpectrumStatistics(dMZ, dIntensity, out dMinX, out dMaxX, out dMaxY, out dBasePeakMZ,
                   out dBasePeakValue, out dTIC);

            //
            // Fill up relevant data structure and write them to disk.
            // 
            SpectrumParams spectrumParams = NewSpectrumParams(dMinX, dMaxX, dMaxY, iFormatID);
            // The only caller here passes a freshly initialized ScanDetails that already carries
            // segment, polarity, ion mode and fragmentor; one created here would have none of
            // those set by this method.
            if (null == scanDetails)
            {
                scanDetails = new ScanDetails();
                scanDetails.Initialize();
            }

            // These values come from GetSpectrumStatistics after repeated or descending m/z
            // entries were moved up and zeroed, so the TIC leaves out their intensities.
            scanDetails.BasePeakMZ = dBasePeakMZ;
            scanDetails.BasePeakValue = dBasePeakValue;
            scanDetails.TIC = dTIC;
            scanDetails.AddElement(spectrumParams);
            scanDetails.CycleNumber = (int)iCycleCount;
            scanDetails.MethodID = iMethodIndex;
            scanDetails.MSScanType = scanType;
            // The ScanID comes from instance state rather than a parameter, so IDs keep increasing
            // across segments and files in write order.
            scanDetails.ScanID = m_i32ScanID;
            scanDetails.ScanTime = dSpectrumRetentionTime;
            scanDetails.FragmentationMode = FragmentationMode.NoFragmentation;

            m_i32ScanID++;
        }

        /// <summary>
        /// Builds a header with one SpectrumFormat per spectrum kind that the stored mode includes.
        /// Format IDs are numbered from 1 in the fixed order SIM, peak, profile, and each is
        /// recorded in spectralFormatsDic. Examples: SIMAndPkProfile gives SIM 1,
        /// NormalScanSpectrum 2 and ProfileScanSpectrum 3; PeakAndProfile gives Normal 1 and
        /// Profile 2; ProfileOnly gives Profile 1.
        /// </summary>
        private ScanHeader NewScanHeader(ScansStored scansInCSFile)
        {
            ScanHeader scanHeader = new ScanHeader();
            scanHeader.DeviceType = DeviceType.MS;
            scanHeader.ScanRecordPadding = 0;
            scanHeader.NumOfSpectraPerScan = 1; //  MSDChem collects all MS signal in single scan
            int iFormatId = 0;
            // A two-slot array reused by every block: slot 0 holds the m/z descriptor and slot 1
            // the intensity descriptor, and each block sets both slots before adding them to its
            // format.
            PointValueFormat[] pointValueFormats = new PointValueFormat[2];
            
            if (scansInCSFile == ScansStored.SIMOnly || scansInCSFile == ScansStored.SIMAndProfile || scansInCSFile == ScansStored.SIMAndPkProfile || scansInCSFile == ScansStored.SIMAndPeak)
            {
                ++iFormatId;
                spectralFormatsDic.Add(SpectralRecordType.SIMspectrum, iFormatId);
                SpectrumFormat SIMspectrumFormat = new SpectrumFormat();
                SIMspectrumFormat.MSStorageMode = MSStorageMode.PeakDataOnly;
                SIMspectrumFormat.CompressionScheme = CompressionScheme.None;      // No compressional done 
                // SIM spectra use dwell-based x sampling, peak spectra use peak sampling and
                // profile spectra use FixedMinMaz. All three store doubles with scale 1 and no
                // compression.
                SIMspectrumFormat.XSamplingType = XSamplingType.Dwell;
                SIMspectrumFormat.FormatId = iFormatId;
                PointValueFormat pointValueFormatSIM1 = new PointValueFormat();
                pointValueFormatSIM1.Type = DataValueType.MZ;
                pointValueFormatSIM1.DataType = DataFileValueDataType.Double;
                pointValueFormatSIM1.StorageScheme = PointValueStorageScheme.Contiguous;// all MZ values are written first then intensity values are written
                pointValueFormatSIM1.ScaleFactor = 1;
                pointValueFormats.SetValue(pointValueFormatSIM1, 0);
                PointValueFormat pointValueFormatSIM2 = new PointValueFormat();
                pointValueFormatSIM2.Type = DataValueType.Intensity;
                pointValueFormatSIM2.DataType = DataFileValueDataType.Double;
                pointValueFormatSIM2.StorageScheme = PointValueStorageScheme.Contiguous;
                pointValueFormatSIM2.ScaleFactor = 1;
                pointValueFormats.SetValue(pointValueFormatSIM2, 1);
                int i = 0;
                for (i = 0; i < pointValueFormats.GetLength(0); i++)
                {
                    SIMspectrumFormat.AddElement(pointValueFormats[i]);
                }
                scanHeader.AddElement(SIMspectrumFormat);
            }

            // This block also covers SIMAndPeak and SIMAndPkProfile, so those modes register
            // normal scans next to SIM.
            if (scansInCSFile == ScansStored.PeakOnly || scansInCSFile == ScansStored.PeakAndProfile || scansInCSFile == ScansStored.SIMAndPeak || scansInCSFile == ScansStored.SIMAndPkProfile)
            {
                ++iFormatId;
                spectralFormatsDic.Add(SpectralRecordType.NormalScanSpectrum, iFormatId);
                SpectrumFormat normalScanpectrumFormat = new SpectrumFormat();
                normalScanpectrumFormat.MSStorageMode = MSStorageMode.PeakDataOnly;
                normalScanpectrumFormat.CompressionScheme = CompressionScheme.None;      // No compressional done 
                normalScanpectrumFormat.XSamplingType = XSamplingType.Peak;
                normalScanpectrumFormat.FormatId = iFormatId;
                PointValueFormat pointValueFormatNormal1 = new PointValueFormat();
                pointValueFormatNormal1.Type = DataValueType.MZ;
                pointValueFormatNormal1.DataType = DataFileValueDataType.Double;
                pointValueFormatNormal1.StorageScheme = PointValueStorageScheme.Contiguous;// all MZ values are written first then intensity values are written
                pointValueFormatNormal1.ScaleFactor = 1;
                pointValueFormats.SetValue(pointValueFormatNormal1, 0);
                PointValueFormat pointValueFormatNormal2 = new PointValueFormat();
                pointValueFormatNormal2.Type = DataValueType.Intensity;
                pointValueFormatNormal2.DataType = DataFileValueDataType.Double;
                pointValueFormatNormal2.StorageScheme = PointValueStorageScheme.Contiguous;
                pointValueFormatNormal2.ScaleFactor = 1;
                pointValueFormats.SetValue(pointValueFormatNormal2, 1);
                int i = 0;
                for (i = 0; i < pointValueFormats.GetLength(0); i++)
                {
                    normalScanpectrumFormat.AddElement(pointValueFormats[i]);
                }
                scanHeader.AddElement(normalScanpectrumFormat);
            }
            if (scansInCSFile == ScansStored.ProfileOnly || scansInCSFile == ScansStored.PeakAndProfile || scansInCSFile == ScansStored.SIMAndProfile || scansInCSFile == ScansStored.SIMAndPkProfile)
            {
                ++iFormatId;
                spectralFormatsDic.Add(SpectralRecordType.ProfileScanSpectrum, iFormatId);
                SpectrumFormat normalScanpectrumFormat = new SpectrumFormat();
                normalScanpectrumFormat.MSStorageMode = MSStorageMode.ProfileDataOnly;    // Non Centroid data
                normalScanpectrumFormat.CompressionScheme = CompressionScheme.None;      // No compressional done 
                normalScanpectrumFormat.XSamplingType = XSamplingType.FixedMinMaz;
                normalScanpectrumFormat.FormatId = iFormatId;
                PointValueFormat pointValueFormatNormal1 = new PointValueFormat();
                pointValueFormatNormal1.Type = DataValueType.MZ;
                pointValueFormatNormal1.DataType = DataFileValueDataType.Double;
                pointValueFormatNormal1.StorageScheme = PointValueStorageScheme.Contiguous;// all MZ values are written first then intensity values are written
                pointValueFormatNormal1.ScaleFactor = 1;
                pointValueFormats.SetValue(pointValueFormatNormal1, 0);
                PointValueFormat pointValueFormatNormal2 = new PointValueFormat();
                pointValueFormatNormal2.Type = DataValueType.Intensity;
                pointValueFormatNormal2.DataType = DataFileValueDataType.Double;
                pointValueFormatNormal2.StorageScheme = PointValueStorageScheme.Contiguous;
                pointValueFormatNormal2.ScaleFactor = 1;
                pointValueFormats.SetValue(pointValueFormatNormal2, 1);
                for (int i = 0; i < pointValueFormats.GetLength(0); i++)
                {
                    normalScanpectrumFormat.AddElement(pointValueFormats[i]);
                }
                scanHeader.AddElement(normalScanpectrumFormat);
            }
            return scanHeader;
        }
        /// <summary>
        /// Both vectors go under the same format ID, which has to be one NewScanHeader registered,
        /// so the written data matches a format in the header.
        /// </summary>
        private void SetBinaryFileInfo(BinaryFileInfo binaryFileInfo, double[] dMZ, double[] dIntensity, int iFormatID)
        {
            // MZ 
            binaryFileInfo.SetScanData(iFormatID, DataValueType.MZ, dMZ);

            // Intensity 
            binaryFileInfo.SetScanData(iFormatID, DataValueType.Intensity, dIntensity);
        }
        /// <summary>
        /// Describes the instrument with fixed values; one device is used for every file, so all
        /// signals are written as coming from a single device with ordinal 1.
        /// </summary>
        private static Device NewDevice()
        {
            Device device = new Device();
            device.DeviceName = "SingleQuadrupole";
            device.ModelName = string.Empty;
            device.OrdinalNumber = 1;
            device.SerialNumber = "1";
            device.DeviceType = DeviceType.MS;
            device.StoredDataType = StoredDataType.ContinuumData;
            return device;
        }

        /// <summary>
        /// Tags the per-spectrum parameters with the format ID; MinX, MaxX and MaxY come from
        /// GetSpectrumStatistics.
        /// </summary>
        private static SpectrumParams NewSpectrumParams(double dMinX, double dMaxX, double dMaxY, int iFormatID)
        {
            SpectrumParams spectrumParams = new SpectrumParams();
            spectrumParams.SpectrumFormatId = (int)iFormatID;
            spectrumParams.MinX = dMinX;
            spectrumParams.MaxX = dMaxX;
            spectrumParams.MinY = double.MaxValue;
            spectrumParams.MaxY = dMaxY;
            return spectrumParams;
        }

        /// <summary>
        /// Works on the arrays in place and returns the m/z range, the highest intensity with its
        /// m/z, and the intensity sum. For empty arrays the loop does not run, so MinX stays
        /// double.MaxValue, MaxX and MaxY stay double.MinValue, and base peak and TIC are 0.
        /// </summary>
        private static void GetSpectrumStatistics(double[] dMZ, double[] dIntensity, out double dMinX, out double dMaxX, out double dMaxY,
                                  out double dBasePeakMZ, out double dBasePeakValue, out double dTIC)
        {
            double dPrevMZ = -1;
            dMinX = double.MaxValue;
            dMaxX = double.MinValue;
            dMaxY = double.MinValue;
            dBasePeakMZ = 0;
            dBasePeakValue = 0;
            dTIC = 0;

            //
            // An MZ not above the previous one is moved just past it and its intensity is dropped. This is EXTREMELY important operation, 
            // as it avoids errors when processing MZ that are identical.
            // 
            int iLength = dMZ.Length;
            for (int i = 0; i < iLength; i++)
            {
                // After this step m/z values are strictly increasing. Example: m/z [100, 100, 101]
                // with intensities [5, 8, 3]. The second entry becomes the next double above 100
                // with intensity 0, giving MinX 100, MaxX 101, a base peak of 5 at 100 and a TIC
                // of 8. A falling value such as [100, 99] is likewise replaced by the next double
                // above 100.
                if (dPrevMZ >= dMZ[i] && i < iLength)
                {
                    dMZ[i] = NextUp(dPrevMZ);
                    dIntensity[i] = 0;
                }
                dPrevMZ = dMZ[i];


                if (dMZ[i] > dMaxX)
                {
                    dMaxX = dMZ[i];
                }

                if (dMZ[i] < dMinX)
                {
                    dMinX = dMZ[i];
                }
                // The strict > keeps the first of several equal highest intensities as the base
                // peak.
                if (dIntensity[i] > dMaxY)
                {
                    dMaxY = dIntensity[i];
                    dBasePeakMZ = dMZ[i];
                    dBasePeakValue = dIntensity[i];
                }

                dTIC += dIntensity[i];
            }
        }

        /// <summary>
        /// Returns the adjacent double one step toward positive infinity by adjusting the IEEE 754
        /// bit pattern. For positive values, adding 1 to the bits gives the next larger number; for
        /// negative values, subtracting 1 shrinks the magnitude, which is also larger. Zero,
        /// including -0.0, which compares equal, maps to double.Epsilon. Example: NextUp(1.0) is
        /// 1.0000000000000002.
        /// </summary>
        private static double NextUp(double value)
        {
            if (value == 0)
            {
                return double.Epsilon;
            }
            long bits = BitConverter.DoubleToInt64Bits(value);
            return BitConverter.Int64BitsToDouble(value > 0 ? bits + 1 : bits - 1);
        }

        /// <summary>
        /// Per-file state for GetTimeSegments, kept in parallel arrays indexed by file position:
        /// scan count, record type, 1-based cursor, the retention time and spectrum at the cursor,
        /// and the spectrum used as the SIM ion-list baseline. The parameterless constructor leaves
        /// every array null, so its accessors throw NullReferenceException.
        /// </summary>
        internal class MSDataStructure
        {
            public MSDataStructure()
            {
                m_numberOfDataFiles = 0;
                m_currentRetentionTime = null;
                m_currentIonOfScan = null;
                m_currentListIons = null;
                m_currentIndex = null;
                m_numberOfScans = null;
                m_dataType = null;
            }

            public MSDataStructure(int numberOfDataFiles)
            {
                m_numberOfDataFiles = numberOfDataFiles;
                m_currentIonOfScan = new float[numberOfDataFiles][];
                m_currentListIons = new float[numberOfDataFiles][];
                m_currentRetentionTime = new double[numberOfDataFiles];
                m_currentIndex = new int[numberOfDataFiles];
                m_numberOfScans = new int[numberOfDataFiles];
                m_dataType = new SpectralRecordType[numberOfDataFiles];
            }
            
            public void PutDataType(int index, SpectralRecordType dataType)
            {
                m_dataType[index] = dataType;
            }
            public SpectralRecordType GetDataType(int index)
            {
                return m_dataType[index];
            }
            public void PutNumberOfScans(int index, int numberOfScans)
            {
                m_numberOfScans[index] = numberOfScans;
            }
            public int GetNumberOfScans(int index)
            {
                return m_numberOfScans[index];
            }

            /// <summary>
            /// Stores the array reference as given; after PutCurrentListIons with the same array,
            /// both slots point at one array until a different spectrum is stored here.
            /// </summary>
            public void PutIonOfScan(int index, float[] ionsOrScans)
            {
                m_currentIonOfScan[index] = ionsOrScans;
            }

            public void GetIonOfScan(int index)
            {
                float[] ionsOrScans = m_currentIonOfScan[index];
            }

            public void PutCurrentListIons(int index, float[] listOfIons)
            {
                m_currentListIons[index] = listOfIons;
            }

            /// <summary>
            /// Makes the spectrum at the cursor the new baseline; GetTimeSegments calls this for
            /// every SIM file when a segment starts.
            /// </summary>
            public void CopyIonsToCurrentIons(int index)
            {
                m_currentListIons[index] = m_currentIonOfScan[index];
            }
            /// <summary>
            /// Compares the spectrum at the cursor with the baseline. Different lengths count as
            /// different; otherwise only elements at even positions (0, 2, 4 and so on) are
            /// compared, so odd positions are ignored. Example: [100, 5, 200, 7] and [100, 9, 200,
            /// 1] count as the same.
            /// </summary>
            public bool IsAllIonsTheSame(int index)
            {
                bool returnValue = false;
                if (m_currentIonOfScan[index].Length != m_currentListIons[index].Length)
                    return returnValue;
                for (int i = 0; i < m_currentIonOfScan[index].Length; i = i + 2)
                {
                    if (m_currentIonOfScan[index][i] != m_currentListIons[index][i])
                        return returnValue;
                }
                returnValue = true;
                return returnValue;
            }
            public void PutRetentionTime(int index, double currentRetentionTime)
            {
                m_currentRetentionTime[index] = currentRetentionTime;
            }

            public double GetRetentionTime(int index)
            {
                return m_currentRetentionTime[index];
            }
            
            public int PutCurrentIndex(int index, int newCurrentIndex)
            {
                m_currentIndex[index] = newCurrentIndex;
                return m_currentIndex[index];
            }

            public int GetCurrentIndex(int index)
            {
                return m_currentIndex[index];
            }

            public int IncrementCurrentIndex(int index)
            {
                m_currentIndex[index]++;
                return m_currentIndex[index];
            }

            /// <summary>
            /// True once the 1-based cursor has passed the last scan. With 3 scans, cursors 1 to 3
            /// are unfinished and 4 is finished; a file with 0 scans is finished at cursor 1.
            /// </summary>
            public bool IsFinish(int index)
            {
                if (m_currentIndex[index] <= m_numberOfScans[index])
                    return false;
                else
                    return true;
            }

            private int m_numberOfDataFiles;
            private int[] m_numberOfScans;
            private int[] m_currentIndex;
            private SpectralRecordType[] m_dataType;
            private double[] m_currentRetentionTime;
            private float[][] m_currentIonOfScan;
            private float[][] m_currentListIons;
        }

        /// <summary>
        /// Holds up to four file maps in fixed slots 0 to 3 so GetTimeSegments can read spectra by
        /// file position. Count starts at 0 and rises only when AddMsFile stores into a slot.
        /// </summary>
        internal class MSDDataFiles
        {
            public MSDDataFiles()
            {
            }
            public MSDDataFiles(int numberOfDataFiles)
            {
                m_msfile1 = null;
                m_msfile2 = null;
                m_msfile3 = null;
                m_msfile4 = null;
            }
            public int Count
            {
                get
                {
                    return m_numberOfDataFiles;
                }
            }

            /// <summary>
            /// An index outside 0 to 3 is ignored and not counted, so a fifth or later file cannot
            /// be reached through this class.
            /// </summary>
            public void AddMsFile(int index, MSFileScanIndexMap msfile)
            {
                switch (index)
                {
                    case 0: m_msfile1 = msfile; break;
                    case 1: m_msfile2 = msfile; break;
                    case 2: m_msfile3 = msfile; break;
                    case 3: m_msfile4 = msfile; break;
                    default: return;
                }
                m_numberOfDataFiles++;
            }
            /// <summary>
            /// Indexes 0 to 2 select their own slot and any other index reads the fourth; an empty
            /// slot throws NullReferenceException.
            /// </summary>
            public float[] GetSpectrumByIndex1Based(int index, int iIndexOneBased, out double dRetentionTime)
            {
                double RT = 0;
                float[] spectrum = null;
                switch (index)
                {
                    case 0: spectrum = m_msfile1.GetMSDataFile().GetSpectrumByIndex1Based(iIndexOneBased, out RT);
                        break;
                    case 1: spectrum = m_msfile2.GetMSDataFile().GetSpectrumByIndex1Based(iIndexOneBased, out RT);
                        break;
                    case 2: spectrum = m_msfile3.GetMSDataFile().GetSpectrumByIndex1Based(iIndexOneBased, out RT);
                        break;
                    default:
                        spectrum = m_msfile4.GetMSDataFile().GetSpectrumByIndex1Based(iIndexOneBased, out RT);
                        break;
                }
                dRetentionTime = RT;
                return spectrum;
            }
            private MSFileScanIndexMap m_msfile1;
            private MSFileScanIndexMap m_msfile2;
            private MSFileScanIndexMap m_msfile3;
            private MSFileScanIndexMap m_msfile4;
            private int m_numberOfDataFiles;
        }
        /// <summary>
        /// Replays the merge order that ProcessSpectrasInAllFiles will use and cuts it into time
        /// segments. After reading each file's count, type and first spectrum, it opens segment 1
        /// at the earliest spectrum. For each remaining scan it picks the unfinished file with the
        /// smallest retention time, the first such file on ties, then extends the segment and
        /// advances that file. A SIM spectrum whose ions differ from its file's baseline closes the
        /// segment and starts the next one.
        /// </summary>
        private SuperSetOfTimeSegments GetTimeSegments()
        {
            List<DataTimeSegment> dataTimeSegments = new List<DataTimeSegment>();
            MSTimeSegments mstimeSeg = new MSTimeSegments();
            SuperSetOfTimeSegments superSetOfTimeSegments = new SuperSetOfTimeSegments();

            if (msdchemDataFilesMap != null)
            {
                int fileCounter = 0;
                int totalScans = 0;
                int currentScanCounter = 0;
                DataTimeSegment dataTimeSegment = new DataTimeSegment();

                foreach (MSFileScanIndexMap map in msdchemDataFilesMap)
                {
                    fileCounter++;
                }
                MSDDataFiles msdDataFiles = new MSDDataFiles(fileCounter);
                MSDataStructure msdStructure = new MSDataStructure(fileCounter);

                foreach (MSFileScanIndexMap map in msdchemDataFilesMap)
                {
                    int numberOfScans = map.GetMSDataFile().NumberOfSpectra;
                    totalScans += numberOfScans;
                    SpectralRecordType dataType = SpectralRecordType.NormalScanSpectrum;
                    dataType = map.GetMSDataFile().GetSpectrumDataTypeStoredInFile();
                    msdDataFiles.AddMsFile(currentScanCounter, map);
                    msdStructure.PutNumberOfScans(currentScanCounter, numberOfScans);
                    msdStructure.PutDataType(currentScanCounter, dataType);
                    currentScanCounter++;
                }
                double[] retentionTime = new double[fileCounter];
                double minTime = 99999;
                int indexOfMinimumTime = -1;
                float[] ionsOrScans = null;
                int indexOneBased = 1;
                // Each file's first spectrum becomes both its pending spectrum and its ion
                // baseline, so no segment break can happen before a SIM file's ions actually
                // change.
                for (currentScanCounter = 0; currentScanCounter < fileCounter; currentScanCounter++)
                {
                    ionsOrScans = msdDataFiles.GetSpectrumByIndex1Based(currentScanCounter, 1, out retentionTime[currentScanCounter]);
                    msdStructure.PutIonOfScan(currentScanCounter, ionsOrScans);
                    msdStructure.PutCurrentListIons(currentScanCounter, ionsOrScans);
                    msdStructure.PutRetentionTime(currentScanCounter, retentionTime[currentScanCounter]);
                    msdStructure.PutCurrentIndex(currentScanCounter, indexOneBased);                   
                    if (minTime > retentionTime[currentScanCounter])
                    {
                        minTime = retentionTime[currentScanCounter];
                        indexOfMinimumTime = currentScanCounter;
                    }
                }
                // The first spectrum opens segment 1 as a one-scan segment starting and ending at
                // its retention time; that file's cursor then moves to 2 and its second spectrum
                // is loaded.
                dataTimeSegment.StartTime = minTime;
                dataTimeSegment.EndTime = minTime;
                dataTimeSegment.IncrementScans += 1;
                dataTimeSegment.TimeSegement = 1;
                indexOneBased = msdStructure.IncrementCurrentIndex(indexOfMinimumTime);
                ionsOrScans = msdDataFiles.GetSpectrumByIndex1Based(indexOfMinimumTime, indexOneBased, out retentionTime[indexOfMinimumTime]);
                msdStructure.PutIonOfScan(indexOfMinimumTime, ionsOrScans);
                msdStructure.PutRetentionTime(indexOfMinimumTime, retentionTime[indexOfMinimumTime]);
                // Runs totalScans - 1 more times, so together with the first spectrum the segment
                // counts add up to totalScans.
                for (int i = 2; i <= totalScans; i++)
                {
                    currentScanCounter = 0;
                    indexOfMinimumTime = 0;
                    // The first unfinished file seeds the minimum, so no start value is needed
                    // here; later files replace it only with a strictly smaller time.
                    bool firstMinFound = false;
                    double minimumTime = 0;
                    for (currentScanCounter = 0; currentScanCounter < fileCounter; currentScanCounter++)
                    {
                        if (!msdStructure.IsFinish(currentScanCounter))
                        {
                            if (!firstMinFound)
                            {
                                minimumTime = msdStructure.GetRetentionTime(currentScanCounter);
                                indexOfMinimumTime = currentScanCounter;                                
                                firstMinFound = true;
                            }
                            else
                            {
                                double retTime = msdStructure.GetRetentionTime(currentScanCounter);
                                if (minimumTime > retTime)
                                {
                                    minimumTime = retTime;
                                    indexOfMinimumTime = currentScanCounter;
                                }
                            }
                        }
                    }
                    // Only SIM files can start a segment. Example: if a SIM file switches its ion
                    // list at 5.0 min, the current segment ends at the last spectrum before 5.0,
                    // and the next segment, with the next ID, starts at 5.0 and counts that
                    // spectrum.
                    if ((SpectralRecordType.SIMspectrum == msdStructure.GetDataType(indexOfMinimumTime)) && (!msdStructure.IsAllIonsTheSame(indexOfMinimumTime)))
                    {
                        dataTimeSegments.Add(dataTimeSegment);
                        int timeSeg = dataTimeSegment.TimeSegement + 1;
                        dataTimeSegment = new DataTimeSegment();
                        dataTimeSegment.StartTime = minimumTime;
                        dataTimeSegment.TimeSegement = timeSeg;
                        for (int currentInitailCounter = 0; currentInitailCounter < fileCounter; currentInitailCounter++)
                        {
                            if (SpectralRecordType.SIMspectrum == msdStructure.GetDataType(currentInitailCounter))
                            {
                                msdStructure.CopyIonsToCurrentIons(currentInitailCounter);
                            }
                        }
                    }
                    // Every chosen spectrum, including one that has just opened a segment, extends
                    // the current segment's end time and scan count.
                    dataTimeSegment.EndTime = minimumTime;
                    dataTimeSegment.IncrementScans += 1;
                    indexOneBased = msdStructure.IncrementCurrentIndex(indexOfMinimumTime);

                    // Loads the next spectrum only while the file has one; a finished file keeps
                    // its last values, and the IsFinish test leaves it out of the search.
                    if (!msdStructure.IsFinish(indexOfMinimumTime))
                    {
                        ionsOrScans = msdDataFiles.GetSpectrumByIndex1Based(indexOfMinimumTime, indexOneBased, out retentionTime[indexOfMinimumTime]);
                        msdStructure.PutIonOfScan(indexOfMinimumTime, ionsOrScans);
                        msdStructure.PutRetentionTime(indexOfMinimumTime, retentionTime[indexOfMinimumTime]);
                    }
                }
                dataTimeSegments.Add(dataTimeSegment);
            }
            // Turns each accumulated segment into a Timesegment in order; the IDs 1, 2, 3 match
            // the counter TranslateScanByScan passes, and the segment count becomes the
            // SuperSetOfTimeSegments Count.
            int numberOfTimeSegs = dataTimeSegments.Count;
            superSetOfTimeSegments.Count = numberOfTimeSegs;
            Timesegment[] timeSegments = new Timesegment[numberOfTimeSegs];
            int timeSegmentIndex = 0;
            foreach (DataTimeSegment dataTimeSegment in dataTimeSegments)
            {
                timeSegments[timeSegmentIndex] = new Timesegment();
                timeSegments[timeSegmentIndex].Endtime = dataTimeSegment.EndTime;
                timeSegments[timeSegmentIndex].NumberOfScans = dataTimeSegment.IncrementScans;
                timeSegments[timeSegmentIndex].Starttime = dataTimeSegment.StartTime;
                timeSegments[timeSegmentIndex].TimeSegmentID = dataTimeSegment.TimeSegement;
                timeSegmentIndex++;
            }
            mstimeSeg.TimeSegments = timeSegments;
            superSetOfTimeSegments.AddTimeSegments(mstimeSeg);
            return superSetOfTimeSegments;
        }
        /// <summary>
        /// Normal and profile records become FullScan, SIM becomes FullSIM, total ion becomes TIC,
        /// and any other type Undefined.
        /// </summary>
        private MSScanType GetArcherScanType(SpectralRecordType csScanType)
        {
            MSScanType msScanType = MSScanType.FullScan;
            switch (csScanType)
            {
                case SpectralRecordType.NormalScanSpectrum:
                case SpectralRecordType.ProfileScanSpectrum:
                    msScanType = MSScanType.FullScan;
                    break;
                case SpectralRecordType.SIMspectrum:
                    msScanType = MSScanType.FullSIM;
                    break;
                case SpectralRecordType.TotalIon:
                    msScanType = MSScanType.TIC;
                    break;
                default:
                    msScanType = MSScanType.Undefined;
                    break;
            }
            return msScanType;
        }
        /// <summary>
        /// Returns the ID NewScanHeader registered. A type not in the table throws
        /// KeyNotFoundException, for example a SIM file converted with ScansStored.PeakOnly.
        /// </summary>
        private int GetFormatIDFromSpectralType(SpectralRecordType spectralType)
        {
            int formatID = 2;
            formatID = spectralFormatsDic[spectralType];
            return formatID;
        }
        /// <summary>
        /// Setter only: it requires exactly four entries, one for each signal index from 1 to 4,
        /// and throws ArgumentException otherwise.
        /// </summary>
        public MSSignalInfoStruct[] MSSignalsInfo
        {
            set
            {
                if (4 != value.Length)
                {
                    throw new System.ArgumentException("Incorrect MS Signals information");
                }
                m_MSSignalsInfo = value;
            }
        }
    }
    /// <summary>
    /// Wraps one data file with a 1-based cursor to its next unwritten spectrum. AllScansWritten
    /// turns true once the cursor exceeds NumberOfSpectra: with 3 spectra after the third
    /// GetCurrentScanIndexAndIncrement, and at once for a file with no spectra.
    /// </summary>
    class MSFileScanIndexMap
    {
        internal MSFileScanIndexMap(MSDChemDataMSFile msFile)
        {
            m_File = msFile;
            m_CurrentScanIndex = 1;
        }
        public MSDChemDataMSFile GetMSDataFile()
        {
            return m_File;
        }
        /// <summary>
        /// Returns the index to use now and leaves the cursor on the next one, for example
        /// returning 1 and leaving 2.
        /// </summary>
        public int GetCurrentScanIndexAndIncrement()
        {
            int returnValue = m_CurrentScanIndex;
            m_CurrentScanIndex++;
            return returnValue;
        }
        public int GetCurrentScanIndex()
        {
            return m_CurrentScanIndex;
        }
        public bool AllScansWritten
        {
            get
            {
                return (m_CurrentScanIndex > m_File.NumberOfSpectra);
            }
        }
        private MSDChemDataMSFile m_File;
        private int m_CurrentScanIndex;
    }
}
