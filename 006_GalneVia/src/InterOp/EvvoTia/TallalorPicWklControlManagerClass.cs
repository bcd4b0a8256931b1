/*
 * Exposes a COM class to managed code as a runtime-callable wrapper. Constructing the class
 * creates the COM object registered under the class GUID. Every method is an extern stub that the
 * runtime forwards across the COM boundary, marshalling arguments as declared. Callers pass a
 * worklist data manager to the run methods, get boxed VARIANT results from the query methods, and
 * subscribe to events through the source interface named in the attributes. The sink members at
 * the end are the implemented acquisition and data analysis sink interfaces.
 */
namespace EvvoTia
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this GUID makes "new" activate the registered COM class instead of running
    /// managed code. ClassInterfaceType.None exposes only the listed interfaces, and
    /// ComSourceInterfaces wires up the events interface for connection-point subscriptions.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("2A1A1974-699A-11D5-993E-0060B0C344A9"), TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("EvvoTia.ITallalorPicWklControlManagerEvents\0\0")]
    public class TallalorPicWklControlManagerClass : ITallalorPicWklControlManager, EvvoTia.TallalorPicWklControlManager, ITallalorPicWklControlManagerEvents_Event, ITallalorPicWklControlManagerAcquisitionSink, ITallalorPicWklControlManagerDataAnalysisSink
    {
        /// <summary>
        /// InternalCall with extern means no managed body exists, so the runtime dispatches each
        /// call to the COM object. DispId supplies the member ID used for late-bound IDispatch
        /// calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void Initialize();
        /// <summary>
        /// The data manager crosses the boundary as a COM interface pointer, and RunWorklist
        /// marshals it the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void RunInteractiveSample([In, MarshalAs(UnmanagedType.Interface)] TallalorPicWklDataManager pWklDataManager, [In] bool bOverwriteDataFile);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void RunWorklist([In, MarshalAs(UnmanagedType.Interface)] TallalorPicWklDataManager pWklDataManager);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void StopExecution([In] EvvoTia.EnumStopType EnumStopType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void AbortExecution();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern bool IsRunning();
        /// <summary>
        /// MarshalAs Struct on an object parameter marshals it as a VARIANT, so the batch ID comes
        /// back boxed and the caller must cast it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern int GetCurrentJobID([Out, MarshalAs(UnmanagedType.Struct)] out object plWklBatchID, out EvvoTia.EnumJobType penumJobType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern int GetCurrentAcquisitionSampleInfo([Out, MarshalAs(UnmanagedType.Struct)] out object plWklBatchID, out EvvoTia.SWkl_SampleAttributeInfo pSampleVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern void SetPicEngDetails([In, MarshalAs(UnmanagedType.IUnknown)] object pUnknown);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern void SetInstrumentManagerDetails([MarshalAs(UnmanagedType.IUnknown)] object pUnknown);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern void Shutdown();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern int GetCurrentJobIndex([Out, MarshalAs(UnmanagedType.Struct)] out object plWklBatchID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern void PauseExecution();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern void ResumeExecution();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        public virtual extern EvvoTia.EnumPauseStatus GetPauseStatus();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        public virtual extern bool IsThisWorklistRunning([In, MarshalAs(UnmanagedType.IUnknown)] object pUnkWDM);
        /// <summary>
        /// Unlike the members above, these sink members carry no DispId. Here hResult is marshalled
        /// as a VARIANT and the error message as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void NotifyDAExecutionComplete([In, MarshalAs(UnmanagedType.Struct)] object hResult, [In, MarshalAs(UnmanagedType.BStr)] string bstrRunTimeErrMsg);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void NotifyExecutionComplete([In] bool bSuccess, [In, MarshalAs(UnmanagedType.Struct)] object hResult);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnDAJobRunEnd([In, MarshalAs(UnmanagedType.Struct)] object lWklBatchID, [In] int lJobID, [In] EvvoTia.EnumJobType EnumJobType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnDAJobRunStart([In, MarshalAs(UnmanagedType.Struct)] object lWklBatchID, [In] int lJobID, [In] EvvoTia.EnumJobType EnumJobType);
    }
}
