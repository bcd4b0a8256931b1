/*
 * Manages native memory laid out as vectors whose first, last and capacity-end pointers sit in
 * 4-byte slots at offsets 12, 16 and 20, and runs the numeric steps for spectrum continuum work on
 * top of them. Typed copy helpers move shorts, bytes and pointers with memmove_s, and accessors
 * hand out the mass, intensity and flag arrays inside a CSAMassSpectrum. FitMassDeltas or
 * FitMassDeltasInSegments must fill a delta function's two fit pointers and its floor before
 * GetNextMassDelta or GetPreviousMassDelta read them. MergeLowMassExtension and
 * MergeHighMassExtension then build result grids whose intensities AccumulateIntensities spreads
 * in, and DeleteMassDeltaFits frees the fits.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Counts whole shorts from the byte distance and copies them forward with memmove_s, so
	/// overlapping ranges are allowed; returns one past the last written slot, e.g. a 6-byte range
	/// gives 3 shorts and returns dest + 3.
	/// </summary>
	internal static unsafe short* ShortVectorUcopy(std.fv* vector, short* first, short* last, short* dest)
	{
		uint count = (uint)(int)((byte*)last - (byte*)first >> 1);
		int byteCount = (int)count * 2;
		byte* end = (byte*)dest + byteCount;
		if (count > 0u)
		{
			memmove_s(dest, (uint)byteCount, first, (uint)byteCount);
		}
		return (short*)end;
	}

	internal static unsafe byte* ByteVectorUcopy(std.fu* vector, byte* first, byte* last, byte* dest)
	{
		uint count = (uint)(int)(last - first);
		byte* end = dest + (int)count;
		if (count > 0u)
		{
			memmove_s(dest, count, first, count);
		}
		return end;
	}

	/// <summary>
	/// Copies [first, last) so that it ends just before dest and returns the new start; for 5 bytes
	/// the data lands in dest - 5 through dest - 1, which lets callers shift a block toward higher
	/// addresses.
	/// </summary>
	internal static unsafe byte* CopyBytesBackward(byte* first, byte* last, byte* dest)
	{
		int count = (int)(last - first);
		byte* start = dest - count;
		if (count > 0)
		{
			memmove_s(start, (uint)count, first, (uint)count);
		}
		return start;
	}

	/// <summary>
	/// Works exactly like ShortVectorUcopy: shorts are counted from the byte distance, copied
	/// forward and the end of the written run is returned.
	/// </summary>
	internal static unsafe short* ShortVectorUmove(std.fv* vector, short* first, short* last, short* dest)
	{
		uint count = (uint)(int)((byte*)last - (byte*)first >> 1);
		int byteCount = (int)count * 2;
		byte* end = (byte*)dest + byteCount;
		if (count > 0u)
		{
			memmove_s(dest, (uint)byteCount, first, (uint)byteCount);
		}
		return (short*)end;
	}

	/// <summary>
	/// Backward counterpart for shorts: 3 shorts are written to the 6 bytes just below dest and
	/// that lower address is returned.
	/// </summary>
	internal static unsafe short* CopyShortsBackward(short* first, short* last, short* dest)
	{
		int count = (int)((byte*)last - (byte*)first >> 1);
		int byteCount = count * 2;
		short* start = (short*)((byte*)dest - byteCount);
		if (count > 0)
		{
			memmove_s(start, (uint)byteCount, first, (uint)byteCount);
		}
		return start;
	}

	/// <summary>
	/// Copies the spectrum field by field; copying onto itself is skipped. The blocks at 16 and 304
	/// go through bdc, the 16-byte-element vector at 224 through AssignVector, and the scalars are
	/// copied directly; bytes 104 to 223 are not touched by this method.
	/// </summary>
	internal static unsafe void AssignMassSpectrum(CSAMassSpectrum* target, CSAMassSpectrum* ms)
	{
		if (target != ms)
		{
			byte* dst = (byte*)target;
			byte* src = (byte*)ms;
			bdc((std.at*)(dst + 16), (std.at*)(src + 16));
			dst[44] = src[44];
			dst[45] = src[45];
			*(double*)(dst + 48) = *(double*)(src + 48);
			*(double*)(dst + 56) = *(double*)(src + 56);
			*(double*)(dst + 64) = *(double*)(src + 64);
			*(double*)(dst + 72) = *(double*)(src + 72);
			*(int*)(dst + 80) = *(int*)(src + 80);
			*(short*)(dst + 84) = *(short*)(src + 84);
			*(double*)(dst + 88) = *(double*)(src + 88);
			*(short*)(dst + 96) = *(short*)(src + 96);
			*(int*)(dst + 100) = *(int*)(src + 100);
			*(double*)(dst + 256) = *(double*)(src + 256);
			*(double*)(dst + 264) = *(double*)(src + 264);
			*(int*)(dst + 272) = *(int*)(src + 272);
			*(int*)(dst + 276) = *(int*)(src + 276);
			*(int*)(dst + 248) = *(int*)(src + 248);
			AssignVector((std.gh*)(dst + 224), (std.gh*)(src + 224));
			bdc((std.at*)(dst + 304), (std.at*)(src + 304));
		}
	}

	/// <summary>
	/// Returns the start of the mass array, whose vector header begins at offset 104; the element
	/// count is the byte span shifted by 3 for doubles, and an empty vector yields null.
	/// </summary>
	internal static unsafe double* GetXData(CSAMassSpectrum* ms)
	{
		byte* vector = (byte*)ms + 104;
		double* data;
		if ((uint)(*(int*)(vector + 16) - *(int*)(vector + 12) >> 3) > 0u)
		{
			if (0u >= (uint)(*(int*)(vector + 16) - *(int*)(vector + 12) >> 3))
			{
				_invalid_parameter_noinfo();
			}
			// The pointer is kept in a 4-byte int slot, so this layout works only with 32-bit
			// addresses.
			data = (double*)*(int*)(vector + 12);
		}
		else
		{
			data = null;
		}
		return data;
	}

	/// <summary>
	/// Same pattern as GetXData for the intensity vector at offset 128.
	/// </summary>
	internal static unsafe double* GetYData(CSAMassSpectrum* ms)
	{
		byte* vector = (byte*)ms + 128;
		double* data;
		if ((uint)(*(int*)(vector + 16) - *(int*)(vector + 12) >> 3) > 0u)
		{
			if (0u >= (uint)(*(int*)(vector + 16) - *(int*)(vector + 12) >> 3))
			{
				_invalid_parameter_noinfo();
			}
			data = (double*)*(int*)(vector + 12);
		}
		else
		{
			data = null;
		}
		return data;
	}

	/// <summary>
	/// Byte vector at 152: the byte span itself is the count, so no shift is applied.
	/// </summary>
	internal static unsafe byte* GetByteFlagData(CSAMassSpectrum* ms)
	{
		byte* vector = (byte*)ms + 152;
		byte* data;
		if ((uint)(*(int*)(vector + 16) - *(int*)(vector + 12)) > 0u)
		{
			if (0u >= (uint)(*(int*)(vector + 16) - *(int*)(vector + 12)))
			{
				_invalid_parameter_noinfo();
			}
			data = (byte*)*(int*)(vector + 12);
		}
		else
		{
			data = null;
		}
		return data;
	}

	/// <summary>
	/// Pointer vector at 176: 4-byte elements, hence the shift by 2.
	/// </summary>
	internal static unsafe void** GetPointerData(CSAMassSpectrum* ms)
	{
		byte* vector = (byte*)ms + 176;
		void** data;
		if ((uint)(*(int*)(vector + 16) - *(int*)(vector + 12) >> 2) > 0u)
		{
			if (0u >= (uint)(*(int*)(vector + 16) - *(int*)(vector + 12) >> 2))
			{
				_invalid_parameter_noinfo();
			}
			data = (void**)*(int*)(vector + 12);
		}
		else
		{
			data = null;
		}
		return data;
	}

	/// <summary>
	/// Short vector at 200: 2-byte elements, hence the shift by 1.
	/// </summary>
	internal static unsafe short* GetShortFlagData(CSAMassSpectrum* ms)
	{
		byte* vector = (byte*)ms + 200;
		short* data;
		if ((uint)(*(int*)(vector + 16) - *(int*)(vector + 12) >> 1) > 0u)
		{
			if (0u >= (uint)(*(int*)(vector + 16) - *(int*)(vector + 12) >> 1))
			{
				_invalid_parameter_noinfo();
			}
			data = (short*)*(int*)(vector + 12);
		}
		else
		{
			data = null;
		}
		return data;
	}

	/// <summary>
	/// Orders and clamps a peak index range against the peak count at offset 8 and returns false
	/// only when that count is zero, leaving the outputs unset. Example with 10 peaks, low 12, high
	/// 3: the swap gives 3 and 12, high is clamped to 9, result true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ClampPeakRange(CSAMassSpectrum* ms, int lowIdx, int highIdx, int* lIdx, int* hIdx)
	{
		bool valid = false;
		int* totalPeaks = (int*)((byte*)ms + 8);
		if (*totalPeaks != 0)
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
			int peakCount = *totalPeaks;
			if (*lIdx >= peakCount)
			{
				*lIdx = peakCount - 1;
			}
			int low = *lIdx;
			// A high index below the low one becomes low + 1; when low is already the last peak,
			// the next clamp pulls it back so both are equal.
			if (*hIdx < low)
			{
				*hIdx = low + 1;
			}
			int peakCount2 = *totalPeaks;
			if (*hIdx >= peakCount2)
			{
				*hIdx = peakCount2 - 1;
			}
			valid = *hIdx >= *lIdx;
		}
		return valid;
	}

	/// <summary>
	/// Assigns a vector of 16-byte elements and returns target. An empty source goes to baf. A
	/// source no longer than the target's size is copied over existing elements. One that fits in
	/// capacity is split, e.g. 5 source elements into size 3 and capacity 8: the first 3 go through
	/// bap and the other 2, from middle onward, through baq at the old last. Otherwise the old
	/// storage is deleted and bag is asked for exactly the source count.
	/// </summary>
	internal static unsafe std.gh* AssignVector(std.gh* target, std.gh* source)
	{
		if (target != source)
		{
			byte* dst = (byte*)target;
			byte* src = (byte*)source;
			int srcLast = *(int*)(src + 16);
			int srcFirst = *(int*)(src + 12);
			int count = srcLast - srcFirst >> 4;
			if (count == 0)
			{
				baf(target);
			}
			else
			{
				int dstFirst = *(int*)(dst + 12);
				int dstSize = *(int*)(dst + 16) - dstFirst >> 4;
				if ((uint)count <= (uint)dstSize)
				{
					bap((std.ge*)srcFirst, (std.ge*)srcLast, (std.ge*)dstFirst);
					*(int*)(dst + 16) = (*(int*)(src + 16) - *(int*)(src + 12) >> 4) * 16 + *(int*)(dst + 12);
				}
				else
				{
					int dstCapacity;
					// A null first pointer means no storage, so capacity counts as zero.
					if (dstFirst == 0)
					{
						dstCapacity = 0;
					}
					else
					{
						dstCapacity = *(int*)(dst + 20) - dstFirst >> 4;
					}
					if ((uint)count <= (uint)dstCapacity)
					{
						int rightFirst = *(int*)(src + 12);
						std.ge* middle = (std.ge*)(dstSize * 16 + rightFirst);
						bap((std.ge*)rightFirst, middle, (std.ge*)dstFirst);
						*(int*)(dst + 16) = (int)baq(target, middle, (std.ge*)*(int*)(src + 16), (std.ge*)*(int*)(dst + 16));
					}
					else
					{
						if (dstFirst != 0)
						{
							delete((void*)dstFirst);
						}
						uint newCapacity = (uint)(*(int*)(src + 16) - *(int*)(src + 12) >> 4);
						if (bag(target, newCapacity))
						{
							*(int*)(dst + 16) = (int)baq(target, (std.ge*)*(int*)(src + 12), (std.ge*)*(int*)(src + 16), (std.ge*)*(int*)(dst + 12));
						}
					}
				}
			}
		}
		return target;
	}

	/// <summary>
	/// Deletes the pointer held in the owner's first slot; the slot itself keeps its value.
	/// </summary>
	internal static unsafe void DeleteOwned(std.gj* owner)
	{
		delete((void*)*(int*)owner);
	}

	internal static unsafe void DeleteOwned(std.gl* owner)
	{
		delete((void*)*(int*)owner);
	}

	/// <summary>
	/// Writes the pointer value held at value into count consecutive 4-byte slots and returns dest
	/// + count; count 0 writes nothing and returns dest.
	/// </summary>
	internal static unsafe void** FillPointers(std.gf* vector, void** dest, uint count, void** value)
	{
		uint remaining = count;
		void** current = dest;
		if (0u < count)
		{
			do
			{
				*(int*)current = *(int*)value;
				remaining--;
				current = (void**)((byte*)current + 4);
			}
			while (remaining > 0u);
		}
		return (void**)((byte*)dest + (int)(count * 4u));
	}

	/// <summary>
	/// The allocator and count are ignored; the block is freed with delete.
	/// </summary>
	internal static unsafe void Deallocate(std.gi* allocator, void** ptr, uint count)
	{
		delete(ptr);
	}

	/// <summary>
	/// Builds an 8-byte iterator from the vector's first word and its first pointer. The vector
	/// must satisfy first &lt;= last as unsigned addresses, or _invalid_parameter_noinfo is called.
	/// </summary>
	internal static unsafe std.gd* GetBegin(std.gh* vector, std.gd* iterator)
	{
		int first = *(int*)((byte*)vector + 12);
		*(int*)iterator = 0;
		if (!((uint)first <= (uint)*(int*)((byte*)vector + 16)))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)iterator = *(int*)vector;
		*(int*)((byte*)iterator + 4) = first;
		return iterator;
	}

	/// <summary>
	/// Same as GetBegin but the iterator holds the last pointer, one past the final element.
	/// </summary>
	internal static unsafe std.gd* GetEnd(std.gh* vector, std.gd* iterator)
	{
		int last = *(int*)((byte*)vector + 16);
		*(int*)iterator = 0;
		if (!((uint)*(int*)((byte*)vector + 12) <= (uint)last))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)iterator = *(int*)vector;
		*(int*)((byte*)iterator + 4) = last;
		return iterator;
	}

	/// <summary>
	/// Resets the three pointers and then reserves room for capacity 16-byte elements, leaving the
	/// vector empty (last equals first). Zero capacity returns false with all pointers null.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AllocateVector(std.gh* vector, uint capacity)
	{
		byte* v = (byte*)vector;
		*(int*)(v + 12) = 0;
		*(int*)(v + 16) = 0;
		*(int*)(v + 20) = 0;
		if (capacity == 0u)
		{
			return false;
		}
		// 268435455 is the largest count whose size in 16-byte elements still fits in 32 bits;
		// larger requests go to bal.
		if (268435455u < capacity)
		{
			bal();
		}
		std.ge* storage = bam((std.gk*)(v + 8), capacity);
		*(int*)(v + 12) = (int)storage;
		*(int*)(v + 16) = (int)storage;
		*(int*)(v + 20) = (int)capacity * 16 + (int)storage;
		return true;
	}

	/// <summary>
	/// Frees the storage if any and nulls all three pointers, so a released vector reads as empty
	/// and can be allocated again.
	/// </summary>
	internal static unsafe void ReleaseVector(std.gh* vector)
	{
		byte* v = (byte*)vector;
		uint first = (uint)*(int*)(v + 12);
		if (first != 0u)
		{
			delete((void*)first);
		}
		*(int*)(v + 12) = 0;
		*(int*)(v + 16) = 0;
		*(int*)(v + 20) = 0;
	}

	/// <summary>
	/// Pointer-sized version of the forward copy: 4-byte elements, returns one past the last
	/// written slot.
	/// </summary>
	internal static unsafe void** PointerVectorUcopy(std.gf* vector, void** first, void** last, void** dest)
	{
		uint count = (uint)(int)((byte*)last - (byte*)first >> 2);
		int byteCount = (int)count * 4;
		byte* end = (byte*)dest + byteCount;
		if (count > 0u)
		{
			memmove_s(dest, (uint)byteCount, first, (uint)byteCount);
		}
		return (void**)end;
	}

	/// <summary>
	/// Pointer-sized backward copy: the block ends at dest and its start is returned.
	/// </summary>
	internal static unsafe void** CopyPointersBackward(void** first, void** last, void** dest)
	{
		int count = (int)((byte*)last - (byte*)first >> 2);
		int byteCount = count * 4;
		void** start = (void**)((byte*)dest - byteCount);
		if (count > 0)
		{
			memmove_s(start, (uint)byteCount, first, (uint)byteCount);
		}
		return start;
	}

	/// <summary>
	/// The delta function sits at offset 8 of the continuum; each non-null fit in its two slots is
	/// passed to awj and then deleted.
	/// </summary>
	internal static unsafe void DeleteMassDeltaFits(CSAMSAddContinuum* continuum)
	{
		byte* deltaFcn = (byte*)continuum + 8;
		CPolynomialFit* lowerFit = (CPolynomialFit*)*(int*)deltaFcn;
		if (lowerFit != null)
		{
			awj(lowerFit);
			delete(lowerFit);
		}
		CPolynomialFit* upperFit = (CPolynomialFit*)*(int*)(deltaFcn + 4);
		if (upperFit != null)
		{
			awj(upperFit);
			delete(upperFit);
		}
	}

	/// <summary>
	/// Spreads input peaks onto a result grid; both mass arrays must be ascending and resultCount
	/// at least 1. Inputs below the first grid mass or without positive intensity are skipped but
	/// still counted; the first input above the last grid mass stops the walk and is not counted.
	/// The return value is how many inputs were read before that stop.
	/// </summary>
	internal static unsafe int AccumulateIntensities(double* pMass1, double* pInty1, int count1, double* pMassResult, double* pIntyResult, int resultCount)
	{
		int consumed = 0;
		double* mass = pMass1;
		double* inty = pInty1;
		double firstResultMass = *pMassResult;
		double lastResultMass = pMassResult[resultCount - 1];
		double* resultMass = pMassResult;
		double* resultInty = pIntyResult;
		for (int remaining = count1 - 1; remaining >= 0; remaining--)
		{
			double currentMass = *mass;
			mass++;
			if (currentMass > lastResultMass)
			{
				break;
			}
			double intensity = *inty;
			inty++;
			consumed++;
			if (currentMass >= firstResultMass && intensity > 0d)
			{
				// The grid pointer only moves forward, so an input falling before the current cell
				// is handled as if it sat inside it.
				if (currentMass == *resultMass)
				{
					*resultInty += intensity;
				}
				else
				{
					double* next = resultMass + 1;
					// This loop ends because the input mass is at most the last grid mass.
					while (currentMass > *next)
					{
						resultMass = next;
						resultInty++;
						next = resultMass + 1;
					}
					if (currentMass == resultMass[1])
					{
						resultInty[1] += intensity;
					}
					else
					{
						// Off-grid inputs are split linearly between the two neighbouring cells:
						// cells at 100 and 102 with an input of intensity 4 at 100.5 give 3 to the
						// first and 1 to the second.
						double span = resultMass[1] - *resultMass;
						double offset = currentMass - *resultMass;
						*resultInty = (resultMass[1] - currentMass) * intensity / span + *resultInty;
						resultInty[1] = offset * intensity / span + resultInty[1];
					}
				}
			}
		}
		return consumed;
	}

	/// <summary>
	/// Builds a low-mass extension: the extrapolated masses are written in reverse stored order
	/// with zero intensity, then mass2 and inty2 follow at slot lowCount. Input intensities are
	/// accumulated over these lowCount + 1 cells, and the empty cells are thinned. The slot count
	/// is stored in ri and the number of inputs consumed is returned.
	/// </summary>
	internal static unsafe int MergeLowMassExtension(CSAMSAddContinuum* continuum, double* pMass1, double* pInty1, int count1, std.bt* extrapolatedLowMasses, double mass2, double inty2, double* pResultMass, double* pResultInty, int* ri)
	{
		int lowCount = *(int*)((byte*)extrapolatedLowMasses + 16) - *(int*)((byte*)extrapolatedLowMasses + 12) >> 3;
		int index = lowCount - 1;
		int start = 0;
		if (index >= 0)
		{
			int output = 0;
			start = index + 1;
			do
			{
				pResultMass[output] = *biq(extrapolatedLowMasses, (uint)index);
				pResultInty[output] = 0d;
				output++;
				index--;
			}
			while (index >= 0);
		}
		pResultMass[start] = mass2;
		pResultInty[start] = inty2;
		int consumed = AccumulateIntensities(pMass1, pInty1, count1, pResultMass, pResultInty, start + 1);
		int kept = 1;
		int current = 1;
		// Compaction keeps slot 0 always and keeps any inner slot whose own intensity or either
		// neighbour's is nonzero, or whose neighbours lie more than 4 mass units apart. Previous
		// points at the last kept slot. Zero cells spaced 1 apart from slot 0 drop slots 1 to 3
		// and keep slot 4, whose neighbours lie 5 apart.
		if (1 < lowCount)
		{
			double* previous = pResultMass;
			double* next = pResultMass + 2;
			long intyOffset = (byte*)pResultInty - (byte*)pResultMass;
			do
			{
				if (pResultInty[current] != 0d || *(double*)((byte*)previous + intyOffset) != 0d || *(double*)((byte*)next + intyOffset) != 0d || !(*next - *previous <= 4d))
				{
					// Next[-1] is the current slot's mass, moved down into the first free kept
					// position.
					previous[1] = next[-1];
					pResultInty[kept] = pResultInty[current];
					kept++;
					previous++;
				}
				current++;
				next++;
			}
			while (current < lowCount);
		}
		// The mass2 entry is always kept and becomes the last slot.
		pResultMass[kept] = pResultMass[lowCount];
		pResultInty[kept] = pResultInty[lowCount];
		*ri = kept + 1;
		return consumed;
	}

	/// <summary>
	/// Appends masses above the current last result, stepping by GetNextMassDelta until the input's
	/// last mass is reached or passed; at least one step is always taken. Each step is at least the
	/// floor, which the fit methods keep at 1e-6 or more, so the loop advances.
	/// </summary>
	internal static unsafe void MergeHighMassExtension(CSAMSAddContinuum* continuum, double* pMass1, double* pInty1, int count1, double* pResultMass, double* pResultInty, int* ri)
	{
		int count = *ri;
		double lastInputMass = pMass1[count1 - 1];
		double mass = pResultMass[count - 1];
		CSAMSContinuumMassDeltaFcn* deltaFcn = (CSAMSContinuumMassDeltaFcn*)((byte*)continuum + 8);
		do
		{
			mass = GetNextMassDelta(deltaFcn, mass) + mass;
			pResultMass[count] = mass;
			pResultInty[count] = 0d;
			count++;
		}
		while (mass < lastInputMass);
		int first = *ri;
		// Accumulation starts one slot back so the last pre-existing cell can take the share of
		// inputs that fall just below the first new mass.
		AccumulateIntensities(pMass1, pInty1, count1, pResultMass + (first - 1), pResultInty + (first - 1), count - first + 1);
		int lastIndex = count - 1;
		int kept = *ri;
		int current = kept;
		// Same thinning rule as the low-mass merge, applied only to the new cells; the last
		// appended cell is always kept and ri becomes the new count.
		if (kept < lastIndex)
		{
			double* previous = pResultMass + (kept - 1);
			double* next = pResultMass + (kept + 1);
			long intyOffset = (byte*)pResultInty - (byte*)pResultMass;
			do
			{
				if (pResultInty[current] != 0d || *(double*)((byte*)previous + intyOffset) != 0d || *(double*)((byte*)next + intyOffset) != 0d || !(*next - *previous <= 4d))
				{
					previous[1] = next[-1];
					pResultInty[kept] = pResultInty[current];
					kept++;
					previous++;
				}
				current++;
				next++;
			}
			while (current < lastIndex);
		}
		pResultMass[kept] = pResultMass[lastIndex];
		pResultInty[kept] = pResultInty[lastIndex];
		*ri = kept + 1;
	}

	/// <summary>
	/// Reports irregular spacing when a spacing shrinks to 60 percent or less of the one before and
	/// every later spacing to the end stays that small, or when a spacing grows by 1.6 or more over
	/// both the one before and the one two steps earlier. The count at offset 8 must be at least
	/// two for the first reads.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasIrregularMassSpacing(CSAMassSpectrum* ms)
	{
		byte* vector = (byte*)ms + 104;
		double* masses;
		if ((uint)(*(int*)(vector + 16) - *(int*)(vector + 12) >> 3) > 0u)
		{
			if (0u >= (uint)(*(int*)(vector + 16) - *(int*)(vector + 12) >> 3))
			{
				_invalid_parameter_noinfo();
			}
			masses = (double*)*(int*)(vector + 12);
		}
		else
		{
			masses = null;
		}
		int lastIndex = *(int*)((byte*)ms + 8) - 1;
		double previousMass = masses[1];
		double* next = masses + 2;
		double previousDelta = previousMass - *masses;
		int index = 1;
		if (1 < lastIndex)
		{
			int remaining = lastIndex - 2;
			do
			{
				double mass = *next;
				next++;
				double delta = mass - previousMass;
				double ratio = delta / previousDelta;
				// Ratios strictly between 0.6 and 1.6 count as regular and the scan just moves on.
				if (ratio <= 0.6)
				{
					if (remaining >= 1)
					{
						bool allSmall = true;
						for (int k = 0; k < remaining; k++)
						{
							if (!((next[k] - next[k - 1]) / previousDelta <= 0.6))
							{
								allSmall = false;
								break;
							}
						}
						if (allSmall)
						{
							return true;
						}
					}
				}
				else if (ratio >= 1.6)
				{
					if (index >= 2)
					{
						// Earlier points two masses before the current interval's left mass, so
						// the comparison is with the spacing two positions back; masses 0, 1, 2,
						// 3, 5 trigger it at the last interval, since 2 over 1 is at least 1.6.
						double* earlier = next - 4;
						if (delta / (earlier[1] - *earlier) >= 1.6)
						{
							return true;
						}
					}
				}
				previousMass = mass;
				previousDelta = delta;
				index++;
				remaining--;
			}
			while (index < lastIndex);
		}
		return false;
	}

	/// <summary>
	/// Fills the delta function from pMass, which must hold nDeltaMasses + 1 masses. Every step-th
	/// interval is sampled so about 1000 points at most are used; for 2500 intervals step is 3 and
	/// 833 intervals are sampled. The lower fit (slot 0) gets each interval's left mass and the
	/// upper fit (slot 4) its right mass. The return value is the sample count.
	/// </summary>
	internal static unsafe int FitMassDeltas(CSAMSContinuumMassDeltaFcn* deltaFcn, double* pMass, int nDeltaMasses)
	{
		int fitCount = 0;
		int step = (nDeltaMasses + 999) / 1000;
		CPolynomialFit* lowerMemory = (CPolynomialFit*)@new(104u);
		CPolynomialFit* lowerFit;
		bool lowerConstructed = false;
		// If awi throws, the finally block frees the raw 104 bytes so the failed construction
		// leaks nothing.
		try
		{
			if (lowerMemory != null)
			{
				lowerFit = awi(lowerMemory, nDeltaMasses > 1000 ? 1000 : nDeltaMasses);
			}
			else
			{
				lowerFit = null;
			}
			lowerConstructed = true;
		}
		finally
		{
			if (!lowerConstructed)
			{
				delete(lowerMemory);
			}
		}
		*(int*)deltaFcn = (int)lowerFit;
		CPolynomialFit* upperMemory = (CPolynomialFit*)@new(104u);
		CPolynomialFit* upperFit;
		bool upperConstructed = false;
		try
		{
			if (upperMemory != null)
			{
				upperFit = awi(upperMemory, nDeltaMasses > 1000 ? 1000 : nDeltaMasses);
			}
			else
			{
				upperFit = null;
			}
			upperConstructed = true;
		}
		finally
		{
			if (!upperConstructed)
			{
				delete(upperMemory);
			}
		}
		*(int*)((byte*)deltaFcn + 4) = (int)upperFit;
		// The minimum starts as the average spacing over the whole range.
		double minDelta = (pMass[nDeltaMasses] - *pMass) / nDeltaMasses;
		int position = 0;
		if (0 < nDeltaMasses - 1)
		{
			double* mass = pMass + 1;
			do
			{
				double previousMass = mass[-1];
				double delta = *mass - previousMass;
				awm((CPolynomialFit*)*(int*)deltaFcn, previousMass, delta);
				awm((CPolynomialFit*)*(int*)((byte*)deltaFcn + 4), *mass, delta);
				fitCount++;
				if (delta < minDelta)
				{
					// A sampled delta lowers the minimum only when it is not smaller than at least
					// one neighbouring spacing, so a lone narrow gap does not set the floor.
					if ((position > 0 && delta >= mass[-1] - mass[-2]) || delta >= mass[1] - *mass)
					{
						minDelta = delta;
					}
				}
				position += step;
				mass += step;
			}
			while (position < nDeltaMasses - 1);
		}
		// Half the smallest accepted spacing, but never below 1e-6, becomes the floor that
		// GetNextMassDelta and GetPreviousMassDelta enforce.
		double halfDelta = minDelta * 0.5;
		*(double*)((byte*)deltaFcn + 8) = halfDelta;
		if (halfDelta < 1E-06)
		{
			*(double*)((byte*)deltaFcn + 8) = 1E-06;
		}
		return fitCount;
	}

	/// <summary>
	/// Segment version of FitMassDeltas: nongaps holds 8-byte start/last index pairs and only
	/// intervals inside them are sampled. The first loop sums each segment's point count (last -
	/// start + 1) into total, which sets the capacity and the step.
	/// </summary>
	internal static unsafe int FitMassDeltasInSegments(CSAMSContinuumMassDeltaFcn* deltaFcn, double* pMass, int nDeltaMasses, std.go* nongaps)
	{
		int fitCount = 0;
		int segmentCount = *(int*)((byte*)nongaps + 16) - *(int*)((byte*)nongaps + 12) >> 3;
		int total = 0;
		for (int s = 0; s < segmentCount; s++)
		{
			int segmentEnd = *(int*)((byte*)GetSegment(nongaps, (uint)s) + 4) + total;
			std.gp* counted = GetSegment(nongaps, (uint)s);
			total = segmentEnd - *(int*)counted + 1;
		}
		int step = (total + 999) / 1000;
		// The step is at least 3, so the three-interval windows below never overlap.
		if (step < 3)
		{
			step = 3;
		}
		CPolynomialFit* lowerMemory = (CPolynomialFit*)@new(104u);
		CPolynomialFit* lowerFit;
		bool lowerConstructed = false;
		try
		{
			if (lowerMemory != null)
			{
				lowerFit = awi(lowerMemory, total > 1000 ? 1000 : total);
			}
			else
			{
				lowerFit = null;
			}
			lowerConstructed = true;
		}
		finally
		{
			if (!lowerConstructed)
			{
				delete(lowerMemory);
			}
		}
		*(int*)deltaFcn = (int)lowerFit;
		CPolynomialFit* upperMemory = (CPolynomialFit*)@new(104u);
		CPolynomialFit* upperFit;
		bool upperConstructed = false;
		try
		{
			if (upperMemory != null)
			{
				upperFit = awi(upperMemory, total > 1000 ? 1000 : total);
			}
			else
			{
				upperFit = null;
			}
			upperConstructed = true;
		}
		finally
		{
			if (!upperConstructed)
			{
				delete(upperMemory);
			}
		}
		*(int*)((byte*)deltaFcn + 4) = (int)upperFit;
		double minDelta = (pMass[nDeltaMasses] - *pMass) / nDeltaMasses;
		for (int s = 0; s < segmentCount; s++)
		{
			std.gp* segment = GetSegment(nongaps, (uint)s);
			int segmentStart = *(int*)segment;
			int index = segmentStart;
			int segmentLast = *(int*)((byte*)segment + 4);
			// A three-point segment has two intervals; the larger one is fed to both fits.
			if (segmentLast - segmentStart == 2)
			{
				double firstDelta = pMass[index + 1] - pMass[index];
				double secondDelta = pMass[index + 2] - pMass[index + 1];
				if (firstDelta >= secondDelta)
				{
					awm((CPolynomialFit*)*(int*)deltaFcn, pMass[index], firstDelta);
					awm((CPolynomialFit*)*(int*)((byte*)deltaFcn + 4), pMass[index + 1], firstDelta);
					if (firstDelta < minDelta)
					{
						minDelta = firstDelta;
					}
				}
				else
				{
					awm((CPolynomialFit*)*(int*)deltaFcn, pMass[index + 1], secondDelta);
					awm((CPolynomialFit*)*(int*)((byte*)deltaFcn + 4), pMass[index + 2], secondDelta);
					if (secondDelta < minDelta)
					{
						minDelta = secondDelta;
					}
				}
				fitCount++;
			}
			else if (index + 3 <= segmentLast)
			{
				// Segments with four or more points are read in windows of three intervals and the
				// median interval is used; segments with fewer than three points add nothing.
				int limit = index + 3;
				double* mass = pMass + index + 1;
				do
				{
					double previousDelta = *mass - mass[-1];
					double currentDelta = mass[1] - *mass;
					double nextDelta = mass[2] - mass[1];
					int median;
					// Picks the median by testing which delta lies between the other two; deltas
					// 1.0, 0.2 and 0.9 fail the first two tests and select 0.9.
					if (previousDelta >= currentDelta && previousDelta <= nextDelta || previousDelta >= nextDelta && previousDelta <= currentDelta)
					{
						median = 0;
					}
					else if (currentDelta >= previousDelta && currentDelta <= nextDelta || currentDelta >= nextDelta && currentDelta <= previousDelta)
					{
						median = 1;
					}
					else
					{
						median = 2;
					}
					double* chosen = pMass + (median + index);
					double delta = chosen[1] - *chosen;
					awm((CPolynomialFit*)*(int*)deltaFcn, *chosen, delta);
					awm((CPolynomialFit*)*(int*)((byte*)deltaFcn + 4), chosen[1], delta);
					if (delta < minDelta)
					{
						minDelta = delta;
					}
					fitCount++;
					index += step;
					mass += step;
					limit += step;
				}
				while (limit <= *(int*)((byte*)segment + 4));
			}
		}
		double halfDelta = minDelta * 0.5;
		*(double*)((byte*)deltaFcn + 8) = halfDelta;
		if (halfDelta < 1E-06)
		{
			*(double*)((byte*)deltaFcn + 8) = 1E-06;
		}
		return fitCount;
	}

	/// <summary>
	/// Predicts the spacing above a mass from the lower fit, or uses the floor when that fit is
	/// null, and returns whichever is larger; with floor 0.01 and a fitted 0.004 the result is
	/// 0.01, and a NaN fit also falls back to the floor.
	/// </summary>
	internal static unsafe double GetNextMassDelta(CSAMSContinuumMassDeltaFcn* deltaFcn, double mass)
	{
		CPolynomialFit* fit = (CPolynomialFit*)*(int*)deltaFcn;
		double delta;
		if (fit != null)
		{
			delta = awl(fit, mass);
		}
		else
		{
			delta = *(double*)((byte*)deltaFcn + 8);
		}
		double result;
		if (delta > *(double*)((byte*)deltaFcn + 8))
		{
			result = delta;
		}
		else
		{
			result = *(double*)((byte*)deltaFcn + 8);
		}
		return result;
	}

	/// <summary>
	/// Same as GetNextMassDelta but reads the upper fit, the one fed with each interval's right
	/// mass.
	/// </summary>
	internal static unsafe double GetPreviousMassDelta(CSAMSContinuumMassDeltaFcn* deltaFcn, double mass)
	{
		CPolynomialFit* fit = (CPolynomialFit*)*(int*)((byte*)deltaFcn + 4);
		double delta;
		if (fit != null)
		{
			delta = awl(fit, mass);
		}
		else
		{
			delta = *(double*)((byte*)deltaFcn + 8);
		}
		double result;
		if (delta > *(double*)((byte*)deltaFcn + 8))
		{
			result = delta;
		}
		else
		{
			result = *(double*)((byte*)deltaFcn + 8);
		}
		return result;
	}

	/// <summary>
	/// Returns the address of the pos-th 8-byte start/last index pair, calling
	/// _invalid_parameter_noinfo when pos is not below the pair count.
	/// </summary>
	internal static unsafe std.gp* GetSegment(std.go* segments, uint pos)
	{
		if (pos >= (uint)(*(int*)((byte*)segments + 16) - *(int*)((byte*)segments + 12) >> 3))
		{
			_invalid_parameter_noinfo();
		}
		return (std.gp*)((int)(pos * 8u) + *(int*)((byte*)segments + 12));
	}

	/// <summary>
	/// Deletes the pointer held in the owner's first slot.
	/// </summary>
	internal static unsafe void DeleteOwned(std.gr* owner)
	{
		delete((void*)*(int*)owner);
	}

	/// <summary>
	/// The allocator and count are ignored; the segment block is freed with delete.
	/// </summary>
	internal static unsafe void Deallocate(std.gq* allocator, std.gp* ptr, uint count)
	{
		delete(ptr);
	}
}
