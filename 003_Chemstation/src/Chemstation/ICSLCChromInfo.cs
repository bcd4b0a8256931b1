#region Using directives

using System;

#endregion

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// This interface contains the usefull methods/properties for Chemstation ch files
	/// </summary>
	public interface ICSLCChromInfo
	{
		/// <summary>
		/// This method loads the signal chromatogram data into memory
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		bool LoadChromData(System.String filePath);

		/// <summary>
		/// This method copies xy points for a chromatogram
		/// </summary>
		/// <param name="xPoints"></param>
		/// <param name="yPoints"></param>
		/// <returns></returns>
		int GetXY(double[] xPoints, double[] yPoints);

		/// <summary>
		/// This method retrieves the signal description and the units
		/// </summary>
		/// <param name="channelname"></param>
		/// <param name="description"></param>
		/// <param name="units"></param>
		/// <returns></returns>
		bool GetSignalInfo(out String channelname, out String description, out String units);

		/// <summary>
		/// This property retrieves the chromatogram size
		/// </summary>
		int ChromSize
		{
			// This is the number of valid points. Buffers passed to GetXY need at least this many
			// entries.
			get;
		}
		/// <summary>
		/// LCDataChromReader returns arrays cut to ChromSize. When no cut is needed, they are its
		/// own internal arrays, not copies.
		/// </summary>
		int GetChromatogram(out System.Double[] xPoints, out System.Double[] yPoints);
	}
}
