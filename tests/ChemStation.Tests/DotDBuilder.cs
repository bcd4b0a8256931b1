using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ChemStation.Tests
{
    /// <summary>
    /// Writes the files of a ChemStation .D in the layouts the readers parse: .MS, .ch and .uv with
    /// big-endian headers, the .reg files in the DopFacade stand-in's XML form, ACQ.M/ACQ.MS, sample_info.ini.
    /// </summary>
    internal static class DotDBuilder
    {
        public const string Date = "12/10/2026 10:15:30";

        /// <summary>
        /// Keeps only the low 16 bits of v, high byte first, so 0x1234 becomes 12 34 and higher
        /// bits are dropped.
        /// </summary>
        private static void BE16(byte[] b, int at, int v) { b[at] = (byte)(v >> 8); b[at + 1] = (byte)v; }
        /// <summary>
        /// Writes the high half and then the low half, so 0x01020304 lands as 01 02 03 04.
        /// </summary>
        private static void BE32(byte[] b, int at, int v) { BE16(b, at, v >> 16); BE16(b, at + 2, v); }
        /// <summary>
        /// BitConverter gives the machine's byte order, which is little-endian on x86/x64;
        /// reversing the 8 bytes makes the double big-endian there.
        /// </summary>
        private static void BEDouble(byte[] b, int at, double v) { byte[] d = BitConverter.GetBytes(v); Array.Reverse(d); d.CopyTo(b, at); }
        /// <summary>
        /// The length byte is the character count; it wraps past 255 because of the byte cast.
        /// </summary>
        private static void Pascal(byte[] b, int at, string s) { b[at] = (byte)s.Length; Encoding.ASCII.GetBytes(s).CopyTo(b, at + 1); }
        /// <summary>
        /// The length byte counts characters, not bytes: UTF-16 takes two bytes each, so "mAU"
        /// fills 1 + 6 bytes.
        /// </summary>
        private static void PascalU(byte[] b, int at, string s) { b[at] = (byte)s.Length; Encoding.Unicode.GetBytes(s).CopyTo(b, at + 1); }
        /// <summary>
        /// Any size other than 2 is written as 4 bytes.
        /// </summary>
        private static byte[] BE(int v, int size) { byte[] b = new byte[size]; if (size == 2) BE16(b, 0, v); else BE32(b, 0, v); return b; }
        /// <summary>
        /// Little-endian on x86/x64; resizing to 2 keeps the low two bytes, so 0x8000 becomes 00
        /// 80.
        /// </summary>
        private static byte[] LE(int v, int size) { byte[] b = BitConverter.GetBytes(v); Array.Resize(ref b, size); return b; }

        /// <summary>
        /// Header part every ChemStation data file starts with (up to offset 318). With the unicode layout
        /// the 8-bit strings say "old" and the unicode strings after offset 326 hold the values.
        /// </summary>
        private static byte[] Header(int size, int fileType, bool unicode, int startMs, int endMs)
        {
            byte[] b = new byte[size];
            string[] values = { "LC sample", "BC-1", "Analyst", Date, "LC-1200", "LCMETH.M" };
            int[] at8 = { 24, 86, 148, 178, 208, 228 };
            int[] at16 = { 858, 1369, 1880, 2391, 2492, 2574 };
            for (int i = 0; i < values.Length; i++)
            {
                // Index 3 is the date, which stays in its 8-bit slot even in the unicode layout.
                Pascal(b, at8[i], unicode && i != 3 ? "old" : values[i]);
                if (unicode) PascalU(b, at16[i], values[i]);
            }
            BE32(b, 248, fileType);
            BE16(b, 254, 7);
            BE32(b, 282, startMs);
            BE32(b, 286, endMs);
            return b;
        }

        /// <summary>
        /// A .ch signal of raw counts, one point per 0.02 min, delta encoded (0x8000 escape for big steps);
        /// old layout (file type 8: header 512, data at 1024) or new (179: signal header at 4096, data at 6144)
        /// </summary>
        public static void Ch(string path, bool newLayout, int[] counts, double slope, string description)
        {
            // The end time is in ms, at 1200 ms (0.02 min) per point: 5 counts give 4800 ms, or
            // 0.08 min.
            byte[] header = Header(newLayout ? 6144 : 1024, newLayout ? 179 : 8, newLayout, 0, (counts.Length - 1) * 1200);
            if (newLayout) { PascalU(header, 4172, "mAU"); PascalU(header, 4213, description); BEDouble(header, 4732, slope); }
            else { Pascal(header, 580, "mAU"); Pascal(header, 596, description); BEDouble(header, 644, slope); }
            List<byte> file = new List<byte>(header);
            // The point count shares this word with the 0x1000 flag, so counts.Length must stay
            // under 0x1000 to keep the two apart.
            file.AddRange(BE(0x1000 | counts.Length, 2));
            int previous = 0;
            foreach (int count in counts)
            {
                int delta = count - previous;
                // A delta of -32768 would be written as 0x8000, the escape word itself, so it
                // escapes too; the escape is followed by the absolute count in 4 bytes.
                if (delta > short.MaxValue || delta <= short.MinValue) { file.AddRange(BE(0x8000, 2)); file.AddRange(BE(count, 4)); }
                else file.AddRange(BE(delta, 2));
                previous = count;
            }
            // A zero word follows the last point.
            file.AddRange(BE(0, 2));
            File.WriteAllBytes(path, file.ToArray());
        }

        /// <summary>
        /// A .uv file of spectra (raw counts) from 200 nm in 1 nm steps, one per 0.1 min; old layout (header to 512)
        /// or unicode (file type 131, header to 4096), with a comment; records absolute ('A') or delta encoded ('C', 0x8000 escape)
        /// </summary>
        public static void Uv(string path, bool unicode, bool delta, double scale, params int[][] spectra)
        {
            // The end time is 6000 ms (0.1 min) per spectrum.
            byte[] header = Header(unicode ? 4096 : 512, unicode ? 131 : 31, unicode, 0, 6000 * spectra.Length);
            if (unicode) { BEDouble(header, 3085, scale); PascalU(header, 3093, "mAU"); PascalU(header, 3136, "uv comment"); }
            else { BEDouble(header, 318, scale); Pascal(header, 326, "mAU"); Pascal(header, 344, "uv comment"); }
            List<byte> file = new List<byte>(header);
            for (int s = 0; s < spectra.Length; s++)
            {
                // Bytes 3 and 4 are placeholders for the record length, filled in once the record
                // is complete.
                List<byte> record = new List<byte> { 0, (byte)(delta ? 'C' : 'A'), (byte)'1', 0, 0 };
                // Unlike the big-endian header, record fields are little-endian.
                record.AddRange(LE(s * 6000, 4));
                // Wavelengths are in twentieths of a nm: 4000 is 200 nm and a step of 20 is 1 nm,
                // so 3 points end at 4040, or 202 nm.
                record.AddRange(LE(4000, 2));
                record.AddRange(LE(4000 + 20 * (spectra[s].Length - 1), 2));
                record.AddRange(LE(20, 2));
                record.AddRange(LE(0, 4));
                int previous = 0;
                foreach (int count in spectra[s])
                {
                    int step = count - previous;
                    // Absolute records use 4 bytes per point and have no escape.
                    if (!delta) record.AddRange(LE(count, 4));
                    else if (step > short.MaxValue || step <= short.MinValue) { record.AddRange(LE(0x8000, 2)); record.AddRange(LE(count, 4)); }
                    else record.AddRange(LE(step, 2));
                    previous = count;
                }
                // The length covers the whole record, including the 5 lead bytes; e.g. 3 absolute
                // points give 5+4+2+2+2+4+12 = 31. Lengths above 65535 would be cut to 16 bits.
                record[3] = (byte)record.Count;
                record[4] = (byte)(record.Count >> 8);
                file.AddRange(record);
            }
            File.WriteAllBytes(path, file.ToArray());
        }

        /// <summary>
        /// A .MS file of scans (retention time in ms, m/z and abundance pairs); scan mode 1 (normal scan)
        /// </summary>
        public static void MS(string path, params KeyValuePair<int, double[]>[] scans)
        {
            // A 320-byte fixed part, then a 12-byte index entry per scan (offset, then retention
            // time).
            byte[] header = new byte[320 + 12 * scans.Length];
            Pascal(header, 24, "MS sample");
            Pascal(header, 148, "MS operator");
            Pascal(header, 178, Date);
            Pascal(header, 208, "LCMSD");
            Pascal(header, 228, "ACQ.M");
            BE16(header, 250, 2);
            BE16(header, 254, 12);
            BE16(header, 262, 161);
            BE16(header, 280, scans.Length);
            BE16(header, 314, 1);
            List<byte> records = new List<byte>();
            for (int s = 0; s < scans.Length; s++)
            {
                double[] pairs = scans[s].Value;
                // The offset is in 16-bit words and 1-based: with one scan the header is 332
                // bytes, so the record is at word 167. Every part has an even size, so the
                // division is exact.
                BE32(header, 320 + 12 * s, (header.Length + records.Count) / 2 + 1);
                BE32(header, 324 + 12 * s, scans[s].Key);
                records.AddRange(new byte[12]);
                records.AddRange(BE(pairs.Length / 2, 2));
                records.AddRange(new byte[4]);
                // Pairs are written last to first, and m/z is stored times 20 and truncated, so
                // 100.5 is stored as 2010.
                for (int p = pairs.Length - 2; p >= 0; p -= 2)
                {
                    records.AddRange(BE((int)(pairs[p] * 20), 2));
                    records.AddRange(BE((int)pairs[p + 1], 2));
                }
            }
            List<byte> file = new List<byte>(header);
            file.AddRange(records);
            File.WriteAllBytes(path, file.ToArray());
        }

        /// <summary>
        /// The .reg files (acqres.reg with a binary pump and a DAD, msacqinf.reg, lcdiag.reg with a pressure
        /// curve), ACQ.M/ACQ.MS and sample_info.ini (DAMethod points at a DA method folder beside the .D)
        /// </summary>
        public static void Settings(string dotD)
        {
            File.WriteAllText(Path.Combine(dotD, "acqres.reg"),
                "<Reg><Obj Type='OBJ_ACQRES'><Ndr Name='AcqInstName'>LCMS-1</Ndr><Ndr Name='AcqInjTime'>1796897730</Ndr>" +
                "<Ndr Name='ActInjVolume'>5</Ndr><Tab Name='ModuleInfo'><Row PartNumber='G1312B' serialNumber='DE001'/>" +
                "<Row PartNumber='G1315C' serialNumber='DE002'/></Tab></Obj></Reg>");
            File.WriteAllText(Path.Combine(dotD, "msacqinf.reg"),
                "<Reg><Obj Type='OBJ_MSACQINF'><Tab Name='AcqStrings'><Row Description='Operator' Variable='Reg operator'/>" +
                "<Row Description='Method' Variable='ACQ.M'/><Row Description='Sequence' Variable=''/>" +
                "<Row Description='Comment' Variable='Reg comment'/><Row Description='Sample' Variable='Reg sample'/></Tab>" +
                "<Tab Name='Signals'><Row Description='Ionization Mode' Variable='ES-API'/><Row Description='Polarity' Variable='Negative'/></Tab>" +
                "<Tab Name='ScanValues'><Row Fragmentor='70'/></Tab></Obj></Reg>");
            File.WriteAllText(Path.Combine(dotD, "lcdiag.reg"),
                "<Reg><Obj Type='OBJ_LC'><Ndr Name='Title'>PMP1, Pressure</Ndr><Dat XLabel='min' YLabel='bar'>" +
                "<P X='0' Y='100'/><P X='0.5' Y='110'/><P X='0.5' Y='112'/><P X='1' Y='120'/><P X='2' Y='140'/></Dat></Obj></Reg>");
            Directory.CreateDirectory(Path.Combine(dotD, "ACQ.M"));
            File.WriteAllText(Path.Combine(dotD, "ACQ.M", "ACQ.MS"),
                "[General]\r\nSignal Active=1\r\nAcq Mode=0\r\nPolarity=0\r\n[Scan 1]\r\nRow OnOff=1\r\nStart Time=0\r\nLow Mass=100\r\nHigh Mass=1000\r\n");
            // The DA method folder sits in the .D's parent, so dotD must not be a root;
            // GetDirectoryName returns null there and Path.Combine throws.
            string daMethod = Path.Combine(Path.GetDirectoryName(dotD), "Quant.m");
            Directory.CreateDirectory(Path.Combine(daMethod, "DaMethod"));
            File.WriteAllText(Path.Combine(daMethod, "DaMethod", "quant.xml"), "<quant/>");
            // DAMethod holds the full path of the folder created above.
            File.WriteAllText(Path.Combine(dotD, "sample_info.ini"),
                "[SampleInfo]\nSampleType=Standard\nCalLevel=L2\nDilution=2.5\nTargetMass=301.1\nDAMethod=" + daMethod + "\n");
        }
    }
}
