/*
 * Declares the managed view of a COM dual interface. Calls on it are forwarded by the runtime to a
 * COM object obtained elsewhere, and none of its members has a managed body. The runtime callable
 * wrapper marshals strings as BSTRs, object arguments as VARIANTs and struct arrays as SAFEARRAYs
 * of records, and it raises failing HRESULTs as exceptions. Many members take a VARIANT identifier
 * first and an int id second. Paired get_/set_ methods that share one DispId stand for a single
 * COM property. The interface holds no state of its own; whatever the calls share is kept by the
 * COM object behind it.
 */
namespace EvvoTia
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid must equal the IID that the COM object answers in QueryInterface, or casting the
    /// object to this interface throws InvalidCastException. With no InterfaceType attribute, the
    /// runtime treats the interface as dual and early-bound calls go through the vtable. The order
    /// of member declarations must therefore match the slot order of the COM interface, and
    /// reordering or inserting a member calls the wrong slot. The TypeLibType flags only describe
    /// the interface in metadata.
    /// </summary>
    [ComImport, Guid("AB581A8D-65DB-11D5-993B-0060B0C344A9"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ITallalorPicWklDataManager
    {
        /// <summary>
        /// InternalCall means the runtime supplies the COM call. PreserveSig is not set, so a
        /// failing HRESULT surfaces as an exception, and any non-void return type is the [out,
        /// retval] value rather than the HRESULT itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Initialize();
        /// <summary>
        /// Both structs are out parameters written by the callee, so the caller does not initialize
        /// them. The call yields three results: the int plus the two structs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        int GetInteractiveSample(out SWkl_SampleInfo pSampleVal, out SWkl_InteractiveSampleExecutionInfo pParamVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        int GetInteractiveSampleWithAttribute(out SWkl_SampleAttributeInfo pSampleVal, out SWkl_InteractiveSampleExecutionInfo pParamVal);
        /// <summary>
        /// [In] ref passes each struct by pointer as input. The method returns nothing, so nothing
        /// here reports the outcome except an exception on a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void ModifyInteractiveSample([In] ref SWkl_SampleInfo pSampleVal, [In] ref SWkl_InteractiveSampleExecutionInfo pParamVal);
        /// <summary>
        /// A null string is passed as a null BSTR. The attribute structure filled here is a
        /// different type from the SWkl_SampleInfo that LoadInteractiveSample1 fills for the same
        /// kind of file argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        int LoadInteractiveSample([MarshalAs(UnmanagedType.BStr), In] string bstrXMLFileName, out SWkl_SampleAttributeInfo pSampleAttribVal, out SWkl_InteractiveSampleExecutionInfo pParamVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void SaveInteractiveSample([In, MarshalAs(UnmanagedType.BStr)] string bstrXMLFileName);
        /// <summary>
        /// get_ and set_ with the same DispId(7) form one COM property, a propget and a propput.
        /// They are declared as SpecialName methods rather than a C# property, so callers invoke
        /// them as methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(7)]
        SWkl_InteractiveSampleExecutionInfo get_InteractiveSampleExecutionInfo();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(7)]
        void set_InteractiveSampleExecutionInfo([In] ref SWkl_InteractiveSampleExecutionInfo pParamVal);
        [SpecialName, DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        SWkl_WorklistExecutionInfo get_WorklistExecutionInfo();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(8)]
        void set_WorklistExecutionInfo([In] ref SWkl_WorklistExecutionInfo pWklParamVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        SWkl_WorklistExecutionInfo LoadWorklistExecutionInfo([In, MarshalAs(UnmanagedType.BStr)] string bstrXMLFileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        void SaveWorklistExecutionInfo([In, MarshalAs(UnmanagedType.BStr)] string bstrXMLFileName);
        /// <summary>
        /// The result is a managed array of SWkl_AttributeInfo built from a SAFEARRAY of VT_RECORD.
        /// The struct's layout must match the record, or the marshaler cannot convert the elements.
        /// Optional marks the table name as optional only in the COM metadata.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(SWkl_AttributeInfo))]
        Array CreateWorklist([MarshalAs(UnmanagedType.BStr), Optional, In] string bstrTableName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        SWkl_JobInfo LoadWorklist([In, MarshalAs(UnmanagedType.BStr)] string bstrXMLFileName, out SWkl_WorklistExecutionInfo pSWklParamVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        void SaveWorklist([In, MarshalAs(UnmanagedType.BStr)] string bstrXMLFileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        void CloseWorklist();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetWorklistNameLoaded();
        /// <summary>
        /// DispIds are written partly in hex and partly in decimal. For example, 0x10 is 16 and
        /// follows DispId(15) on the previous member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        void ClearWorklistTable();
        /// <summary>
        /// In a COM interface a bool return is marshalled from a VARIANT_BOOL, where true is -1,
        /// and the marshaler turns it into a CLR bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        bool IsWorklistDirty();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
        SWkl_JobInfo GetWorklistTable();
        /// <summary>
        /// Unlike CreateWorklist's array, this one is typed as SWkl_JobData records.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(SWkl_JobData))]
        Array GetWorklistTableJobs();
        /// <summary>
        /// UnmanagedType.Struct on an object parameter sends it as a VARIANT. A boxed int becomes
        /// VT_I4 and a string becomes VT_BSTR, so the CLR type the caller boxes decides the VARIANT
        /// type the server receives.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
        SWkl_AttributeInfo GetAttributeHeaderInfo([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] int lAttributeID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(SWkl_AttributeInfo))]
        Array GetAttributeHeaderArray([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID);
        /// <summary>
        /// This is an indexed property with two index arguments. The setter repeats both indexes
        /// and takes the new value last, by pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17), SpecialName]
        SWkl_SampleInfo get_Sample([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] int lSampleID);
        [SpecialName, DispId(0x17), MethodImpl(MethodImplOptions.InternalCall)]
        void set_Sample([In, MarshalAs(UnmanagedType.Struct)] object lWklBatchID, [In] int lSampleID, [In] ref SWkl_SampleInfo pSampleInfoVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)]
        int AddSample([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] ref SWkl_SampleInfo pSampleInfoVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)]
        int InsertSampleBefore([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] int lNextJobID, [In] ref SWkl_SampleInfo pSampleInfoVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)]
        int InsertSampleAfter([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] int lPrevJobID, [In] ref SWkl_SampleInfo pSampleInfoVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
        void StoreSample([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] int lSampleID, [In] ref SWkl_SampleInfo pNewSampleInfoVal);
        /// <summary>
        /// The result is a VARIANT converted to object, so its CLR type depends on the VARIANT type
        /// the server returns, and callers must test or cast it. The setter below takes its value
        /// as a VARIANT as well.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c), SpecialName]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_SampleData([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] int lSampleID, [In] int lAttributeID);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x1c)]
        void set_SampleData([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] int lSampleID, [In] int lAttributeID, [MarshalAs(UnmanagedType.Struct), In] object pSampleDataVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)]
        SWkl_SampleInfo GetSampleInfoDefaultValue();
        /// <summary>
        /// The argument is passed as a raw IUnknown pointer. A COM object passes its own IUnknown,
        /// while a managed object is exposed through a COM callable wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1e)]
        void SetPicEngDetails([MarshalAs(UnmanagedType.IUnknown), In] object pUnknown);
        /// <summary>
        /// This property is indexed by a plain int, unlike the VARIANT identifier used by the
        /// sample and job members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1f), SpecialName]
        SWkl_BatchInfo get_Batch([In] int lBatchID);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x1f)]
        void set_Batch([In] int lBatchID, [In] ref SWkl_BatchInfo pBatchInfoVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)]
        void StoreBatch([In] int lBatchID, [In] ref SWkl_BatchInfo pNewBatchInfoVal);
        /// <summary>
        /// The label is passed in and out as a BSTR, so the caller's string variable may be
        /// replaced by whatever the server returns. The out array arrives as SWkl_AttributeInfo
        /// records.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)]
        int CreateBatch([In, Out, MarshalAs(UnmanagedType.BStr)] ref string pbstrLabel, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(SWkl_AttributeInfo))] out Array pAttributeArray);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)]
        int AddBatch([In, Out] ref SWkl_BatchInfo pBatchInfo);
        /// <summary>
        /// The order of attributes inside the brackets has no effect. Putting DispId first here is
        /// the same as putting it after MethodImpl elsewhere.
        /// </summary>
        [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall)]
        int InsertBatchBefore([In] int lNextJobID, [MarshalAs(UnmanagedType.BStr), In, Out] ref string pbstrLabel, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(SWkl_AttributeInfo))] out Array pAttributeArray);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)]
        int InsertBatchAfter([In] int lPrevJobID, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string pbstrLabel, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(SWkl_AttributeInfo))] out Array pAttributeArray);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)]
        int AppendCopyofBatch([In] int lBatchID, [MarshalAs(UnmanagedType.BStr), In, Out] ref string pbstrLabel, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(SWkl_AttributeInfo))] out Array pAttributeArray);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x26)]
        int InsertCopyofBatchBefore([In] int lNextJobID, [In] int lBatchID, [MarshalAs(UnmanagedType.BStr), In, Out] ref string pbstrLabel, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(SWkl_AttributeInfo))] out Array pAttributeArray);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)]
        int InsertCopyofBatchAfter([In] int lPrevJobID, [In] int lBatchID, [MarshalAs(UnmanagedType.BStr), In, Out] ref string pbstrLabel, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(SWkl_AttributeInfo))] out Array pAttributeArray);
        /// <summary>
        /// DispId(40) is 0x28, the next value after 0x27 on InsertCopyofBatchAfter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(40)]
        SWkl_BatchExecutionInfo get_BatchExecutionInfo([In] int lBatchID);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(40)]
        void set_BatchExecutionInfo([In] int lBatchID, [In] ref SWkl_BatchExecutionInfo pBatchParamInfoVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)]
        SWkl_BatchExecutionInfo GetDefaultBatchExecutionInfo();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)]
        void DeleteJob([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] int lJobID);
        /// <summary>
        /// The id array is passed by reference as a SAFEARRAY pointer. It has no declared record
        /// type, unlike the arrays marked with SafeArraySubType.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b)]
        void DeleteJobs([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] ref Array plJobIDArray);
        /// <summary>
        /// The indexes are the same VARIANT identifier and int pair used by the Sample property,
        /// but the value type here is SWkl_JobData.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x2c)]
        SWkl_JobData get_Job([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] int lJobID);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x2c)]
        void set_Job([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] int lJobID, [In] ref SWkl_JobData pJobDataVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2d)]
        int AppendCopyofJob([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] int lJobID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2e)]
        int InsertCopyofJobBefore([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] int lNextJobID, [In] int lJobID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f)]
        int InsertCopyofJobAfter([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] int lPrevJobID, [In] int lJobID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x30)]
        int GetJobCount([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x31)]
        SWkl_JobData GetJobForIndex([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] int lIndex);
        /// <summary>
        /// DispId(50) is 0x32. Each call yields two job structures: the returned one and the out
        /// one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(50)]
        SWkl_NewJobData GetJobAndNextJobForIndex([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] int lIndex, out SWkl_NewJobData pNextJobData);
        /// <summary>
        /// This variant pairs the job structure with an out sample-attribute structure instead of a
        /// second job.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)]
        SWkl_NewJobData GetJobAndNextSampleForIndex([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] int lIndex, out SWkl_SampleAttributeInfo pNextSampleInfo);
        /// <summary>
        /// The array goes in and comes back. Because it is In/Out by ref, the caller's variable may
        /// afterwards refer to a different array produced by the marshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)]
        void AddMultipleJobData([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In, Out, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(SWkl_JobData))] ref Array pJobDataArray);
        /// <summary>
        /// The identifier has no [In] attribute, but a by-value parameter is input-only by default,
        /// so it marshals the same way as the others.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x35)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Label([MarshalAs(UnmanagedType.Struct)] object lWklBatchID);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x35)]
        void set_Label([MarshalAs(UnmanagedType.Struct)] object lWklBatchID, [MarshalAs(UnmanagedType.BStr), In] string pbstrLabel);
        /// <summary>
        /// The system name comes back as a BSTR out parameter. The marshaler converts it to a
        /// string and frees the BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)]
        int AddAttribute([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] ref SWkl_AttributeInfo pSAttributeInfo, [MarshalAs(UnmanagedType.BStr)] out string pbstrSystemName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)]
        int InsertAttributeBefore([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] int lNextAttrID, [In] ref SWkl_AttributeInfo pSAttributeInfo, [MarshalAs(UnmanagedType.BStr)] out string pbstrSystemName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)]
        int InsertAttributeAfter([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] int lPrevAttrID, [In] ref SWkl_AttributeInfo pSAttributeInfo, [MarshalAs(UnmanagedType.BStr)] out string pbstrSystemName);
        /// <summary>
        /// The bool is marshalled as a VARIANT_BOOL and flagged optional in the COM metadata.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)]
        void DeleteAttribute([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] int lAttributeID, [In, Optional] bool bvarDeleteFromBatch);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3a)]
        int GetTotalAttributes([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID);
        /// <summary>
        /// The data values travel as a by-ref SAFEARRAY with no declared element type, alongside
        /// the attribute record.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)]
        int AddAttributeWithData([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] ref SWkl_AttributeInfo pSAttributeInfo, [In] ref Array pDataArray, [MarshalAs(UnmanagedType.BStr)] out string pbstrSystemName);
        /// <summary>
        /// DispId(60) is 0x3c.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(60)]
        int InsertAttributeWithDataBefore([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] int lNextAttrID, [In] ref SWkl_AttributeInfo pSAttributeInfo, [In] ref Array pDataValueArray, [MarshalAs(UnmanagedType.BStr)] out string pbstrSystemName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)]
        int InsertAttributeWithDataAfter([In, MarshalAs(UnmanagedType.Struct)] object lWklBatchID, [In] int lPrevAttrID, [In] ref SWkl_AttributeInfo pSAttributeInfo, [In] ref Array pDataValueArray, [MarshalAs(UnmanagedType.BStr)] out string pbstrSystemName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)]
        bool IsWorklistCreated();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)]
        int AddScript([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] ref SWkl_ScriptInfo pScriptInfoVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40)]
        int InsertScriptBefore([In, MarshalAs(UnmanagedType.Struct)] object lWklBatchID, [In] int lNextJobID, [In] ref SWkl_ScriptInfo pScriptInfoVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)]
        int InsertScriptAfter([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] int lPrevJobID, [In] ref SWkl_ScriptInfo pScriptInfoVal);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x42)]
        SWkl_ScriptInfo get_Script([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] int lJobID);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x42)]
        void set_Script([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] int lJobID, [In] ref SWkl_ScriptInfo pScriptInfoVal);
        /// <summary>
        /// This member takes no arguments and returns nothing, so its only failure signal is an
        /// exception from a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x43)]
        void Shutdown();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x44)]
        int LoadInteractiveSample1([MarshalAs(UnmanagedType.BStr), In] string bstrXMLFileName, out SWkl_SampleInfo pSampleVal, out SWkl_InteractiveSampleExecutionInfo pParamVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x45)]
        SWkl_NewJobData GetJobAndPrevJobForIndex([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] int lIndex, out SWkl_NewJobData pPrevJobData);
        /// <summary>
        /// DispId(70) is 0x46. Unlike GetTotalAttributes, this member takes no identifier.
        /// </summary>
        [DispId(70), MethodImpl(MethodImplOptions.InternalCall)]
        int GetTotalSystemDefinedAttributes();
        /// <summary>
        /// Five different struct types are each passed by pointer as input, and nothing is
        /// returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x47)]
        void Test([In] ref SWkl_ExecutionInfo p0, [In] ref SWkl_DataAnalysisJobInfo2 p1, [In] ref SWkl_DataAnalysisExecutionInfo2 p2, [In] ref SWkl_DAPackageExecInfo p3, [In] ref SWkl_DataAnalysisExecutionInfoC2 p4);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x48)]
        void SetDefaultWorklistExecutionInfo([In] ref SWkl_WorklistExecutionInfo pNewWklParamVal);
        /// <summary>
        /// Both accessors marshal the flag as a VARIANT_BOOL. The setter takes the new flag after
        /// the two indexes.
        /// </summary>
        [SpecialName, DispId(0x49), MethodImpl(MethodImplOptions.InternalCall)]
        bool get_JobRunStatus([MarshalAs(UnmanagedType.Struct)] object lWklBatchID, [In] int lJobID);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x49)]
        void set_JobRunStatus([MarshalAs(UnmanagedType.Struct)] object lWklBatchID, [In] int lJobID, [In] bool pbRunStatus);
        /// <summary>
        /// A single call yields three results: the returned job structure, the out int index and
        /// the out sample-attribute structure.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4a)]
        SWkl_NewJobData GetJobAndNextSampleToRunForIndex([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] int lIndex, out int plNextJobIndex, out SWkl_SampleAttributeInfo pNextSampleInfo);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4b)]
        int GetFirstJobRunIndex([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID);
        /// <summary>
        /// All three arrays are In/Out by ref. The caller passes arrays in, and each variable may
        /// be replaced by the array the server hands back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4d)]
        void GetUIAttributeInfo([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In, Out] ref Array pUIReorderIDArray, [In, Out] ref Array pUIShowHideStatusArray, [In, Out] ref Array pUIColumnWidthArray);
        /// <summary>
        /// The same three arrays are sent in the same order as GetUIAttributeInfo returns them, but
        /// here they are input only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4e)]
        void SetUIAttributeInfo([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] ref Array lReorderID, [In] ref Array bShowHideStatus, [In] ref Array lColumnWidth);
        /// <summary>
        /// The result is a double rather than a string or a struct.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4f)]
        double GetVersion();
        /// <summary>
        /// DispId(80) is 0x50. The value is a VARIANT in both the getter and the setter, so its CLR
        /// type follows whatever is boxed or returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(80)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_AcqTimeForSample([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] int lJobID);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(80)]
        void set_AcqTimeForSample([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] int lJobID, [MarshalAs(UnmanagedType.Struct), In] object pvarAcqTime);
        /// <summary>
        /// The getter's identifier carries [In] written before MarshalAs. The order of these
        /// attributes has no effect on marshaling.
        /// </summary>
        [SpecialName, DispId(0x51), MethodImpl(MethodImplOptions.InternalCall)]
        bool get_SampleRunInLockedMode([In, MarshalAs(UnmanagedType.Struct)] object lWklBatchID, [In] int lJobID);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x51)]
        void set_SampleRunInLockedMode([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] int lJobID, [In] bool pbLocked);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x52), SpecialName]
        bool get_SampleRunCompleted([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] int lJobID);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x52)]
        void set_SampleRunCompleted([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] int lJobID, [In] bool pbCompleted);
        /// <summary>
        /// The three arrays come back as separate out SAFEARRAYs with no declared element type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x53)]
        void GetAllFieldTypes([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, out Array psaSystemNames, out Array psaDisplayNames, out Array psaDataTypes);
        /// <summary>
        /// The field names go in by ref and the values come out in a separate array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x54)]
        void GetDataFromFieldNames([MarshalAs(UnmanagedType.Struct), In] object lWklBatchID, [In] int lJobID, [In] ref Array psaSystemNames, out Array psaDataValues);
        /// <summary>
        /// The batch ids come back as an untyped SAFEARRAY in an out parameter rather than as a
        /// return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x55)]
        void GetAllBatchIDs(out Array plBatchIDs);
        /// <summary>
        /// Four parallel out arrays are returned, with no identifier argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x56)]
        void GetLastWorklistSampleData(out Array psaSystemNames, out Array psaDisplayNames, out Array psaDataTypes, out Array psaDataValues);
        /// <summary>
        /// The result is a record array like the one from CreateWorklist, and the execution info
        /// arrives through the out struct.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x57)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(SWkl_AttributeInfo))]
        Array LoadWorklistTemplate([MarshalAs(UnmanagedType.BStr), In] string bstrXMLFileName, out SWkl_WorklistExecutionInfo pSWklParamVal);
        /// <summary>
        /// The bool is optional only in the COM metadata and is marshalled as a VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x58)]
        void MigrateWorklist([MarshalAs(UnmanagedType.BStr), In] string strWklFileName, [In, Optional] bool bSaveWorklist);
        /// <summary>
        /// DispId(90) is 0x5a.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(90)]
        SWkl_JobInfo AppendWorklist([In, MarshalAs(UnmanagedType.BStr)] string bstrXMLFileName);
        /// <summary>
        /// The position is given by a VARIANT identifier and an int job id, followed by the file
        /// name as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5c)]
        SWkl_JobInfo InsertWorklist([In, MarshalAs(UnmanagedType.Struct)] object lWklBatchID, [In] int lNextJobID, [MarshalAs(UnmanagedType.BStr), In] string bstrXMLFileName);
    }
}
