/*
 * EventArgs subclass carrying one public path string, which stays null until the raiser assigns
 * it.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class FileDoubleClickEventArguments : EventArgs
    {
        public string filePath;
    }
}
