/*
 * Holds the shared plumbing of the COM-visible ion trap translator: a cancel indicator that starts
 * cleared, and a progress event that callers can subscribe to. NotifyFunctionProgress packs stage,
 * message and percentage into event arguments and raises the event with the translator as sender.
 * With no subscribers the call does nothing.
 */
using System.Runtime.InteropServices;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public partial class IonTrapToArcher : ITranslateDataFile, IInterruptAlgorithm
    {
        /// <summary>
        /// Starts as a fresh indicator with Cancel false. The property setter swaps in another
        /// instance rather than copying its flag.
        /// </summary>
        private CancelIndicator m_CancelIndicator;
        public IonTrapToArcher()
        {
            m_CancelIndicator = new CancelIndicator();
            m_CancelIndicator.Cancel = false;
        }

        /// <summary>
        /// Accepts and ignores additionalInfo, so any value, including null, is allowed.
        /// </summary>
        public virtual void Initialize(object additionalInfo)
        {
        }

        public virtual event Agilent.MassSpectrometry.DataAnalysis.ProgressEventHandler ProgressEvent;

        protected virtual void raise_ProgressEvent(object value0, ProgressEventArgs value1)
        {
            // The handler list is copied to a local before the null check. An unsubscribe on
            // another thread between the check and the call therefore cannot leave a null delegate
            // to invoke.
            Agilent.MassSpectrometry.DataAnalysis.ProgressEventHandler evt = null;
            evt = ProgressEvent;
            if (evt != null)
                evt(value0, value1);
        }

        public virtual CancelIndicator CancelIndicator
        {
            get { CancelIndicator result = m_CancelIndicator; return result; }
            // The setter takes any value, including null, without a check.
            set { m_CancelIndicator = value; }
        }

        public void NotifyFunctionProgress(ProgressStage stage, string message, int intPctComplete)
        {
            ProgressEventArgs eventArgs = null;
            eventArgs = new ProgressEventArgs(stage, message, intPctComplete);
            this.raise_ProgressEvent(this, eventArgs);
        }
    }
}
