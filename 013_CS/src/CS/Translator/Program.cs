using System;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] cmdLineArgs)
		{
			// Visual styles and text rendering must be set before any form is created, or
			// SetCompatibleTextRenderingDefault throws.
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainForm(cmdLineArgs));
		}
	}
}
