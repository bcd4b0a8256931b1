namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// This class contains the sizes used by the data readers
	/// </summary>
	internal static class Constants
	{
		/// <summary>
		/// Growth step of the chromatogram point buffers
		/// </summary>
		internal const int CHROM_ARYSIZE = 1000;

		/// <summary>
		/// Number of signal channels in the signal header
		/// </summary>
		internal const int MAX_SIGNALS = 8;

		/// <summary>
		/// Number of file checksums in the signal header
		/// </summary>
		internal const int MAX_SUMCOUNT = 4;
	}
}
