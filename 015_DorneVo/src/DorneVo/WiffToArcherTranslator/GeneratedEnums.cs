namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Messages for WiffToArcherTranslator
    /// </summary>
    public enum WiffToArcherMessages
    {
        /// <summary>
        /// Message ADCTranslationError
        /// </summary>
        [MessageType(UserMessageType.Error)]
        ADCTranslationError,
        /// <summary>
        /// Message DADDescriptionError
        /// </summary>
        [MessageType(UserMessageType.Error)]
        DADDescriptionError,
        /// <summary>
        /// Message DADTranslationError
        /// </summary>
        [MessageType(UserMessageType.Error)]
        DADTranslationError,
        /// <summary>
        /// Message NONMSTranslationError
        /// </summary>
        [MessageType(UserMessageType.Error)]
        NONMSTranslationError,
        /// <summary>
        /// Message SampleInfoError
        /// </summary>
        [MessageType(UserMessageType.Error)]
        SampleInfoError
    }
}
