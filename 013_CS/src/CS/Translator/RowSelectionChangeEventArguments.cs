/*
 * Event data carrying a flag and a list of translation status entries.
 */
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	public class RowSelectionChangeEventArguments : EventArgs
	{
		public bool flag;

		public List<TranslationStatus> transStatusDetails;
	}
}
