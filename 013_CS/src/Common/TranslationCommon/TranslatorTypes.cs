using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    #region Enums

    /// <summary>
    /// Values are explicit. UNKNOWN is -1, so it lies outside the 0 to 3 range of known types.
    /// </summary>
    public enum TranslationFileTypes
    {
        WIFF = 0,
        CHEMSTATION = 1,
        MZXML = 2,
        IONTRAP = 3,
        UNKNOWN = -1,
    }

    /// <summary>
    /// Profile translation type.
    /// </summary>
    [Flags]
    public enum ProfileTranslationMode
    {
        /// <summary>
        /// Unspecified profile checking.
        /// </summary>
        Unspecified = 0x00,     // 0
        /// <summary>
        /// Reads profile data if available.
        /// </summary>
        ProfileOnly = 0x01,     // 1
        /// <summary>
        /// Reads processed peak data if profile data is not available.
        /// </summary>
        OnlyPeak = 0x02,  // 2
        /// <summary>
        /// Reads both profile data and peak data where available.
        /// </summary>
        ProfileAndPeak = 0x04,  // 4
    };
    #endregion Enum
}
