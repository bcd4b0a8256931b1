/*
 * Sets a folder's shell icon by writing IconFile and IconIndex under the .ShellClassInfo section
 * of the folder's desktop.ini through kernel32's WritePrivateProfileString. Both public entry
 * points validate their arguments and then delegate to __SetFolderIcon, which does all the file
 * work. The generic entry point takes any icon file and index. The MassHunter entry point uses the
 * icon path fixed in the constructor and index 0, and acts only on qualifying folders.
 */
namespace Agilent.MSAcquisition.CustomizeFolder
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(true), Guid("05E88F7E-CCBA-4e92-8F23-9C635AC6741C")]
    public class FenbeFen : IFenbeFen
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FenbeFen()
	    {
            // If SystemRoot is unset, GetEnvironmentVariable returns null and the result is just
            // the relative fragment, so the icon-existence check later throws
            // FileNotFoundException.
            m_sIconFilePath = Environment.GetEnvironmentVariable("SystemRoot") + Globals.MASSHUNTERDATAFILE_ICON;
	    }

        /// <summary>
        /// The function sets the icon for specified folder.
        /// </summary>
        /// <param name="sFolderPath">Path of folder to be changed.</param>
        /// <param name="sResourcePath">Path of icon file.</param>
        /// <param name="IconIndex">Index that is where the icon is in the file.</param>
        void IFenbeFen.SetFolderIcon(string sFolderPath, string sResourcePath, int IconIndex)
        {
            // Check the arguments.
            try
            {
                // Null and empty paths are both rejected before any file system access.
                if (sFolderPath == null || string.Empty == sFolderPath)
                {
                    throw new ArgumentException(Properties.Resource.INVALID_ARG);
                }
                if (sResourcePath == null || string.Empty == sResourcePath)
                {
                    throw new ArgumentException(Properties.Resource.INVALID_ARG);
                }
                // The directory is checked before the icon file, so when both are missing the
                // caller sees DirectoryNotFoundException.
                if (!System.IO.Directory.Exists(sFolderPath))
                {
                    string path = Properties.Resource.DIR_NOT_EXIST + " : " + sFolderPath;
                    throw new System.IO.DirectoryNotFoundException(path);
                }
                if (!System.IO.File.Exists(sResourcePath))
                {
                    string path = Properties.Resource.FILE_NOT_EXIST + " : " + sResourcePath;
                    throw new System.IO.FileNotFoundException(path);
                }
               
                this.__SetFolderIcon(sFolderPath, sResourcePath, IconIndex);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The function sets the icon for MassHunter data folder.
        /// </summary>
        /// <param name="sFolderPath">Path to be set</param>
        void IFenbeFen.SetMassHunterDataFolderIcon(string sFolderPath)
        {
            // Check the arguments.
            try
            {
                if (sFolderPath == null || string.Empty == sFolderPath)
                {
                    throw new ArgumentException(Properties.Resource.INVALID_ARG);
                }
                if (!System.IO.Directory.Exists(sFolderPath))
                {
                    string path = Properties.Resource.DIR_NOT_EXIST + " : " + sFolderPath;
                    throw new System.IO.DirectoryNotFoundException(path);
                }
                // The icon must exist even for folders that turn out not to qualify below, so a
                // missing icon fails every call that passes the directory check.
                if (!System.IO.File.Exists(m_sIconFilePath))
                {
                    string path = Properties.Resource.FILE_NOT_EXIST + " : " + m_sIconFilePath;
                    throw new System.IO.FileNotFoundException(path);
                }

                // The suffix match ignores case, so a folder ending in ".D" qualifies, but the
                // icon is set only if that folder also has an AcqData subfolder; otherwise the
                // call returns without error or change.
                if (sFolderPath.EndsWith(".d", StringComparison.OrdinalIgnoreCase))
                {
                    if (System.IO.Directory.Exists(sFolderPath + Globals.ACQDATA_FOLDER))
                    {
                        this.__SetFolderIcon(sFolderPath, m_sIconFilePath, Globals.DEFAULDT_ICON_INDEX);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private void __SetFolderIcon(string sFolderPath
                                     , string sResourcePath
		                             , int iIconIndex)
        {
            // Built by plain concatenation, so a path with a trailing separator yields a doubled
            // separator before desktop.ini.
            string DesktopFile = sFolderPath + Globals.DESKTOP_INI_FILE;
            try
            {
                // Create Desktop.ini if not exist at folder
                if (!System.IO.File.Exists(DesktopFile))
                {
                    System.IO.StreamWriter sw;
                    sw = System.IO.File.CreateText(DesktopFile);
                    sw.Close();
                }

                // Write the resource path in desktop.ini file
                if ((WritePrivateProfileString(".ShellClassInfo"
                                            , "IconFile"
                                            , sResourcePath
                                            , DesktopFile)) == 0)
                {
                    // WritePrivateProfileString returns zero on failure. If IconFile was written
                    // but IconIndex then fails, the file keeps the new IconFile.
                    string SetValueFailMessage = Properties.Resource.VALUE_CANT_SET;
                    throw new System.Exception(SetValueFailMessage);
                }

                // Write the icon index in desktop.ini
                if ((WritePrivateProfileString(".ShellClassInfo"
                                            , "IconIndex"
                                            , System.Convert.ToString(iIconIndex)
                                            , DesktopFile)) == 0)
                {
                    string SetValueFailMessage = Properties.Resource.VALUE_CANT_SET;
                    throw new System.Exception(SetValueFailMessage);
                }

                // Set attributes for desktop.ini file and folder
                System.IO.File.SetAttributes(DesktopFile
                                            , System.IO.File.GetAttributes(DesktopFile) | System.IO.FileAttributes.Hidden);
                // Windows reads a folder's desktop.ini only when the folder is marked System or
                // read-only. Both attributes are OR-ed into the existing ones, so current flags
                // are kept.
                System.IO.File.SetAttributes(sFolderPath
                                            , System.IO.File.GetAttributes(sFolderPath) | System.IO.FileAttributes.System);
            }
            catch (System.UnauthorizedAccessException)
            {
                // Any access denial in this block, including the attribute changes, is reported as
                // a failure to create desktop.ini.
                throw new System.UnauthorizedAccessException(Properties.Resource.FILE_NOT_CREATED + ":" + DesktopFile);
            }
            catch (System.DllNotFoundException)
            {
                // Raised if kernel32 cannot be loaded for the profile writes; the original message
                // is replaced with a resource string.
                throw new System.DllNotFoundException(Properties.Resource.DLL_NOT_FOUND);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Set once in the constructor and read only by SetMassHunterDataFolderIcon.
        /// </summary>
        private readonly string m_sIconFilePath;

        //Windows API function
        [DllImport("kernel32")]
        private static extern int WritePrivateProfileString(string section
								                            , string key
								                            , string value
								                            , string fileName);
    };
}
