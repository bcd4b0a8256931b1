using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// One mass spectrum read from a source data file (mzXML, mzData, ion trap),
    /// on its way into a MassHunter data file.
    /// </summary>
    internal class ArcherSpectrum
    {
        internal int ScanNumber;
        internal int PrecursorScanNumber;   // 0 when the source does not tell
        internal double RetentionTime;      // minutes
        internal int MSLevel;
        internal IonPolarity Polarity;
        internal bool Centroided;
        internal double PrecursorMz;
        internal double[] Masses;
        internal double[] Intensities;
    }

    /// <summary>
    /// Writes spectra into a MassHunter (.d) data file through BaseDataWriter, applying the
    /// translation options the mzXML and ion-trap translators share: retention time window,
    /// centroid/profile selection, merging of higher order (MS3 and up) spectra into their
    /// MS/MS spectrum, and the absolute and relative peak-height thresholds.
    /// </summary>
    internal class ArcherSpectrumWriter
    {
        /// <summary>Schema of the MSScan.bin records written, shipped beside the assembly.</summary>
        private const string MSSCAN_SCHEMAFILE = "ArcherMSScan.xsd";
        private const int PROFILE_FORMAT_ID = 1;
        private const int PEAK_FORMAT_ID = 2;

        private IonTrapTranslationParams m_Options;

        internal ArcherSpectrumWriter(IonTrapTranslationParams options)
        {
            m_Options = options;
        }

        /// <summary>
        /// Creates the data file <paramref name="outputPath"/> and writes the spectra (in retention time order)
        /// that the options select; <paramref name="writeNonMSData"/>, when given, then writes the non-MS data.
        /// </summary>
        internal void Write(string outputPath, bool overwrite, string sampleName, string instrumentName, DeviceType deviceType,
            DateTime acquiredTime, List<ArcherSpectrum> spectra, Action<IBaseNonMSDataWriter> writeNonMSData)
        {
            Dictionary<ArcherSpectrum, ArcherSpectrum> parents = FindParentScans(spectra);
            List<ArcherSpectrum> selected = SelectSpectra(spectra, parents);
            string assemblyFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            BaseDataWriter writer = new BaseDataWriter();
            try
            {
                writer.GenerateChecksum = true;
                writer.GenerateIconFile = true;
                writer.CreateDataFile(outputPath, Path.Combine(assemblyFolder, MSSCAN_SCHEMAFILE), overwrite);

                Contents contents = new Contents();
                contents.AcquiredTime = acquiredTime.ToUniversalTime();
                contents.InstrumentName = instrumentName;
                contents.MeasurementType = MeasurementType.Chromatographic;
                contents.SeparationTechnique = SeparationTechnique.LC;
                writer.BeginStoringData(contents);

                writer.WriteScanHeader(NewScanHeader(deviceType));
                writer.WriteTimeSegments(CreateTimeSegments(selected));
                Device device = new Device();
                device.DeviceName = instrumentName;
                device.ModelName = string.Empty;
                device.OrdinalNumber = 1;
                device.SerialNumber = string.Empty;
                device.DeviceType = deviceType;
                device.StoredDataType = StoredDataType.MassSpectra;
                writer.BeginWritingData(device);

                Dictionary<ArcherSpectrum, int> scanIds = new Dictionary<ArcherSpectrum, int>();
                foreach (ArcherSpectrum ms in selected)
                {
                    scanIds[ms] = scanIds.Count + 1;
                    int parentScanId = 0;
                    if (parents.ContainsKey(ms))
                    {
                        scanIds.TryGetValue(parents[ms], out parentScanId);
                    }
                    WriteSpectrum(writer, ms, scanIds[ms], parentScanId);
                }
                writer.EndWritingData();

                if (writeNonMSData != null)
                {
                    writeNonMSData(writer);
                }

                Sample sample = new Sample();
                sample.SetValidDefaultSampleInfo();
                sample.SampleName = sampleName;
                sample.DataFileNamePath = outputPath;
                sample.AcqTime = acquiredTime;
                sample.SampleCompletedStatus = true;
                writer.WriteSample(sample);

                writer.EndStoringData();
            }
            finally
            {
                writer.Dispose();
            }
        }

        /// <summary>
        /// Applies the options to the spectra read: merges the higher order spectra, keeps the
        /// spectra in the retention time window and of the chosen kinds, and applies the thresholds.
        /// </summary>
        private List<ArcherSpectrum> SelectSpectra(List<ArcherSpectrum> spectra, Dictionary<ArcherSpectrum, ArcherSpectrum> parents)
        {
            List<ArcherSpectrum> selected = new List<ArcherSpectrum>();
            foreach (ArcherSpectrum ms in spectra)
            {
                if (m_Options.MergeHigherOrder && ms.MSLevel > 2)
                {
                    ArcherSpectrum parent = ms;
                    while (parent != null && parent.MSLevel > 2)
                    {
                        parents.TryGetValue(parent, out parent);
                    }
                    if (parent != null)
                    {
                        AddSpectrum(parent, ms, m_Options.MergeScaleFactor);
                        continue;
                    }
                }
                selected.Add(ms);
            }
            selected = selected.FindAll(ms => ms.RetentionTime >= m_Options.LowRT && ms.RetentionTime <= m_Options.HighRT
                                              && (ms.Centroided ? m_Options.TranslateCentroid : m_Options.TranslateProfile));
            foreach (ArcherSpectrum ms in selected)
            {
                ApplyThresholds(ms);
            }
            return selected;
        }

        /// <summary>
        /// The spectrum each MS/MS spectrum was taken from: the one its precursor scan number names,
        /// else the latest one before it of the next lower MS level.
        /// </summary>
        private static Dictionary<ArcherSpectrum, ArcherSpectrum> FindParentScans(List<ArcherSpectrum> spectra)
        {
            Dictionary<int, ArcherSpectrum> scanNumbers = new Dictionary<int, ArcherSpectrum>();
            foreach (ArcherSpectrum ms in spectra)
            {
                scanNumbers[ms.ScanNumber] = ms;
            }
            Dictionary<int, ArcherSpectrum> latestOfLevel = new Dictionary<int, ArcherSpectrum>();
            Dictionary<ArcherSpectrum, ArcherSpectrum> parents = new Dictionary<ArcherSpectrum, ArcherSpectrum>();
            foreach (ArcherSpectrum ms in spectra)
            {
                ArcherSpectrum parent = null;
                if (ms.MSLevel > 1 && !(ms.PrecursorScanNumber > 0 && scanNumbers.TryGetValue(ms.PrecursorScanNumber, out parent) && parent.MSLevel < ms.MSLevel))
                {
                    latestOfLevel.TryGetValue(ms.MSLevel - 1, out parent);
                }
                if (parent != null)
                {
                    parents[ms] = parent;
                }
                latestOfLevel[ms.MSLevel] = ms;
            }
            return parents;
        }

        /// <summary>
        /// Adds the intensities of <paramref name="added"/>, times <paramref name="scaleFactor"/>, to
        /// <paramref name="result"/>. Peaks add at equal masses and are otherwise inserted; a continuum
        /// (profile) spectrum shares each added point between its two neighbouring masses in proportion to
        /// the distance, and added points outside its mass range extend it.
        /// </summary>
        private static void AddSpectrum(ArcherSpectrum result, ArcherSpectrum added, double scaleFactor)
        {
            double[] gridMass = result.Masses;
            double[] gridIntensity = (double[])result.Intensities.Clone();
            List<double> masses = new List<double>();
            List<double> intensities = new List<double>();
            int next = 0;
            for (int i = 0; i < added.Masses.Length; i++)
            {
                double mass = added.Masses[i];
                double intensity = added.Intensities[i] * scaleFactor;
                if (intensity <= 0)
                {
                    continue;
                }
                if (gridMass.Length == 0 || mass < gridMass[0] || mass > gridMass[gridMass.Length - 1])
                {
                    masses.Add(mass);
                    intensities.Add(intensity);
                    continue;
                }
                while (gridMass[next] < mass && gridMass[next + 1] <= mass)
                {
                    next++;
                }
                if (gridMass[next] == mass)
                {
                    gridIntensity[next] += intensity;
                }
                else if (result.Centroided)
                {
                    // a peak between two peaks of the result stays a peak of its own
                    masses.Add(mass);
                    intensities.Add(intensity);
                }
                else
                {
                    double width = gridMass[next + 1] - gridMass[next];
                    gridIntensity[next] += (gridMass[next + 1] - mass) * intensity / width;
                    gridIntensity[next + 1] += (mass - gridMass[next]) * intensity / width;
                }
            }
            masses.AddRange(gridMass);
            intensities.AddRange(gridIntensity);
            result.Masses = masses.ToArray();
            result.Intensities = intensities.ToArray();
            Array.Sort(result.Masses, result.Intensities);
        }

        /// <summary>
        /// Removes the points below the absolute threshold or below the relative threshold
        /// (percent of the highest point).
        /// </summary>
        private void ApplyThresholds(ArcherSpectrum ms)
        {
            double maximum = 0;
            foreach (double intensity in ms.Intensities)
            {
                maximum = Math.Max(maximum, intensity);
            }
            double threshold = Math.Max(m_Options.AbsolutePeakHeightThreshold, maximum * m_Options.RelativePeakHeightThreshold / 100d);
            List<double> masses = new List<double>();
            List<double> intensities = new List<double>();
            for (int i = 0; i < ms.Masses.Length; i++)
            {
                if (ms.Intensities[i] >= threshold)
                {
                    masses.Add(ms.Masses[i]);
                    intensities.Add(ms.Intensities[i]);
                }
            }
            ms.Masses = masses.ToArray();
            ms.Intensities = intensities.ToArray();
        }

        /// <summary>
        /// One time segment holding all the scans.
        /// </summary>
        private static MSTimeSegments CreateTimeSegments(List<ArcherSpectrum> spectra)
        {
            MSTimeSegments segments = new MSTimeSegments();
            Timesegment[] timeSegments = new Timesegment[1];
            timeSegments[0] = new Timesegment();
            timeSegments[0].Starttime = spectra.Count > 0 ? spectra[0].RetentionTime : 0;
            timeSegments[0].Endtime = spectra.Count > 0 ? spectra[spectra.Count - 1].RetentionTime : 0;
            timeSegments[0].NumberOfScans = spectra.Count;
            timeSegments[0].TimeSegmentID = 1;
            segments.TimeSegments = timeSegments;
            return segments;
        }

        /// <summary>
        /// One spectrum per scan, stored as an m/z and intensity list: format 1 for profile
        /// spectra (MSProfile.bin), format 2 for centroided ones (MSPeak.bin).
        /// </summary>
        private static ScanHeader NewScanHeader(DeviceType deviceType)
        {
            ScanHeader scanHeader = new ScanHeader();
            scanHeader.DeviceType = deviceType;
            scanHeader.ScanRecordPadding = 0;
            scanHeader.NumOfSpectraPerScan = 1;
            scanHeader.AddElement(NewSpectrumFormat(PROFILE_FORMAT_ID, MSStorageMode.ProfileSpectrum));
            scanHeader.AddElement(NewSpectrumFormat(PEAK_FORMAT_ID, MSStorageMode.PeakDetectedSpectrum));
            return scanHeader;
        }

        private static SpectrumFormat NewSpectrumFormat(int formatId, MSStorageMode storageMode)
        {
            SpectrumFormat spectrumFormat = new SpectrumFormat();
            spectrumFormat.FormatId = formatId;
            spectrumFormat.MSStorageMode = storageMode;
            spectrumFormat.CompressionScheme = CompressionScheme.NoCompression;
            spectrumFormat.XSamplingType = XSamplingType.XYList;
            foreach (DataValueType valueType in new DataValueType[] { DataValueType.MZ, DataValueType.Intensity })
            {
                PointValueFormat pointValueFormat = new PointValueFormat();
                pointValueFormat.Type = valueType;
                pointValueFormat.DataType = DataFileValueDataType.Double;
                pointValueFormat.StorageScheme = PointValueStorageScheme.Contiguous;
                pointValueFormat.ScaleFactor = 1;
                spectrumFormat.AddElement(pointValueFormat);
            }
            return spectrumFormat;
        }

        private static void WriteSpectrum(BaseDataWriter writer, ArcherSpectrum ms, int scanId, int parentScanId)
        {
            int formatId = ms.Centroided ? PEAK_FORMAT_ID : PROFILE_FORMAT_ID;
            BinaryFileInfo[] fileInfos = new BinaryFileInfo[1];
            fileInfos[0] = new BinaryFileInfo();
            fileInfos[0].SetScanData(formatId, DataValueType.MZ, ms.Masses);
            fileInfos[0].SetScanData(formatId, DataValueType.Intensity, ms.Intensities);

            SpectrumParams spectrumParams = new SpectrumParams();
            spectrumParams.SpectrumFormatId = formatId;
            ScanDetails[] scanDetails = new ScanDetails[1];
            scanDetails[0] = new ScanDetails();
            scanDetails[0].Initialize();
            for (int i = 0; i < ms.Masses.Length; i++)
            {
                if (i == 0 || ms.Intensities[i] > scanDetails[0].BasePeakValue)
                {
                    scanDetails[0].BasePeakMZ = ms.Masses[i];
                    scanDetails[0].BasePeakValue = ms.Intensities[i];
                }
                scanDetails[0].TIC += ms.Intensities[i];
                spectrumParams.MinY = i == 0 ? ms.Intensities[i] : Math.Min(spectrumParams.MinY, ms.Intensities[i]);
            }
            if (ms.Masses.Length > 0)
            {
                spectrumParams.MinX = ms.Masses[0];
                spectrumParams.MaxX = ms.Masses[ms.Masses.Length - 1];
                spectrumParams.MaxY = scanDetails[0].BasePeakValue;
            }
            scanDetails[0].AddElement(spectrumParams);
            scanDetails[0].ScanID = scanId;
            scanDetails[0].MethodID = 1;
            scanDetails[0].TimeSegmentID = 1;
            scanDetails[0].ScanTime = ms.RetentionTime;
            scanDetails[0].MSLevel = ms.MSLevel > 1 ? MSLevel.MSMS : MSLevel.MS;
            scanDetails[0].MSScanType = ms.MSLevel > 1 ? MSScanType.ProductIon : MSScanType.Scan;
            scanDetails[0].IonPolarity = ms.Polarity;
            scanDetails[0].MZOfInterest = ms.PrecursorMz;
            scanDetails[0].DataDependentParams.ParentScanId = parentScanId;
            scanDetails[0].DataDependentParams.ParentMzOfInterest = ms.PrecursorMz;
            writer.WriteData(fileInfos, scanDetails);
        }
    }
}
