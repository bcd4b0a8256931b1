/*
 * Static helpers for the translator: a recursive directory copy that overwrites existing files and
 * logs failures rather than throwing, and a mapping from ChemStation sample-type text to
 * MassHunter sample-type names.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Globalization;
namespace Agilent.MassSpectrometry.DataAnalysis
{
    class CTranslateUtilities
    {
       
        public static void CopyDirectory(string source, string destination)
        {
            try
            {
                // Appending the separator lets subdirectory targets be built by plain
                // concatenation below; an empty destination throws on this index and lands in the
                // outer catch, so nothing is copied.
                if (destination[destination.Length - 1] != Path.DirectorySeparatorChar)
                    destination = destination + Path.DirectorySeparatorChar;

                if (!Directory.Exists(destination))
                    Directory.CreateDirectory(destination);

                string[] fileslist = Directory.GetFileSystemEntries(source);
                string copyMessage;
                foreach (string file in fileslist)
                {
                    if (Directory.Exists(file))
                    {
                        // Example: source C:\a with destination D:\b becomes D:\b\, so subfolder
                        // C:\a\x is copied into D:\b\x.
                        CopyDirectory(file, destination + Path.GetFileName(file));
                    }
                    else
                    {
                        copyMessage = Path.Combine(destination, Path.GetFileName(file));
                        try
                        {
                            if (File.Exists(copyMessage))
                            {
                                // Clearing attributes first removes read-only, so deleting and
                                // replacing an existing target file does not fail on protected
                                // files.
                                File.SetAttributes(copyMessage, FileAttributes.Normal);
                                File.Delete(copyMessage);
                            }
                            File.Copy(file, copyMessage, true);
                        }
                        catch
                        {
                           // A single file failure is only traced and the loop goes on, so the
                           // copy can finish partially without the caller being told.
                           Trace.WriteLine ("Error occurred while copying file" + file + "Continue with other files");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("Error occured with message:" + e.Message );
            }
        }

        public static string GetMassHunterSampleType(string chemstationSampleType)
        {
            // Matching is case-insensitive through invariant upper-casing, e.g. "Control Sample"
            // gives "QC"; a null argument throws here because ToUpper is called on it.
            switch (chemstationSampleType.ToUpper(CultureInfo.InvariantCulture))
            {
                // ChemStation does not have a sample type for "Sample".
                case "UNKNOWN":
                    return ("Sample");
                case "STANDARD":
                    return ("Calibration");
                case "CONTROL SAMPLE":
                    return ("QC");
                case "QUALITY CONTROL":
                    return ("QC");
                case "DOUBLE BLANK":
                    return ("DoubleBlank");
                case "SOLVENT":
                    return ("DoubleBlank");
                // Set any other chemstationType to be "sample."
                default:
                    return ("Sample");
            }

        }
    }
}
