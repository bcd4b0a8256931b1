using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Xml;

namespace Agilent.MSAcquisition.HashSignature
    {
    /// <summary>
    /// Writes the checksums of the files of a data file folder.
    /// </summary>
    public interface IHashComponent
        {
        /// <summary>
        /// Writes Checksum.xml into a folder of the data file, holding the SHA-1 hash of each of its files.
        /// </summary>
        /// <param name="dataFilePath">Path of the .d folder</param>
        /// <param name="folderName">Folder of the .d whose files are hashed (e.g. AcqData)</param>
        void GenerateHash(string dataFilePath, string folderName);
        }

    /// <summary>
    /// Writes the checksums of the files of a data file folder into its Checksum.xml.
    /// </summary>
    public class CHashComponent : IHashComponent
        {
        /// <summary>
        /// Name of the checksum file.
        /// </summary>
        private const string CHECKSUM_FILE = "Checksum.xml";

        public void GenerateHash(string dataFilePath, string folderName)
            {
            string folder = Path.Combine(dataFilePath, folderName);
            if (!Directory.Exists(folder))
                {
                throw new DirectoryNotFoundException(folder);
                }
            string checksumPath = Path.Combine(folder, CHECKSUM_FILE);
            string[] files = Directory.GetFiles(folder);
            Array.Sort(files, StringComparer.Ordinal);

            XmlDocument xmlDoc = new XmlDocument();
            XmlElement root = xmlDoc.CreateElement("Checksums");
            root.SetAttribute("Algorithm", "SHA1");
            xmlDoc.AppendChild(root);
            using (SHA1 sha = SHA1.Create())
                {
                foreach (string file in files)
                    {
                    if (string.Equals(Path.GetFileName(file), CHECKSUM_FILE, StringComparison.OrdinalIgnoreCase))
                        {
                        continue;
                        }
                    byte[] hash;
                    using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                        hash = sha.ComputeHash(stream);
                        }
                    XmlElement fileNode = xmlDoc.CreateElement("File");
                    fileNode.SetAttribute("Name", Path.GetFileName(file));
                    fileNode.SetAttribute("Hash", BitConverter.ToString(hash).Replace("-", string.Empty));
                    root.AppendChild(fileNode);
                    }
                }
            if (File.Exists(checksumPath))
                {
                File.SetAttributes(checksumPath, FileAttributes.Normal);
                }
            xmlDoc.Save(checksumPath);
            }
        }
    }
