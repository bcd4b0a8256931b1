/*
 * Copies the host executable and the plug-in into a fresh temporary folder next to an empty
 * MHStart.mac, then runs the host with the plug-in's file name as its argument. The test expects
 * exit code 0 and a single line of output: a macro command that quotes the macro's full path and
 * ends in ,go. The finally block deletes the folder whether or not an assertion fails.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace LoadStartMacroPlugin.Tests
{
    public class LoadStartMacroPluginTests
    {
        /// <summary>
        /// The stand-in ChemStation host, started with the plug-in and MHStart.mac in its folder,
        /// is told to run the macro at start-up.
        /// </summary>
        [Fact]
        public void StartupRunsMHStartMacroFromExeFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "lsmp_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string bin = AppDomain.CurrentDomain.BaseDirectory;
                File.Copy(Path.Combine(bin, "ChemStation.exe"), Path.Combine(dir, "ChemStation.exe"));
                File.Copy(Path.Combine(bin, "LoadStartMacroPlugin.dll"), Path.Combine(dir, "LoadStartMacroPlugin.dll"));
                File.WriteAllText(Path.Combine(dir, "MHStart.mac"), "");

                // Under Mono, the mono runtime is started with the executable name placed before
                // the plug-in name. Elsewhere, the executable is started directly and gets only
                // the plug-in name.
                bool mono = Type.GetType("Mono.Runtime") != null;
                ProcessStartInfo psi = new ProcessStartInfo(mono ? "mono" : Path.Combine(dir, "ChemStation.exe"),
                    (mono ? "ChemStation.exe " : "") + "LoadStartMacroPlugin.dll");
                // The working directory is the temporary folder, so the relative names
                // ChemStation.exe and LoadStartMacroPlugin.dll are resolved there.
                psi.WorkingDirectory = dir;
                psi.UseShellExecute = false;
                psi.RedirectStandardOutput = true;
                using (Process p = Process.Start(psi))
                {
                    // All output is read before WaitForExit, so the child cannot block on a full
                    // output pipe.
                    string output = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    Assert.Equal(0, p.ExitCode);
                    string macro = Path.Combine(dir, "MHStart.mac");
                    Assert.Equal("macro \"" + macro + "\",go", output.Trim());
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
