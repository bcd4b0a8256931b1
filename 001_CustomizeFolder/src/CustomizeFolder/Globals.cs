/*
 * Holds the default icon index and path fragments, each with its leading backslash converted to
 * the platform's directory separator, ready to append to folder or system-root paths.
 */
namespace Agilent.MSAcquisition.CustomizeFolder
{
    internal class Globals
    {
        public const int DEFAULDT_ICON_INDEX = 0;

        public static readonly string ACQDATA_FOLDER = "\\AcqData".Replace('\\', System.IO.Path.DirectorySeparatorChar);
        public static readonly string DESKTOP_INI_FILE = "\\desktop.ini".Replace('\\', System.IO.Path.DirectorySeparatorChar);
        public static readonly string MASSHUNTERDATAFILE_ICON = "\\system32\\tallalorMassHunter.ico".Replace('\\', System.IO.Path.DirectorySeparatorChar);
    }
}
