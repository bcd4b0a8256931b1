namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Supported translation file types.
    /// </summary>
    enum TranslationFileTypes
    {
        /// <summary>
        /// UNSPECIFIED is the default value; it marks a /t or /r value that was not recognised.
        /// </summary>
        UNSPECIFIED = 0,
        CHEMSTATION = 1
    }
}
