#region Using directives

using System;

#endregion

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// This interface contains the usefull methods/properties for Chemstation .UV files
	/// </summary>
	public interface ICSLCSpectrumInfo
	{
		/// <summary>
		/// This method retrieves the wavelength at the Point index for a Spectrum
		/// </summary>
		/// <param name="Spectrum"></param>
		/// <param name="Point"></param>
		double GetWaveLength(int Spectrum, int Point);

		/// <summary>
		/// This method retrieves the intensity value at an index
		/// </summary>
		/// <param name="Spectrum"></param>
		/// <param name="Point"></param>
		/// <returns></returns>
		double ReadAPoint(int Spectrum, int Point);

		/// <summary>
		/// This method retrieves the spectrum size
		/// </summary>
		/// <param name="Spectrum"></param>
		/// <returns></returns>
		int GetSpecSize(int Spectrum);
	
		/// <summary>
		/// This method retrieves the spectrum time
		/// </summary>
		/// <param name="Spectrum"></param>
		/// <returns></returns>
		double GetSpecTime(int Spectrum);
	
		/// <summary>
		/// This method retrieves the entire spectrum for an index
		/// </summary>
		/// <param name="Spectrum"></param>
		/// <returns></returns>
		double[] GetSpectrum(int Spectrum);
		
		/// <summary>
		/// This method retrieves the wavelengths for the spectrum
		/// </summary>
		/// <param name="Spectrum"></param>
		/// <param name="arrWavelengths"></param>
		/// <returns></returns>
		int GetSpecWLs(int Spectrum, out double[] arrWavelengths);

		/// <summary>
		/// This method reads in the spectrum data from the file into the buffer
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		bool LoadSpecData(System.String filePath);

		/// <summary>
		/// This property retrieves the total number of spectra in a .uv file
		/// </summary>
		int SpecCount
		{
			// This is the number of spectra read by LoadSpecData. The Spectrum argument of the
			// other members selects one of them.
			get;
		}
	}
}
