namespace Agilent.MSAcquisition.CustomizeFolder
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM clients bind to this Guid and to the DispId values below, so changing any of them breaks
    /// callers that were already built against them.
    /// </summary>
    [ComVisible(true), Guid("53F945E6-019B-415d-9E9D-1397BD851E46")]
    public interface IFenbeFen
    {
        /// <summary>
        /// The function sets the icon for specified folder.
        /// </summary>
        /// <param name="sFolderPath">Path of folder to be changed.</param>
        /// <param name="sResourcePath">Path of icon file.</param>
        /// <param name="iIconIndex">Index that is where the icon is in the file.</param>
        [DispId(1)]
        void SetFolderIcon(string sFolderPath, string sResourcePath, int iIconIndex);

        /// <summary>
        /// The function sets the icon for MassHunter data folder.
        /// </summary>
        /// <param name="sFolderPath">Path to be set</param>
        [DispId(2)]
        void SetMassHunterDataFolderIcon(string sFolderPath);
    }
}
