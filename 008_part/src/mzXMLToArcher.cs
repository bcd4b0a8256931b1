/*
 * Translates an mzXML or mzData file into an output data folder. DoTranslation loads the whole XML
 * document and picks a reader by its root element. Each reader builds a list of ArcherSpectrum
 * objects, and ArcherSpectrumWriter writes that list out. Both readers fill the same spectrum
 * fields and share the helpers that find direct child elements, parse numbers in the invariant
 * culture and decode base64 peak arrays. IsFileValid is a cheaper check that reads only as far as
 * the root element. The class keeps no state, so calls may come in any order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Translates an mzXML or mzData file into a MassHunter (.d) data file.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class mzXMLToArcher : ITranslateDataFile
    {
        /// <summary>
        /// Compared against LocalName, so a namespace prefix on the root element does not matter.
        /// </summary>
        private const string MZXML_ROOT = "mzXML";
        private const string MZDATA_ROOT = "mzData";

        /// <summary>
        /// Nothing needs setting up before DoTranslation; additionalInfo is ignored.
        /// </summary>
        public virtual void Initialize(object additionalInfo)
        {
        }

        /// <summary>
        /// Translates the file named in the mzXMLTranslationParams handed in.
        /// </summary>
        public virtual void DoTranslation(object translationParams)
        {
            // Any other parameter type makes this cast throw InvalidCastException.
            mzXMLTranslationParams transParams = (mzXMLTranslationParams)translationParams;
            string outputPath = Path.Combine(transParams.DestinationPath, transParams.OutputFileName);

            // Do not over-write output file
            if (Directory.Exists(Path.Combine(outputPath, "AcqData")) && !transParams.Overwrite)
            {
                // An earlier translation is recognised by its AcqData subfolder; returning here
                // writes nothing and reports nothing to the caller.
                return;
            }

            XmlDocument document = new XmlDocument();
            // With no resolver, Load fetches no external DTDs or entities.
            document.XmlResolver = null;
            // The whole file is held in memory; malformed XML throws XmlException out of this
            // method, whereas IsFileValid catches it.
            document.Load(transParams.FileName);
            string instrumentName;
            List<ArcherSpectrum> spectra;
            if (document.DocumentElement.LocalName == MZXML_ROOT)
            {
                spectra = ReadMzXmlSpectra(document, out instrumentName);
            }
            else if (document.DocumentElement.LocalName == MZDATA_ROOT)
            {
                spectra = ReadMzDataSpectra(document, out instrumentName);
            }
            else
            {
                throw new InvalidDataException(transParams.FileName + ": not an mzXML or mzData file");
            }
            // Neither reader returns null, because missing attributes and elements give empty
            // strings; an empty name falls back to the root name, e.g. "mzXML".
            if (instrumentName.Length == 0)
            {
                instrumentName = document.DocumentElement.LocalName;
            }

            ArcherSpectrumWriter writer = new ArcherSpectrumWriter(transParams);
            // The sample name drops the extension, e.g. "run1.mzXML" gives "run1"; the file's last
            // write time stands for the acquisition time.
            writer.Write(outputPath, true, Path.GetFileNameWithoutExtension(transParams.FileName), instrumentName,
                DeviceType.Unknown, File.GetLastWriteTime(transParams.FileName), spectra, null);
        }

        /// <summary>
        /// True for an .mzXML or .mzData file whose root element is mzXML or mzData.
        /// </summary>
        public virtual bool IsFileValid(string filePath)
        {
            // The extension check ignores case, so "A.MZXML" passes; a path with no extension
            // gives an empty string and fails.
            string extension = Path.GetExtension(filePath).ToLowerInvariant();
            if ((extension != ".mzxml" && extension != ".mzdata") || !File.Exists(filePath))
            {
                return false;
            }
            try
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                // Ignoring the DTD stops a DOCTYPE from throwing, which the default setting would
                // do.
                settings.DtdProcessing = DtdProcessing.Ignore;
                using (XmlReader reader = XmlReader.Create(filePath, settings))
                {
                    // Skips the declaration, comments and whitespace to reach the root element.
                    reader.MoveToContent();
                    return reader.LocalName == MZXML_ROOT || reader.LocalName == MZDATA_ROOT;
                }
            }
            catch (XmlException)
            {
                // Only XML errors give false; I/O errors such as a locked file still propagate.
                return false;
            }
        }

        /// <summary>
        /// Reads the scans of an mzXML document: peaks are base64 m/z-intensity pairs in network byte order,
        /// 32 or 64 bit; an MS/MS scan names its precursor scan or is nested inside it.
        /// </summary>
        private static List<ArcherSpectrum> ReadMzXmlSpectra(XmlDocument document, out string instrumentName)
        {
            XmlElement model = (XmlElement)document.GetElementsByTagName("msModel").Item(0);
            instrumentName = model != null ? model.GetAttribute("value") : string.Empty;
            bool runCentroided = false;
            foreach (XmlElement dataProcessing in document.GetElementsByTagName("dataProcessing"))
            {
                // One dataProcessing marked centroided makes every scan without its own attribute
                // count as centroided.
                runCentroided |= IsTrue(dataProcessing.GetAttribute("centroided"));
            }

            List<ArcherSpectrum> spectra = new List<ArcherSpectrum>();
            // Descendants come in document order, nested scans included, so each MS/MS scan nested
            // in its parent becomes its own spectrum right after that parent.
            foreach (XmlElement scan in document.GetElementsByTagName("scan"))
            {
                ArcherSpectrum ms = new ArcherSpectrum();
                // A missing or non-numeric num gives 0; a missing msLevel gives 1.
                ms.ScanNumber = ToInt(scan.GetAttribute("num"), 0);
                ms.MSLevel = ToInt(scan.GetAttribute("msLevel"), 1);
                ms.Polarity = scan.GetAttribute("polarity") == "-" ? IonPolarity.Negative : IonPolarity.Positive;
                // retentionTime is an xs:duration: "PT12.5S" gives 12.5 / 60 = 0.2083 minutes; a
                // malformed value throws FormatException.
                ms.RetentionTime = scan.HasAttribute("retentionTime") ? XmlConvert.ToTimeSpan(scan.GetAttribute("retentionTime")).TotalMinutes : 0;
                ms.Centroided = scan.HasAttribute("centroided") ? IsTrue(scan.GetAttribute("centroided")) : runCentroided;
                // Only direct children are searched, so a parent scan never takes the precursorMz
                // of a scan nested in it.
                XmlElement precursor = ChildElement(scan, "precursorMz");
                if (precursor != null)
                {
                    ms.PrecursorMz = ToDouble(precursor.InnerText);
                    ms.PrecursorScanNumber = ToInt(precursor.GetAttribute("precursorScanNum"), 0);
                }
                // Falls back to the enclosing scan: scan 6 nested in scan 5, with no
                // precursorScanNum, gets precursor 5.
                if (ms.PrecursorScanNumber == 0 && scan.ParentNode.LocalName == "scan")
                {
                    ms.PrecursorScanNumber = ToInt(((XmlElement)scan.ParentNode).GetAttribute("num"), 0);
                }
                XmlElement peaks = ChildElement(scan, "peaks");
                // mzXML peaks are always decoded big-endian; a missing precision means 32 bit.
                double[] pairs = peaks == null ? new double[0] : DecodeBase64Points(peaks.InnerText, ToInt(peaks.GetAttribute("precision"), 32), true);
                // Values are interleaved m/z, intensity: [100, 5, 101, 7] gives masses [100, 101]
                // and intensities [5, 7]; an odd trailing value is dropped.
                ms.Masses = new double[pairs.Length / 2];
                ms.Intensities = new double[pairs.Length / 2];
                for (int i = 0; i < ms.Masses.Length; i++)
                {
                    ms.Masses[i] = pairs[2 * i];
                    ms.Intensities[i] = pairs[2 * i + 1];
                }
                spectra.Add(ms);
            }
            return spectra;
        }

        /// <summary>
        /// Reads the spectra of an mzData document: m/z and intensity arrays are base64 in the byte order
        /// they name, 32 or 64 bit; time, polarity and precursor m/z are cvParams.
        /// </summary>
        private static List<ArcherSpectrum> ReadMzDataSpectra(XmlDocument document, out string instrumentName)
        {
            XmlNode instrument = document.GetElementsByTagName("instrumentName").Item(0);
            instrumentName = instrument != null ? instrument.InnerText.Trim() : string.Empty;

            List<ArcherSpectrum> spectra = new List<ArcherSpectrum>();
            foreach (XmlElement spectrum in document.GetElementsByTagName("spectrum"))
            {
                ArcherSpectrum ms = new ArcherSpectrum();
                // A non-integer id gives scan number 0.
                ms.ScanNumber = ToInt(spectrum.GetAttribute("id"), 0);
                ms.Polarity = IonPolarity.Positive;
                // Searches all descendants of the spectrum and takes the first match.
                XmlElement acquisition = (XmlElement)spectrum.GetElementsByTagName("acqSpecification").Item(0);
                // Only "discrete" means centroided; a missing element or any other type means
                // profile.
                ms.Centroided = acquisition != null && acquisition.GetAttribute("spectrumType") == "discrete";
                XmlElement settings = (XmlElement)spectrum.GetElementsByTagName("spectrumInstrument").Item(0);
                ms.MSLevel = settings != null ? ToInt(settings.GetAttribute("msLevel"), 1) : 1;
                XmlElement precursor = (XmlElement)spectrum.GetElementsByTagName("precursor").Item(0);
                if (precursor != null)
                {
                    ms.PrecursorScanNumber = ToInt(precursor.GetAttribute("spectrumRef"), 0);
                }
                // Names are compared in lower case, and a later cvParam overrides an earlier one.
                // A seconds value of 90 gives 1.5 minutes. A MassToChargeRatio param anywhere in
                // the spectrum sets PrecursorMz.
                foreach (XmlElement param in spectrum.GetElementsByTagName("cvParam"))
                {
                    string name = param.GetAttribute("name").ToLowerInvariant();
                    string value = param.GetAttribute("value");
                    if (name == "polarity" && (value.ToLowerInvariant().StartsWith("neg") || value == "-"))
                    {
                        ms.Polarity = IonPolarity.Negative;
                    }
                    else if (name == "timeinminutes")
                    {
                        ms.RetentionTime = ToDouble(value);
                    }
                    else if (name == "timeinseconds")
                    {
                        ms.RetentionTime = ToDouble(value) / 60;
                    }
                    else if (name == "masstochargeratio")
                    {
                        ms.PrecursorMz = ToDouble(value);
                    }
                }
                // Masses and intensities are decoded separately, and their lengths are not checked
                // against each other.
                ms.Masses = ReadMzDataArray(spectrum, "mzArrayBinary");
                ms.Intensities = ReadMzDataArray(spectrum, "intenArrayBinary");
                spectra.Add(ms);
            }
            return spectra;
        }

        private static double[] ReadMzDataArray(XmlElement spectrum, string arrayName)
        {
            // Returns an empty array when the named element or its direct data child is missing.
            // Any endian value other than "big" is read as little-endian.
            XmlElement array = (XmlElement)spectrum.GetElementsByTagName(arrayName).Item(0);
            XmlElement data = array != null ? ChildElement(array, "data") : null;
            if (data == null)
            {
                return new double[0];
            }
            return DecodeBase64Points(data.InnerText, ToInt(data.GetAttribute("precision"), 32), data.GetAttribute("endian") == "big");
        }

        /// <summary>
        /// Decodes base64 text into 32 bit (float) or 64 bit (double) values of the given byte order.
        /// </summary>
        private static double[] DecodeBase64Points(string base64Text, int precision, bool bigEndian)
        {
            // FromBase64String throws FormatException on invalid text.
            byte[] bytes = Convert.FromBase64String(base64Text.Trim());
            // Any precision other than 64 is read as 4-byte floats; trailing bytes that do not
            // fill a whole value are dropped.
            int size = precision == 64 ? 8 : 4;
            double[] values = new double[bytes.Length / size];
            for (int i = 0; i < values.Length; i++)
            {
                // Bytes are reversed in place only when the data's byte order differs from the
                // machine's, and each value's slot is reversed exactly once.
                if (bigEndian == BitConverter.IsLittleEndian)
                {
                    Array.Reverse(bytes, i * size, size);
                }
                values[i] = size == 8 ? BitConverter.ToDouble(bytes, i * size) : BitConverter.ToSingle(bytes, i * size);
            }
            return values;
        }

        /// <summary>
        /// Returns the first direct child element with the local name, ignoring any prefix, or null
        /// when there is none.
        /// </summary>
        private static XmlElement ChildElement(XmlElement parent, string localName)
        {
            foreach (XmlNode child in parent.ChildNodes)
            {
                if (child.NodeType == XmlNodeType.Element && child.LocalName == localName)
                {
                    return (XmlElement)child;
                }
            }
            return null;
        }

        private static bool IsTrue(string value)
        {
            // Matching is exact, so "True" counts as false.
            return value == "1" || value == "true";
        }

        private static int ToInt(string value, int defaultValue)
        {
            int result;
            // Leading sign and surrounding whitespace are accepted; empty, non-numeric or
            // overflowing text gives defaultValue.
            return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
        }

        private static double ToDouble(string value)
        {
            // Unlike ToInt, this throws FormatException on empty or bad text; "." is always the
            // decimal separator.
            return double.Parse(value.Trim(), CultureInfo.InvariantCulture);
        }
    }
}
