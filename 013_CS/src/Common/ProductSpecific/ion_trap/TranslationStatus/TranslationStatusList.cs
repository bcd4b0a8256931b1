using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Values are explicit integers. TranslationStatus shows all three completed states as one
    /// display string.
    /// </summary>
    public enum FileTranslationState
    {
        NOTSTARTED = 0,  // Not yet started processing this file.
        INPROGRESS = 1,  // Currently processing this file.
        COMPLETED = 2,   // File is completed with no info or warnings.
        COMPLETEDWITHWARNING = 3, // File is completed, but encountered an error which is not fatal.
        COMPLETEDWITHINFO = 4, // File is completed, but has a message that is informative.
        FAILED = 5,  // File failed to process.
    }
}
