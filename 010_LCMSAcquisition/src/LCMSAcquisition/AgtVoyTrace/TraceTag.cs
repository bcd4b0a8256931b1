namespace Agilent.MassSpectrometry.LCMSAcquisition.AgtVoyTrace
{
    /// <summary>
    /// Trace levels handed to TraceMe (the trace component's level of a trace line).
    /// </summary>
    public enum TraceTag
    {
        /// <summary>Function entry, exit and messages</summary>
        FUNCTION = 1
    }
}
