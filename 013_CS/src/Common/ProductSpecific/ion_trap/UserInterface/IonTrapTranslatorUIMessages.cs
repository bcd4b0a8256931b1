using BaseCommon;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Each member carries a MessageType attribute, and ERR_EMPTY_FILENAME is marked kUMTError.
    /// </summary>
    public enum TranslatorUIMessages
    {
        // Build up of list of error string to inform user of existing error 
        // and required action to continue translation
        [MessageType(UserMessageType.kUMTError)] ERR_EMPTY_FILENAME,
    }
}
