/*
 * Wraps the Windows kernel32 private-profile functions so one INI file, fixed at construction, can
 * be read and written by section and key. Each call passes the stored path straight to the API, so
 * nothing is cached between calls.
 */
using System.Text;
using EvvoTia;
using System.Runtime.InteropServices;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    class CSINIReadWrite
    {
        /// <summary>
        /// Stores the file name for future reference.
        /// </summary>
        public string m_FilePath;    // ini filename to use

        // API Declarations
        [DllImport("kernel32", CharSet = CharSet.Ansi)]
        static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32", CharSet = CharSet.Ansi)]
        static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        public CSINIReadWrite(string INIPath)
        {
            m_FilePath = INIPath;
        }

        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, m_FilePath);
        }

        public string IniReadValue(string Section, string Key)
        {
            StringBuilder temp = new StringBuilder(255);
            // GetPrivateProfileString fills at most 255 characters including the terminating null,
            // so longer values come back cut short; a missing section or key yields the empty
            // default.
            GetPrivateProfileString(Section, Key, "", temp, 255, m_FilePath);
            return temp.ToString();

        }
    }
}
