using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Stages reported by an algorithm through its progress event.
    /// </summary>
    public enum ProgressStage
    {
        Start,
        InProgress,
        End
    }

    /// <summary>
    /// Progress of an algorithm: stage, message and percentage complete.
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
        private ProgressStage m_Stage;
        private string m_Message;
        private int m_PercentComplete;

        public ProgressEventArgs(ProgressStage stage, string message, int intPctComplete)
        {
            m_Stage = stage;
            m_Message = message;
            m_PercentComplete = intPctComplete;
        }

        public ProgressStage Stage
        {
            get { return m_Stage; }
        }

        public string Message
        {
            get { return m_Message; }
        }

        public int PercentComplete
        {
            get { return m_PercentComplete; }
        }
    }

    public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);

    /// <summary>
    /// Asks a running algorithm to stop.
    /// </summary>
    public class CancelIndicator
    {
        private bool m_Cancel;

        public bool Cancel
        {
            get { return m_Cancel; }
            set { m_Cancel = value; }
        }
    }

    /// <summary>
    /// An algorithm that reports its progress and can be interrupted.
    /// </summary>
    public interface IInterruptAlgorithm
    {
        event ProgressEventHandler ProgressEvent;
        CancelIndicator CancelIndicator { get; set; }
    }
}
