internal partial class Module1
{
	/// <summary>
	/// Returns the address of element position in a double vector whose storage start is the word
	/// at offset 12 and whose used end is the word at offset 16. The element count is their byte
	/// difference shifted right by 3. For example, start 1000 and end 1032 give 4 elements,
	/// position 2 yields 1016, and position 4 goes to _invalid_parameter_noinfo.
	/// </summary>
	internal unsafe static double* DoubleVectorAt(std.bt* vector, uint position)
	{
		if (position >= (uint)(*(int*)((nint)vector + 16) - *(int*)((nint)vector + 12) >> 3))
		{
			_invalid_parameter_noinfo();
		}
		// The position is scaled by the 8-byte element size and added to the storage start, with
		// all addresses handled as 32-bit ints.
		return (double*)((int)(position * 8u) + *(int*)((nint)vector + 12));
	}

	/// <summary>
	/// This is the same bounds-checked lookup as DoubleVectorAt but for 24-byte elements: a 72-byte
	/// span holds 3 elements, so valid positions are 0 to 2.
	/// </summary>
	internal unsafe static std.bz* ScanOffsetVectorAt(std.bx* vector, uint position)
	{
		if (position >= (uint)((*(int*)((nint)vector + 16) - *(int*)((nint)vector + 12)) / 24))
		{
			_invalid_parameter_noinfo();
		}
		return (std.bz*)((int)(position * 24u) + *(int*)((nint)vector + 12));
	}

	/// <summary>
	/// Uses the same start and used-end words at offsets 12 and 16, with 24-byte elements.
	/// </summary>
	internal unsafe static std.ca* ParentInfoVectorAt(std.bz* vector, uint position)
	{
		if (position >= (uint)((*(int*)((nint)vector + 16) - *(int*)((nint)vector + 12)) / 24))
		{
			_invalid_parameter_noinfo();
		}
		return (std.ca*)((int)(position * 24u) + *(int*)((nint)vector + 12));
	}

	/// <summary>
	/// Elements here are 12 bytes, so position 3 in storage starting at 2000 resolves to 2036.
	/// </summary>
	internal unsafe static CDataServerImpl.CMSParentInfo* MSParentInfoVectorAt(std.ca* vector, uint position)
	{
		if (position >= (uint)((*(int*)((nint)vector + 16) - *(int*)((nint)vector + 12)) / 12))
		{
			_invalid_parameter_noinfo();
		}
		return (CDataServerImpl.CMSParentInfo*)((int)(position * 12u) + *(int*)((nint)vector + 12));
	}

	/// <summary>
	/// Steps by 56-byte ScanInfo records, the same stride the sort and binary-search helpers below
	/// use.
	/// </summary>
	internal unsafe static CmzXMLDataServerImpl.ScanInfo* ScanInfoVectorAt(std.dv* vector, uint position)
	{
		if (position >= (uint)((*(int*)((nint)vector + 16) - *(int*)((nint)vector + 12)) / 56))
		{
			_invalid_parameter_noinfo();
		}
		return (CmzXMLDataServerImpl.ScanInfo*)((int)(position * 56u) + *(int*)((nint)vector + 12));
	}

	/// <summary>
	/// Frees the object whose address is the holder's first word; the holder word is left unchanged
	/// and still holds the freed address.
	/// </summary>
	internal unsafe static void DeleteDocumentPointer(std.ce* holder)
	{
		delete(*(int*)holder);
	}

	/// <summary>
	/// Frees the object addressed by the holder's first word, as DeleteDocumentPointer does.
	/// </summary>
	internal unsafe static void DeleteParserPointer(std.fh* holder)
	{
		delete(*(int*)holder);
	}

	/// <summary>
	/// Frees the object addressed by the holder's first word, as DeleteDocumentPointer does.
	/// </summary>
	internal unsafe static void DeleteHandlerPointer(std.fj* holder)
	{
		delete(*(int*)holder);
	}

	/// <summary>
	/// Tears down a vector of 24-byte records: DestroyScanOffsetRange runs over start to used end
	/// with the allocator at offset 8, then the storage block is freed.
	/// </summary>
	internal unsafe static void DestroyScanOffsetVector(std.bx* vector)
	{
		// A zero start means no storage, so destruction and delete are skipped, but all three
		// pointers are still rewritten to zero. A second call on an emptied vector therefore only
		// rewrites zeros.
		uint first = (uint)(*(int*)((nint)vector + 12));
		if (first != 0u)
		{
			std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
			DestroyScanOffsetRange(first, *(int*)((nint)vector + 16), (std.cd*)((nint)vector + 8), tag);
			delete(*(int*)((nint)vector + 12));
		}
		*(int*)((nint)vector + 12) = 0;
		*(int*)((nint)vector + 16) = 0;
		*(int*)((nint)vector + 20) = 0;
	}

	/// <summary>
	/// Runs DestroyFunction on each 96-byte record from the start word up to the used-end word,
	/// then frees the storage and zeroes start, used end and capacity end.
	/// </summary>
	internal unsafe static void DestroyFunctionVector(std.du* vector)
	{
		CmzXMLDataServerImpl.Function* current;
		CmzXMLDataServerImpl.Function* last;
		uint first = (uint)(*(int*)((nint)vector + 12));
		if (first != 0u)
		{
			last = (CmzXMLDataServerImpl.Function*)(*(int*)((nint)vector + 16));
			current = (CmzXMLDataServerImpl.Function*)first;
			// Equal start and end means no elements, so the loop is skipped, but the block is
			// still freed below.
			if (current != last)
			{
				do
				{
					DestroyFunction(current);
					current = (CmzXMLDataServerImpl.Function*)((nint)current + 96);
				}
				while (current != last);
			}
			delete(*(int*)((nint)vector + 12));
		}
		*(int*)((nint)vector + 12) = 0;
		*(int*)((nint)vector + 16) = 0;
		*(int*)((nint)vector + 20) = 0;
	}

	/// <summary>
	/// Fills the caller's two-word iterator buffer: word 0 gets the vector's first word and word 4
	/// gets the storage start. The same buffer is returned, so the call can be used inline.
	/// </summary>
	internal unsafe static std.cq* DoubleVectorBegin(std.bt* vector, std.cq* iterator)
	{
		double* value = (double*)(*(int*)((nint)vector + 12));
		*(int*)iterator = 0;
		// A start beyond the used end is reported before the iterator is filled; the buffer's
		// first word was already set to 0.
		if ((nuint)value > (uint)(*(int*)((nint)vector + 16)))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)iterator = *(int*)vector;
		*(int*)((nint)iterator + 4) = (int)value;
		return iterator;
	}

	/// <summary>
	/// Like DoubleVectorBegin, but word 4 of the iterator gets the used-end pointer, after checking
	/// that the start does not lie past it.
	/// </summary>
	internal unsafe static std.cq* DoubleVectorEnd(std.bt* vector, std.cq* iterator)
	{
		double* value = (double*)(*(int*)((nint)vector + 16));
		*(int*)iterator = 0;
		if ((uint)(*(int*)((nint)vector + 12)) > (nuint)value)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)iterator = *(int*)vector;
		*(int*)((nint)iterator + 4) = (int)value;
		return iterator;
	}

	/// <summary>
	/// Destroys the ScanBinaryData elements in first..last with the allocator at offset 8 of the
	/// vector; the storage block itself is not released here.
	/// </summary>
	internal unsafe static void DestroyScanBinaryDataVectorRange(std.ex* vector, CmzXMLDataServerImpl.ScanBinaryData* first, CmzXMLDataServerImpl.ScanBinaryData* last)
	{
		DestroyScanBinaryDataRange(first, last, (std.fi*)((nint)vector + 8));
	}

	/// <summary>
	/// Releases the element block at pointer with delete.
	/// </summary>
	internal unsafe static void DeallocateScanBinaryData(std.fi* allocator, CmzXMLDataServerImpl.ScanBinaryData* pointer, uint count)
	{
		delete((void*)pointer);
	}

	/// <summary>
	/// Writes *value into count consecutive doubles from target and returns target advanced by
	/// count elements. For example, count 3 at 3000 returns 3024, while count 0 writes nothing and
	/// returns target.
	/// </summary>
	internal unsafe static double* FillDoubles(std.bt* vector, double* target, uint count, double* value)
	{
		double* current;
		uint remaining = count;
		current = target;
		if (0u < count)
		{
			do
			{
				*current = *value;
				remaining--;
				current = (double*)((nint)current + 8);
			}
			while (remaining > 0u);
		}
		return (double*)((int)(count * 8u) + (nint)target);
	}

	/// <summary>
	/// Releases the double block at pointer with delete.
	/// </summary>
	internal unsafe static void DeallocateDoubles(std.cr* allocator, double* pointer, uint count)
	{
		delete((void*)pointer);
	}

	/// <summary>
	/// Assigns each 96-byte record in first..last into the matching slot after destination through
	/// AssignFunction, front to back, and returns the end of the written block.
	/// </summary>
	internal unsafe static CmzXMLDataServerImpl.Function* CopyFunctions(CmzXMLDataServerImpl.Function* first, CmzXMLDataServerImpl.Function* last, CmzXMLDataServerImpl.Function* destination)
	{
		CmzXMLDataServerImpl.Function* current;
		CmzXMLDataServerImpl.Function* offset;
		// The result is fixed before copying: 3 records (288 bytes) copied to 5000 return 5288,
		// and an empty range returns destination.
		CmzXMLDataServerImpl.Function* result = (CmzXMLDataServerImpl.Function*)(((nint)last - (nint)first) / 96 * 96 + (nint)destination);
		current = first;
		if (first != last)
		{
			// offset is destination minus first, so offset plus current is the destination slot
			// paired with current, and one pointer advances both sides.
			offset = (CmzXMLDataServerImpl.Function*)((nint)destination - (nint)first);
			do
			{
				AssignFunction((CmzXMLDataServerImpl.Function*)((nint)offset + (nint)current), current);
				current = (CmzXMLDataServerImpl.Function*)((nint)current + 96);
			}
			while (current != last);
		}
		return result;
	}

	/// <summary>
	/// Copies the doubles in first..last with memmove_s, which allows overlapping ranges, and
	/// returns destination advanced by the element count.
	/// </summary>
	internal unsafe static double* CopyDoubles(double* first, double* last, double* destination)
	{
		int byteCount;
		int count = (int)((nint)last - (nint)first >> 3);
		byteCount = count * 8;
		nint result = byteCount + (nint)destination;
		// With no elements nothing is copied, and the result equals destination.
		if (count > 0)
		{
			memmove_s((void*)destination, (uint)byteCount, (void*)first, (uint)byteCount);
		}
		return (double*)result;
	}

	/// <summary>
	/// Copies the doubles in first..last to target with memmove_s and returns the end of the
	/// written block: 5 doubles written to 4000 return 4040.
	/// </summary>
	internal unsafe static double* CopyDoubleRange(std.bt* vector, double* first, double* last, double* target)
	{
		int byteCount;
		uint count = (uint)(int)((nint)last - (nint)first >> 3);
		byteCount = (int)count * 8;
		nint result = byteCount + (nint)target;
		if (count > 0u)
		{
			memmove_s((void*)target, (uint)byteCount, (void*)first, (uint)byteCount);
		}
		return (double*)result;
	}

	/// <summary>
	/// Places the copied block so that it ends at destination and returns its start. For example, 2
	/// doubles with destination 6016 land at 6000, and 6000 is returned. Because memmove_s handles
	/// overlap, the source and the block may share memory.
	/// </summary>
	internal unsafe static double* CopyDoublesBackward(double* first, double* last, double* destination)
	{
		int byteCount;
		double* result;
		int count = (int)((nint)last - (nint)first >> 3);
		byteCount = count * 8;
		result = (double*)((nint)destination - byteCount);
		if (count > 0)
		{
			memmove_s((void*)result, (uint)byteCount, (void*)first, (uint)byteCount);
		}
		return result;
	}

	/// <summary>
	/// Works like CopyFunctions but with 68-byte records, each copied through AssignScanBinaryData;
	/// 2 records to 7000 return 7136.
	/// </summary>
	internal unsafe static CmzXMLDataServerImpl.ScanBinaryData* CopyScanBinaryData(CmzXMLDataServerImpl.ScanBinaryData* first, CmzXMLDataServerImpl.ScanBinaryData* last, CmzXMLDataServerImpl.ScanBinaryData* destination)
	{
		CmzXMLDataServerImpl.ScanBinaryData* current;
		CmzXMLDataServerImpl.ScanBinaryData* offset;
		CmzXMLDataServerImpl.ScanBinaryData* result = (CmzXMLDataServerImpl.ScanBinaryData*)(((nint)last - (nint)first) / 68 * 68 + (nint)destination);
		current = first;
		if (first != last)
		{
			offset = (CmzXMLDataServerImpl.ScanBinaryData*)((nint)destination - (nint)first);
			do
			{
				AssignScanBinaryData((CmzXMLDataServerImpl.ScanBinaryData*)((nint)offset + (nint)current), current);
				current = (CmzXMLDataServerImpl.ScanBinaryData*)((nint)current + 68);
			}
			while (current != last);
		}
		return result;
	}

	/// <summary>
	/// Copies field by field: the int at 0, bytes 4 to 6, a string member at 8 through
	/// AssignString, bytes 36 and 37, and a second string at 40. It returns target so assignments
	/// can chain.
	/// </summary>
	internal unsafe static CmzXMLDataServerImpl.ScanBinaryData* AssignScanBinaryData(CmzXMLDataServerImpl.ScanBinaryData* target, CmzXMLDataServerImpl.ScanBinaryData* source)
	{
		*(int*)target = *(int*)source;
		*(byte*)((nint)target + 4) = *(byte*)((nint)source + 4);
		*(byte*)((nint)target + 5) = *(byte*)((nint)source + 5);
		*(byte*)((nint)target + 6) = *(byte*)((nint)source + 6);
		AssignString((std.at*)((nint)target + 8), (std.at*)((nint)source + 8));
		*(byte*)((nint)target + 36) = *(byte*)((nint)source + 36);
		*(byte*)((nint)target + 37) = *(byte*)((nint)source + 37);
		AssignString((std.at*)((nint)target + 40), (std.at*)((nint)source + 40));
		return target;
	}

	/// <summary>
	/// Copy-constructs value into the raw slot at target, and releases the slot if construction
	/// fails.
	/// </summary>
	internal unsafe static void ConstructScanBinaryData(std.fi* allocator, CmzXMLDataServerImpl.ScanBinaryData* target, CmzXMLDataServerImpl.ScanBinaryData* value)
	{
		CmzXMLDataServerImpl.ScanBinaryData* pointer;
		void* memory = (void*)target;
		pointer = target;
		bool constructed = false;
		try
		{
			// A null target skips construction but still counts as success, so the finally block
			// deletes nothing.
			if (target != null)
			{
				CopyConstructScanBinaryData(target, value);
			}
			constructed = true;
		}
		finally
		{
			// constructed is still false here only when CopyConstructScanBinaryData threw; the
			// two-argument delete then releases the slot while the exception keeps propagating.
			if (!constructed)
			{
				delete((void*)pointer, memory);
			}
		}
	}

	/// <summary>
	/// Frees the block addressed by the holder's first word; a zero word means no buffer was
	/// obtained, and nothing is freed.
	/// </summary>
	internal unsafe static void FreeTemporaryBuffer(std.fl* holder)
	{
		uint pointer = (uint)(*(int*)holder);
		if (pointer != 0u)
		{
			delete(pointer);
		}
	}

	/// <summary>
	/// Stable merge sort over count ScanInfo records in first..last. It splits the range in two,
	/// sorts each half, then merges the halves with BufferedMergeScanInfo through the temporary
	/// buffer.
	/// </summary>
	internal unsafe static void StableSortScanInfo(CmzXMLDataServerImpl.ScanInfo* first, CmzXMLDataServerImpl.ScanInfo* last, int count, std.fl* buffer, CRTCompare compare)
	{
		int half;
		CmzXMLDataServerImpl.ScanInfo* middle;
		int rest;
		// Ranges of 32 or fewer records go straight to insertion sort, which also ends the
		// recursion.
		if (count <= 32)
		{
			CRTCompare predicate = compare;
			InsertionSortScanInfo(first, last, predicate, 0);
		}
		else
		{
			// The left half takes the odd element: count 33 gives half 17 and rest 16, with middle
			// 17*56 = 952 bytes past first.
			half = (count + 1) / 2;
			middle = (CmzXMLDataServerImpl.ScanInfo*)(half * 56 + (nint)first);
			// When the buffer can hold the left half, each half is sorted with
			// BufferedSortScanInfo. Otherwise both halves recurse, shrinking until they fit or
			// reach 32.
			if (half <= TemporaryBufferLength(buffer))
			{
				BufferedSortScanInfo(first, middle, half, buffer, compare);
				rest = count - half;
				BufferedSortScanInfo(middle, last, rest, buffer, compare);
			}
			else
			{
				StableSortScanInfo(first, middle, half, buffer, compare);
				rest = count - half;
				StableSortScanInfo(middle, last, rest, buffer, compare);
			}
			// The merge always runs after both halves are sorted, whichever path sorted them.
			BufferedMergeScanInfo(first, middle, last, half, rest, buffer, compare);
		}
	}

	/// <summary>
	/// Copies from the back: each step moves last and destination back 68 bytes, then assigns. This
	/// lets the ranges overlap when destination lies above the source. The start of the written
	/// block is returned, so 2 records with destination 9136 give 9000.
	/// </summary>
	internal unsafe static CmzXMLDataServerImpl.ScanBinaryData* CopyScanBinaryDataBackward(CmzXMLDataServerImpl.ScanBinaryData* first, CmzXMLDataServerImpl.ScanBinaryData* last, CmzXMLDataServerImpl.ScanBinaryData* destination, std.forward_iterator_tag category, std._Nonscalar_ptr_iterator_tag pointerCategory, std._Range_checked_iterator_tag rangeCategory)
	{
		if (first != last)
		{
			do
			{
				last = (CmzXMLDataServerImpl.ScanBinaryData*)((nint)last - 68);
				destination = (CmzXMLDataServerImpl.ScanBinaryData*)((nint)destination - 68);
				AssignScanBinaryData(destination, last);
			}
			while (last != first);
		}
		return destination;
	}

	/// <summary>
	/// Forwards to LowerBoundScanInfoUnchecked with a null tag.
	/// </summary>
	internal unsafe static CmzXMLDataServerImpl.ScanInfo* LowerBoundScanInfo(CmzXMLDataServerImpl.ScanInfo* first, CmzXMLDataServerImpl.ScanInfo* last, CmzXMLDataServerImpl.ScanInfo* value, CRTCompare predicate)
	{
		return LowerBoundScanInfoUnchecked(first, last, value, predicate, null);
	}

	/// <summary>
	/// Forwards to UpperBoundScanInfoUnchecked with a null tag.
	/// </summary>
	internal unsafe static CmzXMLDataServerImpl.ScanInfo* UpperBoundScanInfo(CmzXMLDataServerImpl.ScanInfo* first, CmzXMLDataServerImpl.ScanInfo* last, CmzXMLDataServerImpl.ScanInfo* value, CRTCompare predicate)
	{
		return UpperBoundScanInfoUnchecked(first, last, value, predicate, null);
	}

	/// <summary>
	/// Binary search over records ordered by the double at offset 8; it returns the first record
	/// whose key is not less than value's key. For keys 1,2,2,3 and value key 2, the trace is: half
	/// 2 (key 2) keeps the left half, half 1 (key 2) keeps the left, and half 0 (key 1) moves first
	/// to index 1, which is returned.
	/// </summary>
	internal unsafe static CmzXMLDataServerImpl.ScanInfo* LowerBoundScanInfoUnchecked(CmzXMLDataServerImpl.ScanInfo* first, CmzXMLDataServerImpl.ScanInfo* last, CmzXMLDataServerImpl.ScanInfo* value, CRTCompare predicate, int* tag)
	{
		int count = (int)(((nint)last - (nint)first) / 56);
		if (0 < count)
		{
			int half;
			CmzXMLDataServerImpl.ScanInfo* middle;
			CmzXMLDataServerImpl.ScanInfo* key = (CmzXMLDataServerImpl.ScanInfo*)((nint)value + 8);
			do
			{
				half = count / 2;
				middle = (CmzXMLDataServerImpl.ScanInfo*)(half * 56 + (nint)first);
				// A smaller middle key discards the middle and everything before it: first moves
				// past middle, and count drops by half+1.
				if (*(double*)key > *(double*)((nint)middle + 8))
				{
					first = (CmzXMLDataServerImpl.ScanInfo*)((nint)middle + 56);
					count = -1 - half + count;
				}
				else
				{
					count = half;
				}
			}
			while (0 < count);
		}
		// An empty range returns first unchanged, which also equals last.
		return first;
	}

	/// <summary>
	/// Returns the first record whose key at offset 8 exceeds value's key. For keys 1,2,2,3 and
	/// value key 2, the search moves past index 2, then stops at index 3.
	/// </summary>
	internal unsafe static CmzXMLDataServerImpl.ScanInfo* UpperBoundScanInfoUnchecked(CmzXMLDataServerImpl.ScanInfo* first, CmzXMLDataServerImpl.ScanInfo* last, CmzXMLDataServerImpl.ScanInfo* value, CRTCompare predicate, int* tag)
	{
		int count = (int)(((nint)last - (nint)first) / 56);
		if (0 < count)
		{
			int half;
			CmzXMLDataServerImpl.ScanInfo* middle;
			CmzXMLDataServerImpl.ScanInfo* key = (CmzXMLDataServerImpl.ScanInfo*)((nint)value + 8);
			do
			{
				half = count / 2;
				middle = (CmzXMLDataServerImpl.ScanInfo*)(half * 56 + (nint)first);
				// Equal keys send the search right, which places the result after every record
				// with an equal key.
				if (*(double*)((nint)middle + 8) > *(double*)key)
				{
					count = half;
				}
				else
				{
					first = (CmzXMLDataServerImpl.ScanInfo*)((nint)middle + 56);
					count = -1 - half + count;
				}
			}
			while (0 < count);
		}
		return first;
	}

	/// <summary>
	/// Frees the object addressed by the holder's first word.
	/// </summary>
	internal unsafe static void DeleteOwnedPointer(std.fq* holder)
	{
		delete(*(int*)holder);
	}

	/// <summary>
	/// Releases the double storage, if any, and zeroes start, used end and capacity end; doubles
	/// need no per-element destruction.
	/// </summary>
	internal unsafe static void FreeDoubleVector(std.bt* vector)
	{
		uint first = (uint)(*(int*)((nint)vector + 12));
		if (first != 0u)
		{
			delete(first);
		}
		*(int*)((nint)vector + 12) = 0;
		*(int*)((nint)vector + 16) = 0;
		*(int*)((nint)vector + 20) = 0;
	}

	/// <summary>
	/// Gives the vector fresh storage for capacity doubles: start and used end both point at the
	/// new block, and capacity end is capacity*8 bytes further.
	/// </summary>
	internal unsafe static bool BuyDoubleVector(std.bt* vector, uint capacity)
	{
		*(int*)((nint)vector + 12) = 0;
		*(int*)((nint)vector + 16) = 0;
		*(int*)((nint)vector + 20) = 0;
		// The pointers are cleared first, so a zero request returns false and leaves a valid empty
		// vector; AssignDoubleVector copies only on true.
		if (capacity == 0u)
		{
			return false;
		}
		// Requests above 536870911 elements go to ThrowDoubleVectorTooLong before any allocation.
		if (536870911u < capacity)
		{
			ThrowDoubleVectorTooLong();
		}
		double* storage = AllocateDoubles((std.cr*)((nint)vector + 8), capacity);
		*(int*)((nint)vector + 12) = (int)storage;
		*(int*)((nint)vector + 16) = (int)storage;
		*(int*)((nint)vector + 20) = (int)((int)capacity * 8 + (nint)storage);
		return true;
	}

	/// <summary>
	/// Clears the byte at offset 25 of the loader, but only when the byte at offset 16 is zero.
	/// </summary>
	internal unsafe static void LogMessage(CmzXMLLoadFcnBinaryData* loader, char* message)
	{
		if (*(byte*)((nint)loader + 16) == 0)
		{
			*(sbyte*)((nint)loader + 25) = 0;
		}
	}

	/// <summary>
	/// Records a parse error by setting the byte at offset 12 of the loader to 1.
	/// </summary>
	internal unsafe static void ReportError(CmzXMLLoadFcnBinaryData* loader, xercesc_3_0.SAXParseException* exception)
	{
		*(sbyte*)((nint)loader + 12) = 1;
	}

	/// <summary>
	/// Sets the same byte as ReportError, so both kinds of parse exception leave the same mark.
	/// </summary>
	internal unsafe static void ReportFatalError(CmzXMLLoadFcnBinaryData* loader, xercesc_3_0.SAXParseException* exception)
	{
		*(sbyte*)((nint)loader + 12) = 1;
	}

	/// <summary>
	/// Performs the same bounds-checked element lookup as DoubleVectorAt.
	/// </summary>
	internal unsafe static double* DoubleVectorElement(std.bt* vector, uint position)
	{
		if (position >= (uint)(*(int*)((nint)vector + 16) - *(int*)((nint)vector + 12) >> 3))
		{
			_invalid_parameter_noinfo();
		}
		return (double*)((int)(position * 8u) + *(int*)((nint)vector + 12));
	}

	/// <summary>
	/// Evaluates the polynomial stored in the fit at x by Horner's method, after shifting x by the
	/// double at offset 72, then adds the double at offset 80.
	/// </summary>
	internal unsafe static double EvaluatePolynomial(CPolynomialFit* fit, double x)
	{
		int index;
		double* coefficient;
		double sum;
		std.bt* checkedCoefficients;
		std.bt* coefficients;
		// The coefficient vector sits at offset 48, lowest degree first, since evaluation starts
		// from its last element.
		CPolynomialFit* coefficientVector = (CPolynomialFit*)((nint)fit + 48);
		coefficients = (std.bt*)coefficientVector;
		index = *(int*)((nint)coefficients + 16) - *(int*)((nint)coefficients + 12) >> 3;
		// With no coefficients the result is 0.0, and the offset at 80 is not added.
		if (index == 0)
		{
			return 0.0;
		}
		x -= *(double*)((nint)fit + 72);
		index--;
		checkedCoefficients = (std.bt*)coefficientVector;
		if ((uint)index >= (uint)(*(int*)((nint)checkedCoefficients + 16) - *(int*)((nint)checkedCoefficients + 12) >> 3))
		{
			_invalid_parameter_noinfo();
		}
		coefficient = (double*)(index * 8 + *(int*)((nint)checkedCoefficients + 12));
		// Starting from the highest coefficient, each step computes sum*x plus the next lower
		// coefficient. For coefficients 1,2,3 and shifted x 2, the sum goes 3, then 8, then 17,
		// and the offset at 80 is added last.
		sum = *coefficient;
		coefficient = (double*)((nint)coefficient - 8);
		if (index > 0)
		{
			do
			{
				index--;
				sum = sum * x + *coefficient;
				coefficient = (double*)((nint)coefficient - 8);
			}
			while (index > 0);
		}
		return *(double*)((nint)fit + 80) + sum;
	}

	/// <summary>
	/// Assigns a chromatogram member by member: double vectors at 0 and 24, an int vector at 48, a
	/// byte vector at 72, a short vector at 96, three flag bytes at 120 to 122, and strings at 124,
	/// 152, 180 and 208.
	/// </summary>
	internal unsafe static CSAChromatogram* AssignChromatogram(CSAChromatogram* target, CSAChromatogram* source)
	{
		AssignDoubleVector((std.bt*)target, (std.bt*)source);
		AssignDoubleVector((std.bt*)((nint)target + 24), (std.bt*)((nint)source + 24));
		AssignIntVector((std.ez*)((nint)target + 48), (std.ez*)((nint)source + 48));
		AssignByteVector((std.fu*)((nint)target + 72), (std.fu*)((nint)source + 72));
		AssignShortVector((std.fv*)((nint)target + 96), (std.fv*)((nint)source + 96));
		*(byte*)((nint)target + 120) = *(byte*)((nint)source + 120);
		*(byte*)((nint)target + 121) = *(byte*)((nint)source + 121);
		*(byte*)((nint)target + 122) = *(byte*)((nint)source + 122);
		AssignString((std.at*)((nint)target + 124), (std.at*)((nint)source + 124));
		AssignString((std.at*)((nint)target + 152), (std.at*)((nint)source + 152));
		AssignString((std.at*)((nint)target + 180), (std.at*)((nint)source + 180));
		AssignString((std.at*)((nint)target + 208), (std.at*)((nint)source + 208));
		return target;
	}

	/// <summary>
	/// Passes count and a zero value to the assign helpers for the vectors at 0, 24 and 48. The
	/// byte vector at 72 is included only when the flag at 120 is set, and the short vector at 96
	/// only when the flag at 121 is set.
	/// </summary>
	internal unsafe static void ResetChromatogram(CSAChromatogram* chromatogram, int count)
	{
		AssignDoubles((std.bt*)chromatogram, (uint)count, 0.0);
		AssignDoubles((std.bt*)((nint)chromatogram + 24), (uint)count, 0.0);
		AssignInts((std.ez*)((nint)chromatogram + 48), (uint)count, 0);
		if (*(byte*)((nint)chromatogram + 120) != 0)
		{
			AssignBytes((std.fu*)((nint)chromatogram + 72), (uint)count, 0);
		}
		if (*(byte*)((nint)chromatogram + 121) != 0)
		{
			AssignShorts((std.fv*)((nint)chromatogram + 96), (uint)count, 0);
		}
	}

	/// <summary>
	/// Returns the storage start of the double vector at offset 0, or null when it has no elements,
	/// so callers can test the pointer instead of a size.
	/// </summary>
	internal unsafe static double* XValuesBegin(CSAChromatogram* chromatogram)
	{
		double* result;
		int count = *(int*)((nint)chromatogram + 16) - *(int*)((nint)chromatogram + 12) >> 3;
		if (count > 0)
		{
			if (0u >= (uint)count)
			{
				_invalid_parameter_noinfo();
			}
			result = (double*)(*(int*)((nint)chromatogram + 12));
		}
		else
		{
			result = null;
		}
		return result;
	}

	/// <summary>
	/// Returns the storage start of the double vector at offset 24. Whether null is returned
	/// depends on the byte span of the vector at offset 0, rounded down to a multiple of 8 by the
	/// mask.
	/// </summary>
	internal unsafe static double* YValuesBegin(CSAChromatogram* chromatogram)
	{
		double* result;
		if ((*(int*)((nint)chromatogram + 16) - *(int*)((nint)chromatogram + 12) & -8) > 0)
		{
			if (0u >= (uint)(*(int*)((nint)chromatogram + 24 + 16) - *(int*)((nint)chromatogram + 24 + 12) >> 3))
			{
				_invalid_parameter_noinfo();
			}
			result = (double*)(*(int*)((nint)chromatogram + 24 + 12));
		}
		else
		{
			result = null;
		}
		return result;
	}

	/// <summary>
	/// Makes target hold a copy of source's doubles, reusing target's storage when it is large
	/// enough, and returns target.
	/// </summary>
	internal unsafe static std.bt* AssignDoubleVector(std.bt* target, std.bt* source)
	{
		// Assigning a vector to itself changes nothing.
		if (target != source)
		{
			int targetFirst;
			int sourceCount;
			double* middle;
			int sourceStart;
			int capacity;
			int targetCount;
			int sourceFirst;
			int sourceLast = *(int*)((nint)source + 16);
			sourceFirst = *(int*)((nint)source + 12);
			sourceCount = sourceLast - sourceFirst >> 3;
			if (sourceCount == 0)
			{
				ClearDoubleVector(target);
			}
			else
			{
				targetFirst = *(int*)((nint)target + 12);
				targetCount = *(int*)((nint)target + 16) - targetFirst >> 3;
				// When source fits within target's current size, the elements are overwritten in
				// place, and the used end moves to start plus sourceCount*8.
				if ((uint)sourceCount <= (uint)targetCount)
				{
					CopyDoubles((double*)sourceFirst, (double*)sourceLast, (double*)targetFirst);
					*(int*)((nint)target + 16) = (*(int*)((nint)source + 16) - *(int*)((nint)source + 12) >> 3) * 8 + *(int*)((nint)target + 12);
				}
				else
				{
					if (targetFirst == 0)
					{
						capacity = 0;
					}
					else
					{
						capacity = *(int*)((nint)target + 20) - targetFirst >> 3;
					}
					// When source fits within capacity but exceeds the size, the first targetCount
					// elements are overwritten and the rest appended. For example, size 2,
					// capacity 5 and source 4 copy 2 and append 2.
					if ((uint)sourceCount <= (uint)capacity)
					{
						sourceStart = *(int*)((nint)source + 12);
						middle = (double*)(targetCount * 8 + sourceStart);
						CopyDoubles((double*)sourceStart, middle, (double*)targetFirst);
						*(int*)((nint)target + 16) = (int)UninitializedCopyDoubles(target, middle, (double*)(*(int*)((nint)source + 16)), (double*)(*(int*)((nint)target + 16)));
					}
					else
					{
						// Otherwise the old block is freed and BuyDoubleVector allocates exactly
						// the source count, so the new capacity equals the new size.
						if (targetFirst != 0)
						{
							delete(targetFirst);
						}
						uint newCapacity = (uint)(*(int*)((nint)source + 16) - *(int*)((nint)source + 12) >> 3);
						if (BuyDoubleVector(target, newCapacity))
						{
							*(int*)((nint)target + 16) = (int)UninitializedCopyDoubles(target, (double*)(*(int*)((nint)source + 12)), (double*)(*(int*)((nint)source + 16)), (double*)(*(int*)((nint)target + 12)));
						}
					}
				}
			}
		}
		return target;
	}

	/// <summary>
	/// Follows the same three-case scheme as AssignDoubleVector, with 4-byte elements (shift by 2)
	/// and the int copy and allocation helpers.
	/// </summary>
	internal unsafe static std.ez* AssignIntVector(std.ez* target, std.ez* source)
	{
		if (target != source)
		{
			int targetFirst;
			int sourceCount;
			int* middle;
			int sourceStart;
			int capacity;
			int targetCount;
			int sourceFirst;
			int sourceLast = *(int*)((nint)source + 16);
			sourceFirst = *(int*)((nint)source + 12);
			sourceCount = sourceLast - sourceFirst >> 2;
			if (sourceCount == 0)
			{
				ClearIntVector(target);
			}
			else
			{
				targetFirst = *(int*)((nint)target + 12);
				targetCount = *(int*)((nint)target + 16) - targetFirst >> 2;
				if ((uint)sourceCount <= (uint)targetCount)
				{
					CopyInts((int*)sourceFirst, (int*)sourceLast, (int*)targetFirst);
					*(int*)((nint)target + 16) = (*(int*)((nint)source + 16) - *(int*)((nint)source + 12) >> 2) * 4 + *(int*)((nint)target + 12);
				}
				else
				{
					if (targetFirst == 0)
					{
						capacity = 0;
					}
					else
					{
						capacity = *(int*)((nint)target + 20) - targetFirst >> 2;
					}
					if ((uint)sourceCount <= (uint)capacity)
					{
						sourceStart = *(int*)((nint)source + 12);
						middle = (int*)(targetCount * 4 + sourceStart);
						CopyInts((int*)sourceStart, middle, (int*)targetFirst);
						*(int*)((nint)target + 16) = (int)UninitializedCopyInts(target, middle, (int*)(*(int*)((nint)source + 16)), (int*)(*(int*)((nint)target + 16)));
					}
					else
					{
						if (targetFirst != 0)
						{
							delete(targetFirst);
						}
						uint newCapacity = (uint)(*(int*)((nint)source + 16) - *(int*)((nint)source + 12) >> 2);
						if (BuyIntVector(target, newCapacity))
						{
							*(int*)((nint)target + 16) = (int)UninitializedCopyInts(target, (int*)(*(int*)((nint)source + 12)), (int*)(*(int*)((nint)source + 16)), (int*)(*(int*)((nint)target + 12)));
						}
					}
				}
			}
		}
		return target;
	}

	/// <summary>
	/// Follows the same scheme for bytes, where every element count is a raw address difference.
	/// </summary>
	internal unsafe static std.fu* AssignByteVector(std.fu* target, std.fu* source)
	{
		if (target != source)
		{
			uint targetFirst;
			uint sourceCount;
			byte* middle;
			int sourceStart;
			int capacity;
			uint targetLast;
			uint sourceFirst;
			uint sourceLast = (uint)(*(int*)((nint)source + 16));
			sourceFirst = (uint)(*(int*)((nint)source + 12));
			sourceCount = sourceLast - sourceFirst;
			if (sourceCount == 0u)
			{
				ClearByteVector(target);
			}
			else
			{
				targetLast = (uint)(*(int*)((nint)target + 16));
				targetFirst = (uint)(*(int*)((nint)target + 12));
				if (sourceCount <= targetLast - targetFirst)
				{
					CopyBytes((byte*)sourceFirst, (byte*)sourceLast, (byte*)targetFirst);
					*(int*)((nint)target + 16) = *(int*)((nint)target + 12) - *(int*)((nint)source + 12) + *(int*)((nint)source + 16);
				}
				else
				{
					if (targetFirst == 0u)
					{
						capacity = 0;
					}
					else
					{
						capacity = *(int*)((nint)target + 20) - (int)targetFirst;
					}
					if (sourceCount <= (uint)capacity)
					{
						sourceStart = *(int*)((nint)source + 12);
						// middle is the source start plus target's current size: a 3-byte target
						// and 5-byte source overwrite 3 bytes and append the last 2.
						middle = (byte*)(sourceStart - (int)targetFirst + (int)targetLast);
						CopyBytes((byte*)sourceStart, middle, (byte*)targetFirst);
						*(int*)((nint)target + 16) = (int)UninitializedCopyBytes(target, middle, (byte*)(*(int*)((nint)source + 16)), (byte*)(*(int*)((nint)target + 16)));
					}
					else
					{
						if (targetFirst != 0u)
						{
							delete(targetFirst);
						}
						uint newCapacity = (uint)(*(int*)((nint)source + 16) - *(int*)((nint)source + 12));
						if (BuyByteVector(target, newCapacity))
						{
							*(int*)((nint)target + 16) = (int)UninitializedCopyBytes(target, (byte*)(*(int*)((nint)source + 12)), (byte*)(*(int*)((nint)source + 16)), (byte*)(*(int*)((nint)target + 12)));
						}
					}
				}
			}
		}
		return target;
	}

	/// <summary>
	/// Follows the same scheme with 2-byte elements, shifting by 1.
	/// </summary>
	internal unsafe static std.fv* AssignShortVector(std.fv* target, std.fv* source)
	{
		if (target != source)
		{
			int targetFirst;
			int sourceCount;
			short* middle;
			int sourceStart;
			int capacity;
			int targetCount;
			int sourceFirst;
			int sourceLast = *(int*)((nint)source + 16);
			sourceFirst = *(int*)((nint)source + 12);
			sourceCount = sourceLast - sourceFirst >> 1;
			if (sourceCount == 0)
			{
				ClearShortVector(target);
			}
			else
			{
				targetFirst = *(int*)((nint)target + 12);
				targetCount = *(int*)((nint)target + 16) - targetFirst >> 1;
				if ((uint)sourceCount <= (uint)targetCount)
				{
					CopyShorts((short*)sourceFirst, (short*)sourceLast, (short*)targetFirst);
					*(int*)((nint)target + 16) = (*(int*)((nint)source + 16) - *(int*)((nint)source + 12) >> 1) * 2 + *(int*)((nint)target + 12);
				}
				else
				{
					if (targetFirst == 0)
					{
						capacity = 0;
					}
					else
					{
						capacity = *(int*)((nint)target + 20) - targetFirst >> 1;
					}
					if ((uint)sourceCount <= (uint)capacity)
					{
						sourceStart = *(int*)((nint)source + 12);
						middle = (short*)(targetCount * 2 + sourceStart);
						CopyShorts((short*)sourceStart, middle, (short*)targetFirst);
						*(int*)((nint)target + 16) = (int)UninitializedCopyShorts(target, middle, (short*)(*(int*)((nint)source + 16)), (short*)(*(int*)((nint)target + 16)));
					}
					else
					{
						if (targetFirst != 0)
						{
							delete(targetFirst);
						}
						uint newCapacity = (uint)(*(int*)((nint)source + 16) - *(int*)((nint)source + 12) >> 1);
						if (BuyShortVector(target, newCapacity))
						{
							*(int*)((nint)target + 16) = (int)UninitializedCopyShorts(target, (short*)(*(int*)((nint)source + 12)), (short*)(*(int*)((nint)source + 16)), (short*)(*(int*)((nint)target + 12)));
						}
					}
				}
			}
		}
		return target;
	}

	/// <summary>
	/// Frees the block addressed by the holder's first word.
	/// </summary>
	internal unsafe static void ReleaseConstDoubles(std.fx* holder)
	{
		delete(*(int*)holder);
	}

	/// <summary>
	/// Frees the block addressed by the holder's first word.
	/// </summary>
	internal unsafe static void ReleaseConstInts(std.fz* holder)
	{
		delete(*(int*)holder);
	}

	/// <summary>
	/// Sets up fresh byte storage as BuyDoubleVector does, with capacity end exactly capacity bytes
	/// past the start.
	/// </summary>
	internal unsafe static bool BuyByteVector(std.fu* vector, uint capacity)
	{
		*(int*)((nint)vector + 12) = 0;
		*(int*)((nint)vector + 16) = 0;
		*(int*)((nint)vector + 20) = 0;
		if (capacity == 0u)
		{
			return false;
		}
		if (uint.MaxValue < capacity)
		{
			ThrowByteVectorTooLong();
		}
		byte* storage = AllocateBytes((std.fw*)((nint)vector + 8), capacity);
		*(int*)((nint)vector + 12) = (int)storage;
		*(int*)((nint)vector + 16) = (int)storage;
		*(int*)((nint)vector + 20) = (int)((nint)storage + (int)capacity);
		return true;
	}

	/// <summary>
	/// Releases the byte block at pointer with delete.
	/// </summary>
	internal unsafe static void DeallocateBytes(std.fw* allocator, byte* pointer, uint count)
	{
		delete((void*)pointer);
	}

	/// <summary>
	/// Sets up fresh storage for capacity shorts, with capacity end capacity*2 bytes past the
	/// start. Requests above 2147483647 elements go to ThrowShortVectorTooLong.
	/// </summary>
	internal unsafe static bool BuyShortVector(std.fv* vector, uint capacity)
	{
		*(int*)((nint)vector + 12) = 0;
		*(int*)((nint)vector + 16) = 0;
		*(int*)((nint)vector + 20) = 0;
		if (capacity == 0u)
		{
			return false;
		}
		if (2147483647u < capacity)
		{
			ThrowShortVectorTooLong();
		}
		short* storage = AllocateShorts((std.fy*)((nint)vector + 8), capacity);
		*(int*)((nint)vector + 12) = (int)storage;
		*(int*)((nint)vector + 16) = (int)storage;
		*(int*)((nint)vector + 20) = (int)((int)capacity * 2 + (nint)storage);
		return true;
	}

	/// <summary>
	/// Releases the short block at pointer with delete.
	/// </summary>
	internal unsafe static void DeallocateShorts(std.fy* allocator, short* pointer, uint count)
	{
		delete((void*)pointer);
	}

	/// <summary>
	/// Writes *value into count bytes from target and returns target plus count.
	/// </summary>
	internal unsafe static byte* FillBytes(std.fu* vector, byte* target, uint count, byte* value)
	{
		byte* current;
		uint remaining = count;
		current = target;
		if (0u < count)
		{
			do
			{
				*current = *value;
				remaining--;
				current = (byte*)((nint)current + 1);
			}
			while (remaining > 0u);
		}
		return (byte*)((nint)target + (int)count);
	}

	/// <summary>
	/// Writes *value into count shorts from target and returns target plus count*2 bytes; count 0
	/// returns target.
	/// </summary>
	internal unsafe static short* FillShorts(std.fv* vector, short* target, uint count, short* value)
	{
		short* current;
		uint remaining = count;
		current = target;
		if (0u < count)
		{
			do
			{
				*current = *value;
				remaining--;
				current = (short*)((nint)current + 2);
			}
			while (remaining > 0u);
		}
		return (short*)((int)(count * 2u) + (nint)target);
	}

	/// <summary>
	/// Copies first..last into not-yet-used storage at target with memmove_s, since plain doubles
	/// need no construction, and returns the new end.
	/// </summary>
	internal unsafe static double* UninitializedCopyDoubles(std.bt* vector, double* first, double* last, double* target)
	{
		int byteCount;
		uint count = (uint)(int)((nint)last - (nint)first >> 3);
		byteCount = (int)count * 8;
		nint result = byteCount + (nint)target;
		if (count > 0u)
		{
			memmove_s((void*)target, (uint)byteCount, (void*)first, (uint)byteCount);
		}
		return (double*)result;
	}

	/// <summary>
	/// Copies the ints in first..last with memmove_s and returns destination advanced by the count;
	/// 3 ints to 100 return 112.
	/// </summary>
	internal unsafe static int* CopyInts(int* first, int* last, int* destination)
	{
		int byteCount;
		int count = (int)((nint)last - (nint)first >> 2);
		byteCount = count * 4;
		nint result = byteCount + (nint)destination;
		if (count > 0)
		{
			memmove_s((void*)destination, (uint)byteCount, (void*)first, (uint)byteCount);
		}
		return (int*)result;
	}

	/// <summary>
	/// Copies first..last into unused int storage at target and returns the end of the written
	/// block.
	/// </summary>
	internal unsafe static int* UninitializedCopyInts(std.ez* vector, int* first, int* last, int* target)
	{
		int byteCount;
		uint count = (uint)(int)((nint)last - (nint)first >> 2);
		byteCount = (int)count * 4;
		nint result = byteCount + (nint)target;
		if (count > 0u)
		{
			memmove_s((void*)target, (uint)byteCount, (void*)first, (uint)byteCount);
		}
		return (int*)result;
	}

	/// <summary>
	/// Copies the bytes in first..last with memmove_s and returns destination plus the byte count.
	/// </summary>
	internal unsafe static byte* CopyBytes(byte* first, byte* last, byte* destination)
	{
		int count = (int)((nint)last - (nint)first);
		nint result = count + (nint)destination;
		if (count > 0)
		{
			memmove_s((void*)destination, (uint)count, (void*)first, (uint)count);
		}
		return (byte*)result;
	}

	/// <summary>
	/// Copies first..last into unused byte storage at target and returns the new end.
	/// </summary>
	internal unsafe static byte* UninitializedCopyBytes(std.fu* vector, byte* first, byte* last, byte* target)
	{
		uint count = (uint)(int)((nint)last - (nint)first);
		nint result = (int)count + (nint)target;
		if (count > 0u)
		{
			memmove_s((void*)target, count, (void*)first, count);
		}
		return (byte*)result;
	}

	/// <summary>
	/// Copies the shorts in first..last with memmove_s and returns destination advanced by count*2
	/// bytes.
	/// </summary>
	internal unsafe static short* CopyShorts(short* first, short* last, short* destination)
	{
		int byteCount;
		int count = (int)((nint)last - (nint)first >> 1);
		byteCount = count * 2;
		nint result = byteCount + (nint)destination;
		if (count > 0)
		{
			memmove_s((void*)destination, (uint)byteCount, (void*)first, (uint)byteCount);
		}
		return (short*)result;
	}
}
