// Stand-in for the WIFF reader COM server AGTPICWIFFREADLib (AgtPicWRead), which cannot be had: only the
// members WiffReadWrapper calls, reading the text stand-in of a .wiff file described in WiffStandInFile.cs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace AGTPICWIFFREADLib
{
    public enum WRead_FourByteDataTypeEnum
    {
        Int32 = 0,
        Long = 1,
        UnsignedLong = 2
    }

    public struct WRead_RangeStruct
    {
        public double Min;
        public double Max;
    }

    public struct WRead_PeakFindParamStruct
    {
        public double AbsThreshold;
        public double PctThreshold;
        public int MaxPeakCount;
        public double MinMZ;
        public double MaxMZ;
    }

    public struct WRead_PeakInfoStruct
    {
        public double Centroid;
        public double Height;
    }

    public struct WRead_ExperimentInfoStruct
    {
        public int ScanMode;
        public int IonPolarity;
        public double MinMass;
        public double MaxMass;
    }

    public struct WRead_SpectrumInfoStruct
    {
        public double MaxY;
        public double MaxYMass;
        public double MaxDetectorPct;
    }

    public struct WRead_SampleInfoStruct
    {
        public string SampleName;
        public string SampleID;
        public string SamplePosition;
        public string OperatorName;
        public string Comments;
        public string AcqMethod;
        public double InjectionVolume;
        public double DilutionFactor;
        public double WeightToVolume;
        public int AcqTimeCode;
    }

    public struct WRead_ColumnInfoStruct
    {
        public string Name;
        public object Data;
    }

    public struct WRead_ItemDefStruct
    {
        public string Name;
        public string Category;
        public string Unit;
        public WRead_FourByteDataTypeEnum DataType;
    }

    public interface IAgtPicWRead
    {
        int FileType(string fileName);
        void OpenFile(string fileName);
        void CloseFile();
        int SampleCount();
        int PeriodCount(int sample);
        int ExperimentCount(int sample, int period);
        int CycleCount(int sample, int period, int expt);
        WRead_ExperimentInfoStruct ExperimentInfo(int sample, int period, int expt);
        WRead_SpectrumInfoStruct SpectrumInfo(int sample, int period, int expt, int cycle, ref WRead_RangeStruct range);
        double SpectrumTime(int sample, int period, int expt, int cycle);
        void TIC(int sample, int period, int expt, ref WRead_RangeStruct timeRange, ref Array rt, ref Array abundance);
        int PeakList(int sample, int period, int expt, ref WRead_RangeStruct cycleRange, ref WRead_PeakFindParamStruct peakParams, ref Array peaks);
        WRead_SampleInfoStruct SampleInfo(int sample);
        void CustomColumnInfo(int sample, string columnName, ref Array columns);
        string IonSource(int sample);
    }

    public interface IAgtPicWReadAdvanced
    {
        int ProfileSpectrum(int sample, int period, int expt, int mode, ref WRead_RangeStruct cycleRange, ref Array mz, ref Array abundance);
        object MSParamValue(int sample, int period, int expt, string name);
        void DefaultMassTime(int sample, ref AGTPICMTLib.AgtPicMTCalc positive, ref AGTPICMTLib.AgtPicMTCalc negative);
        AGTPICMTLib.AgtMTCalCoeffSet SpectrumCalibration(int sample, int period, int expt, ref WRead_RangeStruct cycleRange);
        int MSActualDefs(int sample, ref Array actualDefs);
        void MSActualValues(int sample, int period, int expt, int cycle, ref Array values);
        object MSActualValue(int sample, int period, int expt, int cycle, string name);
    }

    /// <summary>
    /// Reads samples, periods, experiments, cycles, spectra, calibrations and actuals of a stand-in .wiff file
    /// </summary>
    public class AgtPicWReadClass : IAgtPicWRead, IAgtPicWReadAdvanced
    {
        private const int AGILENT_WIFFFILE_TYPE = 2;
        private StandInFile m_File;

        private StandInFile File
        {
            get
            {
                if (m_File == null)
                    throw new InvalidOperationException("No file is open");
                return m_File;
            }
        }

        public int FileType(string fileName)
        {
            return StandInFile.IsStandIn(fileName) ? AGILENT_WIFFFILE_TYPE : 0;
        }

        public void OpenFile(string fileName)
        {
            m_File = StandInFile.Load(fileName);
        }

        public void CloseFile()
        {
            m_File = null;
        }

        public int SampleCount()
        {
            return File.Samples.Count;
        }

        public int PeriodCount(int sample)
        {
            return File.Sample(sample).Periods.Count;
        }

        public int ExperimentCount(int sample, int period)
        {
            return File.Period(sample, period).Experiments.Count;
        }

        public int CycleCount(int sample, int period, int expt)
        {
            return File.Period(sample, period).Spectra.Count(s => s.Expt == expt);
        }

        public WRead_ExperimentInfoStruct ExperimentInfo(int sample, int period, int expt)
        {
            StandInExperiment experiment = File.Experiment(sample, period, expt);
            WRead_ExperimentInfoStruct info = new WRead_ExperimentInfoStruct();
            info.ScanMode = experiment.ScanMode;
            info.IonPolarity = experiment.Polarity;
            info.MinMass = experiment.MinMass;
            info.MaxMass = experiment.MaxMass;
            return info;
        }

        public WRead_SpectrumInfoStruct SpectrumInfo(int sample, int period, int expt, int cycle, ref WRead_RangeStruct range)
        {
            double[] mz, height;
            StandInSpectrum spectrum = File.Spectrum(sample, period, expt, cycle);
            Points(sample, spectrum, out mz, out height);
            WRead_SpectrumInfoStruct info = new WRead_SpectrumInfoStruct();
            for (int i = 0; i < height.Length; i++)
            {
                if (height[i] > info.MaxY)
                {
                    info.MaxY = height[i];
                    info.MaxYMass = mz[i];
                }
            }
            info.MaxDetectorPct = spectrum.MaxDetectorPct;
            return info;
        }

        public double SpectrumTime(int sample, int period, int expt, int cycle)
        {
            return File.Spectrum(sample, period, expt, cycle).Time;
        }

        public void TIC(int sample, int period, int expt, ref WRead_RangeStruct timeRange, ref Array rt, ref Array abundance)
        {
            List<double> times = new List<double>();
            List<double> tic = new List<double>();
            foreach (StandInSpectrum spectrum in File.Period(sample, period).Spectra)
            {
                if (spectrum.Expt != expt || spectrum.Time < timeRange.Min || spectrum.Time > timeRange.Max)
                    continue;
                double[] mz, height;
                Points(sample, spectrum, out mz, out height);
                times.Add(spectrum.Time);
                tic.Add(height.Sum());
            }
            rt = times.ToArray();
            abundance = tic.ToArray();
        }

        public int PeakList(int sample, int period, int expt, ref WRead_RangeStruct cycleRange, ref WRead_PeakFindParamStruct peakParams, ref Array peaks)
        {
            StandInSpectrum spectrum = File.Spectrum(sample, period, expt, (int)cycleRange.Min);
            double[] mz, height;
            if (spectrum.PeakMz != null)
            {
                mz = spectrum.PeakMz;
                height = spectrum.PeakHeight;
            }
            else
            {
                FindPeaks(sample, spectrum, out mz, out height);
            }

            double threshold = peakParams.AbsThreshold;
            if (height.Length > 0)
                threshold = Math.Max(threshold, peakParams.PctThreshold / 100.0 * height.Max());

            List<WRead_PeakInfoStruct> found = new List<WRead_PeakInfoStruct>();
            for (int i = 0; i < mz.Length; i++)
            {
                if (height[i] < threshold)
                    continue;
                if (peakParams.MaxMZ > 0 && (mz[i] < peakParams.MinMZ || mz[i] > peakParams.MaxMZ))
                    continue;
                WRead_PeakInfoStruct peak = new WRead_PeakInfoStruct();
                peak.Centroid = mz[i];
                peak.Height = height[i];
                found.Add(peak);
            }
            if (peakParams.MaxPeakCount > 0 && found.Count > peakParams.MaxPeakCount)
                found = found.OrderByDescending(p => p.Height).Take(peakParams.MaxPeakCount).OrderBy(p => p.Centroid).ToList();

            peaks = found.ToArray();
            return found.Count;
        }

        public WRead_SampleInfoStruct SampleInfo(int sample)
        {
            StandInSample standInSample = File.Sample(sample);
            WRead_SampleInfoStruct info = new WRead_SampleInfoStruct();
            info.SampleName = standInSample.Name;
            info.SampleID = standInSample.GetInfo("id");
            info.SamplePosition = standInSample.GetInfo("position");
            info.OperatorName = standInSample.GetInfo("operator");
            info.Comments = standInSample.GetInfo("comments");
            info.AcqMethod = standInSample.GetInfo("method");
            info.InjectionVolume = standInSample.GetInfoNumber("injection");
            info.DilutionFactor = standInSample.GetInfoNumber("dilution");
            info.WeightToVolume = standInSample.GetInfoNumber("weight");
            info.AcqTimeCode = (int)standInSample.GetInfoNumber("acqtime");
            return info;
        }

        public void CustomColumnInfo(int sample, string columnName, ref Array columns)
        {
            List<WRead_ColumnInfoStruct> found = new List<WRead_ColumnInfoStruct>();
            foreach (string[] column in File.Sample(sample).Columns)
            {
                if (columnName.Length > 0 && columnName != column[0])
                    continue;
                WRead_ColumnInfoStruct info = new WRead_ColumnInfoStruct();
                info.Name = column[0];
                info.Data = column[1];
                found.Add(info);
            }
            columns = found.ToArray();
        }

        public string IonSource(int sample)
        {
            return File.Sample(sample).Source;
        }

        public int ProfileSpectrum(int sample, int period, int expt, int mode, ref WRead_RangeStruct cycleRange, ref Array mz, ref Array abundance)
        {
            StandInSpectrum spectrum = File.Spectrum(sample, period, expt, (int)cycleRange.Min);
            int[] bins = new int[spectrum.Profile.Length];
            for (int i = 0; i < bins.Length; i++)
                bins[i] = spectrum.StartBin + i;
            mz = bins;
            abundance = (double[])spectrum.Profile.Clone();
            return bins.Length;
        }

        public object MSParamValue(int sample, int period, int expt, string name)
        {
            float value;
            if (File.Experiment(sample, period, expt).Params.TryGetValue(name, out value))
                return value;
            return null;
        }

        public void DefaultMassTime(int sample, ref AGTPICMTLib.AgtPicMTCalc positive, ref AGTPICMTLib.AgtPicMTCalc negative)
        {
            StandInSample standInSample = File.Sample(sample);
            positive = standInSample.CalPos == null ? null : new AGTPICMTLib.AgtPicMTCalcClass(standInSample.CalPos);
            negative = standInSample.CalNeg == null ? null : new AGTPICMTLib.AgtPicMTCalcClass(standInSample.CalNeg);
        }

        public AGTPICMTLib.AgtMTCalCoeffSet SpectrumCalibration(int sample, int period, int expt, ref WRead_RangeStruct cycleRange)
        {
            StandInSpectrum spectrum = File.Spectrum(sample, period, expt, (int)cycleRange.Min);
            return AGTPICMTLib.AgtPicMTCalcClass.CoeffSet(spectrum.RunCal ?? new double[8]);
        }

        public int MSActualDefs(int sample, ref Array actualDefs)
        {
            List<WRead_ItemDefStruct> defs = new List<WRead_ItemDefStruct>();
            foreach (string[] def in File.Sample(sample).ActualDefs)
            {
                WRead_ItemDefStruct item = new WRead_ItemDefStruct();
                item.DataType = def[0] == "long" ? WRead_FourByteDataTypeEnum.Long :
                                def[0] == "ulong" ? WRead_FourByteDataTypeEnum.UnsignedLong : WRead_FourByteDataTypeEnum.Int32;
                item.Name = def[1];
                item.Category = def[2];
                item.Unit = def[3];
                defs.Add(item);
            }
            actualDefs = defs.ToArray();
            return defs.Count;
        }

        public void MSActualValues(int sample, int period, int expt, int cycle, ref Array values)
        {
            StandInSpectrum spectrum = File.Spectrum(sample, period, expt, cycle);
            object[] result = new object[File.Sample(sample).ActualDefs.Count];
            for (int i = 0; i < result.Length && i < spectrum.Actuals.Length; i++)
            {
                if (spectrum.Actuals[i] != "-")
                    result[i] = StandInFile.Number(spectrum.Actuals[i]);
            }
            values = result;
        }

        public object MSActualValue(int sample, int period, int expt, int cycle, string name)
        {
            int index = File.Sample(sample).ActualDefs.FindIndex(d => d[1] == name);
            if (index < 0)
                throw new ArgumentException("No actual named " + name);
            Array values = null;
            MSActualValues(sample, period, expt, cycle, ref values);
            return values.GetValue(index);
        }

        // the points of a spectrum: its profile, else its peak list
        private void Points(int sample, StandInSpectrum spectrum, out double[] mz, out double[] height)
        {
            if (spectrum.Profile.Length == 0 && spectrum.PeakMz != null)
            {
                mz = spectrum.PeakMz;
                height = spectrum.PeakHeight;
                return;
            }
            double binWidth = File.BinWidth(sample);
            mz = new double[spectrum.Profile.Length];
            for (int i = 0; i < mz.Length; i++)
                mz[i] = (spectrum.StartBin + i) * binWidth;
            height = spectrum.Profile;
        }

        // finds the peaks of a profile: each local maximum, centred on it and its two neighbours
        private void FindPeaks(int sample, StandInSpectrum spectrum, out double[] mz, out double[] height)
        {
            double[] x, y;
            Points(sample, spectrum, out x, out y);
            List<double> peakMz = new List<double>();
            List<double> peakHeight = new List<double>();
            for (int i = 0; i < y.Length; i++)
            {
                double left = i > 0 ? y[i - 1] : 0;
                double right = i + 1 < y.Length ? y[i + 1] : 0;
                if (y[i] <= 0 || y[i] <= left || y[i] < right)
                    continue;
                double sum = left + y[i] + right;
                double centroid = x[i] * y[i];
                if (i > 0)
                    centroid += x[i - 1] * left;
                if (i + 1 < y.Length)
                    centroid += x[i + 1] * right;
                peakMz.Add(centroid / sum);
                peakHeight.Add(y[i]);
            }
            mz = peakMz.ToArray();
            height = peakHeight.ToArray();
        }
    }
}
