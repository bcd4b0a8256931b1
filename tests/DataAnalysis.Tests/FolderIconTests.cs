/*
 * Checks FenbeFen through IFenbeFen. SetMassHunterDataFolderIcon writes a desktop.ini only into a
 * folder with a .d extension that holds AcqData. SetFolderIcon rejects an empty folder, a null
 * icon, a missing folder and a missing icon, each with its own exception type and message, and
 * writes nothing. The constructor points SystemRoot at the build output, so the expected icon path
 * lies under the test binaries.
 */
using System;
using System.IO;
using Agilent.MSAcquisition.CustomizeFolder;
using Xunit;

namespace DataAnalysis.Tests
{
    /// <summary>
    /// 001 FenbeFen: sets a folder's icon through desktop.ini.
    /// </summary>
    public class FolderIconTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance keeps parallel test runs apart.
        /// </summary>
        private readonly string m_TempDir = Path.Combine(Path.GetTempPath(), "foldericon_" + Guid.NewGuid().ToString("N"));

        public FolderIconTests()
        {
            Directory.CreateDirectory(m_TempDir);
            // As the README sets it: SystemRoot is the build folder holding system32/tallalorMassHunter.ico.
            Environment.SetEnvironmentVariable("SystemRoot", AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
        }

        public void Dispose()
        {
            Directory.Delete(m_TempDir, true);
        }

        private string MakeFolder(string name, bool withAcqData)
        {
            string folder = Path.Combine(m_TempDir, name);
            // With AcqData, a single call creates the folder and its subfolder.
            Directory.CreateDirectory(withAcqData ? Path.Combine(folder, "AcqData") : folder);
            return folder;
        }

        [Fact]
        public void SetMassHunterDataFolderIcon_WritesIconFileAndIndexToDesktopIni()
        {
            string dataFile = MakeFolder("x.d", true);

            IFenbeFen fenbeFen = new FenbeFen();
            fenbeFen.SetMassHunterDataFolderIcon(dataFile);

            // The file must hold exactly these three lines, in this order.
            string[] lines = File.ReadAllLines(Path.Combine(dataFile, "desktop.ini"));
            // SystemRoot is BaseDirectory without its trailing separator, so combining it with
            // system32 and the icon name gives this same path.
            string icon = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "system32", "tallalorMassHunter.ico");
            Assert.Equal(new[] { "[.ShellClassInfo]", "IconFile=" + icon, "IconIndex=0" }, lines);
        }

        [Theory]
        [InlineData("x.d", false)]       // a .d without AcqData
        [InlineData("x.dat", true)]      // not a .d folder
        public void SetMassHunterDataFolderIcon_NotAMassHunterDataFolder_LeavesFolderAlone(string name, bool withAcqData)
        {
            string folder = MakeFolder(name, withAcqData);

            IFenbeFen fenbeFen = new FenbeFen();
            fenbeFen.SetMassHunterDataFolderIcon(folder);

            // Both kinds of folder are skipped without an error.
            Assert.False(File.Exists(Path.Combine(folder, "desktop.ini")));
        }

        [Fact]
        public void SetFolderIcon_BadArguments_Throw()
        {
            string folder = MakeFolder("f", false);
            string icon = Path.Combine(m_TempDir, "a.ico");
            // The icon only has to exist.
            File.WriteAllBytes(icon, new byte[] { 0, 0, 1, 0, 0, 0 });
            IFenbeFen fenbeFen = new FenbeFen();

            // An empty folder path and a null icon both give ArgumentException with the same
            // message.
            Assert.Equal("Invalid argument", Assert.Throws<ArgumentException>(() => fenbeFen.SetFolderIcon("", icon, 0)).Message);
            Assert.Equal("Invalid argument", Assert.Throws<ArgumentException>(() => fenbeFen.SetFolderIcon(folder, null, 0)).Message);
            string missingFolder = Path.Combine(m_TempDir, "missing");
            // A missing folder is reported as DirectoryNotFoundException, and the message includes
            // the path.
            Assert.Equal("Directory does not exist : " + missingFolder,
                Assert.Throws<DirectoryNotFoundException>(() => fenbeFen.SetFolderIcon(missingFolder, icon, 0)).Message);
            string missingIcon = Path.Combine(m_TempDir, "missing.ico");
            Assert.Equal("File does not exist : " + missingIcon,
                Assert.Throws<FileNotFoundException>(() => fenbeFen.SetFolderIcon(folder, missingIcon, 0)).Message);
            // None of the rejected calls leaves a partial desktop.ini behind.
            Assert.False(File.Exists(Path.Combine(folder, "desktop.ini")));
        }
    }
}
