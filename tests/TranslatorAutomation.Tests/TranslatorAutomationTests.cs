/*
 * Launches the translator executable as a separate process, as a user would. The tests check the
 * usage text, and for each kind of bad command line they check its message and exit code 1. Run is
 * shared with the translation tests.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace TranslatorAutomation.Tests
{
    public class TranslatorAutomationTests
    {
        /// <summary>
        /// Runs TranslatorAutomation.exe (from the test's output folder) as a user does.
        /// </summary>
        internal static int Run(out string output, params string[] args)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TranslatorAutomation.exe");
            // Each argument is wrapped in quotes so that paths with spaces stay one argument.
            string arguments = string.Join(" ", Array.ConvertAll(args, a => "\"" + a + "\""));
            // Under Mono the executable is started through the mono command, with the executable's
            // path as its first argument.
            bool mono = Type.GetType("Mono.Runtime") != null;
            ProcessStartInfo psi = new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + arguments);
            psi.UseShellExecute = false;
            // Only standard output is captured. It is read to the end before WaitForExit, so a
            // full pipe cannot block the child while the test waits.
            psi.RedirectStandardOutput = true;
            // As the README sets it: SystemRoot is the build folder holding system32/tallalorMassHunter.ico.
            psi.EnvironmentVariables["SystemRoot"] = Path.GetDirectoryName(exe);
            using (Process p = Process.Start(psi))
            {
                output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        [Fact]
        public void HelpPrintsUsage()
        {
            string output;
            Assert.Equal(0, Run(out output, "/?"));
            Assert.StartsWith("Usage: TranslatorAutomation", output);
        }

        /// <summary>
        /// Each command-line error prints its own message and fails.
        /// </summary>
        [Theory]
        [InlineData("Improper number of command Line arguments", "/s:/tmp/a.D")]
        [InlineData("Invalid command line argument /x:1", "/t:cs", "/x:1")]
        [InlineData("Invalid command line argument /s=/tmp/a.D", "/t:cs", "/s=/tmp/a.D")]
        [InlineData("Command switch /s missing.", "/t:cs", "/o:y")]
        [InlineData("Unsupported file type xx specified.", "/t:xx", "/s:/tmp/a.D")]
        [InlineData("Invalid Overwrite Option q.", "/t:cs", "/o:q", "/s:/tmp/a.D")]
        [InlineData("Source file is invalid or does not exist.", "/t:cs", "/s:a.D")]
        [InlineData("Destination path is invalid or does not exist.", "/t:cs", "/s:/tmp/a.D", "/d:out")]
        public void CommandLineErrorPrintsMessageAndFails(string message, params string[] args)
        {
            string output;
            // Rows pass the expected message first, then the arguments through the params array. A
            // lone /s fails on argument count, and the relative a.D source and out destination
            // each give their own invalid message.
            Assert.Equal(1, Run(out output, args));
            Assert.Contains(message, output);
        }
    }
}
