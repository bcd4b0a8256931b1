using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	internal class TranslatorArgs
	{
		/// <summary>
		/// Kept when there is no argument, more than one argument, or an unknown type.
		/// </summary>
		private TranslationFileTypes m_FileType = TranslationFileTypes.WIFF;

		public TranslatorArgs()
		{
		}

		/// <summary>
		/// Parse command line arguments
		/// </summary>
		/// <param name="args">Arguments from command line</param>
		public void Parse(string[] args)
		{
			// Expects only 1 argument specifying the file type
			if (args.Length == 1)
			{
				foreach (string s in args)
				{
					if (s.Contains("/t:"))
					{
						string option = string.Empty;
						// Drops the first three characters, so "/t:mz" gives "mz", which becomes
						// "MZ".
						option = s.Substring(3, s.Length - 3);
						if (!String.IsNullOrEmpty(option))
						{
							// get the file type CS, WIFF, MZ or IT
							string argType = option.ToUpper(System.Globalization.CultureInfo.InvariantCulture);
							// Invariant upper-casing makes "it" and "IT" match. Unmatched values
							// leave the current type unchanged.
							switch (argType)
							{
								case "CS":
									m_FileType = TranslationFileTypes.CHEMSTATION;
									break;
								case "WIFF":
									m_FileType = TranslationFileTypes.WIFF;
									break;
								case "MZ":
									m_FileType = TranslationFileTypes.MZXML;
									break;
								case "IT":
									m_FileType = TranslationFileTypes.IONTRAP;
									break;
							}
						}
					}
				}
			}
		}

		public TranslationFileTypes FileType
		{
			get
			{
				return m_FileType;
			}
		}

	}
}
