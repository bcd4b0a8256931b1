namespace EvvoTia
{
    // The parts of the EvvoTia worklist type library that the interop classes name and the
    // first commit does not declare: coclass interfaces, sink and event interfaces, event
    // delegates and enums (only what the interop files and their callers use).

    /// <summary>
    /// Coclass interface of the worklist data manager
    /// </summary>
    public interface TallalorPicWklDataManager : ITallalorPicWklDataManager, ITallalorPicWklDataManagerEvents_Event
    {
    }

    /// <summary>
    /// Coclass interface of the worklist control manager
    /// </summary>
    public interface TallalorPicWklControlManager : ITallalorPicWklControlManager, ITallalorPicWklControlManagerEvents_Event
    {
    }

    /// <summary>
    /// Default interface of the worklist control manager
    /// </summary>
    public interface ITallalorPicWklControlManager
    {
    }

    /// <summary>
    /// Event source interface of the worklist data manager
    /// </summary>
    public interface ITallalorPicWklDataManagerEvents
    {
    }

    /// <summary>
    /// Events of the worklist data manager
    /// </summary>
    public interface ITallalorPicWklDataManagerEvents_Event
    {
    }

    /// <summary>
    /// Event source interface of the worklist control manager
    /// </summary>
    public interface ITallalorPicWklControlManagerEvents
    {
    }

    /// <summary>
    /// Events of the worklist control manager
    /// </summary>
    public interface ITallalorPicWklControlManagerEvents_Event
    {
    }

    /// <summary>
    /// Sink the acquisition engine notifies the control manager through
    /// </summary>
    public interface ITallalorPicWklControlManagerAcquisitionSink
    {
    }

    /// <summary>
    /// Sink the data analysis engine notifies the control manager through
    /// </summary>
    public interface ITallalorPicWklControlManagerDataAnalysisSink
    {
    }

    public delegate void ITallalorPicWklControlManagerEvents_OnExecutionCompleteEventHandler(EnumWklRunResultState resultState, object result, string message);
    public delegate void ITallalorPicWklControlManagerEvents_OnJobRunStartEventHandler(object job, int jobIndex, EnumJobType jobType);
    public delegate void ITallalorPicWklControlManagerEvents_OnAcquisitionSampleRunStartEventHandler(object sample, int sampleIndex);
    public delegate void ITallalorPicWklControlManagerEvents_OnDAJobRunStartEventHandler(object job, int jobIndex, EnumJobType jobType);
    public delegate void ITallalorPicWklControlManagerEvents_OnJobRunStartWithDataEventHandler(object job, object data);
    public delegate void ITallalorPicWklControlManagerEvents_OnAcquisitionSampleRunStartWithDataEventHandler(object sample, object data);
    public delegate void ITallalorPicWklControlManagerEvents_OnDAJobRunStartWithDataEventHandler(object job, object data);
    public delegate void ITallalorPicWklControlManagerEvents_OnAcquisitionSampleRunEndEventHandler(object sample, int sampleIndex);
    public delegate void ITallalorPicWklControlManagerEvents_OnRunStartEventHandler(object run);
    public delegate void ITallalorPicWklControlManagerEvents_OnDAJobRunEndEventHandler(object job, int jobIndex, EnumJobType jobType);

    /// <summary>
    /// Kind of a worklist job
    /// </summary>
    public enum EnumJobType
    {
        WKLJOB_SAMPLE = 0,
        WKLJOB_BATCH = 1,
    }

    public enum EnumAttributeType { }
    public enum EnumFieldType { }
    public enum EnumVarDataType { }
    public enum EnumRunType { }
    public enum EnumDAExecutionType { }
    public enum EnumWklRunResultState { }
    public enum EnumStopType { }
    public enum EnumPauseStatus { }
}
