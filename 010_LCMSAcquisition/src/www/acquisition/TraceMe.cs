/*
 * Sends trace calls from the classes in this namespace to one shared MUSKTRACELib trace object
 * held in a static field. TR_SET_MODULE creates that object and sets its module name. Until it is
 * called, Entry, Exit and TracePrint do nothing.
 */
using MUSKTRACELib;

namespace Agilent.MassSpectrometry.LCMSAcquisition.AgtVoyTrace
{
    /// <summary>
    /// Provides static access to the trace component. 
    /// </summary>
    public static class TraceMe
    {
        private static MUSKTRACELib.Itrace m_Trace;
        public static void TR_SET_MODULE(string componentName)
        {
            // Later calls with a different name are ignored, so the first caller's name applies to
            // all trace output.
            if (m_Trace == null)
            {
                m_Trace = new MUSKTRACELib.traceClass();
                m_Trace.mnameOfModule = componentName;
            }
        }
        public static void Entry(int level, string message)
        {
            if (m_Trace != null)
            {
                m_Trace.Entry(level, message);
            }
        }
        public static void Exit(int level, string message)
        {
            if (m_Trace != null)
            {
                m_Trace.Exit(level, message);
            }
        }

        public static void TracePrint(int level, string functionName, string message)
        {
            if (m_Trace != null)
            {
                m_Trace.TracePrint(level, functionName, message);
            }
        }
    }

}
