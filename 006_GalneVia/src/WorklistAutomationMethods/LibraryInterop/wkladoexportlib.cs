/*
 * Declares the managed counterparts of a COM type library's records for worklist automation, so
 * that jobs, batches, samples, scripts and execution settings can cross the interop boundary. Each
 * struct has sequential layout, an explicit Pack and a Guid, and the marshaller places fields by
 * declaration order, so field order, sizes and packing must match the native record exactly.
 * Strings travel as BSTRs, object fields as VARIANTs, and System.Array fields as SAFEARRAYs of
 * VT_RECORD whose element struct is fixed by SafeArrayUserDefinedSubType. Records nest:
 * SWkl_JobInfo holds SWkl_JobData, which holds sample, script and SWkl_BatchInfo arrays, and
 * SWkl_BatchInfo holds SWkl_BatchData; the New structs repeat this tree with
 * SWkl_SampleAttributeInfo as the sample record.
 */
namespace EvvoTia
{
  using System.Runtime.InteropServices;

/// <summary>
/// Struct SWkl_AttributeInfo
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=8)]
[Guid("F56F0073-5B7C-11D5-9937-0060B0C344A9")]
public struct SWkl_AttributeInfo
{
	/// <summary>
	/// SWkl_SampleData and SWkl_SampleAttributeData each carry an int field of this same name.
	/// </summary>
	public int m_lAttributeID;
	public EnumAttributeType m_enumAttrType;
	public EnumFieldType m_enumAttrFieldType;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrAttrSystemName;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrAttrHeaderName;
	public EnumVarDataType m_enumVarDataType;
	/// <summary>
	/// An object field marshalled as UnmanagedType.Struct becomes a VARIANT, so the boxed type
	/// picks the variant type: a boxed int goes across as VT_I4 and a string as VT_BSTR.
	/// </summary>
	[MarshalAs(UnmanagedType.Struct)]
	public object m_varDefaultDataValue;
}

/// <summary>
/// Struct SWkl_BatchData
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=4)]
[Guid("F56F007B-5B7C-11D5-9937-0060B0C344A9")]
public struct SWkl_BatchData
{
	/// <summary>
	/// Pack=4 caps every field's alignment at 4 bytes. Traced on 64-bit: the enum takes 0-3, the
	/// int 4-7, the short 8-9, two padding bytes follow, and the first SAFEARRAY pointer lands at
	/// 12; with Pack=8 it would land at 16, and every later field would shift.
	/// </summary>
	public EnumJobType m_enumJobType;
	public int m_lJobID;
	public short m_bRunStatus;
	/// <summary>
	/// Every element of this array must be an SWkl_SampleInfo, because the marshaller converts each
	/// one as that record type.
	/// </summary>
	[MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(EvvoTia.SWkl_SampleInfo))]
	public System.Array m_pSampleInfo;
	[MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(EvvoTia.SWkl_ScriptInfo))]
	public System.Array m_pScriptInfo;
}

/// <summary>
/// Struct SWkl_BatchExecutionInfo
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=8)]
[Guid("F56F0082-5B7C-11D5-9937-0060B0C344A9")]
public struct SWkl_BatchExecutionInfo
{
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrUserName;
	/// <summary>
	/// Embedded by value, so all five SWkl_DataFile fields sit inline in this struct's memory
	/// rather than behind a pointer.
	/// </summary>
	public SWkl_DataFile m_SDataFileDetail;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrMethodExecutionType;
	/// <summary>
	/// These flags are 16-bit shorts, not C# bool, so callers assign numeric values and the field
	/// width stays two bytes.
	/// </summary>
	public short m_bOverLappedInjection;
	public short m_bUseBarCode;
	public short m_bInjectOnMismatch;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrAcqMethodPath;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrDAMethodPath;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrAcqMethod;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrDAMethod;
	public short m_bUsePreAcqMacro;
	/// <summary>
	/// Each SWkl_ScriptInfo here comes right after a short field of matching name, and both are
	/// embedded by value, so adding or removing a pair moves every field after it.
	/// </summary>
	public SWkl_ScriptInfo m_SPreAcqMacro;
	public short m_bUsePostAcqMacro;
	public SWkl_ScriptInfo m_SPostAcqMacro;
	public short m_bUsePreDAMacro;
	public SWkl_ScriptInfo m_SPreDAMacro;
	public short m_bUsePostDAMacro;
	public SWkl_ScriptInfo m_SPostDAMacro;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrDescription;
}

/// <summary>
/// Struct SWkl_BatchInfo
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=4)]
[Guid("F56F007C-5B7C-11D5-9937-0060B0C344A9")]
public struct SWkl_BatchInfo
{
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrLabel;
	/// <summary>
	/// Holds SWkl_AttributeInfo records, while the next array holds SWkl_BatchData records; the two
	/// arrays are separate SAFEARRAYs with no size link enforced here.
	/// </summary>
	[MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(EvvoTia.SWkl_AttributeInfo))]
	public System.Array m_pAtrributeInfoArray;
	[MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(EvvoTia.SWkl_BatchData))]
	public System.Array m_pBatchDataArray;
}

/// <summary>
/// Struct SWkl_DataFile
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=4)]
[Guid("F56F007F-5B7C-11D5-9937-0060B0C344A9")]
public struct SWkl_DataFile
{
	/// <summary>
	/// A short followed by four BSTRs, so under Pack=4 two padding bytes precede the first string
	/// pointer.
	/// </summary>
	public short m_bAutoCounter;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrPrefixValue;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrCounterValue;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrDefaultPath;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrFileName;
}

/// <summary>
/// Struct SWkl_ExecutionInfo
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=8)]
[Guid("F56F0090-5B7C-11D5-9937-0060B0C344A9")]
public struct SWkl_ExecutionInfo
{
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrUserName;
	/// <summary>
	/// An enum field marshals as a 4-byte integer.
	/// </summary>
	public EnumRunType m_enumRunType;
	public short m_bOverLappedInjection;
	public short m_bUseBarCode;
	public short m_bInjectOnMismatch;
	public int m_lNReadyTimeOut;
	public short m_bUsePreDAMacro;
	public SWkl_ScriptInfo m_SPreDAMacro;
	public short m_bUsePostDAMacro;
	public SWkl_ScriptInfo m_SPostDAMacro;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrDescription;
	/// <summary>
	/// This short comes after m_bstrDescription, so its offset depends on every field above it.
	/// </summary>
	public short m_bStopWorklistOnDAError;
}

/// <summary>
/// Struct SWkl_InteractiveSampleExecutionInfo
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=4)]
[Guid("F56F0083-5B7C-11D5-9937-0060B0C344A9")]
public struct SWkl_InteractiveSampleExecutionInfo
{
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrUserName;
	public EnumRunType m_enumRunType;
	public int m_lNReadyTimeOut;
	/// <summary>
	/// Under Pack=4 the struct ends with this short and is padded out to a multiple of 4 bytes.
	/// </summary>
	public short m_bAutoIncr;
}

/// <summary>
/// Struct SWkl_JobData
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=4)]
[Guid("F56F007D-5B7C-11D5-9937-0060B0C344A9")]
public struct SWkl_JobData
{
	/// <summary>
	/// The first five fields match SWkl_BatchData in type and order; only the trailing batch array
	/// is added.
	/// </summary>
	public EnumJobType m_enumJobType;
	public int m_lJobID;
	public short m_bRunStatus;
	[MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(EvvoTia.SWkl_SampleInfo))]
	public System.Array m_pSampleInfo;
	[MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(EvvoTia.SWkl_ScriptInfo))]
	public System.Array m_pScriptInfo;
	/// <summary>
	/// Lets one job carry SWkl_BatchInfo records, each of which in turn holds SWkl_BatchData.
	/// </summary>
	[MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(EvvoTia.SWkl_BatchInfo))]
	public System.Array m_pBatchInfo;
}

/// <summary>
/// Struct SWkl_JobInfo
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=4)]
[Guid("F56F007E-5B7C-11D5-9937-0060B0C344A9")]
public struct SWkl_JobInfo
{
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrLabel;
	[MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(EvvoTia.SWkl_AttributeInfo))]
	public System.Array m_pAtrributeInfoArray;
	[MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(EvvoTia.SWkl_JobData))]
	public System.Array m_pJobDataArray;
}

/// <summary>
/// Struct SWkl_NewBatchData
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=4)]
[Guid("F56F0092-5B7C-11D5-9937-0060B0C344A9")]
public struct SWkl_NewBatchData
{
	/// <summary>
	/// Same shape as SWkl_BatchData, except that the sample array holds SWkl_SampleAttributeInfo
	/// records instead of SWkl_SampleInfo.
	/// </summary>
	public EnumJobType m_enumJobType;
	public int m_lJobID;
	public short m_bRunStatus;
	[MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(EvvoTia.SWkl_SampleAttributeInfo))]
	public System.Array m_pSampleAttributeInfo;
	[MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(EvvoTia.SWkl_ScriptInfo))]
	public System.Array m_pScriptInfo;
}

/// <summary>
/// Struct SWkl_NewBatchInfo
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=4)]
[Guid("F56F0093-5B7C-11D5-9937-0060B0C344A9")]
public struct SWkl_NewBatchInfo
{
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrLabel;
	[MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(EvvoTia.SWkl_AttributeInfo))]
	public System.Array m_pAtrributeInfoArray;
	/// <summary>
	/// Holds SWkl_NewBatchData rather than SWkl_BatchData, keeping the New tree separate from the
	/// older one.
	/// </summary>
	[MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(EvvoTia.SWkl_NewBatchData))]
	public System.Array m_pNewBatchDataArray;
}

/// <summary>
/// Struct SWkl_NewJobData
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=4)]
[Guid("F56F0094-5B7C-11D5-9937-0060B0C344A9")]
public struct SWkl_NewJobData
{
	public EnumJobType m_enumJobType;
	public int m_lJobID;
	public short m_bRunStatus;
	[MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(EvvoTia.SWkl_SampleAttributeInfo))]
	public System.Array m_pSampleAttributeInfo;
	[MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(EvvoTia.SWkl_ScriptInfo))]
	public System.Array m_pScriptInfo;
	/// <summary>
	/// Nests SWkl_NewBatchInfo, so a new-style job reaches its batches through the New structs
	/// only.
	/// </summary>
	[MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(EvvoTia.SWkl_NewBatchInfo))]
	public System.Array m_pNewBatchInfo;
}

/// <summary>
/// Struct SWkl_SampleAttributeData
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=8)]
[Guid("F56F0084-5B7C-11D5-9937-0060B0C344A9")]
public struct SWkl_SampleAttributeData
{
	/// <summary>
	/// Beyond the ID and value that SWkl_SampleData holds, this record also carries the field type,
	/// data type, header name and system name.
	/// </summary>
	public int m_lAttributeID;
	public EnumFieldType m_enumAttrFieldType;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrAttrHeaderName;
	public EnumVarDataType m_enumVarDataType;
	[MarshalAs(UnmanagedType.Struct)]
	public object m_varDataValue;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrAttrSystemName;
}

/// <summary>
/// Struct SWkl_SampleAttributeInfo
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=8)]
[Guid("F56F0085-5B7C-11D5-9937-0060B0C344A9")]
public struct SWkl_SampleAttributeInfo
{
	/// <summary>
	/// Pack=8 matters here because the struct holds doubles; each double is aligned to an 8-byte
	/// boundary after the BSTR pointers before it.
	/// </summary>
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrLabel;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrSampleID;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrSampleName;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrRackCode;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrRackPosition;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrPlateCode;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrPlatePosition;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrSamplePosition;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrAcqMethod;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrDAMethod;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrDataFileName;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrSampleType;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrMethodExecutionType;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrBalanceType;
	/// <summary>
	/// Four consecutive doubles, eight bytes each, so they take 32 bytes with no padding between
	/// them.
	/// </summary>
	public double m_dInjectionVolume;
	public double m_dEquilibrationTime;
	public double m_dDilutionFactor;
	public double m_dWeightPerVolume;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrDescription;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrBarcode;
	/// <summary>
	/// Reserved fields still take space in the layout; dropping any of them would move
	/// m_bstrCalibLevelName and the array after it to the wrong offsets.
	/// </summary>
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrReserved1;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrReserved2;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrReserved3;
	public double m_dReserved4;
	public double m_dReserved5;
	public double m_dReserved6;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrCalibLevelName;
	/// <summary>
	/// Elements must be SWkl_SampleAttributeData records, not SWkl_SampleData.
	/// </summary>
	[MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(EvvoTia.SWkl_SampleAttributeData))]
	public System.Array m_pSampleAttribDataArray;
}

/// <summary>
/// Struct SWkl_SampleData
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=8)]
[Guid("F56F0077-5B7C-11D5-9937-0060B0C344A9")]
public struct SWkl_SampleData
{
	/// <summary>
	/// With Pack=8 the 4-byte int is followed by 4 padding bytes, so the VARIANT starts at offset
	/// 8.
	/// </summary>
	public int m_lAttributeID;
	[MarshalAs(UnmanagedType.Struct)]
	public object m_varDataValue;
}

/// <summary>
/// Struct SWkl_SampleInfo
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=8)]
[Guid("F56F0078-5B7C-11D5-9937-0060B0C344A9")]
public struct SWkl_SampleInfo
{
	/// <summary>
	/// Field for field the same as SWkl_SampleAttributeInfo; only the trailing array's element type
	/// differs.
	/// </summary>
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrLabel;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrSampleID;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrSampleName;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrRackCode;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrRackPosition;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrPlateCode;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrPlatePosition;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrSamplePosition;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrAcqMethod;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrDAMethod;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrDataFileName;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrSampleType;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrMethodExecutionType;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrBalanceType;
	public double m_dInjectionVolume;
	public double m_dEquilibrationTime;
	public double m_dDilutionFactor;
	public double m_dWeightPerVolume;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrDescription;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrBarcode;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrReserved1;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrReserved2;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrReserved3;
	public double m_dReserved4;
	public double m_dReserved5;
	public double m_dReserved6;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrCalibLevelName;
	/// <summary>
	/// Elements must be SWkl_SampleData records.
	/// </summary>
	[MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(EvvoTia.SWkl_SampleData))]
	public System.Array m_pSampleDataArray;
}

/// <summary>
/// Struct SWkl_ScriptInfo
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=8)]
[Guid("F56F0079-5B7C-11D5-9937-0060B0C344A9")]
public struct SWkl_ScriptInfo
{
	/// <summary>
	/// All fields here are BSTRs except m_varOutParameter, which is a VARIANT.
	/// </summary>
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrEngineName;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrProjectName;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrModuleName;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrProcedureName;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrInParameter;
	/// <summary>
	/// Typed object rather than string, so its VARIANT can carry whatever value type is boxed into
	/// it.
	/// </summary>
	[MarshalAs(UnmanagedType.Struct)]
	public object m_varOutParameter;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrDisplayString;
}

/// <summary>
/// Struct SWkl_WorklistExecutionInfo
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=8)]
[Guid("F56F0081-5B7C-11D5-9937-0060B0C344A9")]
public struct SWkl_WorklistExecutionInfo
{
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrUserName;
	/// <summary>
	/// Embedded by value, as in SWkl_BatchExecutionInfo.
	/// </summary>
	public SWkl_DataFile m_SDataFileDetail;
	public EnumRunType m_enumRunType;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrMethodExecutionType;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrAcqMethodPath;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrDAMethodPath;
	public short m_bSynchronousExecution;
	public short m_bStopWorklistOnDAError;
	public short m_bOverLappedInjection;
	public short m_bUseBarCode;
	public short m_bInjectOnMismatch;
	/// <summary>
	/// An int, so it marshals as a 4-byte value between the short flags around it.
	/// </summary>
	public int m_lThresholdDiskSpace;
	public int m_lNReadyTimeOut;
	public short m_bUsePreWorklistMacro;
	public SWkl_ScriptInfo m_SPreWorklistMacro;
	public short m_bUsePostWorklistMacro;
	public SWkl_ScriptInfo m_SPostWorklistMacro;
	public short m_bRunAcqCleanMacroOnError;
	/// <summary>
	/// The third embedded SWkl_ScriptInfo in this struct, again preceded by its own short.
	/// </summary>
	public SWkl_ScriptInfo m_SAcqCleanMacro;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrDescription;
	public short m_bClearSelection;
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrReportOutputPath;
	public short m_bCombineReportOutput;
	/// <summary>
	/// This is the last field; anything added to this struct must go after it to keep earlier
	/// offsets unchanged.
	/// </summary>
	[MarshalAs(UnmanagedType.BStr)]
	public string m_bstrCombinedReportOutputFile;
}

/// <summary>
/// Struct SWkl_DataAnalysisExecutionInfo2
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=4)]
[Guid("481e182e-e7a9-4739-b7e4-e6a9f47f5084")]
public struct SWkl_DataAnalysisExecutionInfo2
{
	/// <summary>
	/// The DA execution type and its package records travel together in one record.
	/// </summary>
	public EnumDAExecutionType m_enumDAExecType;
	/// <summary>
	/// Elements must be SWkl_DAPackageExecInfo records.
	/// </summary>
	[MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(EvvoTia.SWkl_DAPackageExecInfo))]
	public System.Array m_pDAPackageExecInfo;
}

/// <summary>
/// Struct SWkl_DataAnalysisExecutionInfoC2
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=4), ComConversionLoss]
[Guid("ddc86246-549f-46a0-a9de-090372c1af70")]
public struct SWkl_DataAnalysisExecutionInfoC2
{
	/// <summary>
	/// Shares its first field with SWkl_DataAnalysisExecutionInfo2 but replaces the typed array
	/// with a raw pointer.
	/// </summary>
	public EnumDAExecutionType m_enumDAExecType;
	/// <summary>
	/// An nint is passed as a bare address: the marshaller converts nothing it points to, so
	/// reading or freeing that memory is left to the code that uses the field.
	/// </summary>
	[ComConversionLoss]
	public nint m_pDAPackageExecInfo;
}

/// <summary>
/// Struct SWkl_DAPackageExecInfo
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=8)]
[Guid("6b110b34-38e2-4abb-bdea-09308be97507")]
public struct SWkl_DAPackageExecInfo
{
	/// <summary>
	/// All four fields are VARIANTs, so indexes here may be of any boxed type.
	/// </summary>
	[MarshalAs(UnmanagedType.Struct)]
	public object m_sSampleIndex;
	[MarshalAs(UnmanagedType.Struct)]
	public object m_sMethodIndex;
	[MarshalAs(UnmanagedType.Struct)]
	public object m_Reserved1;
	[MarshalAs(UnmanagedType.Struct)]
	public object m_Reserved2;
}

/// <summary>
/// Struct SWkl_DataAnalysisJobInfo2
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=4)]
[Guid("dc825c01-75f7-42d6-bb88-a36d9fca868f")]
public struct SWkl_DataAnalysisJobInfo2
{
	/// <summary>
	/// A BSTR despite the m_str prefix.
	/// </summary>
	[MarshalAs(UnmanagedType.BStr)]
	public string m_strWklBatchName;
	public int m_lJobID;
	/// <summary>
	/// Uses SWkl_SampleAttributeInfo records for samples, as the New structs do.
	/// </summary>
	[MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(EvvoTia.SWkl_SampleAttributeInfo))]
	public System.Array m_pSampleInfo;
	/// <summary>
	/// Elements must be SWkl_DataAnalysisExecutionInfo2 records, so each job can carry several DA
	/// execution entries.
	/// </summary>
	[MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_RECORD, SafeArrayUserDefinedSubType=typeof(EvvoTia.SWkl_DataAnalysisExecutionInfo2))]
	public System.Array m_pDAExecInfo;
}

}
