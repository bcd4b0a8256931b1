/*
 * One spectrum's data values with its retention time and wavelength range, plus an optional link
 * to the spectrum before it.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
	internal class SingleLCDataSpectrum
	{
		/// <summary>
		/// SpecSize is set on its own and is not kept equal to SpecData.Length.
		/// </summary>
		int m_specSize;
		double[] m_specData;
		int m_RetentionTime;
		int m_WLTo;
		int m_WLFrom;
		int m_WLStep;
		SingleLCDataSpectrum m_prevSpec;

		
		public int SpecSize
		{
			get{return m_specSize;}
			set{m_specSize = value;}
		}
		public double[] SpecData
		{
			get{return m_specData;}
			set{m_specData = value;}
		}
		public int RTValue
		{
			get	{return m_RetentionTime;}
			set	{m_RetentionTime = value;}
		}
		public int SpecWLTo
		{
			get{return m_WLTo;}
			set{m_WLTo = value;}
		}
		public int SpecWLFrom
		{
			get{return m_WLFrom;}
			set{m_WLFrom = value;}
		}
		public int SpecWLStep
		{
			get{return m_WLStep;}
			set{m_WLStep = value;}
		}
		public SingleLCDataSpectrum PrevSpectrum
		{
			get{return m_prevSpec;}
			set{m_prevSpec = value;}
		}
		/// <summary>
		/// Returns (WLFrom + WLStep × nWL) × 0.05 in double; for WLFrom 4000, WLStep 20 and nWL 3
		/// that is (4000 + 60) × 0.05 = 203. nWL is not checked against SpecSize.
		/// </summary>
		public double GetWL(int nWL)
		{
			double dbWL = ((double)m_WLFrom + (double)m_WLStep*nWL)*0.05;
			return dbWL;
		}
	}
}
