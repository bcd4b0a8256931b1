/*
 * Event data carrying a single Point in the field named location.
 */
using System;
using System.Drawing;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	public class ShowFileListContextMenuEventArguments : EventArgs
	{
		public Point location;
	}
}
