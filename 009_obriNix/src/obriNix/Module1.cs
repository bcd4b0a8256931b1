/*
 * Reads and writes fields of native configuration, spectrum and chromatogram objects at fixed byte
 * offsets, supplies fixed-result data-server fallbacks, and does the numeric work behind adding
 * continuum spectra. Each embedded vector is read through two 32-bit addresses at its offsets 12
 * and 16: the value at 12 is used as the data pointer, and the difference between the two is the
 * byte span. All of this pointer arithmetic therefore assumes 32-bit addresses. The continuum
 * steps run in this order: BuildMassDeltaFit or BuildMassDeltaFitFromRegions creates two
 * polynomial fits and a floor spacing inside the delta function, and GetLowerMassDelta and
 * GetUpperMassDelta evaluate them through PolynomialEvaluate. AddLowMassExtension and
 * AddHighMassExtension then lay out a mass grid and spread intensities onto it with
 * AccumulateIntoGrid, and ReleaseContinuumFits frees the fits.
 */
using System;
using System.Runtime.InteropServices;
using Agilent.MassSpectrometry.DataAnalysis;

internal partial class Module1
{
    /// <summary>
    /// Reads the single byte at offset 8 and treats any nonzero value as true. BaseConfig_SetFlag1
    /// writes the same byte, so the pair round-trips a bool through one byte. The config pointer
    /// must refer to a live object, because neither accessor checks it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool BaseConfig_GetFlag1(CBaseConfig* config)
    {
        return *(byte*)((nint)config + 8) != 0;
    }

    internal static unsafe void BaseConfig_SetFlag1(CBaseConfig* config, [MarshalAs(UnmanagedType.U1)] bool value)
    {
        *(bool*)((nint)config + 8) = value;
    }

    /// <summary>
    /// Like every scalar accessor pair here, reads or writes a double in place at a fixed offset,
    /// 16 in this case, with no range or null check.
    /// </summary>
    internal static unsafe double BaseConfig_GetValue1(CBaseConfig* config)
    {
        return *(double*)((nint)config + 16);
    }

    internal static unsafe void BaseConfig_SetValue1(CBaseConfig* config, double value)
    {
        *(double*)((nint)config + 16) = value;
    }

    /// <summary>
    /// Flag2 and Flag3 occupy the adjacent bytes 24 and 25, so setting one never changes the other.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool BaseConfig_GetFlag2(CBaseConfig* config)
    {
        return *(byte*)((nint)config + 24) != 0;
    }

    internal static unsafe void BaseConfig_SetFlag2(CBaseConfig* config, [MarshalAs(UnmanagedType.U1)] bool value)
    {
        *(bool*)((nint)config + 24) = value;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool BaseConfig_GetFlag3(CBaseConfig* config)
    {
        return *(byte*)((nint)config + 25) != 0;
    }

    internal static unsafe void BaseConfig_SetFlag3(CBaseConfig* config, [MarshalAs(UnmanagedType.U1)] bool value)
    {
        *(bool*)((nint)config + 25) = value;
    }

    /// <summary>
    /// Value2 and Value3 sit at offsets 32 and 40, continuing the run of 8-byte doubles after the
    /// two flag bytes.
    /// </summary>
    internal static unsafe double BaseConfig_GetValue2(CBaseConfig* config)
    {
        return *(double*)((nint)config + 32);
    }

    internal static unsafe void BaseConfig_SetValue2(CBaseConfig* config, double value)
    {
        *(double*)((nint)config + 32) = value;
    }

    internal static unsafe double BaseConfig_GetValue3(CBaseConfig* config)
    {
        return *(double*)((nint)config + 40);
    }

    internal static unsafe void BaseConfig_SetValue3(CBaseConfig* config, double value)
    {
        *(double*)((nint)config + 40) = value;
    }

    /// <summary>
    /// Returns an address inside config rather than a separate string, so edits made through it
    /// change the stored value, and it is only usable while config is alive.
    /// </summary>
    internal static unsafe std.WideString* BaseConfig_GetFile1(CBaseConfig* config)
    {
        return (std.WideString*)((nint)config + 48);
    }

    /// <summary>
    /// Stores the string through AssignWString instead of a raw write, unlike the scalar setters,
    /// so the embedded string object at offset 48 manages its own contents.
    /// </summary>
    internal static unsafe void BaseConfig_SetFile1(CBaseConfig* config, std.WideString* file)
    {
        AssignWString((std.WideString*)((nint)config + 48), file);
    }

    /// <summary>
    /// File2 is embedded at offset 76, which is 28 bytes after File1; that gap is the space each
    /// embedded wide string takes in this layout.
    /// </summary>
    internal static unsafe std.WideString* BaseConfig_GetFile2(CBaseConfig* config)
    {
        return (std.WideString*)((nint)config + 76);
    }

    internal static unsafe void BaseConfig_SetFile2(CBaseConfig* config, std.WideString* file)
    {
        AssignWString((std.WideString*)((nint)config + 76), file);
    }

    /// <summary>
    /// Value4 and Value5 follow the second string at offsets 104 and 112.
    /// </summary>
    internal static unsafe double BaseConfig_GetValue4(CBaseConfig* config)
    {
        return *(double*)((nint)config + 104);
    }

    internal static unsafe void BaseConfig_SetValue4(CBaseConfig* config, double value)
    {
        *(double*)((nint)config + 104) = value;
    }

    internal static unsafe double BaseConfig_GetValue5(CBaseConfig* config)
    {
        return *(double*)((nint)config + 112);
    }

    internal static unsafe void BaseConfig_SetValue5(CBaseConfig* config, double value)
    {
        *(double*)((nint)config + 112) = value;
    }

    /// <summary>
    /// The two ion-trap flags at offsets 120 and 121 begin right after the last base field (112 + 8
    /// = 120), extending the base layout with the same pointer arithmetic.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IonTrapConfig_GetFlag1(CIonTrapConfig* config)
    {
        return *(byte*)((nint)config + 120) != 0;
    }

    internal static unsafe void IonTrapConfig_SetFlag1(CIonTrapConfig* config, [MarshalAs(UnmanagedType.U1)] bool value)
    {
        *(bool*)((nint)config + 120) = value;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IonTrapConfig_GetFlag2(CIonTrapConfig* config)
    {
        return *(byte*)((nint)config + 121) != 0;
    }

    internal static unsafe void IonTrapConfig_SetFlag2(CIonTrapConfig* config, [MarshalAs(UnmanagedType.U1)] bool value)
    {
        *(bool*)((nint)config + 121) = value;
    }

    /// <summary>
    /// The DataServerDefault_ methods are fallbacks that ignore the server. Each one returns a
    /// constant, and only GetMetadataKeys also touches an argument. This one reports exactly one
    /// injection.
    /// </summary>
    internal static unsafe int DataServerDefault_GetInjectionCount(CDataServerImpl* server)
    {
        return 1;
    }

    /// <summary>
    /// Builds a segment list with a single segment spanning minRT to maxRT with nScans scans and ID
    /// 1. The values are stored as given, without reordering or validation.
    /// </summary>
    internal static MSTimeSegments CreateTimeSegments(double minRT, double maxRT, int nScans)
    {
        MSTimeSegments segments = new MSTimeSegments();
        Timesegment[] timeSegments = new Timesegment[1];
        timeSegments[0] = new Timesegment();
        timeSegments[0].Starttime = minRT;
        timeSegments[0].Endtime = maxRT;
        timeSegments[0].NumberOfScans = nScans;
        timeSegments[0].TimeSegmentID = 1;
        segments.TimeSegments = timeSegments;
        return segments;
    }

    /// <summary>
    /// Packs one spectrum into single-element arrays of file info and scan details, fills both
    /// through FillScanDetails, and hands them to the writer in one WriteData call.
    /// </summary>
    internal static unsafe void WriteSpectrum(CSAMassSpectrum* ms, CIonTrapConfig* config, int msIndex, int parentScan, CDataServerImpl* ds, BaseDataWriter writer)
    {
        BinaryFileInfo[] fileInfos = new BinaryFileInfo[1];
        fileInfos[0] = new BinaryFileInfo();
        ScanDetails[] scanDetails = new ScanDetails[1];
        scanDetails[0] = new ScanDetails();
        // Initialize runs before FillScanDetails so that the fill starts from an initialized
        // details object.
        scanDetails[0].Initialize();
        FillScanDetails(ms, msIndex, parentScan, ds, scanDetails[0], fileInfos[0]);
        writer.WriteData(fileInfos, scanDetails);
    }

    /// <summary>
    /// Returns 1 for any path. By contrast, CanOpen below returns false for any path.
    /// </summary>
    internal static unsafe int DataServerDefault_Open(CDataServerImpl* server, std.WideString* path)
    {
        return 1;
    }

    internal static unsafe int DataServerDefault_GetFunctionCount(CDataServerImpl* server, int injection)
    {
        return 1;
    }

    /// <summary>
    /// The function queries describe a single function as EI, with no MS/MS type and unknown
    /// polarity, whatever injection or function index is passed.
    /// </summary>
    internal static unsafe CSAFunction.FunctionType DataServerDefault_GetFunctionType(CDataServerImpl* server, int injection, int function)
    {
        return CSAFunction.FunctionType.ftEI;
    }

    internal static unsafe CSAFunction.FunctionMSMSType DataServerDefault_GetFunctionMSMSType(CDataServerImpl* server, int injection, int function)
    {
        return CSAFunction.FunctionMSMSType.mstNone;
    }

    internal static unsafe CSAFunction.FunctionPolarity DataServerDefault_GetFunctionPolarity(CDataServerImpl* server, int injection, int function)
    {
        return CSAFunction.FunctionPolarity.polarityUnknown;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DataServerDefault_CanOpen(CDataServerImpl* server, std.WideString* path)
    {
        return false;
    }

    /// <summary>
    /// Returns -1 rather than 0 for the default function, even though GetFunctionCount reports one
    /// function.
    /// </summary>
    internal static unsafe int DataServerDefault_GetDefaultFunction(CDataServerImpl* server, int injection)
    {
        return -1;
    }

    /// <summary>
    /// The spectrum, trace, detector and metadata lookups from here on return false or a zero count
    /// and never write to the output object passed in.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DataServerDefault_GetSpectrum(CDataServerImpl* server, int injection, int spectrum, CSAMassSpectrum* ms)
    {
        return false;
    }

    internal static unsafe int DataServerDefault_GetTraceCount(CDataServerImpl* server, int injection)
    {
        return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DataServerDefault_GetTrace(CDataServerImpl* server, int injection, int trace, CSAChromatogram* chrom)
    {
        return false;
    }

    internal static unsafe int DataServerDefault_GetFunctionTraceCount(CDataServerImpl* server, int injection, int function)
    {
        return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DataServerDefault_GetFunctionTrace(CDataServerImpl* server, int injection, int function, int trace, CSAChromatogram* chrom)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DataServerDefault_HasDetectorData(CDataServerImpl* server, int injection)
    {
        return false;
    }

    internal static unsafe int DataServerDefault_GetDetectorSpectrumCount(CDataServerImpl* server, int injection)
    {
        return 0;
    }

    internal static unsafe int DataServerDefault_GetDetectorTraceCount(CDataServerImpl* server, int injection)
    {
        return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DataServerDefault_GetDetectorSpectrum(CDataServerImpl* server, int injection, int idx, CSADASpectrum* spec)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DataServerDefault_GetDetectorTrace(CDataServerImpl* server, int injection, int idx, CSAChromatogram* chrom)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DataServerDefault_GetMetadataValue(CDataServerImpl* server, int injection, int function, std.WideString* key, std.WideString* value)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DataServerDefault_GetMetadataKeys(CDataServerImpl* server, int injection, int function, std.WStringVector* keys)
    {
        // Clears keys before reporting failure, so a caller that reuses a vector does not see
        // stale entries.
        ClearWStringVector(keys);
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DataServerDefault_HasChanges(CDataServerImpl* server)
    {
        return false;
    }

    /// <summary>
    /// Element count of the vector embedded at offset 32: the byte span between the addresses at
    /// +16 and +12, shifted right by 3 for 8-byte elements. Subtraction binds tighter than the
    /// shift, so a span of 80 bytes gives 10. The injection argument is not read.
    /// </summary>
    internal static unsafe int IonTrap_GetSpectrumCount(CAgilentIonTrapDataServerImpl* server, int injection)
    {
        return *(int*)((nint)server + 32 + 16) - *(int*)((nint)server + 32 + 12) >> 3;
    }

    internal static unsafe int IonTrap_GetFunctionScanCount(CAgilentIonTrapDataServerImpl* server, int injection, int function)
    {
        // The outer vector at offset 56 holds 24-byte inner vectors. The unsigned comparison
        // rejects negative indices as well as those at or past the count, and
        // _invalid_parameter_noinfo is called for either.
        if ((uint)function >= (uint)((*(int*)((nint)server + 56 + 16) - *(int*)((nint)server + 56 + 12)) / 24))
        {
            _invalid_parameter_noinfo();
        }
        // Locates the inner int vector for this function at the outer data start plus function *
        // 24; for example, function 2 starts 48 bytes in. Its count is its byte span shifted right
        // by 2.
        std.IntVector* scans = (std.IntVector*)(function * 24 + *(int*)((nint)server + 56 + 12));
        return *(int*)((nint)scans + 16) - *(int*)((nint)scans + 12) >> 2;
    }

    internal static unsafe int IonTrap_GetChromatogramCount(CAgilentIonTrapDataServerImpl* server, int injection)
    {
        // Counts entries in the collection at offset 104, whose elements are laid out 268 bytes
        // apart.
        return (*(int*)((nint)server + 104 + 16) - *(int*)((nint)server + 104 + 12)) / 268;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IonTrap_GetChromatogram(CAgilentIonTrapDataServerImpl* server, int injection, int trace, CSAChromatogram* chrom)
    {
        // Delegates to GetCachedChromatogram with the collection embedded at offset 104. The
        // result and any bounds handling come from that routine.
        return GetCachedChromatogram((CChromatograms*)((nint)server + 104), trace, chrom);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IonTrap_GetRetentionTimes(CAgilentIonTrapDataServerImpl* server, int injection, int function, std.DoubleVector* rts)
    {
        // Negative indices and indices at or past the count of 24-byte inner vectors at offset 80
        // fall through to false, leaving rts unchanged.
        if (function >= 0)
        {
            std.DoubleVectorVector* functions = (std.DoubleVectorVector*)((nint)server + 80);
            if (function < (*(int*)((nint)functions + 16) - *(int*)((nint)functions + 12)) / 24)
            {
                // Repeats the bounds test in unsigned form. After the checks above it cannot fail,
                // so _invalid_parameter_noinfo is not reached on this path.
                if ((uint)function >= (uint)((*(int*)((nint)functions + 16) - *(int*)((nint)functions + 12)) / 24))
                {
                    _invalid_parameter_noinfo();
                }
                AssignDoubleVector(rts, (std.DoubleVector*)(function * 24 + *(int*)((nint)functions + 12)));
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Evaluates the polynomial by Horner's rule. The coefficient vector is at offset 48, x is
    /// first shifted by the double at offset 72, and the double at offset 80 is added to the
    /// result. With coefficients [c0, c1, c2] and u = x − shift, the result is (c2·u + c1)·u + c0 +
    /// offset80.
    /// </summary>
    internal static unsafe double PolynomialEvaluate(CPolynomialFit* fit, double x)
    {
        std.DoubleVector* coefficients = (std.DoubleVector*)((nint)fit + 48);
        int index = *(int*)((nint)coefficients + 16) - *(int*)((nint)coefficients + 12) >> 3;
        if (index == 0)
        {
            // An empty coefficient vector returns 0 without adding the offset at 80.
            return 0d;
        }
        x = x - *(double*)((nint)fit + 72);
        index = index - 1;
        if ((uint)index >= (uint)(*(int*)((nint)coefficients + 16) - *(int*)((nint)coefficients + 12) >> 3))
        {
            _invalid_parameter_noinfo();
        }
        double* coefficient = (double*)(index * 8 + *(int*)((nint)coefficients + 12));
        double result = *coefficient;
        coefficient = coefficient - 1;
        // Walks from the highest coefficient down to c0. The pointer ends one element before the
        // start but is not read there.
        while (index > 0)
        {
            index = index - 1;
            result = result * x + *coefficient;
            coefficient = coefficient - 1;
        }
        return *(double*)((nint)fit + 80) + result;
    }

    /// <summary>
    /// Resizes the two double vectors at offsets 0 and 24 and the int vector at 48 to count,
    /// filling new slots with zero. The byte vector at 72 and the short vector at 96 are resized
    /// only when the flag bytes at 120 and 121 are set. A negative count becomes a very large
    /// unsigned size.
    /// </summary>
    internal static unsafe void ResizeChromatogram(CSAChromatogram* chrom, int count)
    {
        ResizeDoubleVector((std.DoubleVector*)chrom, (uint)count, 0d);
        ResizeDoubleVector((std.DoubleVector*)((nint)chrom + 24), (uint)count, 0d);
        ResizeIntVector((std.IntVector*)((nint)chrom + 48), (uint)count, 0);
        if (*(byte*)((nint)chrom + 120) != 0)
        {
            ResizeByteVector((std.ByteVector*)((nint)chrom + 72), (uint)count, 0);
        }
        if (*(byte*)((nint)chrom + 121) != 0)
        {
            ResizeShortVector((std.ShortVector*)((nint)chrom + 96), (uint)count, 0);
        }
    }

    internal static unsafe double* GetChromatogramIntensityData(CSAChromatogram* chrom)
    {
        // Masking the first vector's byte span with −8 clears its low three bits, so the test
        // passes only when that span covers at least one whole double. The pointer returned,
        // however, belongs to the second vector at offset 24.
        if ((*(int*)((nint)chrom + 16) - *(int*)((nint)chrom + 12) & -8) > 0)
        {
            // If the vector at offset 24 is empty while the first is not,
            // _invalid_parameter_noinfo is called before its start address is used.
            if (0u >= (uint)(*(int*)((nint)chrom + 24 + 16) - *(int*)((nint)chrom + 24 + 12) >> 3))
            {
                _invalid_parameter_noinfo();
            }
            return (double*)*(int*)((nint)chrom + 24 + 12);
        }
        return null;
    }

    /// <summary>
    /// Copies header fields one by one from ms to target. These include the centroid and modified
    /// bytes at 44 and 45, the MS order at 84, the precursor m/z at 88, the polarity at 100, the
    /// function type at 248 and the scan number and segment at 272 and 276. Offsets 104 to 223,
    /// where the Get*Data helpers find their vectors, are left alone, and the count at offset 8 is
    /// not copied. Copying a spectrum onto itself is skipped.
    /// </summary>
    internal static unsafe void CopySpectrumHeader(CSAMassSpectrum* target, CSAMassSpectrum* ms)
    {
        if ((nint)target != (nint)ms)
        {
            AssignWString((std.WideString*)((nint)target + 16), (std.WideString*)((nint)ms + 16));
            *(byte*)((nint)target + 44) = *(byte*)((nint)ms + 44);
            *(byte*)((nint)target + 45) = *(byte*)((nint)ms + 45);
            *(double*)((nint)target + 48) = *(double*)((nint)ms + 48);
            *(double*)((nint)target + 56) = *(double*)((nint)ms + 56);
            *(double*)((nint)target + 64) = *(double*)((nint)ms + 64);
            *(double*)((nint)target + 72) = *(double*)((nint)ms + 72);
            *(int*)((nint)target + 80) = *(int*)((nint)ms + 80);
            *(short*)((nint)target + 84) = *(short*)((nint)ms + 84);
            *(double*)((nint)target + 88) = *(double*)((nint)ms + 88);
            *(short*)((nint)target + 96) = *(short*)((nint)ms + 96);
            *(int*)((nint)target + 100) = *(int*)((nint)ms + 100);
            *(double*)((nint)target + 256) = *(double*)((nint)ms + 256);
            *(double*)((nint)target + 264) = *(double*)((nint)ms + 264);
            *(int*)((nint)target + 272) = *(int*)((nint)ms + 272);
            *(int*)((nint)target + 276) = *(int*)((nint)ms + 276);
            *(int*)((nint)target + 248) = *(int*)((nint)ms + 248);
            AssignRecordVector((std.RecordVector*)((nint)target + 224), (std.RecordVector*)((nint)ms + 224));
            AssignWString((std.WideString*)((nint)target + 304), (std.WideString*)((nint)ms + 304));
        }
    }

    internal static unsafe CSAMassSpectrum* AssignSpectrum(CSAMassSpectrum* target, CSAMassSpectrum* rhs)
    {
        // Copies the data through AssignSpectrumData first and the header second. The method
        // returns target so that calls can be chained.
        AssignSpectrumData(target, rhs);
        CopySpectrumHeader(target, rhs);
        return target;
    }

    /// <summary>
    /// Returns the first element of the mass vector at offset 104, or null when it is empty. The
    /// intensity, byte, pointer and short helpers below follow the same pattern for offsets 128,
    /// 152, 176 and 200, with element sizes 8, 1, 4 and 2.
    /// </summary>
    internal static unsafe double* GetMassData(CSAMassSpectrum* ms)
    {
        std.DoubleVector* masses = (std.DoubleVector*)((nint)ms + 104);
        if ((uint)(*(int*)((nint)masses + 16) - *(int*)((nint)masses + 12) >> 3) > 0u)
        {
            return (double*)*(int*)((nint)masses + 12);
        }
        return null;
    }

    internal static unsafe double* GetIntensityData(CSAMassSpectrum* ms)
    {
        std.DoubleVector* intensities = (std.DoubleVector*)((nint)ms + 128);
        if ((uint)(*(int*)((nint)intensities + 16) - *(int*)((nint)intensities + 12) >> 3) > 0u)
        {
            return (double*)*(int*)((nint)intensities + 12);
        }
        return null;
    }

    internal static unsafe byte* GetByteData(CSAMassSpectrum* ms)
    {
        std.ByteVector* values = (std.ByteVector*)((nint)ms + 152);
        if ((uint)(*(int*)((nint)values + 16) - *(int*)((nint)values + 12)) > 0u)
        {
            return (byte*)*(int*)((nint)values + 12);
        }
        return null;
    }

    internal static unsafe void** GetPointerData(CSAMassSpectrum* ms)
    {
        std.PointerVector* values = (std.PointerVector*)((nint)ms + 176);
        if ((uint)(*(int*)((nint)values + 16) - *(int*)((nint)values + 12) >> 2) > 0u)
        {
            return (void**)*(int*)((nint)values + 12);
        }
        return null;
    }

    internal static unsafe short* GetShortData(CSAMassSpectrum* ms)
    {
        std.ShortVector* values = (std.ShortVector*)((nint)ms + 200);
        if ((uint)(*(int*)((nint)values + 16) - *(int*)((nint)values + 12) >> 1) > 0u)
        {
            return (short*)*(int*)((nint)values + 12);
        }
        return null;
    }

    /// <summary>
    /// The single-field setters below write in place. The byte at 44 set here and the byte at 45
    /// set by SetModified are also copied by CopySpectrumHeader.
    /// </summary>
    internal static unsafe void SetCentroided(CSAMassSpectrum* ms, [MarshalAs(UnmanagedType.U1)] bool bCentroid)
    {
        *(bool*)((nint)ms + 44) = bCentroid;
    }

    /// <summary>
    /// Orders and clamps an index pair against the point count stored at offset 8. With count 10,
    /// (7, 3) swaps to (3, 7) and (−5, 20) becomes (0, 9). With count 1, (−5, −2) goes to l = 0,
    /// then h = 1, then h = 0, which is valid. When the count is 0 it returns false and leaves both
    /// outputs unwritten.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetValidIndexRange(CSAMassSpectrum* ms, int lowIdx, int highIdx, int* lIdx, int* hIdx)
    {
        bool valid = false;
        int count = *(int*)((nint)ms + 8);
        if (count != 0)
        {
            *lIdx = lowIdx;
            *hIdx = highIdx;
            if (*lIdx > highIdx)
            {
                *lIdx = highIdx;
                *hIdx = lowIdx;
            }
            if (*lIdx < 0)
            {
                *lIdx = 0;
            }
            if (*lIdx >= count)
            {
                *lIdx = count - 1;
            }
            // When clamping the low end pushes it past the high end, the high end becomes the low
            // end plus one, and the next test may pull it back to count − 1.
            if (*hIdx < *lIdx)
            {
                *hIdx = *lIdx + 1;
            }
            if (*hIdx >= count)
            {
                *hIdx = count - 1;
            }
            valid = *hIdx >= *lIdx;
        }
        return valid;
    }

    internal static unsafe void SetModified(CSAMassSpectrum* ms)
    {
        *(sbyte*)((nint)ms + 45) = 1;
    }

    internal static unsafe void SetMsOrder(CSAMassSpectrum* ms, short order)
    {
        *(short*)((nint)ms + 84) = order;
    }

    internal static unsafe void SetPrecursorMz(CSAMassSpectrum* ms, double mz)
    {
        *(double*)((nint)ms + 88) = mz;
    }

    internal static unsafe void SetPolarity(CSAMassSpectrum* ms, CSAMassSpectrum.Polarity polarity)
    {
        *(int*)((nint)ms + 100) = (int)polarity;
    }

    internal static unsafe void SetScanNumber(CSAMassSpectrum* ms, int scan)
    {
        *(int*)((nint)ms + 272) = scan;
    }

    internal static unsafe void SetScanSegment(CSAMassSpectrum* ms, int se)
    {
        *(int*)((nint)ms + 276) = se;
    }

    internal static unsafe void SetFunctionType(CSAMassSpectrum* ms, CSAMassSpectrum.FunctionType type)
    {
        *(int*)((nint)ms + 248) = (int)type;
    }

    internal static unsafe void ReleaseContinuumFits(CSAMSAddContinuum* continuum)
    {
        CSAMSContinuumMassDeltaFcn* deltaFunction = (CSAMSContinuumMassDeltaFcn*)((nint)continuum + 8);
        CPolynomialFit* lowerFit = *(CPolynomialFit**)deltaFunction;
        if (lowerFit != null)
        {
            DestroyPolynomialFit(lowerFit);
            delete((void*)lowerFit);
        }
        CPolynomialFit* upperFit = *(CPolynomialFit**)((nint)deltaFunction + 4);
        if (upperFit != null)
        {
            DestroyPolynomialFit(upperFit);
            delete((void*)upperFit);
        }
    }

    /// <summary>
    /// Spreads each input (mass, intensity) pair onto the two grid points that bracket it, in
    /// proportion to closeness. With grid points 100 and 101, mass 100.25 and intensity 8 add 6 to
    /// the 100 point and 2 to the 101 point. An exact grid hit receives the full intensity. Both
    /// inputs and grid must be ascending, and the grid needs at least two points for any
    /// interpolation.
    /// </summary>
    internal static unsafe int AccumulateIntoGrid(double* pMass1, double* pInty1, int count1, double* pMassResult, double* pIntyResult, int resultCount)
    {
        int used = 0;
        double lowLimit = *pMassResult;
        double highLimit = pMassResult[resultCount - 1];
        double* gridMass = pMassResult;
        double* gridIntensity = pIntyResult;
        for (int index = 0; index < count1; index++)
        {
            double mass = pMass1[index];
            if (mass > highLimit)
            {
                // The first mass above the top grid point ends the scan. The return value counts
                // only the inputs before it, including those skipped for being below the grid or
                // non-positive.
                break;
            }
            double intensity = pInty1[index];
            used = used + 1;
            if (mass >= lowLimit && intensity > 0d)
            {
                if (mass == *gridMass)
                {
                    *gridIntensity = *gridIntensity + intensity;
                }
                else
                {
                    // The grid cursor only moves forward, which is why the input masses must be
                    // ascending. The loop stops within the grid because mass is at most the top
                    // grid point.
                    while (mass > gridMass[1])
                    {
                        gridMass = gridMass + 1;
                        gridIntensity = gridIntensity + 1;
                    }
                    if (mass == gridMass[1])
                    {
                        gridIntensity[1] = gridIntensity[1] + intensity;
                    }
                    else
                    {
                        double width = gridMass[1] - *gridMass;
                        double offset = mass - *gridMass;
                        *gridIntensity = (gridMass[1] - mass) * intensity / width + *gridIntensity;
                        gridIntensity[1] = offset * intensity / width + gridIntensity[1];
                    }
                }
            }
        }
        return used;
    }

    /// <summary>
    /// Builds the low end of the result grid. The extrapolated masses are copied in reverse order,
    /// last element first, each with zero intensity, and then mass2 and inty2 are placed as the
    /// next point. Input intensities are spread onto that grid, and then the zeros are compacted.
    /// *ri receives the number of result points, and the return value is the count of inputs
    /// consumed. The caller must size both result buffers for extrapolatedCount + 1 points.
    /// </summary>
    internal static unsafe int AddLowMassExtension(CSAMSAddContinuum* continuum, double* pMass1, double* pInty1, int count1, std.DoubleVector* extrapolatedLowMasses, double mass2, double inty2, double* pResultMass, double* pResultInty, int* ri)
    {
        int extrapolatedCount = *(int*)((nint)extrapolatedLowMasses + 16) - *(int*)((nint)extrapolatedLowMasses + 12) >> 3;
        int filled = 0;
        if (extrapolatedCount - 1 >= 0)
        {
            filled = extrapolatedCount;
            int target = 0;
            for (int source = extrapolatedCount - 1; source >= 0; source--)
            {
                pResultMass[target] = *DoubleVectorAt(extrapolatedLowMasses, (uint)source);
                pResultInty[target] = 0d;
                target = target + 1;
            }
        }
        pResultMass[filled] = mass2;
        pResultInty[filled] = inty2;
        int used = AccumulateIntoGrid(pMass1, pInty1, count1, pResultMass, pResultInty, filled + 1);
        int kept = 1;
        for (int current = 1; current < extrapolatedCount; current++)
        {
            // A point is kept when it, the last kept point or the next point has intensity, or
            // when the last kept point and the next point are more than 4 apart. Zero runs inside
            // such a span are dropped; for masses 1, 2 and 3, all zero, point 2 goes. Since kept
            // never exceeds current, entry current + 1 has not been overwritten when it is read.
            if (pResultInty[current] != 0d || pResultInty[kept - 1] != 0d || pResultInty[current + 1] != 0d || !(pResultMass[current + 1] - pResultMass[kept - 1] <= 4d))
            {
                pResultMass[kept] = pResultMass[current];
                pResultInty[kept] = pResultInty[current];
                kept = kept + 1;
            }
        }
        // The mass2 point is always moved to the end of the compacted list.
        pResultMass[kept] = pResultMass[extrapolatedCount];
        pResultInty[kept] = pResultInty[extrapolatedCount];
        *ri = kept + 1;
        return used;
    }

    /// <summary>
    /// Extends the grid past the points already in the result. Each new mass is the previous one
    /// plus GetLowerMassDelta, with zero intensity, until a mass reaches or passes the last input
    /// mass. The do-while appends at least one point. The step is never below the floor set by the
    /// fit builders, which is at least 1e-6, so the loop ends. Requires count1 ≥ 1, *ri ≥ 1, and
    /// buffers large enough for the added points.
    /// </summary>
    internal static unsafe void AddHighMassExtension(CSAMSAddContinuum* continuum, double* pMass1, double* pInty1, int count1, double* pResultMass, double* pResultInty, int* ri)
    {
        int next = *ri;
        double lastInputMass = pMass1[count1 - 1];
        double mass = pResultMass[next - 1];
        CSAMSContinuumMassDeltaFcn* deltaFunction = (CSAMSContinuumMassDeltaFcn*)((nint)continuum + 8);
        do
        {
            mass = GetLowerMassDelta(deltaFunction, mass) + mass;
            pResultMass[next] = mass;
            pResultInty[next] = 0d;
            next = next + 1;
        }
        while (mass < lastInputMass);
        int start = *ri;
        // Accumulation starts at the last existing point (start − 1), so inputs falling between it
        // and the first new point are shared across that boundary. Inputs below that point fail
        // the low-limit test and are skipped.
        AccumulateIntoGrid(pMass1, pInty1, count1, pResultMass + (start - 1), pResultInty + (start - 1), next - start + 1);
        int last = next - 1;
        int kept = *ri;
        // Uses the same compaction rule as the low extension, applied only to the newly added
        // stretch. The final generated point is always kept.
        for (int current = kept; current < last; current++)
        {
            if (pResultInty[current] != 0d || pResultInty[kept - 1] != 0d || pResultInty[current + 1] != 0d || !(pResultMass[current + 1] - pResultMass[kept - 1] <= 4d))
            {
                pResultMass[kept] = pResultMass[current];
                pResultInty[kept] = pResultInty[current];
                kept = kept + 1;
            }
        }
        pResultMass[kept] = pResultMass[last];
        pResultInty[kept] = pResultInty[last];
        *ri = kept + 1;
    }

    /// <summary>
    /// Looks for an abrupt change in mass spacing. A spacing at most 0.6 times the previous one
    /// counts only if every later spacing also stays at or below 0.6 times that previous spacing.
    /// For masses 0, 1, 2, 2.5 and 3 this holds at index 3. A spacing at least 1.6 times the
    /// previous one must also be at least 1.6 times the spacing before that. At least two masses
    /// must be present; with exactly two, the result is false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasSpacingJump(CSAMassSpectrum* ms)
    {
        double* masses = GetMassData(ms);
        int last = *(int*)((nint)ms + 8) - 1;
        double previousMass = masses[1];
        double previousSpacing = previousMass - *masses;
        for (int index = 2; index <= last; index++)
        {
            double mass = masses[index];
            double spacing = mass - previousMass;
            double ratio = spacing / previousSpacing;
            if (ratio <= 0.6)
            {
                int remaining = last - index;
                // A drop on the final spacing has no later spacings to confirm it, so it is not
                // reported.
                if (remaining >= 1)
                {
                    bool allSmaller = true;
                    for (int offset = 0; offset < remaining && allSmaller; offset++)
                    {
                        allSmaller = (masses[index + 1 + offset] - masses[index + offset]) / previousSpacing <= 0.6;
                    }
                    if (allSmaller)
                    {
                        return true;
                    }
                }
            }
            else if (ratio >= 1.6)
            {
                if (index >= 3 && spacing / (masses[index - 2] - masses[index - 3]) >= 1.6)
                {
                    return true;
                }
            }
            previousMass = mass;
            previousSpacing = spacing;
        }
        return false;
    }

    /// <summary>
    /// Allocates 104 bytes and initializes a fit with capacity min(size, 1000). If initialization
    /// throws, the finally block frees the raw block before the exception continues. A null
    /// allocation yields null, which the delta getters handle by falling back to the floor spacing.
    /// </summary>
    private static unsafe CPolynomialFit* CreatePolynomialFit(int size)
    {
        CPolynomialFit* fit = (CPolynomialFit*)@new(104u);
        CPolynomialFit* result;
        bool constructed = false;
        try
        {
            if (fit != null)
            {
                result = InitializePolynomialFit(fit, size > 1000 ? 1000 : size);
            }
            else
            {
                result = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)fit);
            }
        }
        return result;
    }

    /// <summary>
    /// Samples every step-th adjacent pair, where step = ceil(n / 1000); for n = 2500 the step is
    /// 3. Each sample pairs the spacing with the left mass in the lower fit and with the right mass
    /// in the upper fit. The floor starts at the mean spacing (pMass[n] − pMass[0]) / n, so pMass
    /// must hold n + 1 values.
    /// </summary>
    internal static unsafe int BuildMassDeltaFit(CSAMSContinuumMassDeltaFcn* deltaFunction, double* pMass, int nDeltaMasses)
    {
        int points = 0;
        int step = (nDeltaMasses + 999) / 1000;
        *(CPolynomialFit**)deltaFunction = CreatePolynomialFit(nDeltaMasses);
        *(CPolynomialFit**)((nint)deltaFunction + 4) = CreatePolynomialFit(nDeltaMasses);
        double minimumDelta = (pMass[nDeltaMasses] - *pMass) / nDeltaMasses;
        for (int index = 0; index < nDeltaMasses - 1; index += step)
        {
            double mass = pMass[index];
            double delta = pMass[index + 1] - mass;
            AddFitPoint(*(CPolynomialFit**)deltaFunction, mass, delta);
            AddFitPoint(*(CPolynomialFit**)((nint)deltaFunction + 4), pMass[index + 1], delta);
            points = points + 1;
            if (delta < minimumDelta)
            {
                // A smaller spacing lowers the floor only if it is not smaller than both of its
                // neighbouring spacings, so a single narrow gap on its own does not set it.
                if ((index > 0 && delta >= pMass[index] - pMass[index - 1]) || delta >= pMass[index + 2] - pMass[index + 1])
                {
                    minimumDelta = delta;
                }
            }
        }
        // Half the smallest accepted spacing is stored at offset 8, but never less than 1e-06,
        // which keeps the later grid steps positive.
        double halfDelta = minimumDelta * 0.5;
        *(double*)((nint)deltaFunction + 8) = halfDelta;
        if (halfDelta < 1e-06)
        {
            *(double*)((nint)deltaFunction + 8) = 1e-06;
        }
        return points;
    }

    /// <summary>
    /// Like BuildMassDeltaFit, but samples only inside the given inclusive index ranges, whose
    /// point counts (end − start + 1) are summed to size the fits. The step is ceil(total / 1000)
    /// with a minimum of 3. Ranges with fewer than three points contribute nothing. Every accepted
    /// spacing lowers the floor, with no neighbour test.
    /// </summary>
    internal static unsafe int BuildMassDeltaFitFromRegions(CSAMSContinuumMassDeltaFcn* deltaFunction, double* pMass, int nDeltaMasses, std.IndexRangeVector* nongaps)
    {
        int points = 0;
        int regionCount = *(int*)((nint)nongaps + 16) - *(int*)((nint)nongaps + 12) >> 3;
        int total = 0;
        for (int region = 0; region < regionCount; region++)
        {
            std.IndexRange* range = IndexRangeAt(nongaps, (uint)region);
            total = *(int*)((nint)range + 4) + total - *(int*)range + 1;
        }
        int step = (total + 999) / 1000;
        if (step < 3)
        {
            step = 3;
        }
        *(CPolynomialFit**)deltaFunction = CreatePolynomialFit(total);
        *(CPolynomialFit**)((nint)deltaFunction + 4) = CreatePolynomialFit(total);
        CPolynomialFit* lowerFit = *(CPolynomialFit**)deltaFunction;
        CPolynomialFit* upperFit = *(CPolynomialFit**)((nint)deltaFunction + 4);
        double minimumDelta = (pMass[nDeltaMasses] - *pMass) / nDeltaMasses;
        for (int region = 0; region < regionCount; region++)
        {
            std.IndexRange* range = IndexRangeAt(nongaps, (uint)region);
            int start = *(int*)range;
            int end = *(int*)((nint)range + 4);
            // A three-point range contributes a single sample: the larger of its two spacings.
            if (end - start == 2)
            {
                double firstSpacing = pMass[start + 1] - pMass[start];
                double secondSpacing = pMass[start + 2] - pMass[start + 1];
                if (firstSpacing >= secondSpacing)
                {
                    AddFitPoint(lowerFit, pMass[start], firstSpacing);
                    AddFitPoint(upperFit, pMass[start + 1], firstSpacing);
                    if (firstSpacing < minimumDelta)
                    {
                        minimumDelta = firstSpacing;
                    }
                }
                else
                {
                    AddFitPoint(lowerFit, pMass[start + 1], secondSpacing);
                    AddFitPoint(upperFit, pMass[start + 2], secondSpacing);
                    if (secondSpacing < minimumDelta)
                    {
                        minimumDelta = secondSpacing;
                    }
                }
                points = points + 1;
            }
            else
            {
                for (int index = start; index + 3 <= end; index += step)
                {
                    double first = pMass[index + 1] - pMass[index];
                    double second = pMass[index + 2] - pMass[index + 1];
                    double third = pMass[index + 3] - pMass[index + 2];
                    int medianOffset;
                    // Each window of four points yields three spacings, and the median is chosen.
                    // For spacings 0.5, 0.2 and 0.4, neither of the first two tests holds, so the
                    // third spacing, 0.4, is used.
                    if ((first >= second && first <= third) || (first >= third && first <= second))
                    {
                        medianOffset = 0;
                    }
                    else if ((second >= first && second <= third) || (second >= third && second <= first))
                    {
                        medianOffset = 1;
                    }
                    else
                    {
                        medianOffset = 2;
                    }
                    double* selected = pMass + (index + medianOffset);
                    double delta = selected[1] - *selected;
                    AddFitPoint(lowerFit, *selected, delta);
                    AddFitPoint(upperFit, selected[1], delta);
                    if (delta < minimumDelta)
                    {
                        minimumDelta = delta;
                    }
                    points = points + 1;
                }
            }
        }
        double halfDelta = minimumDelta * 0.5;
        *(double*)((nint)deltaFunction + 8) = halfDelta;
        if (halfDelta < 1e-06)
        {
            *(double*)((nint)deltaFunction + 8) = 1e-06;
        }
        return points;
    }

    /// <summary>
    /// Evaluates the lower fit at mass and never returns less than the floor at offset 8. With a
    /// fit value of 0.002 and a floor of 0.01, it returns 0.01. A NaN fit value also yields the
    /// floor, and a null fit pointer yields the floor directly.
    /// </summary>
    internal static unsafe double GetLowerMassDelta(CSAMSContinuumMassDeltaFcn* deltaFunction, double mass)
    {
        double minimumDelta = *(double*)((nint)deltaFunction + 8);
        CPolynomialFit* fit = *(CPolynomialFit**)deltaFunction;
        double delta;
        if (fit != null)
        {
            delta = PolynomialEvaluate(fit, mass);
        }
        else
        {
            delta = minimumDelta;
        }
        return delta > minimumDelta ? delta : minimumDelta;
    }

    /// <summary>
    /// Mirror of GetLowerMassDelta using the upper fit stored 4 bytes into the delta function.
    /// </summary>
    internal static unsafe double GetUpperMassDelta(CSAMSContinuumMassDeltaFcn* deltaFunction, double mass)
    {
        double minimumDelta = *(double*)((nint)deltaFunction + 8);
        CPolynomialFit* fit = *(CPolynomialFit**)((nint)deltaFunction + 4);
        double delta;
        if (fit != null)
        {
            delta = PolynomialEvaluate(fit, mass);
        }
        else
        {
            delta = minimumDelta;
        }
        return delta > minimumDelta ? delta : minimumDelta;
    }

    /// <summary>
    /// Multiplies each intensity by factor and clamps the result between the smallest positive
    /// normal float and the largest float. As a result, zero intensities become
    /// 1.1754943508222875e-38. It returns false without changes when there is no data or the factor
    /// is negative. A NaN factor passes the test and stores NaN values. On success it sets the
    /// modified byte at offset 45.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ScaleIntensities(float factor, CSAMassSpectrum* ms)
    {
        double* intensities = GetIntensityData(ms);
        int count = *(int*)((nint)ms + 8);
        if (intensities != null && !(factor < 0f))
        {
            for (int index = 0; index < count; index++)
            {
                double scaled = factor * intensities[index];
                if (scaled > 3.4028234663852886e+38)
                {
                    intensities[index] = 3.4028234663852886e+38;
                }
                else if (scaled < 1.1754943508222875e-38)
                {
                    intensities[index] = 1.1754943508222875e-38;
                }
                else
                {
                    intensities[index] = scaled;
                }
            }
            *(sbyte*)((nint)ms + 45) = 1;
            return true;
        }
        return false;
    }

    internal static unsafe int ApplyPercentThreshold(double threshold, CSAMassSpectrum* ms)
    {
        // Refreshes the maximum at offset 64 before using it, so a threshold of 5 with a maximum
        // of 2000 becomes an absolute cutoff of 100.
        UpdateSpectrumMaximum(ms);
        double maximum = *(double*)((nint)ms + 64);
        return ApplyIntensityThreshold(maximum * threshold / 100d, ms);
    }

    /// <summary>
    /// Widens each narrow element with a plain numeric cast after resizing the target to the same
    /// length, so no code-page conversion takes place.
    /// </summary>
    internal static unsafe void StringToWString(std.NarrowString* str, std.WideString* wstr)
    {
        uint length = StringSize(str);
        ResizeWString(wstr, length);
        for (uint index = 0u; index < length; index++)
        {
            ushort character = (ushort)(*StringCharAt(str, index));
            *(ushort*)WStringElementAt(wstr, index) = character;
        }
    }

    internal static unsafe void WStringToString(std.WideString* wstr, std.NarrowString* str)
    {
        uint length = WStringSize(wstr);
        ResizeString(str, length);
        for (uint index = 0u; index < length; index++)
        {
            // Keeps only the low 8 bits of each 16-bit unit; for example, 0x0141 becomes 0x41.
            sbyte character = (sbyte)(*(ushort*)WStringCharAt(wstr, index));
            *StringElementAt(str, index) = character;
        }
    }

    /// <summary>
    /// Lowercases in place, one 16-bit unit at a time, through towlower.
    /// </summary>
    internal static unsafe void ToLower(std.WideString* wstr)
    {
        uint length = WStringSize(wstr);
        for (uint index = 0u; index < length; index++)
        {
            char* character = WStringElementAt(wstr, index);
            *(ushort*)WStringElementAt(wstr, index) = towlower(*(ushort*)character);
        }
    }

    /// <summary>
    /// Forms least-squares normal equations for a polynomial of the given degree. xSum[k] holds the
    /// sum of x^k for k up to 2·degree, and yxSum[k] holds the sum of y·x^k for k up to degree. a
    /// is filled row-major as a[r][c] = xSum[r + c]. For degree 1 this gives a = [[n, Σx], [Σx,
    /// Σx²]] and b = [Σy, Σxy].
    /// </summary>
    internal static unsafe void BuildNormalEquations(int count, double* xArray, double* yArray, int degree, double* xSum, double* yxSum, double* a, double* b)
    {
        int sumCount = degree * 2 + 1;
        int size = degree + 1;
        for (int index = 0; index < sumCount; index++)
        {
            xSum[index] = 0d;
        }
        for (int index = 0; index < size; index++)
        {
            yxSum[index] = 0d;
        }
        for (int point = 0; point < count; point++)
        {
            double x = xArray[point];
            double y = yArray[point];
            double power = 1d;
            int term = 0;
            // The power of x carries across both loops, so the second loop continues from
            // x^(degree+1) without recomputing.
            for (; term < size; term++)
            {
                xSum[term] = xSum[term] + power;
                yxSum[term] = power * y + yxSum[term];
                power = power * x;
            }
            for (; term < sumCount; term++)
            {
                xSum[term] = xSum[term] + power;
                power = power * x;
            }
        }
        for (int row = 0; row < size; row++)
        {
            for (int column = 0; column < size; column++)
            {
                a[row * size + column] = xSum[row + column];
            }
            b[row] = yxSum[row];
        }
    }

    internal static unsafe void BuildNormalEquations(int count, double* xArray, double* yArray, int degree, double* a, double* b)
    {
        int size = degree + 1;
        int sumBytes;
        // The limit 536870911 keeps the element count times 8 within 32 bits. A larger count sets
        // the size to −1, which becomes a request for uint.MaxValue bytes.
        if ((uint)(degree * 2 + 1) <= 536870911u)
        {
            sumBytes = degree * 2 + 1 << 3;
        }
        else
        {
            sumBytes = -1;
        }
        double* xSum = (double*)AllocateArray((uint)sumBytes);
        int rightBytes;
        if ((uint)size <= 536870911u)
        {
            rightBytes = size << 3;
        }
        else
        {
            rightBytes = -1;
        }
        double* yxSum = (double*)AllocateArray((uint)rightBytes);
        // a and b are caller-owned and need (degree + 1)² and degree + 1 entries. The two sum
        // buffers are scratch space, freed once the equations are built.
        BuildNormalEquations(count, xArray, yArray, degree, xSum, yxSum, a, b);
        FreeArray((void*)xSum);
        FreeArray((void*)yxSum);
    }

    /// <summary>
    /// Solves A·x = b in place, given a row-major LU decomposition in a and the row permutation in
    /// index. The forward pass applies each swap, skips the leading zero entries of b, and
    /// subtracts using the unit lower factor. The backward pass divides by the diagonal of the
    /// upper factor, and a zero diagonal produces infinities or NaN.
    /// </summary>
    internal static unsafe void LuBackSubstitute(double* a, int n, int* index, double* b)
    {
        int firstNonZero = -1;
        int rowOffset = 0;
        for (int row = 0; row < n; row++)
        {
            int pivot = index[row];
            double sum = b[pivot];
            b[pivot] = b[row];
            if (firstNonZero >= 0)
            {
                for (int column = firstNonZero; column <= row - 1; column++)
                {
                    sum = sum - b[column] * a[rowOffset + column];
                }
            }
            else if (sum != 0d)
            {
                firstNonZero = row;
            }
            b[row] = sum;
            // rowOffset advances by n on each row, so a[rowOffset + column] addresses row "row" of
            // the matrix.
            rowOffset = n + rowOffset;
        }
        for (int row = n - 1; row >= 0; row--)
        {
            double sum = b[row];
            for (int column = row + 1; column < n; column++)
            {
                sum = sum - b[column] * a[row * n + column];
            }
            b[row] = sum / a[row * n + row];
        }
    }

    internal static unsafe void ReleaseDirectoryEntry(dirent* entry)
    {
        // Frees the buffer whose address is stored in the first 4 bytes of entry; the entry itself
        // is not released here.
        FreeArray((void*)*(int*)entry);
    }
}
