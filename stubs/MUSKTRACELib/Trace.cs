// Stand-in for the MUSKTRACELib COM tracing server that 010's TraceMe calls:
// each trace call is written to System.Diagnostics.Trace, under the module name and level.
using System.Diagnostics;

namespace MUSKTRACELib
{
    /// <summary>
    /// Trace interface of the tracing server.
    /// </summary>
    public interface Itrace
    {
        /// <summary>Name of the module the trace lines belong to</summary>
        string mnameOfModule { get; set; }

        /// <summary>Traces the entry into a function</summary>
        void Entry(int level, string message);

        /// <summary>Traces the exit from a function</summary>
        void Exit(int level, string message);

        /// <summary>Traces a message of a function</summary>
        void TracePrint(int level, string functionName, string message);
    }

    /// <summary>
    /// Trace class of the tracing server: writes to System.Diagnostics.Trace.
    /// </summary>
    public class traceClass : Itrace
    {
        private string m_NameOfModule;

        public string mnameOfModule
        {
            get { return m_NameOfModule; }
            set { m_NameOfModule = value; }
        }

        public void Entry(int level, string message)
        {
            Write(level, "Entry " + message);
        }

        public void Exit(int level, string message)
        {
            Write(level, "Exit " + message);
        }

        public void TracePrint(int level, string functionName, string message)
        {
            Write(level, functionName + " " + message);
        }

        private void Write(int level, string text)
        {
            Trace.WriteLine(text, m_NameOfModule + ":" + level);
        }
    }
}
