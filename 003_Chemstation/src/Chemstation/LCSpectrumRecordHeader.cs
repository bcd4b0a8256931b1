/*
 * Values from the header of a single spectrum record, each stored as given without checks.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
	internal class LCSpectrumRecordHeader
	{
		private string m_Identifier;
		/// <summary>
		/// Most fields are ushort, holding 0 to 65535, while RetentionTime is a signed int;
		/// SingleLCDataSpectrum keeps the wavelength values as int, so copying them there widens
		/// without loss.
		/// </summary>
		private ushort m_RecordLength;
		private int m_RetentionTime;
		private ushort m_WLFrom;
		private ushort m_WLTo;
		private ushort m_WLStep;
		private ushort m_SpecAttribute;
		private ushort m_AddInfoLength;

		public string Identifier
		{
			get { return m_Identifier; }
			set { m_Identifier = value; }
		}
		public ushort RecordLength
		{
			get { return m_RecordLength; }
			set { m_RecordLength = value; }
		}
		public int RetentionTime
		{
			get { return m_RetentionTime; }
			set { m_RetentionTime = value; }
		}
		public ushort WLFrom
		{
			get { return m_WLFrom; }
			set { m_WLFrom = value; }
		}
		public ushort WLTo
		{
			get { return m_WLTo; }
			set { m_WLTo = value; }
		}
		public ushort WLStep
		{
			get { return m_WLStep; }
			set { m_WLStep = value; }
		}
		public ushort SpecAttribute
		{
			get { return m_SpecAttribute; }
			set { m_SpecAttribute = value; }
		}
		public ushort AddInfoLength
		{
			get { return m_AddInfoLength; }
			set { m_AddInfoLength = value; }
		}
	}
}
