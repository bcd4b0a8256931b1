/*
 * Carries the progress of translating one file: name, percent complete, elapsed time, error text
 * and a detailed state. TranslationStateString reduces the six detailed states to four localized
 * labels. Those labels are read from resources once, when the type is first used, and shared by
 * every instance.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class TranslationStatus
    {
        #region Member Variables

        private string m_FileName = string.Empty;
        /// <summary>
        /// Accepts any Int32 through its setter; no 0 to 100 range is enforced.
        /// </summary>
        private Int32 m_PerOfCompletion = 0;
        /// <summary>
        /// Stays zero until a caller sets it; nothing here measures time.
        /// </summary>
        private TimeSpan m_TransTime = TimeSpan.Zero;
        private string m_ErrMesg = string.Empty ;
        private string m_ErrDetails = string.Empty;
        private FileTranslationState m_TransState = FileTranslationState.NOTSTARTED;

        #region Translation States
        /// <summary>
        /// Resolved from resources when the type is initialized and shared by all instances.
        /// </summary>
        public static string STATE_NOTSTARTED = BaseCommon.BaseUtilities.GetResourceString("status_NotStarted", true);
        public static string STATE_COMPLETED = BaseCommon.BaseUtilities.GetResourceString("status_Completed", true);
        public static string STATE_FAILED = BaseCommon.BaseUtilities.GetResourceString("status_Failed", true);
        public static string STATE_INPROGRESS = BaseCommon.BaseUtilities.GetResourceString("status_InProgress", true);
        #endregion
        
        #endregion Member Variables 
        #region Constructor
        public TranslationStatus() { }
        #endregion Constructor

        #region public Members
        public string TranslationStateString
        {
            get
            {
                // Starts from the not-started label, so any value not listed below, such as an
                // integer cast to the enum, also reads as not started.
                string state = STATE_NOTSTARTED;
                switch (m_TransState)
                {
                    case FileTranslationState.NOTSTARTED:
                        state = STATE_NOTSTARTED;
                        break;
                    case FileTranslationState.INPROGRESS:
                        state = STATE_INPROGRESS;
                        break;
                    case FileTranslationState.COMPLETED:
                        state = STATE_COMPLETED;
                        break;
                    case FileTranslationState.FAILED:
                        state = STATE_FAILED;
                        break;
                    // Completed-with-info and completed-with-warning both show the plain completed
                    // label; to tell them apart, read TranslationState.
                    case FileTranslationState.COMPLETEDWITHINFO:
                        state = STATE_COMPLETED;
                        break;
                    case FileTranslationState.COMPLETEDWITHWARNING:
                        state = STATE_COMPLETED;
                        break;
                }
                return state;
            }
        }
        public string FileName
        {
            get { return m_FileName; }
            set { m_FileName = value; }
        }
        public Int32 PerOfTranslationCompleted
        {
            get { return m_PerOfCompletion; }
            set { m_PerOfCompletion = value;}
        }
        public TimeSpan TranslationTime
        {
            get { return m_TransTime; }
            set { m_TransTime = value; }
        }
        public string ErrMessage
        {
            get { return m_ErrMesg; }
            set { m_ErrMesg = value; }
        }
        public string ErrDetails
        {
            get { return m_ErrDetails; }
            set { m_ErrDetails = value; }
        }
        public FileTranslationState TranslationState
        {
            get { return m_TransState; }
            set { m_TransState = value; }
        }
        #endregion 

    }
}
