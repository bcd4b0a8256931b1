/*
 * Header for a spectrum file: the fields common to data files live in a CSLCDataFileHeader built
 * in the constructor, and the spectrum-specific values sit beside it.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
	internal class LCSpecFileHeader
	{
		private CSLCDataFileHeader m_commonFileHeader;
		/// <summary>
		/// These five fields are separate from CommonHeader's MaxY, MinY, MaxZ, MinZ and Mode;
		/// writing one set does not update the other.
		/// </summary>
		private int m_MaxY;
		private int m_MinY;
		private int m_MaxZ;
		private int m_MinZ;
		private int m_Mode;
		private double m_ScaleFactor;
		private string m_Units;
		private short m_Detector;
		private string m_MiscInfo;

		public LCSpecFileHeader()
		{
			this.m_commonFileHeader = new CSLCDataFileHeader();
		}
		/// <summary>
		/// Read-only, so the inner header cannot be replaced, but its properties can still be
		/// changed through the returned reference.
		/// </summary>
		public CSLCDataFileHeader CommonHeader
		{
			get { return m_commonFileHeader; }
		}
		public int MaxY
		{
			get { return m_MaxY; }
			set { m_MaxY = value; }
		}
		public int MinY
		{
			get { return m_MinY; }
			set { m_MinY = value; }
		}
		public int MaxZ
		{
			get { return m_MaxZ; }
			set { m_MaxZ = value; }
		}
		public int MinZ
		{
			get { return m_MinZ; }
			set { m_MinZ = value; }
		}
		public int Mode
		{
			get { return m_Mode; }
			set { m_Mode = value; }
		}
		public double ScaleFactor
		{
			get { return m_ScaleFactor; }
			set { m_ScaleFactor = value; }
		}
		public string Units
		{
			get { return m_Units; }
			set { m_Units = value; }
		}
		public short Detector
		{
			get { return m_Detector; }
			set { m_Detector = value; }
		}
		public string MiscInfo
		{
			get { return m_MiscInfo; }
			set { m_MiscInfo = value; }
		}
	}
}
