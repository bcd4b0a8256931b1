/*
 * Writes .ch and .uv files with DotDBuilder into a per-instance temp folder and reads them back
 * with LCDataChromReader and LCDataSpectrumReader. The tests check header strings, the signal
 * description split and scaled values after delta decoding, for both header layouts. Values come
 * back as raw counts times the slope or scale stored in the header.
 */
using System;
using System.IO;
using Agilent.MassSpectrometry.DataAnalysis;
using Xunit;

namespace ChemStation.Tests
{
    /// <summary>
    /// The ChemStation LC readers (003) on files of both header layouts and both data encodings.
    /// </summary>
    public class LCDataReaderTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance keeps parallel test runs from sharing files.
        /// </summary>
        private readonly string m_TempDir = Path.Combine(Path.GetTempPath(), "lcreaders_" + Guid.NewGuid().ToString("N"));

        public LCDataReaderTests()
        {
            Directory.CreateDirectory(m_TempDir);
        }

        public void Dispose()
        {
            Directory.Delete(m_TempDir, true);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void LoadChromData_OldAndNewLayout_ReadsHeaderSignalInfoAndDeltaDecodedPoints(bool newLayout)
        {
            string file = Path.Combine(m_TempDir, "DAD1A.ch");
            // The deltas are 10, 15, then 99975 (over short.MaxValue, so escaped as absolute
            // 100000), then -99960 (escaped again as 40).
            DotDBuilder.Ch(file, newLayout, new[] { 0, 10, 25, 100000, 40 }, 0.5, "DAD1 A, Sig=254,4 Ref=off");
            LCDataChromReader reader = new LCDataChromReader();

            Assert.True(reader.LoadChromData(file));

            double[] x, y;
            Assert.Equal(5, reader.GetChromatogram(out x, out y));
            // Each count is multiplied by slope 0.5, so 100000 becomes 50000.
            Assert.Equal(new[] { 0, 5, 12.5, 50000, 20 }, y);
            // Points are 0.02 min apart, so the fifth point is at 4 × 0.02 = 0.08 min.
            Assert.Equal(0.08, x[4], 9);
            Assert.Equal("LC sample", reader.SampleName);
            Assert.Equal("Analyst", reader.OperatorName);
            string channel, description, unit;
            Assert.True(reader.GetSignalInfo(out channel, out description, out unit));
            // "DAD1 A, Sig=254,4 Ref=off" splits at the first ", ": the letter after "DAD1 " is
            // the channel and the rest is the description. The comma inside 254,4 stays intact.
            Assert.Equal(new[] { "A", "Sig=254,4 Ref=off", "mAU" }, new[] { channel, description, unit });
        }

        [Theory]
        [InlineData(false, false)]
        [InlineData(false, true)]
        [InlineData(true, true)]
        public void LoadSpecData_OldAndUnicodeLayout_ReadsSpectraAbsoluteAndDeltaEncoded(bool unicode, bool delta)
        {
            string file = Path.Combine(m_TempDir, "DAD1.uv");
            // In the delta case the second spectrum's step from 9 to 100000 needs the escape.
            DotDBuilder.Uv(file, unicode, delta, 0.1, new[] { 5, 6, 7 }, new[] { 8, 9, 100000 });
            LCDataSpectrumReader reader = new LCDataSpectrumReader();

            Assert.True(reader.LoadSpecData(file));

            Assert.Equal(2, reader.SpecCount);
            // Records are 6000 ms apart, so spectrum 1 is at 0.1 min.
            Assert.Equal(0.1, reader.GetSpecTime(1), 9);
            // Counts are multiplied by scale 0.1, giving 8 → 0.8 and 100000 → 10000. The comparer
            // is needed because 8 × 0.1 is not exactly 0.8 in binary.
            Assert.Equal(new[] { 0.8, 0.9, 10000 }, reader.GetSpectrum(1), new ToleranceComparer());
            double[] wavelengths;
            Assert.Equal(3, reader.GetSpecWLs(0, out wavelengths));
            // The record stores a start of 4000 and a step of 20 in twentieths of a nanometre,
            // giving 200, 201 and 202 nm for three points.
            Assert.Equal(new[] { 200.0, 201, 202 }, wavelengths);
            Assert.Equal("LC sample", reader.SampleName);
            Assert.Equal("uv comment", reader.Comments);
        }

        private class ToleranceComparer : System.Collections.Generic.IEqualityComparer<double>
        {
            /// <summary>
            /// Treats values within 1e-9 as equal.
            /// </summary>
            public bool Equals(double a, double b) { return Math.Abs(a - b) < 1e-9; }
            /// <summary>
            /// A constant hash sends every pair through Equals.
            /// </summary>
            public int GetHashCode(double d) { return 0; }
        }
    }
}
