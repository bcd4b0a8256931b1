/*
 * Reads an ion-trap data folder through AgilentIonTrapDataServer and turns it into a MassHunter
 * data file. DoTranslation collects every scan of every function as an ArcherSpectrum, sorts them
 * by scan number and hands them to ArcherSpectrumWriter, which applies the retention time, kind,
 * merge and threshold options and writes the file. The callback that writes the chromatograms
 * captures the same open data server, so WriteChromatograms runs inside Write, after the spectra.
 * Progress goes from 0, through at most 90 while reading, to 100 once the file is written.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using IonTrapDataServer;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public partial class IonTrapToArcher
    {
        private const string IONTRAP_DEVICE_NAME = "IonTrap";
        private const string NONMS_DEVICE_NAME = "ADC";

        /// <summary>
        /// Translates the ion-trap .D folder named in the IonTrapTranslationParams handed in, into
        /// the .D itself (TranslateInPlace) or into DestinationPath\OutputFileName.
        /// </summary>
        public virtual void DoTranslation(object translationParams)
        {
            IonTrapTranslationParams transParams = (IonTrapTranslationParams)translationParams;
            // With TranslateInPlace the output is the source folder itself, so the existing-output
            // test below looks for an AcqData folder inside the source.
            string outputPath = transParams.TranslateInPlace ? transParams.FileName
                                : Path.Combine(transParams.DestinationPath, transParams.OutputFileName);

            // Do not over-write output file
            if (Directory.Exists(Path.Combine(outputPath, "AcqData")) && !transParams.Overwrite)
            {
                // When the output exists and overwriting is off, nothing is opened and no progress
                // is reported.
                return;
            }

            AgilentIonTrapDataServer dataServer = new AgilentIonTrapDataServer();
            if (!dataServer.Open(transParams.FileName))
            {
                throw new InvalidDataException(transParams.FileName + ": not ion-trap data");
            }
            NotifyFunctionProgress(ProgressStage.Start, transParams.FileName, 0);

            List<ArcherSpectrum> spectra = new List<ArcherSpectrum>();
            int functionCount = dataServer.GetFunctionCount();
            for (int function = 0; function < functionCount; function++)
            {
                if (m_CancelIndicator.Cancel)
                {
                    // Cancellation is checked only between functions; returning here writes no
                    // output and reports no End stage.
                    return;
                }
                for (int scan = 0; scan < dataServer.GetFunctionScanCount(function); scan++)
                {
                    CSAMassSpectrum ms = new CSAMassSpectrum();
                    dataServer.GetSpectrum(function, scan, ms);
                    ArcherSpectrum spectrum = new ArcherSpectrum();
                    spectrum.ScanNumber = ms.ScanNumber;
                    spectrum.RetentionTime = ms.RetentionTime;
                    // PrecursorScanNumber stays 0, so the writer links each MSn spectrum to the
                    // latest earlier spectrum one level lower; that is why the list is sorted by
                    // scan number before it is written.
                    spectrum.MSLevel = ms.MsOrder;
                    // Any negative polarity value maps to Negative; zero and positive values map
                    // to Positive.
                    spectrum.Polarity = ms.Polarity < 0 ? IonPolarity.Negative : IonPolarity.Positive;
                    spectrum.Centroided = ms.Centroided;
                    spectrum.PrecursorMz = ms.PrecursorMz;
                    spectrum.Masses = ms.Masses;
                    spectrum.Intensities = ms.Intensities;
                    spectra.Add(spectrum);
                }
                // Integer division spreads reading over at most 90 percent: with 3 functions the
                // reports are 30, 60 and 90. With no functions the loop never runs, so nothing
                // divides by zero.
                NotifyFunctionProgress(ProgressStage.InProgress, transParams.FileName, (function + 1) * 90 / functionCount);
            }
            // scans in acquisition order
            spectra.Sort((a, b) => a.ScanNumber.CompareTo(b.ScanNumber));

            // The source .D is never emptied: in place only its AcqData folder is written
            bool overwrite = outputPath.ToLower(CultureInfo.InvariantCulture) != transParams.FileName.ToLower(CultureInfo.InvariantCulture);
            // Case is ignored, so C:\Data\Run.D and c:\data\run.d count as the same folder and
            // overwrite is false.
            ArcherSpectrumWriter writer = new ArcherSpectrumWriter(transParams);
            // The sample name is the folder name without its extension (Run.D gives Run), and the
            // acquired time is the folder's last write time.
            writer.Write(outputPath, overwrite, Path.GetFileNameWithoutExtension(transParams.FileName), IONTRAP_DEVICE_NAME,
                DeviceType.IonTrap, Directory.GetLastWriteTime(transParams.FileName), spectra,
                transParams.TranslateNonMSData ? (Action<IBaseNonMSDataWriter>)(nonMSDataWriter => WriteChromatograms(nonMSDataWriter, dataServer)) : null);
            NotifyFunctionProgress(ProgressStage.End, transParams.FileName, 100);
        }

        /// <summary>
        /// True for a folder holding ion-trap data.
        /// </summary>
        public virtual bool IsFileValid(string path)
        {
            return new AgilentIonTrapDataServer().CanOpen(path);
        }

        /// <summary>
        /// Writes the chromatograms of the data server (non-MS traces) as chromatograms of one device.
        /// </summary>
        private static void WriteChromatograms(IBaseNonMSDataWriter nonMSDataWriter, AgilentIonTrapDataServer dataServer)
        {
            int chromatogramCount = dataServer.GetChromatogramCount();
            if (chromatogramCount == 0)
            {
                // No ADC device is begun when the server has no chromatograms.
                return;
            }
            Device device = new Device();
            device.DeviceName = NONMS_DEVICE_NAME;
            device.ModelName = string.Empty;
            device.OrdinalNumber = 1;
            device.SerialNumber = string.Empty;
            device.DeviceType = DeviceType.AnalogDigitalConverter;
            device.StoredDataType = StoredDataType.Chromatograms;
            nonMSDataWriter.BeginWritingNonMSDataForDevice(device);
            for (int trace = 0; trace < chromatogramCount; trace++)
            {
                CSAChromatogram chromatogram = new CSAChromatogram();
                dataServer.GetChromatogram(trace, chromatogram);
                int count = chromatogram.Times.Length;
                double xStart = count > 0 ? chromatogram.Times[0] : 0;
                // Each trace is stored as evenly spaced, with xDelta the mean spacing: times 0,
                // 0.5 and 1.5 give xStart 0 and xDelta 0.75. One point gives xDelta 0, and no
                // points give xStart 0.
                double xDelta = count > 1 ? (chromatogram.Times[count - 1] - xStart) / (count - 1) : 0;
                nonMSDataWriter.AddChromatogram(chromatogram.Name, chromatogram.Name, xStart, xDelta, string.Empty, chromatogram.Intensities);
            }
            nonMSDataWriter.EndWritingNonMSDataForDevice();
        }
    }
}
