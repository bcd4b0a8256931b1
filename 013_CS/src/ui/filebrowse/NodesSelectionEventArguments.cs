/*
 * EventArgs subclass carrying one public boolean field, which is false until it is set.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class NodesSelectionEventArguments : EventArgs
    {
        public bool flag;
    }
}
