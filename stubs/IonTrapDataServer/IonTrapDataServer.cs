// Stand-in for the ion-trap data server: the instrument maker's native code that read the ion-trap data
// file inside a .D folder (009_obriNix's Module1 shows what the translator asked of it: functions, scan
// counts per function, retention times, reading a spectrum, chromatograms). It cannot be had; this plain
// stand-in reads a text stand-in of that data file instead.
//
// File: <name>.D/iontrap.txt, one record per line, fields separated by blanks, '#' starts a comment,
// numbers use '.' as decimal separator, times are in minutes:
//   scan <retention time> <ms level> <polarity + or -> <centroid|profile> <precursor m/z, 0 for MS1> <m/z>:<intensity> ...
//   chromatogram <name without blanks> <time>:<value> ...
// A function holds the scans of one MS level (function 0 = the lowest level found), in file order.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace IonTrapDataServer
{
    /// <summary>
    /// One mass spectrum as the data server hands it out.
    /// </summary>
    public class CSAMassSpectrum
    {
        public double RetentionTime;
        public int MsOrder;
        public int Polarity;          // 1 positive, -1 negative
        public bool Centroided;
        public double PrecursorMz;
        public int ScanNumber;        // 1-based, in file order
        public double[] Masses;
        public double[] Intensities;
    }

    /// <summary>
    /// One chromatogram (a non-MS trace) as the data server hands it out.
    /// </summary>
    public class CSAChromatogram
    {
        public string Name;
        public double[] Times;
        public double[] Intensities;
    }

    /// <summary>
    /// Reads the ion-trap data file of a .D folder.
    /// </summary>
    public class AgilentIonTrapDataServer
    {
        /// <summary>Name of the data file inside the .D folder.</summary>
        private const string DataFileName = "iontrap.txt";

        private List<List<CSAMassSpectrum>> m_Functions = new List<List<CSAMassSpectrum>>();
        private List<CSAChromatogram> m_Chromatograms = new List<CSAChromatogram>();

        /// <summary>
        /// True when the folder holds an ion-trap data file.
        /// </summary>
        public bool CanOpen(string path)
        {
            return Directory.Exists(path) && File.Exists(Path.Combine(path, DataFileName));
        }

        /// <summary>
        /// Reads the data file of the folder; false when it is not ion-trap data.
        /// </summary>
        public bool Open(string path)
        {
            m_Functions.Clear();
            m_Chromatograms.Clear();
            if (!CanOpen(path))
            {
                return false;
            }
            SortedDictionary<int, List<CSAMassSpectrum>> levels = new SortedDictionary<int, List<CSAMassSpectrum>>();
            int scanNumber = 0;
            foreach (string line in File.ReadAllLines(Path.Combine(path, DataFileName)))
            {
                string[] fields = line.Split(new char[] { '#' })[0].Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length == 0)
                {
                    continue;
                }
                if (fields[0] == "scan" && fields.Length >= 6)
                {
                    CSAMassSpectrum ms = new CSAMassSpectrum();
                    ms.RetentionTime = ToDouble(fields[1]);
                    ms.MsOrder = int.Parse(fields[2], CultureInfo.InvariantCulture);
                    ms.Polarity = fields[3] == "-" ? -1 : 1;
                    ms.Centroided = fields[4] == "centroid";
                    ms.PrecursorMz = ToDouble(fields[5]);
                    ms.ScanNumber = ++scanNumber;
                    ReadPairs(fields, 6, out ms.Masses, out ms.Intensities);
                    if (!levels.ContainsKey(ms.MsOrder))
                    {
                        levels[ms.MsOrder] = new List<CSAMassSpectrum>();
                    }
                    levels[ms.MsOrder].Add(ms);
                }
                else if (fields[0] == "chromatogram" && fields.Length >= 2)
                {
                    CSAChromatogram chrom = new CSAChromatogram();
                    chrom.Name = fields[1];
                    ReadPairs(fields, 2, out chrom.Times, out chrom.Intensities);
                    m_Chromatograms.Add(chrom);
                }
                else
                {
                    throw new InvalidDataException("Not an ion-trap data record: " + line);
                }
            }
            m_Functions.AddRange(levels.Values);
            return true;
        }

        public int GetFunctionCount()
        {
            return m_Functions.Count;
        }

        public int GetFunctionScanCount(int function)
        {
            return m_Functions[function].Count;
        }

        /// <summary>
        /// Copies scan <paramref name="scan"/> of function <paramref name="function"/> into <paramref name="ms"/>.
        /// </summary>
        public bool GetSpectrum(int function, int scan, CSAMassSpectrum ms)
        {
            if (function < 0 || function >= m_Functions.Count || scan < 0 || scan >= m_Functions[function].Count)
            {
                return false;
            }
            CSAMassSpectrum source = m_Functions[function][scan];
            ms.RetentionTime = source.RetentionTime;
            ms.MsOrder = source.MsOrder;
            ms.Polarity = source.Polarity;
            ms.Centroided = source.Centroided;
            ms.PrecursorMz = source.PrecursorMz;
            ms.ScanNumber = source.ScanNumber;
            ms.Masses = (double[])source.Masses.Clone();
            ms.Intensities = (double[])source.Intensities.Clone();
            return true;
        }

        public int GetChromatogramCount()
        {
            return m_Chromatograms.Count;
        }

        public bool GetChromatogram(int trace, CSAChromatogram chrom)
        {
            if (trace < 0 || trace >= m_Chromatograms.Count)
            {
                return false;
            }
            chrom.Name = m_Chromatograms[trace].Name;
            chrom.Times = (double[])m_Chromatograms[trace].Times.Clone();
            chrom.Intensities = (double[])m_Chromatograms[trace].Intensities.Clone();
            return true;
        }

        private static void ReadPairs(string[] fields, int first, out double[] x, out double[] y)
        {
            x = new double[fields.Length - first];
            y = new double[fields.Length - first];
            for (int i = first; i < fields.Length; i++)
            {
                string[] pair = fields[i].Split(':');
                x[i - first] = ToDouble(pair[0]);
                y[i - first] = ToDouble(pair[1]);
            }
        }

        private static double ToDouble(string text)
        {
            return double.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}
