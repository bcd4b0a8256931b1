/*
 * Fixed field lengths and one marker string for reading a binary file header in two layouts: a
 * single-byte layout and a wider unicode layout in which most text fields hold more characters.
 * Since these are constants, each value is fixed at compile time.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
	internal sealed class CSFileConstants
	{
		/// <summary>
		/// Held as text rather than as a number, so any check against it compares strings.
		/// </summary>
		public const string ABSOLUTEDATAMARKER = "8000";
		public const int INLETLEN = 10;
		public const int BARCODELEN = 62;
		public const int OPERATORLEN = 30;
		public const int DATETIMELEN = 30;
		public const int INSTMODELLEN = 10;
		public const int FILENUMBERLEN = 4;
		public const int FILESTRINGLEN = 20;
		public const int SAMPLENAMELEN = 62;
		public const int METHODFILELEN = 20;
		//New unicode structure of the CS File Header
		public const int INLETLEN_UNICODE = 41;
		public const int BARCODELEN_UNICODE = 511;
		public const int OPERATORLEN_UNICODE = 511;
		public const int DATETIMELEN_UNICODE = 101;
		public const int INSTMODELLEN_UNICODE = 41;
		public const int FILENUMBERLEN_UNICODE = 21;
		public const int FILESTRINGLEN_UNICODE = 511;
		public const int SAMPLENAMELEN_UNICODE = 511;
		public const int METHODFILELEN_UNICODE = 511;
		//End unicode struct

		public const int SCALEFACTORLEN = 8;
		public const int UNITSLEN = 16;
		public const int MISCINFOLEN = 62;
		//Unicode attribute len 
		public const int SPEC_UNUSEDFILLERLEN_NONUNICODE = 106;
		public const int SPEC_UNITSLEN_UNICODE = 41;
		public const int SPEC_MISCINFOLEN_UNICODE = 511;
		public const int SPEC_UNUSEDFILLERLEN_UNICODE = 449;

		public const int FILEEXTESN_UNICODE = 41;
		public const int CHROMUNITSLEN_UNICODE = 41;
		/// <summary>
		/// 4096 is eight times CHROMFILEHEADERLEN1 (512).
		/// </summary>
		public const int CHROMFILEHEADERLEN2 = 4096; 
		public const int SIGNALDESCLEN_UNICODE = 511;
		public const int UNUSEDFILLER_UNICODE_LEN = 620;

		public const int CHROMUNITSLEN = 16;
		public const int SIGNALDESCLEN = 40;
		public const int CHECKSUM_NONUNICODE=8;
		public const int CHROMFILEHEADERLEN1 = 512;
		public const int FILEEXTESN_NONUNICODE = 4;
		public const int UNUSEDFILLER_NONUNICODE_LEN = 180;

	}
}
