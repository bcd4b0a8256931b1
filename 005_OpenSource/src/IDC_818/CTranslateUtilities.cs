/*
 * Provides static helpers that turn stored instrument data into readable values: length-prefixed
 * byte strings to text, byte-order swaps, packed abundance counts, month names, sample-type
 * labels, plate positions to text, repeated X/Y points to evenly spaced curves, and recursive
 * directory copies. The device helpers map a model number to a DeviceType and StoredDataType,
 * either from a device XML document or from a fixed table, and then ask DeviceConfigInfo for the
 * device name. GetSpecifiedDeviceFromModelNumber first calls FillModelNumbers, which fills the
 * shared static per-class model-number lists once, and checks class membership before it resolves
 * the type. Plate-position text comes from three helpers that split one packed integer into plate,
 * row and column.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Xml;
using System.IO;
using System.Globalization;
using Agilent.MassSpectrometry.GeneralStorage.DataWriter;


namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Utility methods for translation package
    /// </summary>
    
    internal class CTranslateUtilities
    {
        #region Definitions

        /// <summary>
        /// Maximum length of plate name
        /// </summary>
        const int PLATEPOS_MAX_LENGTH = 20;
        /// <summary>
        /// Blank run indicator
        /// </summary>
        const int PLATEPOS_BLANKRUN = -1;
        /// <summary>
        /// Invalid plate name
        /// </summary>
        const int PLATEPOS_INVALID = -999;
        /// <summary>
        /// Plate columns
        /// </summary>
        const int OFFSET_PLATECOL = 1;
        /// <summary>
        /// Plate rows
        /// </summary>
        const int OFFSET_PLATEROW = 64;
        /// <summary>
        /// Plate number
        /// </summary>
        const int OFFSET_PLATENUM = 4096;
        /// <summary>
        /// Maximum columns
        /// </summary>
        const int MAX_PLATECOL = 64;
        /// <summary>
        /// Maximum rows
        /// </summary>
        const int MAX_PLATEROW = 64;
        /// <summary>
        /// Maximum numbers of plates
        /// </summary>
        const int MAX_PLATENUM = 99;
        /// <summary>
        /// List of Pmp modelnumbers
        /// </summary>
        private static List<string> m_PumpModelNumbers = new List<string>();
        /// <summary>
        /// List of TCC modelnumbers
        /// </summary>
        private static List<string> m_TCCModelNumbers = new List<string>();
        /// <summary>
        /// List of Injector modelnumbers
        /// </summary>
        private static List<string> m_InjectorsModelNumbers = new List<string>();
        /// <summary>
        /// List of DAD modelnumbers
        /// </summary>
        private static List<string> m_DADModelNumbers = new List<string>();
        /// <summary>
        /// List of RID modelnumbers
        /// </summary>
        private static List<string> m_RIDModelNumbers = new List<string>();
        /// <summary>
        /// List of FLD modelnumbers
        /// </summary>
        private static List<string> m_FLDModelNumbers = new List<string>();
        /// <summary>
        /// List of ELSD modelnumbers
        /// </summary>
        private static List<string> m_ELSDModelNumbers = new List<string>();
        /// <summary>
        /// List of VWD modelnumbers
        /// </summary>
        private static List<string> m_VWDModelNumbers = new List<string>();
        /// <summary>
        /// List of MWD modelnumbers
        /// </summary>
        private static List<string> m_MWDModelNumbers = new List<string>();
        /// <summary>
        /// List of ADC modelnumbers
        /// </summary>
        private static List<string> m_ADCModelNumbers = new List<string>();
        /// <summary>
        /// List of ECD modelnumbers
        /// </summary>
        private static List<string> m_ECDModelNumbers = new List<string>();
        /// <summary>
        /// Equals 0x4000, the value of one step in the two-bit exponent field (bits 14 and 15) of a
        /// packed abundance; UnpackAbundance subtracts it once per shift, so the loop runs as many
        /// times as that field's value.
        /// </summary>
        private static ushort MSFHG_EXPINC = 16384;
        /// <summary>
        /// Defines which operation should be performed
        /// on Chromzedegram/trace/spectrum data
        /// </summary>
        public enum Operate
        {
            /// <summary>
            /// Of each run of equal X values, CheckAndNormalizeXYDataArray keeps only the Y of the
            /// first point.
            /// </summary>
            GetDistinctXandCorrespondingY = 0,
            /// <summary>
            /// Of each run of equal X values, CheckAndNormalizeXYDataArray keeps the running
            /// average of all its Y values.
            /// </summary>
            GetDistinctXandAvgY,
        } ;
        #endregion

        #region Converions

        #region PascalToCString

        /// <summary>
        /// Convert a Pascal string to C# string.
        /// </summary>
        /// <param name="strIn">Pascal string.</param>
        /// <returns>The converted string.</returns>
        public static string PascalToCString(byte[] strIn)
        {
            // Byte 0 holds the character count, and the characters follow from byte 1, one byte
            // each; the array must hold at least strIn[0] + 1 bytes, or indexing throws.
            StringBuilder str = new StringBuilder();

            for (int i = 0; i < strIn[0]; i++)
            {
                // Convert.ToChar maps each byte value to the char with the same code, so bytes
                // above 127 become characters U+0080 to U+00FF.
                char ch = Convert.ToChar(strIn[i + 1]);
                // A zero byte ends the text early even if the length byte promises more, so {5,
                // 'A', 'B', 0, 'X', 'Y'} yields "AB".
                if (0 == ch)
                    break;
                str.Append(ch);
            }
            return str.ToString();
        }

        /// <summary>
        /// Reads a string whose byte 0 is the character count, followed by two-byte characters
        /// starting at byte 1; the array needs 1 + 2 * strIn[0] bytes. For example, {2, 0x41, 0x00,
        /// 0x42, 0x00} yields "AB" on a little-endian machine.
        /// </summary>
        public static string PascalUToCString(byte[] strIn)
        {
            StringBuilder str = new StringBuilder();

            for (int i = 0; i < strIn[0]; i++)
            {
                // Character i sits at offset 2i + 1, and BitConverter reads it in the machine's
                // byte order, not a fixed one.
                ushort charcode = BitConverter.ToUInt16(strIn, i*2+1); // string is uincode
                char ch = Convert.ToChar(charcode); 
                // A zero code unit stops the read before the count is reached, as in
                // PascalToCString.
                if (0 == ch)
                    break;
                str.Append(ch);
            }
            return str.ToString();
        }
        #endregion

		#region byte swapping

        /// <summary>
        /// Endian swapping of a 16-bit short.
        /// </summary>
        /// <param name="i">The short to swap.</param>
        /// <returns>The swapped short.</returns>
        public static short Swap16(short i)
        {
            // The low byte moves up and the high byte moves down; masking the right shift with
            // 0xFF drops the sign bits of a negative short, so 0x1234 becomes 0x3412 and
            // (short)0x80FF becomes (short)0xFF80.
            int temp1 = (i << 8) & 0xFF00;
            int temp2 = (i >> 8) & 0xFF;
            int temp3 = temp1 | temp2;
            return (short)temp3;
        }

        /// <summary>
        /// Endian swapping of Unsigned 16-bit integer.
        /// </summary>
        /// <param name="u">The 16-bit integer to swap.</param>
        /// <returns>The swapped 16-bit integer</returns>
        public static ushort Swap16(ushort u)
        {
            // Same swap for the unsigned type, with no sign extension to clear: 0xABCD becomes
            // 0xCDAB.
            int i = ((u & 0xFF) << 8 | (u >> 8));
            return (ushort)i;
        }

        /// <summary>
        /// Endian swapping of 32-bit integer.
        /// </summary>
        /// <param name="s">The 32-bit integer to swap.</param>
        /// <returns>The swapped 32-bit integer</returns>
        public static int Swap32(int s)
        {
            // Splits the value into its four bytes, lowest first; b4 is taken from the top byte,
            // so a negative input still gives a value from 0 to 255.
            byte b1 = (byte)(s & 0xff);
            byte b2 = (byte)((s & 0xff00) >> 8);
            byte b3 = (byte)((s & 0xff0000) >> 16);
            byte b4 = (byte)((s & 0xff000000) >> 24);
            // Reassembles the bytes in reverse order: 0x12345678 becomes 0x78563412.
            return (int)(b1 << 24 | b2 << 16 | b3 << 8 | b4);
        }

        /// <summary>
        /// Endian swapping of unsigned 32-bit integer.
        /// </summary>
        /// <param name="u">The 32-bit integer to swap.</param>
        /// <returns>The swapped 32-bit integer</returns>
        public static uint Swap32(uint u)
        {
            // Same byte reversal as the signed overload; 0x11223344 becomes 0x44332211.
            byte b1 = (byte)(u & 0xff);
            byte b2 = (byte)((u & 0xff00) >> 8);
            byte b3 = (byte)((u & 0xff0000) >> 16);
            byte b4 = (byte)((u & 0xff000000) >> 24);
            return (uint)(b1 << 24 | b2 << 16 | b3 << 8 | b4);
        }

        /// <summary>
        /// Endian swapping of double.
        /// </summary>
        /// <param name="bytes">The double to swap.</param>
        /// <returns>The swapped double</returns>
        public static double SwapDouble(byte[] bytes)
        {
            // Reverses the first eight bytes and lets BitConverter read them in the machine's byte
            // order, so on a little-endian machine a big-endian stored double decodes correctly;
            // the array must hold at least eight bytes, and later bytes are ignored.
            byte[] tempBytes = new byte[8];
            tempBytes[0] = bytes[7];
            tempBytes[1] = bytes[6];
            tempBytes[2] = bytes[5];
            tempBytes[3] = bytes[4];
            tempBytes[4] = bytes[3];
            tempBytes[5] = bytes[2];
            tempBytes[6] = bytes[1];
            tempBytes[7] = bytes[0];
            return BitConverter.ToDouble(tempBytes, 0);
        }

        /// <summary>
        /// Endian swapping of single.
        /// </summary>
        /// <param name="bytes">The single to swap.</param>
        /// <returns>The swapped single</returns>
        public static float SwapSingle(byte[] bytes)
        {
            // Four-byte version of SwapDouble: bytes 0 to 3 are reversed and then read as a float
            // in the machine's byte order.
            byte[] tempBytes = new byte[4];
            tempBytes[0] = bytes[3];
            tempBytes[1] = bytes[2];
            tempBytes[2] = bytes[1];
            tempBytes[3] = bytes[0];

            return BitConverter.ToSingle(tempBytes, 0);
        }
        #endregion byte swapping

        #region UnpackAbundance

        /// <summary>
        /// Converts a single Abundance count into a full count.
        /// </summary>
        /// <param name="packed">Packed count.</param>
        /// <returns>Abundance count.</returns>
        public static uint UnpackAbundance(short packed)
        {
            // The top two bits of the 16-bit value hold a shift count of 0 to 3, and the low 14
            // bits hold the mantissa; a negative short still yields 0xC000 here because the mask
            // keeps only bits 14 and 15.
            int exp = packed & 0xc000;
            int abundance = packed & 0x3fff;

            // Each pass multiplies by 8 and removes one exponent step. For example, 0x4005 gives 5
            // << 3 = 40, 0x8003 gives 3 << 6 = 192, and 0xC001 gives 1 << 9 = 512, so the largest
            // result is 0x3FFF << 9.
            while (exp != 0)
            {
                abundance <<= 3;
                exp -= MSFHG_EXPINC;
            }
            return (uint)abundance;
        }
        #endregion

        #region Misc convert

        /// <summary>
        /// Get the index of the calendar month based on the specified culture-independent abbreviated name of a month.
        /// </summary>
        /// <param name="month">Name of a month.</param>
        /// <returns>Integer value represents a month.</returns>
        public static int GetNumberOfMonth(string month)
        {
            // Upper-cases the name with the invariant culture, so "jan", "Jan" and "JANUARY" all
            // give 1; only English three-letter or full names match, and a null name throws before
            // the switch.
            switch (month.ToUpper(CultureInfo.InvariantCulture))
            {
                case "JAN":
                case "JANUARY":
                    return 1;
                case "FEB":
                case "FEBRUARY":
                    return 2;
                case "MAR":
                case "MARCH":
                    return 3;
                case "APR":
                case "APRIL":
                    return 4;
                case "MAY":
                    return 5;
                case "JUN":
                case "JUNE":
                    return 6;
                case "JUL":
                case "JULY":
                    return 7;
                case "AUG":
                case "AUGUST":
                    return 8;
                case "SEP":
                case "SEPTEMBER":
                    return 9;
                case "OCT":
                case "OCTOBER":
                    return 10;
                case "NOV":
                case "NOVEMBER":
                    return 11;
                case "DEC":
                case "DECEMBER":
                    return 12;
                // Any other text, including the empty string, yields -1 rather than an exception,
                // so callers must check for it.
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Given a device modelnumber and instrument file, this method helps to get corresponding device name and devicetype metadata.
        /// </summary>
        /// <param name="instrumentType">XmlDocument associated with ".cds" file.</param>
        /// <param name="DeviceModelNumber">Model number of a device.</param>
        /// <param name="deviceName">Name of a device.</param>
        /// <param name="deviceType">Type of a device.</param>
        /// <param name="storedType">Type of a data stored.</param>
        public static void GetDeviceNameDeviceTypeAndStoredDataType(ref XmlDocument instrumentType, string DeviceModelNumber, out string deviceName, out DeviceType deviceType, out StoredDataType storedType)
        {
            // The out values start at None so that they hold defined values if an exception
            // escapes.
            deviceName = string.Empty;
            deviceType = DeviceType.None;
            storedType = StoredDataType.None;
            // Quote marks, apostrophes and spaces at either end are stripped, so a quoted value
            // such as "'g1315b'" becomes G1315B; this runs outside the try, so a null model number
            // throws without the trace message.
            char[] removeChar = new char[] { '"', ' ', '\'' };
            DeviceModelNumber = DeviceModelNumber.ToUpper().Trim(removeChar);
            try
            {
                string unknownDev = DeviceModelNumber.Trim().ToUpper(CultureInfo.InvariantCulture);
                // The document must have a Devices element under its root, and each child of
                // Devices must be an element with ModelNumber and DeviceType children; otherwise
                // an exception is thrown, traced by the catch below, and rethrown.
                XmlNode docElement = instrumentType.DocumentElement;
                XmlNode childNode = docElement.SelectSingleNode("Devices");
                // Devices are scanned in document order, and the first whose ModelNumber equals
                // the normalized input (compared after upper-casing the stored text) decides the
                // result.
                for (XmlNode devNode = childNode.FirstChild; devNode != null; devNode = devNode.NextSibling)
                {
                    XmlElement devElement = (XmlElement)devNode;
                    XmlNode devModelNumberNode = devElement.SelectSingleNode("ModelNumber");
                    string devModelNumberValue = devModelNumberNode.InnerText;
                    // Only the stored value is upper-cased, not trimmed, so surrounding whitespace
                    // in the XML text prevents a match.
                    if (DeviceModelNumber == devModelNumberValue.ToUpper(CultureInfo.InvariantCulture))
                    {
                        XmlNode devTypeNode = devElement.SelectSingleNode("DeviceType");
                        string devTypeValue = devTypeNode.InnerText;
                        // DeviceType text is matched case-sensitively against a fixed set of
                        // names; unrecognized text leaves deviceType at None, which leads to the
                        // ArgumentException below.
                        switch (devTypeValue)
                        {
                            case "TandemQuadrupole":
                                deviceType = DeviceType.TandemQuadrupole;
                                break;
                            case "MSTOF":
                                deviceType = DeviceType.TimeOfFlight;
                                break;
                            case "Quadrupole":
                                deviceType = DeviceType.SingleQuadrupole;
                                break;
                            case "MSQTOF":
                                deviceType = DeviceType.HighResTimeOfFlight;
                                break;
                            case "IsoPump":
                                deviceType = DeviceType.IsoPump;
                                break;
                            case "QuatPump":
                                deviceType = DeviceType.QuatPump;
                                break;
                            case "BinaryPump":
                                deviceType = DeviceType.BinaryPump;
                                break;
                            case "ALS":
                                deviceType = DeviceType.Autoinjector;
                                break;
                            case"VariableWavelengthDetector":
                                deviceType = DeviceType.VWD;
                                break;
                            case"MultiWavelengthDetector":
                                deviceType = DeviceType.MWD;
                                break;
                            case "DiodeArrayDetector":
                                deviceType = DeviceType.DAD;
                                break;
                            case "ThermostattedColumnCompartment":
                                deviceType = DeviceType.ThermostattedColumnCompartment;
                                break;
                            case "WellPlateSampler":
                                deviceType = DeviceType.WPS;
                                break;
                            case "MicroWellPlateSampler":
                                deviceType = DeviceType.MWPS;
                                break;
                            case "ChipCube":
                                deviceType = DeviceType.ChipCube;
                                break;
                            case "AnalogDigitalConverter":
                                deviceType = DeviceType.AnalogDigitalConverter;
                                break;
                            case "RefractiveIndexDetector":
                                deviceType = DeviceType.RID;
                                break;
                            case "FluorescenceDetector":
                                deviceType = DeviceType.FLD;
                                break;
                            case "CapillaryPump":
                                deviceType = DeviceType.CapillaryPump;
                                break;
                            case "NanoPump":
                                deviceType = DeviceType.NanoPump;
                                break;
                            case "CANValves":
                                deviceType = DeviceType.CanValves;
                                break;
                            case "CTCPAL":
                                deviceType = DeviceType.CTCPAL;
                                break;
                            case "EvaporativeLightScatteringDetector":
                                deviceType = DeviceType.ELS;
                                break;
                        }

                        // StoredType is read only for a recognized device type; a missing
                        // StoredType node then throws, while unrecognized text leaves storedType
                        // at None without an error.
                        if (deviceType != DeviceType.None)
                        {
                            XmlNode storedTypeNode = devElement.SelectSingleNode("StoredType");
                            string storedTypeValue = storedTypeNode.InnerText;
                            switch (storedTypeValue)
                            {
                                case "Spectra":
                                    storedType = StoredDataType.Spectra;
                                    break;
                                case "Chromatograms":
                                    storedType = StoredDataType.Chromatograms;
                                    break;
                                case "InstrumentCurves":
                                    storedType = StoredDataType.InstrumentCurves;
                                    break;
                                case "MassSpectra":
                                    storedType = StoredDataType.MassSpectra;
                                    break;
                                case "All":
                                    storedType = StoredDataType.All;
                                    break;
                            }
                        }
                        // Stops at the first matching model number whether or not its type was
                        // recognized, so a later duplicate entry is never consulted.
                        break;
                    }
                }
                // Both "no device with this model number" and "device type text not recognized"
                // end here as the same ArgumentException.
                if (deviceType == DeviceType.None)
                {
                    throw (new ArgumentException("Unknown device type specified"));
                }
                else
                {
                    // The name is looked up by type, not by model number, so all model numbers
                    // that map to one DeviceType get the same name.
                    IBDAFileInformation fileInfo = DeviceConfigInfo.GetDeviceConfigInformation();
                    deviceName = fileInfo.GetDeviceName(deviceType);
                }
            }
            catch (Exception ex)
            {
                // Logs the normalized model number with the message and rethrows the same
                // exception; GetSpecifiedDeviceFromModelNumber relies on this throw to fall back
                // to the fixed table.
                Trace.WriteLine("Error occured during obtaining device name from model number " +
                    DeviceModelNumber.ToString() +
                    " : Message - " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Given a device modelnumber , this method helps to get corresponding device name and devicetype metadata.
        /// </summary>
        /// <param name="DeviceModelNumber">Model number of a device.</param>
        /// <param name="deviceName">Name of a device.</param>
        /// <param name="deviceType">Type of a device.</param>
        /// <param name="storedType">Type of a data stored.</param>
        public static void GetDeviceNameDeviceTypeAndStoredDataType(string DeviceModelNumber, out string deviceName, out DeviceType deviceType, out StoredDataType storedType)
        {
            // Same outputs as the XML overload, but the mapping is fixed in code, and each case
            // sets the DeviceType and StoredDataType together.
            deviceName = string.Empty;
            deviceType = DeviceType.None;
            storedType = StoredDataType.None;
            try
            {
                // Only surrounding whitespace is trimmed and the case is made invariant upper;
                // quote marks are not stripped here, unlike the XML overload. For example, " dad "
                // becomes "DAD", which maps to DeviceType.DAD with Spectra storage.
                string unknownDev = DeviceModelNumber.Trim().ToUpper(CultureInfo.InvariantCulture);
                // When adding a model number, also add it to the matching list in FillModelNumbers
                // if GetSpecifiedDeviceFromModelNumber should accept it; a list entry that has no
                // case here makes that method throw.
                switch (unknownDev)
                {
                    case "G1946A":
                        deviceType = DeviceType.TandemQuadrupole;
                        storedType = StoredDataType.MassSpectra;
                        break;
                    case "G6210A":
                    case "G6220A":
                        deviceType = DeviceType.TimeOfFlight;
                        storedType = StoredDataType.MassSpectra;
                        break;
                    case "G6410A":
                        deviceType = DeviceType.SingleQuadrupole;
                        storedType = StoredDataType.MassSpectra;
                        break;
                    case "G6510A":
                    case "G6520A":
                        deviceType = DeviceType.HighResTimeOfFlight;
                        storedType = StoredDataType.MassSpectra;
                        break;
                    case "G1310A":
                    case "G1310B":
                        deviceType = DeviceType.IsoPump;
                        storedType = StoredDataType.InstrumentCurves;
                        break;
                    case "G1311A":
                    case "G1311B":
                    case "G1311C":
                    case "G4204A":
                    case "G5611A":
                        deviceType = DeviceType.QuatPump;
                        storedType = StoredDataType.InstrumentCurves;
                        break;
                    case "G1312A":
                    case "G1312B":
                    case "G4220A":
                    case "G1312C":
                    case "G4220B":
                    case "G4302A":
                        deviceType = DeviceType.BinaryPump;
                        storedType = StoredDataType.InstrumentCurves;
                        break;
                    case "G1313A":
                    case "G1329A":
                    case "G1329B":
                    case "G4303A":
                        deviceType = DeviceType.Autoinjector;
                        storedType = StoredDataType.InstrumentCurves;
                        break;
                    case "G1314A":
                    case "G1314B":
                    case "G1314C":
                    case "G1314D":
                    case "G1314E":
                    case "G1314F":
                        deviceType = DeviceType.VWD;
                        storedType = StoredDataType.Spectra;
                        break;
                    case "G1365A":
                    case "G1365B":
                    case "G1365C":
                    case "G1365D":
                        deviceType = DeviceType.MWD;
                        storedType = StoredDataType.Chromatograms;
                        break;
                    case "G1315A":
                    case "G1315B":
                    case "G1315C":
                    case "G1315D":
                    case "HP 1040A":
                    case "DAD":
                    case "1050DAD":
                    case "G4212A":
                    case "G4212B":
                        deviceType = DeviceType.DAD;
                        storedType = StoredDataType.Spectra;
                        break;
                    case "G1316A":
                    case "G1316B":
                    case "G1316C":
                        deviceType = DeviceType.ThermostattedColumnCompartment;
                        storedType = StoredDataType.InstrumentCurves;
                        break;
                    case "G1367A":
                    case "G1367B":
                    case "G1367C":
                    case "G1367D":
                    case "G4226A":
                    case "G1367E": 
                    case "G5667A":
                        deviceType = DeviceType.WPS;
                        storedType = StoredDataType.InstrumentCurves;
                        break;
                    case "G1377A":
                    case "G1378A":
                        deviceType = DeviceType.MWPS;
                        storedType = StoredDataType.InstrumentCurves;
                        break;
                    case "G4240A":
                        deviceType = DeviceType.ChipCube;
                        storedType = StoredDataType.InstrumentCurves;
                        break;
                    case "ADC35900E":
						case "35900":
                        deviceType = DeviceType.AnalogDigitalConverter;
                        storedType = StoredDataType.Spectra;
                        break;
                    case "G1362A":
                        deviceType = DeviceType.RID;
                        storedType = StoredDataType.Spectra;
                        break;
                    case "G1321A":
                    case "G1321B":
                    case "G1321C":
                        deviceType = DeviceType.FLD;
                        storedType = StoredDataType.Chromatograms;
                        break;
                    case "G1376A":
                        deviceType = DeviceType.CapillaryPump;
                        storedType = StoredDataType.InstrumentCurves;
                        break;
                    case "G2226A":
                        deviceType = DeviceType.NanoPump;
                        storedType = StoredDataType.InstrumentCurves;
                        break;
                    case "G1157A":
                    case "G1157B":
                    case "G1158A":
                    case "G1158B":
                    case "G1159A":
                    case "G1160A":
                    case "G1162A":
                    case "G1163A":
                    case "G1170A":
                        deviceType = DeviceType.CanValves;
                        storedType = StoredDataType.InstrumentCurves;
                        break;
                    case "CTCPAL":
                        deviceType = DeviceType.CTCPAL;
                        storedType = StoredDataType.InstrumentCurves;
                        break;
                    case "G4218A":
                    case "G4260A":
                    case "G4261A":
                    case "G4260B":
                    case "G4261B":
                    case "LT-ELSD":
                        deviceType = DeviceType.ELS;
                        storedType = StoredDataType.Spectra;
                        break;
                    case "G4286A":
                    case "G4287A":
                    case "G4288A":
                    case "G4289A":
                    case "G4290A":
                    case "G4286B":
                    case "G4287B":
                    case "G4288B":
                    case "G4289B":
                    case "G4290B":
                    case "G4291B":
                    case "G4292B":
                    case "G4293B":
                    case "G4288C":
                    case "G4289C":
                    case "G4290C":
                    case "G4293C":
                    case "G4294B":
                        deviceType = DeviceType.VWD;
                        storedType = StoredDataType.Spectra;
                        break;
                    // storedType stays None here, but the throw below means callers never see that
                    // pair returned.
                    default:
                        deviceType = DeviceType.None;
                        break;
                }
                // An unknown model number is reported as an ArgumentException, which is traced and
                // rethrown by the catch.
                if (deviceType == DeviceType.None)
                {
                    throw (new ArgumentException("Unknown device type specified"));
                }
                else
                {
                    // The device name comes from the shared configuration information, keyed by
                    // the resolved DeviceType.
                    IBDAFileInformation fileInfo = DeviceConfigInfo.GetDeviceConfigInformation();
                    deviceName = fileInfo.GetDeviceName(deviceType);
                }
            }
            catch (Exception ex)
            {
                // Logs the original model number text and rethrows the exception unchanged, so
                // callers still see the ArgumentException or the configuration error.
                Trace.WriteLine("Error occured during obtaining device name from model number " + 
                    DeviceModelNumber.ToString() + 
                    " : Message - " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Given a ModelNumber this method returns if the device type corresponding to this model number is the same as the deviceclass
        /// input given.
        /// </summary>
        /// <param name="modelNumber">Modelnumber</param>
        /// <param name="instrumentType">XmlDocument of ".cds" file.</param>
        /// <param name="deviceType">Type of a device.</param>
        /// <returns> True - if modelnumber is for the specified device type(deviceClass)</returns>
        public static bool GetSpecifiedDeviceFromModelNumber(ref XmlDocument instrumentType, string modelNumber, string deviceClass, out DeviceType deviceType)
        {
            // The model-number lists are static and filled on first use, so this call must come
            // before any list lookup below.
            bool retVal = false;
            FillModelNumbers();
            // Both checks throw ArgumentException for null or empty input, so the out parameter is
            // never assigned on those paths.
            if (string.IsNullOrEmpty(modelNumber))
            {
                throw new ArgumentException("Device model number can not be null or Empty");
            }
            if (string.IsNullOrEmpty(deviceClass))
            {
                throw new ArgumentException("Device category can not be null or Empty");
            }

            // The class code is matched case-sensitively and exactly, so "pmp" or " PMP" reaches
            // the default and throws NotImplementedException.
            switch (deviceClass)
            {
                case "PMP":
                    // List.Contains compares exactly, with no trimming or case folding, so
                    // "g1310a" is not found even though the table lookups would accept it.
                    retVal = m_PumpModelNumbers.Contains(modelNumber);
                    break;
                case "THM":
                    retVal = m_TCCModelNumbers.Contains(modelNumber);
                    break;
                case "DAD":
                    retVal = m_DADModelNumbers.Contains(modelNumber);
                    break;
                case "RID":
                    retVal = m_RIDModelNumbers.Contains(modelNumber);
                    break;
                case "VWD":
                    retVal = m_VWDModelNumbers.Contains(modelNumber);
                    break;
                case "FLD":
                    retVal = m_FLDModelNumbers.Contains(modelNumber);
                    break;
                case "MWD":
                    retVal = m_MWDModelNumbers.Contains(modelNumber);
                    break;
                case "ELS":
                    retVal = m_ELSDModelNumbers.Contains(modelNumber);
                    break;
                case "ADC":
                    retVal = m_ADCModelNumbers.Contains(modelNumber);
                    break;
                case "ECD":
                    retVal = m_ECDModelNumbers.Contains(modelNumber);
                    break;
                case "ALS":
                    retVal = m_InjectorsModelNumbers.Contains(modelNumber);
                    break;
				// Codes without a list are rejected here rather than returning false, so callers
				// must pass only the listed class codes.
				default:
					throw new NotImplementedException( "Device category not supported: " + deviceClass );
            }
            // deviceType is None whenever the model number is not in the class list; on a match it
            // is resolved below and may be more specific than the class, such as CapillaryPump or
            // NanoPump for "PMP", or WPS, MWPS or CTCPAL for "ALS".
            deviceType = DeviceType.None;
            if (retVal)
            {
                string deviceName;
                StoredDataType storedType;
                // The XML document is tried first; any exception from it, such as an unknown model
                // number, a missing node or a configuration error, switches to the fixed table.
                try
                {
                    GetDeviceNameDeviceTypeAndStoredDataType(ref instrumentType, modelNumber, out deviceName, out deviceType, out storedType);
                }
                catch
                {
                    // If the fixed table also fails, its exception leaves this method and no value
                    // is returned.
                    GetDeviceNameDeviceTypeAndStoredDataType(modelNumber, out deviceName, out deviceType, out storedType);
                }
            }
            // The return value reflects only list membership; the resolved deviceType is returned
            // through the out parameter.
            return retVal;
        }

        /// <summary>
        /// Given a ModelNumber this method returns if the device type corresponding to this model number is the same as the deviceclass
        /// input given.
        /// </summary>
        /// <param name="modelNumber">Model number.</param>
        /// <param name="deviceType">Type of a device.</param>
        /// <returns>True - if modelnumber is for the specified device type(deviceClass)</returns>
        public static bool GetSpecifiedDeviceFromModelNumber(string modelNumber, string deviceClass, out DeviceType deviceType)
        {
            // Same check as the XML overload, but the type comes only from the fixed model-number
            // table.
            bool retVal = false;
            // Fills the shared lists on first use; later calls return immediately.
            FillModelNumbers();
            if (string.IsNullOrEmpty(modelNumber))
            {
                throw new ArgumentException("Device model number can not be null or Empty");
            }
            if (string.IsNullOrEmpty(deviceClass))
            {
                throw new ArgumentException("Device category can not be null or Empty");
            }

            // Same case-sensitive class codes as the XML overload; an unlisted code throws
            // NotImplementedException.
            switch (deviceClass)
            {
                case "PMP":
                    retVal = m_PumpModelNumbers.Contains(modelNumber);
                    break;
                case "THM":
                    retVal = m_TCCModelNumbers.Contains(modelNumber);
                    break;
                case "DAD":
                    retVal = m_DADModelNumbers.Contains(modelNumber);
                    break;
                case "RID":
                    retVal = m_RIDModelNumbers.Contains(modelNumber);
                    break;
                case "VWD":
                    retVal = m_VWDModelNumbers.Contains(modelNumber);
                    break;
                case "FLD":
                    retVal = m_FLDModelNumbers.Contains(modelNumber);
                    break;
                case "MWD":
                    retVal = m_MWDModelNumbers.Contains(modelNumber);
                    break;
                case "ELS":
                    retVal = m_ELSDModelNumbers.Contains(modelNumber);
                    break;
                case "ADC":
                    retVal = m_ADCModelNumbers.Contains(modelNumber);
                    break;
                case "ECD":
                    retVal = m_ECDModelNumbers.Contains(modelNumber);
                    break;
                case "ALS":
                    retVal = m_InjectorsModelNumbers.Contains(modelNumber);
                    break;
				default:
					throw new NotImplementedException( "Device category not supported: " + deviceClass );
            }
            // Stays None when the model number is absent from the class list.
            deviceType = DeviceType.None;
            if (retVal)
            {
                string deviceName;
                StoredDataType storedType;
                // Every entry in the class lists has a case in the fixed table, so a listed model
                // number resolves; an entry added to a list without a table case would make this
                // call throw ArgumentException.
                GetDeviceNameDeviceTypeAndStoredDataType(modelNumber, out deviceName, out deviceType, out storedType);
            }
            return retVal;
        }
        #endregion Misc convert
        #endregion

        #region Plate position

        /// <summary>
        /// Prefill the instrumentInformation
        /// </summary>
        private static void FillModelNumbers()
        {
            // The VWD list's count serves as the "already filled" flag for all the lists, so it
            // must stay the first list filled and must never end up empty, or a second call would
            // append duplicates to the others.
            if (m_VWDModelNumbers.Count > 0)
            {
                return;
            }

            // Entries are matched exactly by GetSpecifiedDeviceFromModelNumber, so they must be
            // upper-case and untrimmed exactly as callers pass them.
            m_VWDModelNumbers.Add("G1314A");
            m_VWDModelNumbers.Add("G1314B");
            m_VWDModelNumbers.Add("G1314C");
            m_VWDModelNumbers.Add("G1314D");
            m_VWDModelNumbers.Add("G1314E");

            m_DADModelNumbers.Add("G1315A");
            m_DADModelNumbers.Add("G1315B");
            m_DADModelNumbers.Add("G1315C");
            m_DADModelNumbers.Add("G1315D");
            m_DADModelNumbers.Add("HP 1040A");
            m_DADModelNumbers.Add("DAD");
            m_DADModelNumbers.Add("1050DAD");
            m_DADModelNumbers.Add("G4212A");
            m_DADModelNumbers.Add("G4212B");

            // Under class code "ADC" both strings resolve to DeviceType.AnalogDigitalConverter in
            // the fixed table.
            m_ADCModelNumbers.Add("ADC35900E");
				m_ADCModelNumbers.Add("35900");

            m_RIDModelNumbers.Add("G1362A");

            m_FLDModelNumbers.Add("G1321A");

            m_MWDModelNumbers.Add("G1365B");

            m_ELSDModelNumbers.Add("LT-ELSD");
            m_ELSDModelNumbers.Add("G4218A");
            m_ELSDModelNumbers.Add("G4260A");
            m_ELSDModelNumbers.Add("G4261A");
            m_ELSDModelNumbers.Add("G4260B");
            m_ELSDModelNumbers.Add("G4261B");

            // The "PMP" class spans several pump types; the fixed table maps these entries to
            // IsoPump, QuatPump, BinaryPump, CapillaryPump or NanoPump.
            m_PumpModelNumbers.Add("G1310A");
            m_PumpModelNumbers.Add("G1311A");
            m_PumpModelNumbers.Add("G1312A");
            m_PumpModelNumbers.Add("G1312B");
            m_PumpModelNumbers.Add("G1376A");
            m_PumpModelNumbers.Add("G2226A");
            m_PumpModelNumbers.Add("G4220A");

            // The "ALS" class includes autoinjectors, well-plate samplers, micro well-plate
            // samplers and the CTCPAL entry, so the resolved DeviceType varies within it.
            m_InjectorsModelNumbers.Add("G1313A");
            m_InjectorsModelNumbers.Add("G1329A");
            m_InjectorsModelNumbers.Add("G1329B");
            m_InjectorsModelNumbers.Add("CTCPAL");
            m_InjectorsModelNumbers.Add("G1367A");
            m_InjectorsModelNumbers.Add("G1367B");
            m_InjectorsModelNumbers.Add("G1367C");
            m_InjectorsModelNumbers.Add("G1367D");
            m_InjectorsModelNumbers.Add("G1377A");
            m_InjectorsModelNumbers.Add("G1378A");
            m_InjectorsModelNumbers.Add("G4226A");

            m_TCCModelNumbers.Add("G1316A");
            m_TCCModelNumbers.Add("G1316B");
            m_TCCModelNumbers.Add("G1316C");


        }
        #endregion

        /// <summary>
        /// Produce mz and intensity vector for a given spectrum data
        /// </summary>
        /// <param name="fArray">Spectrum raw data</param>
        /// <param name="dMZ">MZ axis data</param>
        /// <param name="dIntensity">Intensity axis data</param>
        public static void ProduceMZAndIntensityVectors(float[] fArray, out double[] dMZ, out double[] dIntensity)
        {
            // The input alternates m/z and intensity values: [mz0, i0, mz1, i1, ...]. An odd
            // trailing element is dropped, so a length of 5 gives two points from indexes 0 to 3,
            // and a null array throws.
            int count = fArray.Length / 2;
            dMZ = new double[count];
            dIntensity = new double[count];

            // i walks the even indexes and j = i / 2 is the output slot, so pair (fArray[2j],
            // fArray[2j + 1]) becomes point j.
            for (int i = 0; i < count * 2; i += 2)
            {
                int j = i / 2;
                dMZ[j] = fArray[i];
                dIntensity[j] = fArray[i + 1];
            }
        }


        /// <summary>
        /// Check the X and Y arrays of a curve and normalize them: one point per distinct X value (its
        /// first Y, or the average of its Y values) and evenly spaced X values (Y interpolated linearly)
        /// </summary>
        /// <param name="xArray">X values, ascending</param>
        /// <param name="yArray">Y values</param>
        /// <param name="operation">What to keep of the Y values of a repeated X value</param>
        /// <returns>False when the arrays do not hold a curve of at least two distinct ascending X values</returns>
        public static bool CheckAndNormalizeXYDataArray<T>(ref T[] xArray, ref T[] yArray, Operate operation)
        {
            // Rejects input before any work; on every false return the caller's arrays are left
            // unchanged, because they are replaced only at the end.
            if (xArray == null || yArray == null || xArray.Length != yArray.Length || xArray.Length < 2)
            {
                return false;
            }
            List<double> x = new List<double>();
            List<double> y = new List<double>();
            // Counts how many points have been merged into the current last X, for the running
            // average.
            int repeats = 1;
            for (int i = 0; i < xArray.Length; i++)
            {
                double xValue = Convert.ToDouble(xArray[i], CultureInfo.InvariantCulture);
                double yValue = Convert.ToDouble(yArray[i], CultureInfo.InvariantCulture);
                // X values must not decrease; a single drop anywhere makes the whole call return
                // false.
                if (x.Count > 0 && xValue < x[x.Count - 1])
                {
                    return false;
                }
                // Consecutive equal X values collapse to one point; only neighbours are compared,
                // which is enough because the check above ensures ascending order.
                if (x.Count > 0 && xValue == x[x.Count - 1])
                {
                    if (operation == Operate.GetDistinctXandAvgY)
                    {
                        // Running mean: for Y values 2, 4 and 9 at one X, the stored Y goes 2,
                        // then (2*1 + 4)/2 = 3, then (3*2 + 9)/3 = 5, the true average.
                        y[y.Count - 1] = (y[y.Count - 1] * repeats + yValue) / (repeats + 1);
                        repeats++;
                    }
                    // With GetDistinctXandCorrespondingY the repeated point is skipped, so the
                    // first Y is kept.
                    continue;
                }
                x.Add(xValue);
                y.Add(yValue);
                repeats = 1;
            }
            // For example, X = {1, 1, 1} collapses to a single point and is rejected.
            int count = x.Count;
            if (count < 2)
            {
                return false;
            }

            // The output has as many points as there are distinct X values, evenly spaced from the
            // first X to the last. For example, X = {0, 1, 3} gives a delta of 1.5 and new X
            // values {0, 1.5, 3}.
            double delta = (x[count - 1] - x[0]) / (count - 1);
            T[] normalizedX = new T[count];
            T[] normalizedY = new T[count];
            int k = 0;
            // k marks the segment [x[k], x[k+1]] that holds the current sample; it only moves
            // forward because the sample X values increase.
            for (int i = 0; i < count; i++)
            {
                double xValue = x[0] + i * delta;
                // k stops at count - 2 so that k + 1 is always a valid index, even when rounding
                // puts the last sample a little past the final X.
                while (k < count - 2 && x[k + 1] < xValue)
                {
                    k++;
                }
                // Linear interpolation within the segment. With X = {0, 1, 3} and Y = {0, 10, 30},
                // sample 1.5 uses k = 1 and gives 10 + 20 * 0.5 / 2 = 15, so Y becomes {0, 15,
                // 30}.
                double yValue = y[k] + (y[k + 1] - y[k]) * (xValue - x[k]) / (x[k + 1] - x[k]);
                // Converts back to T through Convert, so for an integer T each resampled value is
                // rounded to the nearest whole number, with halves going to the even neighbour.
                normalizedX[i] = (T)Convert.ChangeType(xValue, typeof(T), CultureInfo.InvariantCulture);
                normalizedY[i] = (T)Convert.ChangeType(yValue, typeof(T), CultureInfo.InvariantCulture);
            }
            // The caller's references now point to new arrays; the original arrays are not
            // modified.
            xArray = normalizedX;
            yArray = normalizedY;
            return true;
        }

        /// <summary>
        /// Determine which plate number this position # is
        /// </summary>
        private static int PlatePosGetPlateNum(int nPlatePosNumber)
        {
            // A position number packs plate * 4096 + (row - 1) * 64 + (column - 1); dividing by
            // OFFSET_PLATENUM recovers the plate, for example 4288 / 4096 = 1.
            int nPlateNumber = 0;
            // Integer arithmetic adjustments: i.e. relies on
            //   integer truncation.
            nPlateNumber = nPlatePosNumber / OFFSET_PLATENUM;
            // Any plate outside 0 to 99, including one from a negative number below -4095, is
            // reported as 0, which callers treat as "not a plate position".
            if (nPlateNumber > MAX_PLATENUM || nPlateNumber < 0)
            {
                nPlateNumber = 0;
            }
            return nPlateNumber;
        }//end PlatePosGetPlateNum()


        /// <summary>
        /// Determine which column in a plate this position is
        /// </summary>
        private static int PlatePosGetColumn(int nPlatePosNumber)
        {
            // Returns 0 when the number has no valid plate, so a column of 0 means "none".
            int nPlateNumber = 0, nPlateCol = 0;

            // This macro will return the column location for a
            //   plate position number.  Plate < 1 isn't valid.
            nPlateNumber = nPlatePosNumber / OFFSET_PLATENUM;
            // Plate 0 is a vial number, not a plate position, so only plates 1 to 99 are decoded.
            if (nPlateNumber > 0 && nPlateNumber <= MAX_PLATENUM)
            {
                // Drops the plate part, leaving the 0 to 4095 offset within the plate.
                nPlatePosNumber %= OFFSET_PLATENUM;
                // The low part modulo 64 is the zero-based column; adding 1 makes it 1-based, so
                // 4288 gives 192 % 64 = 0 and column 1.
                nPlateCol = OFFSET_PLATECOL + (nPlatePosNumber % OFFSET_PLATEROW);
            }
            return nPlateCol;
        }//end PlatePosGetColumn()


        /// <summary>
        /// Determine which row in the plate this position is
        /// </summary>
        private static int PlatePosGetRow(int nPlatePosNumber)
        {
            int nPlateNumber = 0, nPlateRow = 0;

            // Same plate check as PlatePosGetColumn; the row is 0 when the plate is outside 1 to
            // 99.
            nPlateNumber = nPlatePosNumber / OFFSET_PLATENUM;
            if (nPlateNumber > 0 && nPlateNumber <= MAX_PLATENUM)
            {
                // Keeps only the offset within the plate before splitting it into rows.
                nPlatePosNumber %= OFFSET_PLATENUM;
                // Integer division by 64 gives the zero-based row, and OFFSET_PLATECOL (1) makes
                // it 1-based, so 4288 gives 192 / 64 + 1 = 4, which the caller turns into 'D'.
                nPlateRow = OFFSET_PLATECOL + (nPlatePosNumber / OFFSET_PLATEROW);
            }
            return nPlateRow;
        }//end PlatePosGetRow()


        /// <summary>
        /// Convert the plate position integer into alphanumeric form(i.e. D, 1)
        /// </summary>
        /// <param name="samplePos">The integer representation of the position</param>
        /// <param name="shortFormat">Whether the caller wants the sopmplePos converted into
        ///
        /// Plate-row-column(false) or just row-column(true).  For example,
        ///   a true value would be D,1(instead of 1D1) for the same input;</param>
        /// <returns>The alphanumeric string representing the integer position</returns>
        public static string GetSamplePositionStringFromNumber(int samplePos, bool shortFormat)
        {
            // Cases are checked in order: a valid plate, then the blank-run value -1, then other
            // negatives, and otherwise a plain vial number.
            string platePos = "";
            int plateNum;
            try
            {
                // A number of 409600 or more gives plate 0 here, so it falls through to the vial
                // branch below.
                plateNum = PlatePosGetPlateNum(samplePos);
                if (plateNum > 0)
                {
                    if (shortFormat)
                    {
                        // The row letter is 'A' + row - 1, so row 4 gives 'D'; the short format
                        // passes the letter and the column, for example 4288 gives D and 1.
                        platePos = String.Format(CultureInfo.InvariantCulture, Resource.Str_PlatePositionShort,
                            Convert.ToChar(Convert.ToInt32('A') + PlatePosGetRow(samplePos) - 1), PlatePosGetColumn(samplePos));
                    }
                    else
                    {
                        // The long format also passes the plate number first, so 4288 gives plate
                        // 1, row D, column 1.
                        platePos = String.Format(CultureInfo.InvariantCulture, Resource.Str_PlatePosition, plateNum,
                            Convert.ToChar(Convert.ToInt32('A') + PlatePosGetRow(samplePos) - 1), PlatePosGetColumn(samplePos));
                    }
                }
                else if (PLATEPOS_BLANKRUN == samplePos)
                {
                    // A blank run is returned as the literal "-1" rather than as a resource text.
                    platePos = "-1";
                }
                else if (samplePos < 0)
                {
                    // Every other negative value, such as PLATEPOS_INVALID (-999), gets the
                    // invalid text.
                    platePos = Resource.Str_Invalid;
                }
                else
                {
                    // A non-negative number below 4096 is a plain vial number, formatted through
                    // the "Str_VialPosition" resource.
                    platePos = String.Format(CultureInfo.InvariantCulture, BaseUtilities.GetResourceString("Str_VialPosition", false), samplePos);
                }
            }
            catch
            {
                // A formatting or resource failure yields an empty string instead of an exception.
                platePos = "";
            }
            return platePos;
        }//end GetSamplePositionStringFromNumber()



        /// <summary>
        /// Convert the plate position integer into alphanumeric form, i.e. D,1
        /// </summary>
        /// <param name="samplePos">The integer representation of the position</param>
        /// <returns>The alphanumeric string representing the integer position</returns>
        public static string GetSamplePositionStringFromNumber(int samplePos)
        {
            return GetSamplePositionStringFromNumber(samplePos, false);
        }//end GetSamplePositionStringFromNumber()


        /// <summary>
        /// Copy a directory (and its contents) to a destination.  Uses recursion to complete.
        /// </summary>
        /// <param name="source">The directory path to copy</param>
        /// <param name="destination">The destination to copy the directory to.</param>
        public static void CopyDirectory(string source, string destination)
        {
            // Everything runs inside this try, so no error leaves the method: a missing source, an
            // empty destination string or a failure to create a folder is only traced, and the
            // caller gets no signal.
            try
            {
                //Make sure our destination is qualified
                if (destination[destination.Length - 1] != Path.DirectorySeparatorChar) destination += Path.DirectorySeparatorChar;

                //Make sure the destination folder exists. If not, we created them.  If so we should overwrite existing folder
                if (!Directory.Exists(destination))
                {
                    // Creates the destination, including any missing parent folders; an existing
                    // folder is reused and its contents are merged.
                    Directory.CreateDirectory(destination);
                }

                //Go through all the files and folder in the source directory and call this method again recursively for folders,
                //and copy files
                string[] fileOrFolderNames = Directory.GetFileSystemEntries(source);
                // Subfolders are handled by a recursive call with its own try, so a failure deep
                // in the tree stops only that subtree and the rest of this level continues.
                foreach (string fileOrFolder in fileOrFolderNames)
                {
                    //Check to see if it is a directory or file

                    if (Directory.Exists(fileOrFolder))
                    {
                        // The subfolder's name is appended to the destination, which already ends
                        // with a separator, so the tree structure is kept.
                        CopyDirectory(fileOrFolder, destination + Path.GetFileName(fileOrFolder));
                    }
                    else
                    {
                        //Must be a file, which we copy it to our destination
                        string fileDestination = Path.Combine(destination, Path.GetFileName(fileOrFolder));
                        try
                        {
                          // An existing target file has its attributes reset to Normal and is
                          // deleted before the copy, so a read-only target does not block the
                          // overwrite.
                          if (File.Exists(fileDestination))
                            {
                                File.SetAttributes(fileDestination, FileAttributes.Normal);
                                File.Delete(fileDestination);
                            }
                            // The overwrite flag makes the copy succeed even if the delete above
                            // was skipped.
                            File.Copy(fileOrFolder, fileDestination,true); //overwrite any existing file
                        }
                        catch
                        {
                            // A failed file is only traced and the loop goes on, so the copy may
                            // finish with some files missing.
                            Trace.WriteLine("Error occurred while copying file" + fileOrFolder + "Continue with other files");
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors at the folder level, such as enumerating the source, are traced and
                // swallowed.
                Trace.WriteLine("Error occured with message:" + ex.Message);

            }

        }//end CopyDirectory()

        /// <summary>
        /// Determine sample type in MassHunter
        /// </summary>
        /// <param name="chemstationSampleType">Sample type metadata used in chemstation</param>
        /// <returns>Sample type used in Masshunter</returns>
        public static string GetMassHunterSampleType(string chemstationSampleType)
        {
            string massHunterSampleType;
            // Matching is case-insensitive through the invariant upper case; a null input throws
            // here.
            switch (chemstationSampleType.ToUpper(System.Globalization.CultureInfo.InvariantCulture))
            {
                case "UNKNOWN":		
                    massHunterSampleType = "Sample";		
                    break;                
                case "STANDARD":
                    massHunterSampleType = "Calibration";		
                    break;                
                case "CALIBRATION":		
                    massHunterSampleType = "Calibration";		
                    break;                
                case "BLANK":		
                    massHunterSampleType = "Blank";		
                    break;                
                case "CONTROL SAMPLE":		
                    massHunterSampleType = "QC";		
                    break;                
                case "QUALITY CONTROL":		
                    massHunterSampleType = "QC";		
                    break;                
                case "DOUBLE BLANK":                
                    massHunterSampleType = "DoubleBlank";		
                    break;                
                case "SOLVENT":                
                    massHunterSampleType = "DoubleBlank";		
                    break;
                // Any unrecognized label, including the empty string, is treated as an ordinary
                // sample.
                default:
                    massHunterSampleType = "Sample";
                    break;
            }
            // The result is always one of five labels: "Sample", "Calibration", "Blank", "QC" or
            // "DoubleBlank".
            return massHunterSampleType;
        }//end GetMassHunterSampleType

        
    }//end class CTranslateUtilities



}//end namespace Agilent.MassSpectrometry.DataAnalysis
