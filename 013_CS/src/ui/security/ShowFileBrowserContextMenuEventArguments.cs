/*
 * EventArgs subclass carrying one public System.Drawing.Point, which is (0,0) until it is
 * assigned.
 */
using System;
using System.Drawing;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class ShowFileBrowserContextMenuEventArguments : EventArgs
    {
        public Point location;
    }
}
