/*
 * Two hidden COM sink classes receive events on behalf of managed code; each implements an event
 * interface and carries a public int cookie that starts at 0. The control-manager sink holds one
 * public delegate field per event, and each interface method calls its field with the same
 * arguments when the field is set, so assigning a field subscribes to that event and leaving it
 * null drops it. The data-manager sink has no delegate fields, only the cookie. Both constructors
 * are internal, so only code in this assembly creates instances and then assigns the delegates and
 * the cookie.
 */
namespace EvvoTia
{
    /// <summary>
    /// FHidden marks the type as hidden in the type library, and ClassInterfaceType.None means COM
    /// sees no generated class interface, only the implemented event interface.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class ITallalorPicWklDataManagerEvents_SinkHelper : EvvoTia.ITallalorPicWklDataManagerEvents
    {
        
        /// <summary>
        /// Public so the code that creates the sink can store a cookie value on it; it stays 0
        /// until assigned.
        /// </summary>
        public int m_dwCookie;
        
        internal ITallalorPicWklDataManagerEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
        }
    }
    
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class ITallalorPicWklControlManagerEvents_SinkHelper : EvvoTia.ITallalorPicWklControlManagerEvents
    {
        
        /// <summary>
        /// Each delegate field pairs with the method of the matching name below; the fields are
        /// public and can be replaced or cleared at any time, which changes what the next call of
        /// that event reaches.
        /// </summary>
        public EvvoTia.ITallalorPicWklControlManagerEvents_OnExecutionCompleteEventHandler m_OnExecutionCompleteDelegate;
        
        public EvvoTia.ITallalorPicWklControlManagerEvents_OnJobRunStartEventHandler m_OnJobRunStartDelegate;
        
        public EvvoTia.ITallalorPicWklControlManagerEvents_OnAcquisitionSampleRunStartEventHandler m_OnAcquisitionSampleRunStartDelegate;
        
        public EvvoTia.ITallalorPicWklControlManagerEvents_OnDAJobRunStartEventHandler m_OnDAJobRunStartDelegate;
        
        public EvvoTia.ITallalorPicWklControlManagerEvents_OnJobRunStartWithDataEventHandler m_OnJobRunStartWithDataDelegate;
        
        public EvvoTia.ITallalorPicWklControlManagerEvents_OnAcquisitionSampleRunStartWithDataEventHandler m_OnAcquisitionSampleRunStartWithDataDelegate;
        
        public EvvoTia.ITallalorPicWklControlManagerEvents_OnDAJobRunStartWithDataEventHandler m_OnDAJobRunStartWithDataDelegate;
        
        public EvvoTia.ITallalorPicWklControlManagerEvents_OnAcquisitionSampleRunEndEventHandler m_OnAcquisitionSampleRunEndDelegate;
        
        public EvvoTia.ITallalorPicWklControlManagerEvents_OnRunStartEventHandler m_OnRunStartDelegate;
        
        public EvvoTia.ITallalorPicWklControlManagerEvents_OnDAJobRunEndEventHandler m_OnDAJobRunEndDelegate;
        
        /// <summary>
        /// As on the data-manager sink, this starts at 0 and is written only by code outside this
        /// class.
        /// </summary>
        public int m_dwCookie;
        
        public void OnExecutionComplete(EvvoTia.EnumWklRunResultState resultState, object result, string message)
        {
            // Invoking a null delegate would throw a NullReferenceException; the check makes an
            // unassigned handler a silent no-op, so the event still returns normally.
            if ((this.m_OnExecutionCompleteDelegate != null))
            {
                // Arguments pass through unchanged: resultState, result and message reach the
                // handler exactly as received, and any exception the handler throws propagates
                // back to the caller of this method.
                this.m_OnExecutionCompleteDelegate(resultState, result, message);
            }
        }
        
        public void OnJobRunStart(object job, int jobIndex, EvvoTia.EnumJobType jobType)
        {
            if ((this.m_OnJobRunStartDelegate != null))
            {
                this.m_OnJobRunStartDelegate(job, jobIndex, jobType);
            }
        }
        
        public void OnAcquisitionSampleRunStart(object sample, int sampleIndex)
        {
            if ((this.m_OnAcquisitionSampleRunStartDelegate != null))
            {
                this.m_OnAcquisitionSampleRunStartDelegate(sample, sampleIndex);
            }
        }
        
        public void OnDAJobRunStart(object job, int jobIndex, EvvoTia.EnumJobType jobType)
        {
            if ((this.m_OnDAJobRunStartDelegate != null))
            {
                this.m_OnDAJobRunStartDelegate(job, jobIndex, jobType);
            }
        }
        
        /// <summary>
        /// The WithData variants carry an extra object payload and no index, unlike OnJobRunStart,
        /// and go to a separate delegate, so a handler on one variant never sees calls to the
        /// other.
        /// </summary>
        public void OnJobRunStartWithData(object job, object data)
        {
            if ((this.m_OnJobRunStartWithDataDelegate != null))
            {
                this.m_OnJobRunStartWithDataDelegate(job, data);
            }
        }
        
        public void OnAcquisitionSampleRunStartWithData(object sample, object data)
        {
            if ((this.m_OnAcquisitionSampleRunStartWithDataDelegate != null))
            {
                this.m_OnAcquisitionSampleRunStartWithDataDelegate(sample, data);
            }
        }
        
        public void OnDAJobRunStartWithData(object job, object data)
        {
            if ((this.m_OnDAJobRunStartWithDataDelegate != null))
            {
                this.m_OnDAJobRunStartWithDataDelegate(job, data);
            }
        }
        
        public void OnAcquisitionSampleRunEnd(object sample, int sampleIndex)
        {
            if ((this.m_OnAcquisitionSampleRunEndDelegate != null))
            {
                this.m_OnAcquisitionSampleRunEndDelegate(sample, sampleIndex);
            }
        }
        
        public void OnRunStart(object run)
        {
            if ((this.m_OnRunStartDelegate != null))
            {
                this.m_OnRunStartDelegate(run);
            }
        }
        
        /// <summary>
        /// Same signature as OnDAJobRunStart but routed to its own delegate, so job start and job
        /// end are subscribed separately.
        /// </summary>
        public void OnDAJobRunEnd(object job, int jobIndex, EvvoTia.EnumJobType jobType)
        {
            if ((this.m_OnDAJobRunEndDelegate != null))
            {
                this.m_OnDAJobRunEndDelegate(job, jobIndex, jobType);
            }
        }
        
        /// <summary>
        /// The cookie starts at 0 and every handler starts null, so every event is ignored until a
        /// delegate is assigned.
        /// </summary>
        internal ITallalorPicWklControlManagerEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnExecutionCompleteDelegate = null;
            this.m_OnJobRunStartDelegate = null;
            this.m_OnAcquisitionSampleRunStartDelegate = null;
            this.m_OnDAJobRunStartDelegate = null;
            this.m_OnJobRunStartWithDataDelegate = null;
            this.m_OnAcquisitionSampleRunStartWithDataDelegate = null;
            this.m_OnDAJobRunStartWithDataDelegate = null;
            this.m_OnAcquisitionSampleRunEndDelegate = null;
            this.m_OnRunStartDelegate = null;
            this.m_OnDAJobRunEndDelegate = null;
        }
    }
}
