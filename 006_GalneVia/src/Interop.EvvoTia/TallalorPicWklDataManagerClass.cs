/*
 * Exposes a native COM worklist component to managed code as a creatable class: constructing it
 * activates the coclass registered under the GUID below, and each member is an extern call that
 * the runtime forwards to that object. Data crosses the boundary as structs passed by reference or
 * returned, BSTR strings, VARIANTs (the object-typed batch identifiers and cell values) and
 * SAFEARRAYs. The worklist lives inside the COM object, so all members share that state: file
 * methods load or save it, structural methods add, insert, copy or delete batches, jobs, samples,
 * scripts and attributes, and accessors read or write single entries addressed by a batch
 * identifier plus an integer ID or index. Failed calls surface as exceptions rather than return
 * codes, and events arrive through the source interface named on the class.
 */
namespace EvvoTia {

    /// <summary>
    /// ComImport with this Guid makes new TallalorPicWklDataManagerClass() create the COM object by
    /// its CLSID instead of a managed instance; FCanCreate marks it creatable, and
    /// ClassInterfaceType.None means no class interface is generated, so calls reach the object
    /// through the interfaces listed on the declaration. The ComSourceInterfaces string is a
    /// null-separated list ending in a double null that names the outgoing event interface, and the
    /// class also takes ITallalorPicWklDataManagerEvents_Event so managed handlers can subscribe to
    /// it.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("AB581A8E-65DB-11D5-993B-0060B0C344A9")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces("EvvoTia.ITallalorPicWklDataManagerEvents\0\0")]
    public class TallalorPicWklDataManagerClass : ITallalorPicWklDataManager, TallalorPicWklDataManager, ITallalorPicWklDataManagerEvents_Event {
        /// <summary>
        /// Takes no arguments and returns nothing, so whatever it does acts on state inside the COM
        /// object that the other members then read or change; like every member here, an error
        /// HRESULT from the object is raised as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern void Initialize();

        /// <summary>
        /// Both structs are out parameters, so the callee fills them and anything the caller had in
        /// those variables is ignored; the int result is returned beside them.
        /// ModifyInteractiveSample sends the same two struct types back in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern int GetInteractiveSample(out SWkl_SampleInfo pSampleVal, out SWkl_InteractiveSampleExecutionInfo pParamVal);

        /// <summary>
        /// Same shape as GetInteractiveSample, but the sample comes back as
        /// SWkl_SampleAttributeInfo, the type LoadInteractiveSample and GetJobAndNextSampleForIndex
        /// also produce, rather than SWkl_SampleInfo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern int GetInteractiveSampleWithAttribute(out SWkl_SampleAttributeInfo pSampleVal, out SWkl_InteractiveSampleExecutionInfo pParamVal);

        /// <summary>
        /// [In] ref passes the structs by reference while declaring marshaling in the
        /// caller-to-callee direction only, so treat both as inputs and do not rely on changes
        /// coming back into the caller's variables.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern void ModifyInteractiveSample([System.Runtime.InteropServices.InAttribute()] ref SWkl_SampleInfo pSampleVal, [System.Runtime.InteropServices.InAttribute()] ref SWkl_InteractiveSampleExecutionInfo pParamVal);

        /// <summary>
        /// The file name goes across as a BSTR, and the sample in attribute form plus its execution
        /// info come back as out structs. LoadInteractiveSample1 takes the same file argument but
        /// returns the sample as SWkl_SampleInfo instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern int LoadInteractiveSample([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrXMLFileName, out SWkl_SampleAttributeInfo pSampleAttribVal, out SWkl_InteractiveSampleExecutionInfo pParamVal);

        /// <summary>
        /// Takes only a file name and no sample data, so what it writes must come from state
        /// already held in the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        public virtual extern void SaveInteractiveSample([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrXMLFileName);

        /// <summary>
        /// Getter and setter share DispId 7, which makes them one COM property named
        /// InteractiveSampleExecutionInfo; C# sees the accessor methods, while late-bound IDispatch
        /// callers reach both halves through that single ID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern SWkl_InteractiveSampleExecutionInfo get_InteractiveSampleExecutionInfo();

        /// <summary>
        /// Setter half of DispId 7; the struct is [In] only, so the value read back through the
        /// getter is whatever the object stored, not the caller's variable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern void set_InteractiveSampleExecutionInfo([System.Runtime.InteropServices.InAttribute()] ref SWkl_InteractiveSampleExecutionInfo pParamVal);

        /// <summary>
        /// Worklist-level counterpart of the DispId 7 property, paired with
        /// set_WorklistExecutionInfo under DispId 8; LoadWorklistExecutionInfo, LoadWorklist and
        /// LoadWorklistTemplate all yield the same SWkl_WorklistExecutionInfo type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern SWkl_WorklistExecutionInfo get_WorklistExecutionInfo();

        /// <summary>
        /// Setter under DispId 8 with an input-only struct. SetDefaultWorklistExecutionInfo takes
        /// the same struct type but is a separate call under its own DispId 72.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern void set_WorklistExecutionInfo([System.Runtime.InteropServices.InAttribute()] ref SWkl_WorklistExecutionInfo pWklParamVal);

        /// <summary>
        /// Unlike LoadWorklist, returns only the execution settings read from the named file, by
        /// value, with no job table.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern SWkl_WorklistExecutionInfo LoadWorklistExecutionInfo([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrXMLFileName);

        /// <summary>
        /// Only the path is passed, so the content written comes from the object's own state;
        /// SaveWorklist is the separate call for the worklist itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern void SaveWorklistExecutionInfo([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrXMLFileName);

        /// <summary>
        /// Returns a SAFEARRAY of SWkl_AttributeInfo records seen as System.Array; index it through
        /// GetLowerBound and GetUpperBound, since a SAFEARRAY carries its own bounds. bstrTableName
        /// is [Optional] with no default value, so a C# call that omits it passes null, which
        /// marshals as a null BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(11)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(SWkl_AttributeInfo))]
        public virtual extern System.Array CreateWorklist([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.Optional()] string bstrTableName);

        /// <summary>
        /// Returns the job table as SWkl_JobInfo, the same type GetWorklistTable, AppendWorklist
        /// and InsertWorklist return, and fills the worklist execution info as an out struct, so
        /// one call yields both the table and the settings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(12)]
        public virtual extern SWkl_JobInfo LoadWorklist([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrXMLFileName, out SWkl_WorklistExecutionInfo pSWklParamVal);

        /// <summary>
        /// Only a path crosses the boundary, so the content is the worklist the object currently
        /// holds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(13)]
        public virtual extern void SaveWorklist([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrXMLFileName);

        /// <summary>
        /// Takes no arguments and returns nothing, like ClearWorklistTable, so its effect is on
        /// state inside the COM object rather than on anything the caller passes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(14)]
        public virtual extern void CloseWorklist();

        /// <summary>
        /// The BSTR result is converted to a managed string; a null BSTR from the object arrives as
        /// null, so callers should handle null as well as an empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(15)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetWorklistNameLoaded();

        /// <summary>
        /// No batch or job ID is passed, so unlike DeleteJob and DeleteJobs it cannot be aimed at a
        /// single entry.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16)]
        public virtual extern void ClearWorklistTable();

        /// <summary>
        /// The COM boolean result is mapped to a managed bool, so it can be tested directly without
        /// comparing against a numeric value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(17)]
        public virtual extern bool IsWorklistDirty();

        /// <summary>
        /// Returns the current table as one SWkl_JobInfo value, the type LoadWorklist returns;
        /// GetWorklistTableJobs returns jobs instead as a SAFEARRAY of SWkl_JobData records.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(18)]
        public virtual extern SWkl_JobInfo GetWorklistTable();

        /// <summary>
        /// Elements are SWkl_JobData records, the type get_Job and GetJobForIndex return one at a
        /// time and AddMultipleJobData takes in bulk; read the bounds from the array rather than
        /// assuming it starts at zero.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(19)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(SWkl_JobData))]
        public virtual extern System.Array GetWorklistTableJobs();

        /// <summary>
        /// lWklBatchID is typed object and marshaled as a VARIANT, so a boxed int travels as VT_I4
        /// and null travels as VT_EMPTY; every member taking this parameter uses the same mapping.
        /// This call returns the header for one attribute ID, while GetAttributeHeaderArray returns
        /// them as an array for the batch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(21)]
        public virtual extern SWkl_AttributeInfo GetAttributeHeaderInfo([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lAttributeID);

        /// <summary>
        /// SAFEARRAY of SWkl_AttributeInfo records, the element type CreateWorklist, CreateBatch
        /// and LoadWorklistTemplate also produce; GetTotalAttributes takes the same batch argument
        /// and returns an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(22)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(SWkl_AttributeInfo))]
        public virtual extern System.Array GetAttributeHeaderArray([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID);

        /// <summary>
        /// Indexed property getter: the batch VARIANT and sample ID select the entry, and together
        /// with set_Sample under the same DispId 23 it forms one COM property with two index
        /// arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(23)]
        public virtual extern SWkl_SampleInfo get_Sample([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lSampleID);

        /// <summary>
        /// Setter for DispId 23; the value comes last after the two indexes, as a COM property put
        /// requires, and travels [In] only. StoreSample takes the same three arguments as a plain
        /// method under DispId 27.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(23)]
        public virtual extern void set_Sample([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lSampleID, [System.Runtime.InteropServices.InAttribute()] ref SWkl_SampleInfo pSampleInfoVal);

        /// <summary>
        /// Takes a sample for a batch and returns an int; InsertSampleBefore and InsertSampleAfter
        /// take the same data plus a neighbouring job ID argument, lNextJobID or lPrevJobID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(24)]
        public virtual extern int AddSample([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] ref SWkl_SampleInfo pSampleInfoVal);

        /// <summary>
        /// The neighbour is passed as lNextJobID, an ID-named argument, whereas the ...ForIndex
        /// members take an lIndex, so keep the two kinds of number apart when wiring calls
        /// together.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(25)]
        public virtual extern int InsertSampleBefore([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lNextJobID, [System.Runtime.InteropServices.InAttribute()] ref SWkl_SampleInfo pSampleInfoVal);

        /// <summary>
        /// Mirror of InsertSampleBefore with the neighbour given as lPrevJobID; the batch VARIANT
        /// and the sample struct are both inputs only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(26)]
        public virtual extern int InsertSampleAfter([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lPrevJobID, [System.Runtime.InteropServices.InAttribute()] ref SWkl_SampleInfo pSampleInfoVal);

        /// <summary>
        /// Same argument list as set_Sample but a plain method under DispId 27, so late-bound
        /// callers invoke it by name instead of assigning the Sample property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(27)]
        public virtual extern void StoreSample([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lSampleID, [System.Runtime.InteropServices.InAttribute()] ref SWkl_SampleInfo pNewSampleInfoVal);

        /// <summary>
        /// Returns one cell as a VARIANT, addressed by batch, sample ID and attribute ID, so the
        /// managed result is object and its runtime type follows the VARIANT type the object sends,
        /// for example VT_BSTR becomes string and VT_I4 becomes int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(28)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_SampleData([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lSampleID, [System.Runtime.InteropServices.InAttribute()] int lAttributeID);

        /// <summary>
        /// Setter for DispId 28, making one property with three index arguments; the new value is
        /// itself a VARIANT built from whatever is boxed, so an int goes as VT_I4 and a string as
        /// VT_BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(28)]
        public virtual extern void set_SampleData([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lSampleID, [System.Runtime.InteropServices.InAttribute()] int lAttributeID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pSampleDataVal);

        /// <summary>
        /// Returns an SWkl_SampleInfo by value, the type AddSample and the sample insert calls
        /// take, so a caller can start from it and change fields before passing it in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(29)]
        public virtual extern SWkl_SampleInfo GetSampleInfoDefaultValue();

        /// <summary>
        /// The argument is marshaled as IUnknown, so any COM object, or a managed object exposed to
        /// COM, can be passed and the runtime hands over its IUnknown pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(30)]
        public virtual extern void SetPicEngDetails([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pUnknown);

        /// <summary>
        /// Batch-level indexed property under DispId 31, addressed by a plain int lBatchID, unlike
        /// the sample and job members where the batch travels as a VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(31)]
        public virtual extern SWkl_BatchInfo get_Batch([System.Runtime.InteropServices.InAttribute()] int lBatchID);

        /// <summary>
        /// Setter half of DispId 31 with an input-only struct; StoreBatch has the same arguments as
        /// a separate method under DispId 32.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(31)]
        public virtual extern void set_Batch([System.Runtime.InteropServices.InAttribute()] int lBatchID, [System.Runtime.InteropServices.InAttribute()] ref SWkl_BatchInfo pBatchInfoVal);

        /// <summary>
        /// Takes the batch ID and the new batch info as an input-only struct and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(32)]
        public virtual extern void StoreBatch([System.Runtime.InteropServices.InAttribute()] int lBatchID, [System.Runtime.InteropServices.InAttribute()] ref SWkl_BatchInfo pNewBatchInfoVal);

        /// <summary>
        /// pbstrLabel is [In, Out] ref, so the caller's string goes in and whatever the object
        /// writes comes back in the same variable, which means a label passed in may be replaced;
        /// pAttributeArray is out and arrives as a SAFEARRAY of SWkl_AttributeInfo records, with
        /// the int result returned alongside.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(33)]
        public virtual extern int CreateBatch([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pbstrLabel, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(SWkl_AttributeInfo))] out System.Array pAttributeArray);

        /// <summary>
        /// Unlike CreateBatch, takes a full SWkl_BatchInfo marked [In, Out], so fields the object
        /// sets come back into the caller's struct after the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(34)]
        public virtual extern int AddBatch([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref SWkl_BatchInfo pBatchInfo);

        /// <summary>
        /// Same label and attribute-array handling as CreateBatch, with lNextJobID placed first as
        /// the neighbouring ID; InsertBatchAfter uses lPrevJobID in that slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(35)]
        public virtual extern int InsertBatchBefore([System.Runtime.InteropServices.InAttribute()] int lNextJobID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pbstrLabel, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(SWkl_AttributeInfo))] out System.Array pAttributeArray);

        /// <summary>
        /// Mirror of InsertBatchBefore; the neighbouring ID argument is the only difference in the
        /// signature.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(36)]
        public virtual extern int InsertBatchAfter([System.Runtime.InteropServices.InAttribute()] int lPrevJobID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pbstrLabel, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(SWkl_AttributeInfo))] out System.Array pAttributeArray);

        /// <summary>
        /// Takes the source lBatchID plus the same [In, Out] label and out attribute array as
        /// CreateBatch; the Insert variants below add a neighbouring job ID before the source ID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(37)]
        public virtual extern int AppendCopyofBatch([System.Runtime.InteropServices.InAttribute()] int lBatchID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pbstrLabel, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(SWkl_AttributeInfo))] out System.Array pAttributeArray);

        /// <summary>
        /// Argument order is neighbour first, then source: lNextJobID, then lBatchID. Both are
        /// ints, so a swapped pair is not caught at build time; check the order at call sites.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(38)]
        public virtual extern int InsertCopyofBatchBefore([System.Runtime.InteropServices.InAttribute()] int lNextJobID, [System.Runtime.InteropServices.InAttribute()] int lBatchID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pbstrLabel, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(SWkl_AttributeInfo))] out System.Array pAttributeArray);

        /// <summary>
        /// Same order as InsertCopyofBatchBefore, with lPrevJobID as the neighbour before the
        /// source lBatchID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(39)]
        public virtual extern int InsertCopyofBatchAfter([System.Runtime.InteropServices.InAttribute()] int lPrevJobID, [System.Runtime.InteropServices.InAttribute()] int lBatchID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string pbstrLabel, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(SWkl_AttributeInfo))] out System.Array pAttributeArray);

        /// <summary>
        /// Per-batch execution settings under DispId 40, indexed by int lBatchID;
        /// GetDefaultBatchExecutionInfo returns a value of the same type with no index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(40)]
        public virtual extern SWkl_BatchExecutionInfo get_BatchExecutionInfo([System.Runtime.InteropServices.InAttribute()] int lBatchID);

        /// <summary>
        /// Setter for DispId 40; the struct is input-only, so read it back through the getter to
        /// see what the object holds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(40)]
        public virtual extern void set_BatchExecutionInfo([System.Runtime.InteropServices.InAttribute()] int lBatchID, [System.Runtime.InteropServices.InAttribute()] ref SWkl_BatchExecutionInfo pBatchParamInfoVal);

        /// <summary>
        /// Returns SWkl_BatchExecutionInfo by value, a starting point that can be edited and passed
        /// to set_BatchExecutionInfo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(41)]
        public virtual extern SWkl_BatchExecutionInfo GetDefaultBatchExecutionInfo();

        /// <summary>
        /// Removes by batch VARIANT and a single job ID; DeleteJobs takes several IDs as an array
        /// in one call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(42)]
        public virtual extern void DeleteJob([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lJobID);

        /// <summary>
        /// plJobIDArray is a ref System.Array marked [In], so the array is an input; it carries no
        /// MarshalAs, so its layout on the wire follows the runtime's default array marshaling
        /// rather than a declared record type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(43)]
        public virtual extern void DeleteJobs([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] ref System.Array plJobIDArray);

        /// <summary>
        /// Indexed by batch VARIANT and job ID under DispId 44; returns SWkl_JobData, the same
        /// record GetJobForIndex returns for a position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(44)]
        public virtual extern SWkl_JobData get_Job([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lJobID);

        /// <summary>
        /// Setter half of DispId 44; the job data struct is input-only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(44)]
        public virtual extern void set_Job([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lJobID, [System.Runtime.InteropServices.InAttribute()] ref SWkl_JobData pJobDataVal);

        /// <summary>
        /// Copies the job lJobID within the given batch and returns an int; the Insert variants add
        /// a neighbouring ID before the source ID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(45)]
        public virtual extern int AppendCopyofJob([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lJobID);

        /// <summary>
        /// Neighbour lNextJobID comes before source lJobID; both are ints, so a swapped pair still
        /// builds and must be caught by reading the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(46)]
        public virtual extern int InsertCopyofJobBefore([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lNextJobID, [System.Runtime.InteropServices.InAttribute()] int lJobID);

        /// <summary>
        /// Same layout as InsertCopyofJobBefore, with lPrevJobID as the neighbour.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(47)]
        public virtual extern int InsertCopyofJobAfter([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lPrevJobID, [System.Runtime.InteropServices.InAttribute()] int lJobID);

        /// <summary>
        /// Returns an int for the given batch VARIANT; the ...ForIndex members take the same batch
        /// argument plus an lIndex.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(48)]
        public virtual extern int GetJobCount([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID);

        /// <summary>
        /// Positional lookup returning SWkl_JobData, whereas get_Job looks the record up by ID;
        /// both take the batch as a VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(49)]
        public virtual extern SWkl_JobData GetJobForIndex([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lIndex);

        /// <summary>
        /// Returns the entry at lIndex as SWkl_NewJobData and fills pNextJobData as an out struct
        /// of the same type, so one call yields two entries; GetJobAndPrevJobForIndex has the same
        /// shape with pPrevJobData.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(50)]
        public virtual extern SWkl_NewJobData GetJobAndNextJobForIndex([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lIndex, out SWkl_NewJobData pNextJobData);

        /// <summary>
        /// Like GetJobAndNextJobForIndex, but the out value is an SWkl_SampleAttributeInfo named
        /// pNextSampleInfo rather than a job record.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(51)]
        public virtual extern SWkl_NewJobData GetJobAndNextSampleForIndex([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lIndex, out SWkl_SampleAttributeInfo pNextSampleInfo);

        /// <summary>
        /// pJobDataArray is an [In, Out] ref SAFEARRAY of SWkl_JobData records, so the array goes
        /// in and the reference may come back replaced or with changed records; read job data from
        /// the variable after the call, not from a copy taken before it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(52)]
        public virtual extern void AddMultipleJobData([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(SWkl_JobData))] ref System.Array pJobDataArray);

        /// <summary>
        /// Label property under DispId 53 keyed by the batch VARIANT alone; the BSTR result arrives
        /// as a managed string, or null for a null BSTR. The batch argument lacks [In] here, which
        /// does not change how a by-value VARIANT is passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(53)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_Label([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID);

        /// <summary>
        /// Setter for DispId 53 with the new label last; CreateBatch and the batch insert calls
        /// also exchange a label, but through an [In, Out] ref string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(53)]
        public virtual extern void set_Label([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pbstrLabel);

        /// <summary>
        /// Takes an input-only SWkl_AttributeInfo and returns an int plus pbstrSystemName as an out
        /// BSTR, so the system name is supplied by the object and the caller does not set it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(54)]
        public virtual extern int AddAttribute([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] ref SWkl_AttributeInfo pSAttributeInfo, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrSystemName);

        /// <summary>
        /// Positions the new attribute with lNextAttrID, an attribute-ID argument rather than a job
        /// ID; the int result and out system name match AddAttribute.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(55)]
        public virtual extern int InsertAttributeBefore([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lNextAttrID, [System.Runtime.InteropServices.InAttribute()] ref SWkl_AttributeInfo pSAttributeInfo, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrSystemName);

        /// <summary>
        /// Mirror of InsertAttributeBefore with lPrevAttrID as the neighbour.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(56)]
        public virtual extern int InsertAttributeAfter([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lPrevAttrID, [System.Runtime.InteropServices.InAttribute()] ref SWkl_AttributeInfo pSAttributeInfo, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrSystemName);

        /// <summary>
        /// bvarDeleteFromBatch is [Optional] with no default value, so a C# call that leaves it out
        /// passes false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(57)]
        public virtual extern void DeleteAttribute([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lAttributeID, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.Optional()] bool bvarDeleteFromBatch);

        /// <summary>
        /// Takes only the batch VARIANT and returns an int; GetTotalSystemDefinedAttributes, by
        /// contrast, takes no batch argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(58)]
        public virtual extern int GetTotalAttributes([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID);

        /// <summary>
        /// Like AddAttribute, but also sends pDataArray, an input-only ref array with no MarshalAs,
        /// alongside the attribute header; the system name again comes back as an out BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(59)]
        public virtual extern int AddAttributeWithData([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] ref SWkl_AttributeInfo pSAttributeInfo, [System.Runtime.InteropServices.InAttribute()] ref System.Array pDataArray, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrSystemName);

        /// <summary>
        /// Order is neighbour lNextAttrID, header, data array, then the out name; the data
        /// parameter is named pDataValueArray here but has the same type as in
        /// AddAttributeWithData.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(60)]
        public virtual extern int InsertAttributeWithDataBefore([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lNextAttrID, [System.Runtime.InteropServices.InAttribute()] ref SWkl_AttributeInfo pSAttributeInfo, [System.Runtime.InteropServices.InAttribute()] ref System.Array pDataValueArray, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrSystemName);

        /// <summary>
        /// Mirror of InsertAttributeWithDataBefore using lPrevAttrID as the neighbour.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(61)]
        public virtual extern int InsertAttributeWithDataAfter([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lPrevAttrID, [System.Runtime.InteropServices.InAttribute()] ref SWkl_AttributeInfo pSAttributeInfo, [System.Runtime.InteropServices.InAttribute()] ref System.Array pDataValueArray, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string pbstrSystemName);

        /// <summary>
        /// Boolean query on the held worklist with no arguments, alongside IsWorklistDirty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(62)]
        public virtual extern bool IsWorklistCreated();

        /// <summary>
        /// Script entries follow the sample pattern: this takes the batch VARIANT and an input-only
        /// SWkl_ScriptInfo and returns an int, and the Insert calls add a neighbouring job ID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(63)]
        public virtual extern int AddScript([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] ref SWkl_ScriptInfo pScriptInfoVal);

        /// <summary>
        /// lNextJobID sits between the batch and the script struct, the same place
        /// InsertSampleBefore puts its neighbour.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(64)]
        public virtual extern int InsertScriptBefore([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lNextJobID, [System.Runtime.InteropServices.InAttribute()] ref SWkl_ScriptInfo pScriptInfoVal);

        /// <summary>
        /// Mirror of InsertScriptBefore with lPrevJobID as the neighbour.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(65)]
        public virtual extern int InsertScriptAfter([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lPrevJobID, [System.Runtime.InteropServices.InAttribute()] ref SWkl_ScriptInfo pScriptInfoVal);

        /// <summary>
        /// Indexed property under DispId 66, addressed by batch VARIANT and job ID like get_Job,
        /// but typed as SWkl_ScriptInfo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(66)]
        public virtual extern SWkl_ScriptInfo get_Script([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lJobID);

        /// <summary>
        /// Setter half of DispId 66; the script struct is input-only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(66)]
        public virtual extern void set_Script([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lJobID, [System.Runtime.InteropServices.InAttribute()] ref SWkl_ScriptInfo pScriptInfoVal);

        /// <summary>
        /// Takes no arguments and returns nothing. It is an ordinary COM method call, so it does
        /// not release the runtime callable wrapper; dropping the COM reference is a separate step
        /// such as Marshal.ReleaseComObject or Marshal.FinalReleaseComObject.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(67)]
        public virtual extern void Shutdown();

        /// <summary>
        /// Same file argument and int result as LoadInteractiveSample, but the sample comes back as
        /// SWkl_SampleInfo, the type ModifyInteractiveSample takes, so its output can be passed
        /// straight back in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(68)]
        public virtual extern int LoadInteractiveSample1([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrXMLFileName, out SWkl_SampleInfo pSampleVal, out SWkl_InteractiveSampleExecutionInfo pParamVal);

        /// <summary>
        /// Counterpart of GetJobAndNextJobForIndex under DispId 69: returns the entry at lIndex and
        /// fills pPrevJobData as an out struct of the same type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(69)]
        public virtual extern SWkl_NewJobData GetJobAndPrevJobForIndex([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lIndex, out SWkl_NewJobData pPrevJobData);

        /// <summary>
        /// Takes no batch argument, unlike GetTotalAttributes, and returns an int from the object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(70)]
        public virtual extern int GetTotalSystemDefinedAttributes();

        /// <summary>
        /// Takes five structs, each of its own type, by input-only reference and returns nothing,
        /// so a caller must supply a value of every one of those types.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(71)]
        public virtual extern void Test([System.Runtime.InteropServices.InAttribute()] ref SWkl_ExecutionInfo p0, [System.Runtime.InteropServices.InAttribute()] ref SWkl_DataAnalysisJobInfo2 p1, [System.Runtime.InteropServices.InAttribute()] ref SWkl_DataAnalysisExecutionInfo2 p2, [System.Runtime.InteropServices.InAttribute()] ref SWkl_DAPackageExecInfo p3, [System.Runtime.InteropServices.InAttribute()] ref SWkl_DataAnalysisExecutionInfoC2 p4);

        /// <summary>
        /// Plain method under DispId 72 taking an input-only SWkl_WorklistExecutionInfo; it is
        /// distinct from the WorklistExecutionInfo property under DispId 8.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(72)]
        public virtual extern void SetDefaultWorklistExecutionInfo([System.Runtime.InteropServices.InAttribute()] ref SWkl_WorklistExecutionInfo pNewWklParamVal);

        /// <summary>
        /// Boolean property under DispId 73 keyed by batch VARIANT and job ID;
        /// SampleRunInLockedMode (DispId 81) and SampleRunCompleted (DispId 82) use the same
        /// two-index shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(73)]
        public virtual extern bool get_JobRunStatus([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lJobID);

        /// <summary>
        /// Setter for DispId 73; the new flag pbRunStatus is the last argument, after both indexes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(73)]
        public virtual extern void set_JobRunStatus([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lJobID, [System.Runtime.InteropServices.InAttribute()] bool pbRunStatus);

        /// <summary>
        /// Returns the entry at lIndex and fills two out values: plNextJobIndex, named as an index
        /// to match the lIndex argument of the ...ForIndex calls, and pNextSampleInfo as an
        /// SWkl_SampleAttributeInfo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(74)]
        public virtual extern SWkl_NewJobData GetJobAndNextSampleToRunForIndex([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lIndex, out int plNextJobIndex, out SWkl_SampleAttributeInfo pNextSampleInfo);

        /// <summary>
        /// Returns an int named as an index for the given batch, the same kind of value the
        /// ...ForIndex calls take as lIndex.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(75)]
        public virtual extern int GetFirstJobRunIndex([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID);

        /// <summary>
        /// All three arrays are [In, Out] ref, so callers pass variables that the object may fill
        /// or replace; SetUIAttributeInfo takes arrays in the same order as inputs only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(77)]
        public virtual extern void GetUIAttributeInfo([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref System.Array pUIReorderIDArray, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref System.Array pUIShowHideStatusArray, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref System.Array pUIColumnWidthArray);

        /// <summary>
        /// Arrays go in reorder, show/hide, column-width order, matching GetUIAttributeInfo, and
        /// are [In] only, so the caller's variables are not reassigned by the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(78)]
        public virtual extern void SetUIAttributeInfo([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] ref System.Array lReorderID, [System.Runtime.InteropServices.InAttribute()] ref System.Array bShowHideStatus, [System.Runtime.InteropServices.InAttribute()] ref System.Array lColumnWidth);

        /// <summary>
        /// Returns the version as a double, so compare it numerically rather than as text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(79)]
        public virtual extern double GetVersion();

        /// <summary>
        /// VARIANT property under DispId 80 keyed by batch and job ID; the managed type of the
        /// result follows the VARIANT type the object returns, so check it before casting, for
        /// example to DateTime when it is VT_DATE.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(80)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_AcqTimeForSample([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lJobID);

        /// <summary>
        /// Setter for DispId 80; pvarAcqTime goes out as a VARIANT built from whatever is boxed, so
        /// a DateTime becomes VT_DATE and a string becomes VT_BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(80)]
        public virtual extern void set_AcqTimeForSample([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lJobID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pvarAcqTime);

        /// <summary>
        /// Boolean property under DispId 81 with the same batch-and-job addressing as JobRunStatus.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(81)]
        public virtual extern bool get_SampleRunInLockedMode([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lJobID);

        /// <summary>
        /// Setter for DispId 81 with the new flag pbLocked last.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(81)]
        public virtual extern void set_SampleRunInLockedMode([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lJobID, [System.Runtime.InteropServices.InAttribute()] bool pbLocked);

        /// <summary>
        /// Boolean property under DispId 82, again keyed by batch VARIANT and job ID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(82)]
        public virtual extern bool get_SampleRunCompleted([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lJobID);

        /// <summary>
        /// Setter for DispId 82 with the new flag pbCompleted last.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(82)]
        public virtual extern void set_SampleRunCompleted([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lJobID, [System.Runtime.InteropServices.InAttribute()] bool pbCompleted);

        /// <summary>
        /// Fills three out arrays for one batch, named for system names, display names and data
        /// types; GetDataFromFieldNames takes system names back in, and GetLastWorklistSampleData
        /// returns arrays with these three names plus psaDataValues.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(83)]
        public virtual extern void GetAllFieldTypes([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, out System.Array psaSystemNames, out System.Array psaDisplayNames, out System.Array psaDataTypes);

        /// <summary>
        /// psaSystemNames is [In] ref and psaDataValues is out, so the caller chooses names for one
        /// job identified by batch VARIANT and lJobID and receives a values array from the object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(84)]
        public virtual extern void GetDataFromFieldNames([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lJobID, [System.Runtime.InteropServices.InAttribute()] ref System.Array psaSystemNames, out System.Array psaDataValues);

        /// <summary>
        /// Fills plBatchIDs as an out array with no declared element type, so check the element
        /// type before using an element as the int lBatchID or the VARIANT lWklBatchID that other
        /// members take.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(85)]
        public virtual extern void GetAllBatchIDs(out System.Array plBatchIDs);

        /// <summary>
        /// Takes no batch or job argument and fills four separate out arrays, using the same names
        /// as GetAllFieldTypes plus psaDataValues.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(86)]
        public virtual extern void GetLastWorklistSampleData(out System.Array psaSystemNames, out System.Array psaDisplayNames, out System.Array psaDataTypes, out System.Array psaDataValues);

        /// <summary>
        /// Returns a SAFEARRAY of SWkl_AttributeInfo records and the worklist execution info as an
        /// out struct, where LoadWorklist returns an SWkl_JobInfo table instead of the attribute
        /// array.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(87)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(SWkl_AttributeInfo))]
        public virtual extern System.Array LoadWorklistTemplate([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrXMLFileName, out SWkl_WorklistExecutionInfo pSWklParamVal);

        /// <summary>
        /// bSaveWorklist is [Optional] with no default value, so leaving it out from C# passes
        /// false; the file name uses a str prefix rather than bstr but is still marshaled as a
        /// BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(88)]
        public virtual extern void MigrateWorklist([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string strWklFileName, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.Optional()] bool bSaveWorklist);

        /// <summary>
        /// Takes only a file name and returns an SWkl_JobInfo, the same table type LoadWorklist
        /// returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(90)]
        public virtual extern SWkl_JobInfo AppendWorklist([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrXMLFileName);

        /// <summary>
        /// Like AppendWorklist, but the batch VARIANT and lNextJobID come before the file name to
        /// give a position in the held worklist.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(92)]
        public virtual extern SWkl_JobInfo InsertWorklist([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object lWklBatchID, [System.Runtime.InteropServices.InAttribute()] int lNextJobID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrXMLFileName);
    }
}
