using System.IO;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Translator of ChemStation data (.D) to MassHunter data (.d)
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class CSToArcher : ITranslateDataFile
    {
        /// <summary>
        /// Nothing to prepare: each translation reads its own settings
        /// </summary>
        /// <param name="additionalInfo">Not used</param>
        public void Initialize(object additionalInfo)
        {
        }

        /// <summary>
        /// Translates the ChemStation .D named by the parameters
        /// </summary>
        /// <param name="translationParams">The translation parameters (ICSTranslationParams)</param>
        public void DoTranslation(object translationParams)
        {
            CSToArcherTranslation translation = new CSToArcherTranslation();
            translation.DoTranslation((ICSTranslationParams)translationParams);
        }

        /// <summary>
        /// Whether the folder is a ChemStation .D holding MS (.MS) or LC (.ch, .uv) data
        /// </summary>
        /// <param name="filePath">Path of the folder</param>
        public bool IsFileValid(string filePath)
        {
            if (!Directory.Exists(filePath))
            {
                return false;
            }
            string folder = filePath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            if (string.Compare(Path.GetExtension(folder), ".D", true, CultureInfo.InvariantCulture) != 0)
            {
                return false;
            }
            foreach (string file in Directory.GetFiles(folder))
            {
                string ext = Path.GetExtension(file).ToUpper(CultureInfo.InvariantCulture);
                if (ext == ".MS" || ext == ".CH" || ext == ".UV")
                {
                    return true;
                }
            }
            return false;
        }
    }
}
