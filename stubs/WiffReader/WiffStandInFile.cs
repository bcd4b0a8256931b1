// Stand-in for the content of a WIFF file (Analyst's compound document), which only the WIFF reader COM
// servers (AGTPICWIFFREADLib, AGTPICMTLib, ExploreDataObjects, FileManagerLib, WIFFTRANSSVRLib) can read.
// The stand-in readers in this project read a plain text stand-in of a .wiff file instead, one record a line,
// fields separated by blanks ('|' where a field may hold blanks), '#' starts a comment:
//
//   WIFF                                     first line: marks the file as a WIFF file (FileType 2)
//   sample <name>                            starts a sample; the records below belong to the last sample
//   info <key> <value>                       id, position, operator, comments, method, injection, dilution,
//                                            weight (weight to volume), acqtime (seconds since 1970)
//   column <name>|<value>                    a custom column of the sample
//   source <ESI|APCI|APPI|NANOESI|MALDI|MMI> ion source
//   cal <+|-> A B C D E F G H t1 t2 binwidth valueuse     default mass calibration of a polarity
//   actualdef <int32|long|ulong>|<name>|<category>|<unit> an MS actual of the sample
//   period                                   starts a period of the sample
//   experiment <+|-> <profile|peak> <minmass> <maxmass>   the next experiment of the period
//   param <expt> <name>|<value>              an MS parameter of an experiment (0-based) of the period
//   spectrum <expt> <cycle> <time> [maxdetectorpct]       a spectrum of the period (expt, cycle 0-based)
//   profile <startbin> <y1> <y2> ...         its profile: point i lies at m/z (startbin + i) * binwidth
//   peaks <mz> <height> <mz> <height> ...    its peak list (else peaks are found in the profile)
//   runcal A B C D E F G H                   its run-time mass calibration
//   actuals <v1> <v2> ...                    its actual values, one per actualdef ('-' for none)
//   dad <signal|spectrum> <startwl> <stepwl> the DAD of the sample: signals, or spectra from startwl
//   dadchannel <wl> <bw> <refwl> <refbw>     a DAD signal (signal mode, at most 5)
//   dadscan <start> <end> <v1> ... <vn>      one DAD scan: a value per signal, or per wavelength
//   adc <device name>|<model>                an ADC device of the sample (e.g. 35900 ADC)
//   adcchannel <description>|<y title>|<y units>          a channel of the last ADC
//   adcpoint <x> <y1> [<y2> ...]             a point of the last ADC: a y value per channel
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace AGTPICWIFFREADLib
{
    /// <summary>
    /// One spectrum of the stand-in file
    /// </summary>
    internal class StandInSpectrum
    {
        public int Expt;
        public int Cycle;
        public double Time;
        public double MaxDetectorPct;
        public int StartBin;
        public double[] Profile = new double[0];
        public double[] PeakMz;
        public double[] PeakHeight;
        public double[] RunCal;
        public string[] Actuals = new string[0];
    }

    /// <summary>
    /// One experiment of a period
    /// </summary>
    internal class StandInExperiment
    {
        public int Polarity;
        public int ScanMode;
        public double MinMass;
        public double MaxMass;
        public Dictionary<string, float> Params = new Dictionary<string, float>();
    }

    internal class StandInPeriod
    {
        public List<StandInExperiment> Experiments = new List<StandInExperiment>();
        public List<StandInSpectrum> Spectra = new List<StandInSpectrum>();
    }

    internal class StandInAdc
    {
        public string Name;
        public string Model;
        public List<string[]> Channels = new List<string[]>();
        public List<double[]> Points = new List<double[]>();
    }

    internal class StandInDad
    {
        public bool Signal;
        public float StartWl;
        public float StepWl;
        public List<float[]> Channels = new List<float[]>();
        public List<float[]> Scans = new List<float[]>();
    }

    internal class StandInSample
    {
        public string Name;
        public Dictionary<string, string> Info = new Dictionary<string, string>();
        public List<string[]> Columns = new List<string[]>();
        public string Source = string.Empty;
        public double[] CalPos;
        public double[] CalNeg;
        public List<string[]> ActualDefs = new List<string[]>();
        public List<StandInPeriod> Periods = new List<StandInPeriod>();
        public StandInDad Dad;
        public List<StandInAdc> Adcs = new List<StandInAdc>();

        public string GetInfo(string key)
        {
            string value;
            return Info.TryGetValue(key, out value) ? value : string.Empty;
        }

        public double GetInfoNumber(string key)
        {
            string value = GetInfo(key);
            return value.Length == 0 ? 0 : StandInFile.Number(value);
        }
    }

    /// <summary>
    /// The text stand-in of a .wiff file (format described at the top of this file)
    /// </summary>
    internal class StandInFile
    {
        public const string MAGIC = "WIFF";

        public List<StandInSample> Samples = new List<StandInSample>();

        public static double Number(string text)
        {
            return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public static bool IsStandIn(string fileName)
        {
            using (StreamReader reader = new StreamReader(fileName))
            {
                string line = reader.ReadLine();
                return line != null && line.Trim() == MAGIC;
            }
        }

        public static StandInFile Load(string fileName)
        {
            if (!IsStandIn(fileName))
                throw new InvalidDataException("Not a WIFF file: " + fileName);

            StandInFile file = new StandInFile();
            StandInSample sample = null;
            StandInPeriod period = null;
            StandInSpectrum spectrum = null;
            int lineNo = 0;
            foreach (string rawLine in File.ReadAllLines(fileName).Skip(1))
            {
                lineNo++;
                string line = rawLine;
                int hash = line.IndexOf('#');
                if (hash >= 0)
                    line = line.Substring(0, hash);
                line = line.Trim();
                if (line.Length == 0)
                    continue;

                int blank = line.IndexOfAny(new char[] { ' ', '\t' });
                string key = blank < 0 ? line : line.Substring(0, blank);
                string rest = blank < 0 ? string.Empty : line.Substring(blank + 1).Trim();
                string[] f = rest.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                string[] t = rest.Split('|');
                try
                {
                    if (key == "sample")
                    {
                        sample = new StandInSample();
                        sample.Name = rest;
                        file.Samples.Add(sample);
                        period = null;
                        spectrum = null;
                        continue;
                    }
                    if (sample == null)
                        throw new InvalidDataException("record before the first sample");

                    switch (key)
                    {
                        case "info":
                            sample.Info[f[0]] = rest.Substring(f[0].Length).Trim();
                            break;
                        case "column":
                            sample.Columns.Add(new string[] { t[0].Trim(), t[1].Trim() });
                            break;
                        case "source":
                            sample.Source = rest;
                            break;
                        case "cal":
                            double[] cal = f.Skip(1).Select(Number).ToArray();
                            if (cal.Length != 12)
                                throw new InvalidDataException("cal needs 12 values");
                            if (f[0] == "-")
                                sample.CalNeg = cal;
                            else
                                sample.CalPos = cal;
                            break;
                        case "actualdef":
                            sample.ActualDefs.Add(new string[] { t[0].Trim(), t[1].Trim(), t.Length > 2 ? t[2].Trim() : string.Empty, t.Length > 3 ? t[3].Trim() : string.Empty });
                            break;
                        case "period":
                            period = new StandInPeriod();
                            sample.Periods.Add(period);
                            spectrum = null;
                            break;
                        case "experiment":
                            StandInExperiment experiment = new StandInExperiment();
                            experiment.Polarity = f[0] == "-" ? 1 : 0;
                            experiment.ScanMode = f[1] == "peak" ? 2 : 0;
                            experiment.MinMass = Number(f[2]);
                            experiment.MaxMass = Number(f[3]);
                            period.Experiments.Add(experiment);
                            break;
                        case "param":
                            string[] param = rest.Substring(f[0].Length).Split('|');
                            period.Experiments[int.Parse(f[0], CultureInfo.InvariantCulture)].Params[param[0].Trim()] = (float)Number(param[1].Trim());
                            break;
                        case "spectrum":
                            spectrum = new StandInSpectrum();
                            spectrum.Expt = int.Parse(f[0], CultureInfo.InvariantCulture);
                            spectrum.Cycle = int.Parse(f[1], CultureInfo.InvariantCulture);
                            spectrum.Time = Number(f[2]);
                            spectrum.MaxDetectorPct = f.Length > 3 ? Number(f[3]) : 0;
                            period.Spectra.Add(spectrum);
                            break;
                        case "profile":
                            spectrum.StartBin = int.Parse(f[0], CultureInfo.InvariantCulture);
                            spectrum.Profile = f.Skip(1).Select(Number).ToArray();
                            break;
                        case "peaks":
                            double[] peaks = f.Select(Number).ToArray();
                            spectrum.PeakMz = peaks.Where((v, i) => i % 2 == 0).ToArray();
                            spectrum.PeakHeight = peaks.Where((v, i) => i % 2 == 1).ToArray();
                            break;
                        case "runcal":
                            spectrum.RunCal = f.Select(Number).ToArray();
                            break;
                        case "actuals":
                            spectrum.Actuals = f;
                            break;
                        case "dad":
                            sample.Dad = new StandInDad();
                            sample.Dad.Signal = f[0] == "signal";
                            sample.Dad.StartWl = (float)Number(f[1]);
                            sample.Dad.StepWl = (float)Number(f[2]);
                            break;
                        case "dadchannel":
                            sample.Dad.Channels.Add(f.Select(v => (float)Number(v)).ToArray());
                            break;
                        case "dadscan":
                            sample.Dad.Scans.Add(f.Select(v => (float)Number(v)).ToArray());
                            break;
                        case "adc":
                            StandInAdc adc = new StandInAdc();
                            adc.Name = t[0].Trim();
                            adc.Model = t.Length > 1 ? t[1].Trim() : string.Empty;
                            sample.Adcs.Add(adc);
                            break;
                        case "adcchannel":
                            sample.Adcs[sample.Adcs.Count - 1].Channels.Add(t.Select(v => v.Trim()).ToArray());
                            break;
                        case "adcpoint":
                            sample.Adcs[sample.Adcs.Count - 1].Points.Add(f.Select(Number).ToArray());
                            break;
                        default:
                            throw new InvalidDataException("unknown record " + key);
                    }
                }
                catch (Exception e)
                {
                    throw new InvalidDataException(string.Format(CultureInfo.InvariantCulture,
                        "{0}, line {1}: {2}", fileName, lineNo + 1, e.Message), e);
                }
            }
            return file;
        }

        public StandInSample Sample(int sampleIndex)
        {
            if (sampleIndex < 0 || sampleIndex >= Samples.Count)
                throw new ArgumentOutOfRangeException("sampleIndex");
            return Samples[sampleIndex];
        }

        public StandInPeriod Period(int sampleIndex, int periodIndex)
        {
            StandInSample sample = Sample(sampleIndex);
            if (periodIndex < 0 || periodIndex >= sample.Periods.Count)
                throw new ArgumentOutOfRangeException("periodIndex");
            return sample.Periods[periodIndex];
        }

        public StandInExperiment Experiment(int sampleIndex, int periodIndex, int exptIndex)
        {
            StandInPeriod period = Period(sampleIndex, periodIndex);
            if (exptIndex < 0 || exptIndex >= period.Experiments.Count)
                throw new ArgumentOutOfRangeException("exptIndex");
            return period.Experiments[exptIndex];
        }

        public StandInSpectrum Spectrum(int sampleIndex, int periodIndex, int exptIndex, int cycle)
        {
            StandInSpectrum spectrum = Period(sampleIndex, periodIndex).Spectra.Find(s => s.Expt == exptIndex && s.Cycle == cycle);
            if (spectrum == null)
                throw new ArgumentOutOfRangeException("cycle", "No spectrum for experiment " + exptIndex + ", cycle " + cycle);
            return spectrum;
        }

        /// <summary>
        /// The bin width of the sample: the one of the default calibration read last (as the reader does)
        /// </summary>
        public double BinWidth(int sampleIndex)
        {
            StandInSample sample = Sample(sampleIndex);
            double[] cal = sample.CalNeg ?? sample.CalPos;
            return cal == null ? 1.0 : cal[10];
        }
    }
}
