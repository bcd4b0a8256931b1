#region Using directives

using System;

#endregion

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// This interface will be implemented by the chromatogram data provider class
	/// </summary>
	public interface ICSLCSampleInfo
	{
		/// <summary>
		/// This property retrieves the sample name for the sample
		/// </summary>
		System.String SampleName
		{
			// LCDataChromReader throws InvalidOperationException from these getters until a file
			// has loaded.
			get;
		}


		/// <summary>
		/// This property retrieves the bar code for the sample
		/// </summary>
		System.String BarCode
		{
			get;
		}

		/// <summary>
		/// This property retrieves the operator name
		/// </summary>
		System.String OperatorName
		{
			get;
		}
		
		/// <summary>
		/// This property retrieves the sample acquisition time
		/// </summary>
		DateTime AcquisitionTime
		{
			// LCDataChromReader parses the header text with the invariant culture and returns the
			// time in UTC.
			get;
		}

		/// <summary>
		/// This property retrieves the instrument mode
		/// </summary>
		System.String InstrumentModel
		{
			get;
		}

		/// <summary>
		/// This property retrieves the acquisition method name
		/// </summary>
		System.String AcquisitionMethod
		{
			get;
		}

		/// <summary>
		/// This property retrieves the sample position
		/// </summary>
		System.String SamplePosition
		{
			// The header stores a number. LCDataChromReader formats it with the current UI
			// culture.
			get;
		}

		/// <summary>
		/// This property retrieves the comments if any
		/// </summary>
		System.String Comments
		{
			// LCDataChromReader always returns an empty string here.
			get;
		}
	}
}
