/*
 * Holds constant status texts marking the start and completion of translation.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
	internal sealed class CSToArcherStrings
	{
		public const string		STR_START			= "Starting";
		public const string		STR_END				= "Translation done";
	}
}
