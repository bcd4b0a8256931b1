/*
 * Manages raw 32-bit layouts for a mass-spectrometry data server, working directly on fixed byte
 * offsets. Growable arrays keep three words: the first element at offset 12, the end of the used
 * elements at 16, and the end of capacity at 20. These arrays hold 56-byte scan records, 96-byte
 * function records, 28-byte strings, 68-byte binary entries and ints. A server keeps its function
 * array at offset 28 and its binary-entry array at offset 52. Reading a spectrum goes from a
 * function to one of its scan records, then to the binary entry named by that record's first int,
 * whose encoded text is decoded into the spectrum's two value arrays. SAX error callbacks only
 * raise flags, and the Default methods give fixed answers for a server that has no data.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Fills a two-word iterator: the vector's leading word, then the first-element pointer. A
    /// begin pointer above the used end is sent to _invalid_parameter_noinfo before the iterator is
    /// written.
    /// </summary>
    internal static unsafe std.dq* ScanInfoBegin(std.dv* vec, std.dq* it)
    {
      int first = *(int*) ((byte*) vec + 12);
      *(int*) it = 0;
      if ((uint) first > (uint) *(int*) ((byte*) vec + 16))
        _invalid_parameter_noinfo();
      *(int*) it = *(int*) vec;
      *(int*) ((byte*) it + 4) = first;
      return it;
    }

    /// <summary>
    /// Same as ScanInfoBegin, but the second iterator word is the used-end pointer at offset 16, so
    /// the pair marks one past the last 56-byte scan record.
    /// </summary>
    internal static unsafe std.dq* ScanInfoEnd(std.dv* vec, std.dq* it)
    {
      int last = *(int*) ((byte*) vec + 16);
      *(int*) it = 0;
      if ((uint) *(int*) ((byte*) vec + 12) > (uint) last)
        _invalid_parameter_noinfo();
      *(int*) it = *(int*) vec;
      *(int*) ((byte*) it + 4) = last;
      return it;
    }

    /// <summary>
    /// Ignores count and frees the whole block in one call, so ptr must be the start of a block and
    /// not a pointer into the middle of one.
    /// </summary>
    internal static unsafe void DeallocateScanInfo(std.dw* alloc, CmzXMLDataServerImpl.ScanInfo* ptr, uint count)
    {
      delete((void*) ptr);
    }

    /// <summary>
    /// Builds the end iterator of the 96-byte function array in the same way ScanInfoEnd does, with
    /// the same check that begin is not past end.
    /// </summary>
    internal static unsafe std.dx* FunctionEnd(std.du* vec, std.dx* it)
    {
      int last = *(int*) ((byte*) vec + 16);
      *(int*) it = 0;
      if ((uint) *(int*) ((byte*) vec + 12) > (uint) last)
        _invalid_parameter_noinfo();
      *(int*) it = *(int*) vec;
      *(int*) ((byte*) it + 4) = last;
      return it;
    }

    /// <summary>
    /// Begin iterator for the function array; it matches FunctionEnd, so the pair covers every
    /// stored function.
    /// </summary>
    internal static unsafe std.dx* FunctionBegin(std.du* vec, std.dx* it)
    {
      int first = *(int*) ((byte*) vec + 12);
      *(int*) it = 0;
      if ((uint) first > (uint) *(int*) ((byte*) vec + 16))
        _invalid_parameter_noinfo();
      *(int*) it = *(int*) vec;
      *(int*) ((byte*) it + 4) = first;
      return it;
    }

    /// <summary>
    /// Runs ali on each 96-byte record in the range first to last (last not included); an empty
    /// range does nothing. No memory is freed here.
    /// </summary>
    internal static unsafe void DestroyFunctions(std.du* vec, CmzXMLDataServerImpl.Function* first, CmzXMLDataServerImpl.Function* last)
    {
      CmzXMLDataServerImpl.Function* current = first;
      if (first != last)
      {
        do
        {
          ali(current);
          // The stride must equal the 96-byte function size used by every other function-array
          // method, or the loop would never land exactly on last.
          current = (CmzXMLDataServerImpl.Function*) ((byte*) current + 96);
        }
        while (current != last);
      }
    }

    /// <summary>
    /// Frees the function buffer as a whole; count is not used.
    /// </summary>
    internal static unsafe void DeallocateFunction(std.dy* alloc, CmzXMLDataServerImpl.Function* ptr, uint count)
    {
      delete((void*) ptr);
    }

    /// <summary>
    /// The holder's first word is the buffer pointer, and it is deleted without a null check.
    /// </summary>
    internal static unsafe void ReleaseBuffer(std.dz* holder)
    {
      delete((void*) (*(int*) holder));
    }

    /// <summary>
    /// Same as the other ScanInfoBegin, but it fills the std.dr iterator type; the layout it writes
    /// is the same.
    /// </summary>
    internal static unsafe std.dr* ScanInfoBegin(std.dv* vec, std.dr* it)
    {
      int first = *(int*) ((byte*) vec + 12);
      *(int*) it = 0;
      if ((uint) first > (uint) *(int*) ((byte*) vec + 16))
        _invalid_parameter_noinfo();
      *(int*) it = *(int*) vec;
      *(int*) ((byte*) it + 4) = first;
      return it;
    }

    /// <summary>
    /// std.dr version of ScanInfoEnd, with the same begin-not-past-end check.
    /// </summary>
    internal static unsafe std.dr* ScanInfoEnd(std.dv* vec, std.dr* it)
    {
      int last = *(int*) ((byte*) vec + 16);
      *(int*) it = 0;
      if ((uint) *(int*) ((byte*) vec + 12) > (uint) last)
        _invalid_parameter_noinfo();
      *(int*) it = *(int*) vec;
      *(int*) ((byte*) it + 4) = last;
      return it;
    }

    /// <summary>
    /// Resets the three pointers first, so a zero request leaves an empty vector and returns false.
    /// Example: a capacity of 10 sets the capacity end to first + 560 and the used end to first, so
    /// the new vector holds no elements.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AllocateScanInfos(std.dv* vec, uint capacity)
    {
      *(int*) ((byte*) vec + 12) = 0;
      *(int*) ((byte*) vec + 16) = 0;
      *(int*) ((byte*) vec + 20) = 0;
      if (capacity == 0U)
        return false;
      // 76695844 is the largest count whose size at 56 bytes each (4294967264) still fits in 32
      // bits. Larger requests go to aky.
      if (76695844U < capacity)
        aky();
      CmzXMLDataServerImpl.ScanInfo* scanInfos = ala((std.dw*) ((byte*) vec + 8), capacity);
      *(int*) ((byte*) vec + 12) = (int) scanInfos;
      *(int*) ((byte*) vec + 16) = (int) scanInfos;
      *(int*) ((byte*) vec + 20) = (int) ((byte*) scanInfos + capacity * 56U);
      return true;
    }

    /// <summary>
    /// Frees the scan buffer without running any per-element cleanup, then zeroes all three
    /// pointers so a second call does nothing.
    /// </summary>
    internal static unsafe void FreeScanInfos(std.dv* vec)
    {
      uint first = (uint) (*(int*) ((byte*) vec + 12));
      if (first != 0U)
        delete((void*) first);
      *(int*) ((byte*) vec + 12) = 0;
      *(int*) ((byte*) vec + 16) = 0;
      *(int*) ((byte*) vec + 20) = 0;
    }

    /// <summary>
    /// Copies the range first to last so it ends at dest, working from the last record back to the
    /// first. This order is right when the destination overlaps the source at a higher address.
    /// Example: two records (192 bytes) give a result of dest - 192, and the record at last-96 goes
    /// to dest-96 first.
    /// </summary>
    internal static unsafe CmzXMLDataServerImpl.Function* CopyFunctionsBackward(
      CmzXMLDataServerImpl.Function* first,
      CmzXMLDataServerImpl.Function* last,
      CmzXMLDataServerImpl.Function* dest)
    {
      CmzXMLDataServerImpl.Function* result = (CmzXMLDataServerImpl.Function*) ((byte*) dest - ((byte*) last - (byte*) first) / 96 * 96);
      CmzXMLDataServerImpl.Function* source = last;
      if (first != last)
      {
        // Source and target stay the same byte distance apart, so adding shift to each source
        // finds its target.
        long shift = (byte*) dest - (byte*) last;
        do
        {
          source = (CmzXMLDataServerImpl.Function*) ((byte*) source - 96);
          AssignFunction((CmzXMLDataServerImpl.Function*) ((byte*) source + shift), source);
        }
        while (source != first);
      }
      return result;
    }

    /// <summary>
    /// Copies one 96-byte function field by field. The strings at 0 and 28 go through bdc, the ints
    /// at 56, 60 and 64 and the bytes at 68 and 69 are copied directly, and the scan array at 72 is
    /// copied by AssignScanInfos.
    /// </summary>
    internal static unsafe CmzXMLDataServerImpl.Function* AssignFunction(CmzXMLDataServerImpl.Function* target, CmzXMLDataServerImpl.Function* source)
    {
      bdc((std.at*) target, (std.at*) source);
      bdc((std.at*) ((byte*) target + 28), (std.at*) ((byte*) source + 28));
      *(int*) ((byte*) target + 56) = *(int*) ((byte*) source + 56);
      *(int*) ((byte*) target + 60) = *(int*) ((byte*) source + 60);
      *(int*) ((byte*) target + 64) = *(int*) ((byte*) source + 64);
      *((byte*) target + 68) = *((byte*) source + 68);
      *((byte*) target + 69) = *((byte*) source + 69);
      AssignScanInfos((std.dv*) ((byte*) target + 72), (std.dv*) ((byte*) source + 72));
      return target;
    }

    /// <summary>
    /// Makes vec hold the same scan records as right, choosing one of three ways. Example: with vec
    /// holding 2 records and room for 4, and right holding 3, the first 2 are copied over by amh,
    /// the third is added past the old end by ami, and the used end moves to match.
    /// </summary>
    internal static unsafe std.dv* AssignScanInfos(std.dv* vec, std.dv* right)
    {
      // Assigning a vector to itself does nothing, which also keeps the reallocation branch from
      // freeing the source while it is still being read.
      if (vec != right)
      {
        int rightLast = *(int*) ((byte*) right + 16);
        int rightFirst = *(int*) ((byte*) right + 12);
        int count = (rightLast - rightFirst) / 56;
        // An empty source is handed to ame and nothing is copied.
        if (count == 0)
        {
          ame(vec);
        }
        else
        {
          int first = *(int*) ((byte*) vec + 12);
          int size = (*(int*) ((byte*) vec + 16) - first) / 56;
          // All the source records fit over existing ones, so amh copies them and the used end is
          // moved back to first + count*56. Any extra old records fall outside the range.
          if ((uint) count <= (uint) size)
          {
            amh((CmzXMLDataServerImpl.ScanInfo*) rightFirst, (CmzXMLDataServerImpl.ScanInfo*) rightLast, (CmzXMLDataServerImpl.ScanInfo*) first);
            *(int*) ((byte*) vec + 16) = (*(int*) ((byte*) right + 16) - *(int*) ((byte*) right + 12)) / 56 * 56 + *(int*) ((byte*) vec + 12);
          }
          else
          {
            int capacity;
            // A vector with no buffer counts as having capacity 0, so it always takes the
            // reallocation path.
            if (first == 0)
              capacity = 0;
            else
              capacity = (*(int*) ((byte*) vec + 20) - first) / 56;
            if ((uint) count <= (uint) capacity)
            {
              int source = *(int*) ((byte*) right + 12);
              // middle marks where the source passes the part that matches existing records.
              // Records before it are copied over old ones, and records after it are passed to ami
              // starting at the old used end.
              int middle = size * 56 + source;
              amh((CmzXMLDataServerImpl.ScanInfo*) source, (CmzXMLDataServerImpl.ScanInfo*) middle, (CmzXMLDataServerImpl.ScanInfo*) first);
              *(int*) ((byte*) vec + 16) = (int) ami(vec, (CmzXMLDataServerImpl.ScanInfo*) middle, (CmzXMLDataServerImpl.ScanInfo*) (*(int*) ((byte*) right + 16)), (CmzXMLDataServerImpl.ScanInfo*) (*(int*) ((byte*) vec + 16)));
            }
            else
            {
              // The old buffer is freed before AllocateScanInfos runs, and that call zeroes all
              // three pointers, so the vector does not keep the freed address.
              if (first != 0)
                delete((void*) first);
              uint newCount = (uint) ((*(int*) ((byte*) right + 16) - *(int*) ((byte*) right + 12)) / 56);
              // AllocateScanInfos returns false only for a zero count, and the empty case was
              // already handled above, so this branch always fills the new buffer here.
              if (AllocateScanInfos(vec, newCount))
                *(int*) ((byte*) vec + 16) = (int) ami(vec, (CmzXMLDataServerImpl.ScanInfo*) (*(int*) ((byte*) right + 12)), (CmzXMLDataServerImpl.ScanInfo*) (*(int*) ((byte*) right + 16)), (CmzXMLDataServerImpl.ScanInfo*) (*(int*) ((byte*) vec + 12)));
            }
          }
        }
      }
      return vec;
    }

    /// <summary>
    /// A null ptr does nothing. If alh throws, the finally block hands ptr to the two-argument
    /// delete before the exception continues.
    /// </summary>
    internal static unsafe void ConstructFunction(std.dy* alloc, CmzXMLDataServerImpl.Function* ptr, CmzXMLDataServerImpl.Function* value)
    {
      if (ptr == null)
        return;
      bool constructed = false;
      try
      {
        alh(ptr, value);
        constructed = true;
      }
      finally
      {
        if (!constructed)
          delete((void*) ptr, (void*) ptr);
      }
    }

    /// <summary>
    /// Text passes through only while the byte at offset 12 is zero. Then bde gets the first target
    /// that matches the flags, checked in the order 31, 29, 30. The targets are the strings at
    /// offsets 0, 84 and 176 of the object whose address is stored at offset 16. If no flag is set,
    /// the text is dropped.
    /// </summary>
    internal static unsafe void OnDataCharacters(CmzDataBuildFcns* handler, char* chars, uint length)
    {
      if (*((byte*) handler + 12) == 0)
      {
        if (*((byte*) handler + 31) != 0)
          bde((std.at*) (*(int*) ((byte*) handler + 16)), chars);
        else if (*((byte*) handler + 29) != 0)
          bde((std.at*) (*(int*) ((byte*) handler + 16) + 84), chars);
        else if (*((byte*) handler + 30) != 0)
          bde((std.at*) (*(int*) ((byte*) handler + 16) + 176), chars);
      }
    }

    /// <summary>
    /// Error and fatal error set the same byte at offset 8, so afterwards the build object cannot
    /// tell them apart.
    /// </summary>
    internal static unsafe void OnDataBuildError(CmzDataBuildFcns* handler, xercesc_3_0.SAXParseException* exc)
    {
      *((byte*) handler + 8) = 1;
    }

    internal static unsafe void OnDataBuildFatalError(CmzDataBuildFcns* handler, xercesc_3_0.SAXParseException* exc)
    {
      *((byte*) handler + 8) = 1;
    }

    /// <summary>
    /// Gets string number pos from a 28-byte-stride array. An index at or past the count is sent to
    /// _invalid_parameter_noinfo. Example: pos 2 gives first + 56.
    /// </summary>
    internal static unsafe std.at* StringAt(std.bu* vec, uint pos)
    {
      if (pos >= (uint) ((*(int*) ((byte*) vec + 16) - *(int*) ((byte*) vec + 12)) / 28))
        _invalid_parameter_noinfo();
      return (std.at*) ((int) (pos * 28U) + *(int*) ((byte*) vec + 12));
    }

    /// <summary>
    /// If the array is empty, nothing happens. Otherwise bdb runs on the last 28-byte string, and
    /// then the used end moves back one element, so the memory stays allocated for reuse.
    /// </summary>
    internal static unsafe void PopBackString(std.bu* vec)
    {
      int last = *(int*) ((byte*) vec + 16);
      if ((last - *(int*) ((byte*) vec + 12)) / 28 != 0)
      {
        std.at* end = (std.at*) last;
        std.at* current = (std.at*) (last - 28);
        if (current != end)
        {
          do
          {
            bdb(current);
            current = (std.at*) ((byte*) current + 28);
          }
          while (current != end);
        }
        *(int*) ((byte*) vec + 16) = *(int*) ((byte*) vec + 16) - 28;
      }
    }

    /// <summary>
    /// Deletes the buffer whose pointer is the holder's first word.
    /// </summary>
    internal static unsafe void ReleaseBuffer(std.eu* holder)
    {
      delete((void*) (*(int*) holder));
    }

    /// <summary>
    /// Runs bdb on each string in first to last (last not included), without freeing their storage;
    /// the vec argument is not used.
    /// </summary>
    internal static unsafe void DestroyStrings(std.bu* vec, std.at* first, std.at* last)
    {
      std.at* current = first;
      if (first != last)
      {
        do
        {
          bdb(current);
          current = (std.at*) ((byte*) current + 28);
        }
        while (current != last);
      }
    }

    /// <summary>
    /// Cleans up each stored string with bdb before freeing the buffer, then zeroes all three
    /// pointers. A vector with no buffer is only zeroed.
    /// </summary>
    internal static unsafe void FreeStrings(std.bu* vec)
    {
      uint first = (uint) (*(int*) ((byte*) vec + 12));
      if (first != 0U)
      {
        std.at* last = (std.at*) (*(int*) ((byte*) vec + 16));
        std.at* current = (std.at*) first;
        if (current != last)
        {
          do
          {
            bdb(current);
            current = (std.at*) ((byte*) current + 28);
          }
          while (current != last);
        }
        delete((void*) (*(int*) ((byte*) vec + 12)));
      }
      *(int*) ((byte*) vec + 12) = 0;
      *(int*) ((byte*) vec + 16) = 0;
      *(int*) ((byte*) vec + 20) = 0;
    }

    /// <summary>
    /// Frees a string buffer as one block; count is not used.
    /// </summary>
    internal static unsafe void DeallocateString(std.cs* alloc, std.at* ptr, uint count)
    {
      delete((void*) ptr);
    }

    /// <summary>
    /// Copies strings forward, from first to last, through bdc into the range starting at dest, and
    /// returns the end of that range. Example: three strings (84 bytes) give dest + 84. Because it
    /// copies forward, it suits overlaps only when dest is below first.
    /// </summary>
    internal static unsafe std.at* CopyStrings(std.at* first, std.at* last, std.at* dest)
    {
      std.at* result = (std.at*) ((byte*) dest + ((byte*) last - (byte*) first) / 28 * 28);
      std.at* source = first;
      if (first != last)
      {
        long shift = (byte*) dest - (byte*) first;
        do
        {
          bdc((std.at*) ((byte*) source + shift), source);
          source = (std.at*) ((byte*) source + 28);
        }
        while (source != last);
      }
      return result;
    }

    /// <summary>
    /// Moves strings from the back, through bdq, so the block ends at dest, and returns its new
    /// start, dest minus the span. Going backward is what makes a shift toward higher addresses
    /// inside one array work.
    /// </summary>
    internal static unsafe std.at* MoveStringsBackward(std.at* first, std.at* last, std.at* dest)
    {
      std.at* result = (std.at*) ((byte*) dest - ((byte*) last - (byte*) first) / 28 * 28);
      std.at* source = last;
      if (first != last)
      {
        long shift = (byte*) dest - (byte*) last;
        do
        {
          source = (std.at*) ((byte*) source - 28);
          bdq((std.at*) ((byte*) source + shift), source);
        }
        while (source != first);
      }
      return result;
    }

    /// <summary>
    /// Same guard as ConstructFunction: a null ptr does nothing, and a failed bda call hands ptr to
    /// the two-argument delete before the exception continues.
    /// </summary>
    internal static unsafe void ConstructString(std.cs* alloc, std.at* ptr, std.at* value)
    {
      if (ptr == null)
        return;
      bool constructed = false;
      try
      {
        bda(ptr, value);
        constructed = true;
      }
      finally
      {
        if (!constructed)
          delete((void*) ptr, (void*) ptr);
      }
    }

    /// <summary>
    /// An end tag clears byte 27 only while byte 16 is zero; otherwise the call has no effect.
    /// </summary>
    internal static unsafe void OnBinaryDataEndElement(CmzDataLoadFcnBinaryData* handler, char* name)
    {
      if (*((byte*) handler + 16) == 0)
        *((byte*) handler + 27) = 0;
    }

    /// <summary>
    /// Error and fatal error both set byte 12, which keeps any parse problem on record after
    /// parsing.
    /// </summary>
    internal static unsafe void OnBinaryDataError(CmzDataLoadFcnBinaryData* handler, xercesc_3_0.SAXParseException* exc)
    {
      *((byte*) handler + 12) = 1;
    }

    internal static unsafe void OnBinaryDataFatalError(CmzDataLoadFcnBinaryData* handler, xercesc_3_0.SAXParseException* exc)
    {
      *((byte*) handler + 12) = 1;
    }

    /// <summary>
    /// Indexed access into the 68-byte binary-entry array, with the same out-of-range check as
    /// StringAt.
    /// </summary>
    internal static unsafe CmzXMLDataServerImpl.ScanBinaryData* ScanBinaryDataAt(std.ex* vec, uint pos)
    {
      if (pos >= (uint) ((*(int*) ((byte*) vec + 16) - *(int*) ((byte*) vec + 12)) / 68))
        _invalid_parameter_noinfo();
      return (CmzXMLDataServerImpl.ScanBinaryData*) ((int) (pos * 68U) + *(int*) ((byte*) vec + 12));
    }

    /// <summary>
    /// Copies the five strings at 0, 28, 56, 84 and 112 through bdc and the ints at 140 and 144. It
    /// then copies the two strings of the operator block at 148.
    /// </summary>
    internal static unsafe CmzXMLMetadata* AssignMetadata(CmzXMLMetadata* target, CmzXMLMetadata* source)
    {
      bdc((std.at*) target, (std.at*) source);
      bdc((std.at*) ((byte*) target + 28), (std.at*) ((byte*) source + 28));
      bdc((std.at*) ((byte*) target + 56), (std.at*) ((byte*) source + 56));
      bdc((std.at*) ((byte*) target + 84), (std.at*) ((byte*) source + 84));
      bdc((std.at*) ((byte*) target + 112), (std.at*) ((byte*) source + 112));
      *(int*) ((byte*) target + 140) = *(int*) ((byte*) source + 140);
      *(int*) ((byte*) target + 144) = *(int*) ((byte*) source + 144);
      CmzXMLMetadata.COperator* sourceOperator = (CmzXMLMetadata.COperator*) ((byte*) source + 148);
      CmzXMLMetadata.COperator* targetOperator = (CmzXMLMetadata.COperator*) ((byte*) target + 148);
      bdc((std.at*) targetOperator, (std.at*) sourceOperator);
      bdc((std.at*) ((byte*) targetOperator + 28), (std.at*) ((byte*) sourceOperator + 28));
      return target;
    }

    /// <summary>
    /// Build-level error callbacks work like the others: both set the byte at offset 8.
    /// </summary>
    internal static unsafe void OnBuildError(CmzXMLBuildFcns* handler, xercesc_3_0.SAXParseException* exc)
    {
      *((byte*) handler + 8) = 1;
    }

    internal static unsafe void OnBuildFatalError(CmzXMLBuildFcns* handler, xercesc_3_0.SAXParseException* exc)
    {
      *((byte*) handler + 8) = 1;
    }

    /// <summary>
    /// Deletes the buffer pointer held in the holder's first word.
    /// </summary>
    internal static unsafe void ReleaseBuffer(std.fb* holder)
    {
      delete((void*) (*(int*) holder));
    }

    /// <summary>
    /// Works like AllocateScanInfos for 4-byte ints. 1073741823 is the largest count whose byte
    /// size still fits in 32 bits, and larger counts go to apo. A zero capacity leaves the vector
    /// empty and returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AllocateInts(std.ez* vec, uint capacity)
    {
      *(int*) ((byte*) vec + 12) = 0;
      *(int*) ((byte*) vec + 16) = 0;
      *(int*) ((byte*) vec + 20) = 0;
      if (capacity == 0U)
        return false;
      if (1073741823U < capacity)
        apo();
      int* values = apq((std.fa*) ((byte*) vec + 8), capacity);
      *(int*) ((byte*) vec + 12) = (int) values;
      *(int*) ((byte*) vec + 16) = (int) values;
      *(int*) ((byte*) vec + 20) = (int) ((byte*) values + capacity * 4U);
      return true;
    }

    /// <summary>
    /// Frees the int buffer, if there is one, and clears all three pointers.
    /// </summary>
    internal static unsafe void FreeInts(std.ez* vec)
    {
      uint first = (uint) (*(int*) ((byte*) vec + 12));
      if (first != 0U)
        delete((void*) first);
      *(int*) ((byte*) vec + 12) = 0;
      *(int*) ((byte*) vec + 16) = 0;
      *(int*) ((byte*) vec + 20) = 0;
    }

    /// <summary>
    /// Writes *value into count ints from ptr and returns the address just past them. Example:
    /// count 3 fills ptr[0..2] and returns ptr + 12 bytes; count 0 writes nothing and returns ptr.
    /// </summary>
    internal static unsafe int* FillInts(std.ez* vec, int* ptr, uint count, int* value)
    {
      uint remaining = count;
      int* current = ptr;
      if (0U < count)
      {
        do
        {
          *current = *value;
          remaining = remaining - 1U;
          current = current + 1;
        }
        while (remaining > 0U);
      }
      return (int*) ((byte*) ptr + count * 4U);
    }

    internal static unsafe void DeallocateInt(std.fa* alloc, int* ptr, uint count)
    {
      delete((void*) ptr);
    }

    /// <summary>
    /// Copies the ints from first to last to ptr with memmove_s, which also handles overlapping
    /// ranges, and returns the end of the copied range. An empty range does not call memmove_s.
    /// </summary>
    internal static unsafe int* CopyInts(std.ez* vec, int* first, int* last, int* ptr)
    {
      uint count = (uint) (((byte*) last - (byte*) first) >> 2);
      int byteCount = (int) count * 4;
      int* result = (int*) ((byte*) ptr + byteCount);
      if (count > 0U)
        memmove_s((void*) ptr, (uint) byteCount, (void*) first, (uint) byteCount);
      return result;
    }

    /// <summary>
    /// Places the range so it ends at dest and returns its new start. Example: 4 ints (16 bytes) go
    /// to dest - 16.
    /// </summary>
    internal static unsafe int* CopyIntsBackward(int* first, int* last, int* dest)
    {
      int count = (int) (((byte*) last - (byte*) first) >> 2);
      int byteCount = count * 4;
      int* target = (int*) ((byte*) dest - byteCount);
      if (count > 0)
        memmove_s((void*) target, (uint) byteCount, (void*) first, (uint) byteCount);
      return target;
    }

    /// <summary>
    /// Default answers for a server without its own data: one injection, one sample, and default
    /// enum values for function type, MS/MS type and polarity.
    /// </summary>
    internal static unsafe int DefaultInjectionCount(CDataServerImpl* server, std.at* path)
    {
      return 1;
    }

    internal static unsafe int DefaultSampleCount(CDataServerImpl* server, int injection)
    {
      return 1;
    }

    internal static unsafe CSAFunction.FunctionType DefaultFunctionType(CDataServerImpl* server, int injection, int function)
    {
      return default(CSAFunction.FunctionType);
    }

    internal static unsafe CSAFunction.FunctionMSMSType DefaultFunctionMSMSType(CDataServerImpl* server, int injection, int function)
    {
      return default(CSAFunction.FunctionMSMSType);
    }

    internal static unsafe CSAFunction.FunctionPolarity DefaultFunctionPolarity(CDataServerImpl* server, int injection, int function)
    {
      return default(CSAFunction.FunctionPolarity);
    }

    /// <summary>
    /// The Default methods below report no data: paths are invalid, every lookup returns false,
    /// counts are 0, and the TIC function is -1.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DefaultIsValidPath(CDataServerImpl* server, std.at* path)
    {
      return false;
    }

    internal static unsafe int DefaultTicFunction(CDataServerImpl* server, int injection)
    {
      return -1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DefaultGetSpectrum(CDataServerImpl* server, int injection, int spectrum, CSAMassSpectrum* ms)
    {
      return false;
    }

    internal static unsafe int DefaultTraceCount(CDataServerImpl* server, int injection)
    {
      return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DefaultGetTrace(CDataServerImpl* server, int injection, int trace, CSAChromatogram* chrom)
    {
      return false;
    }

    internal static unsafe int DefaultFunctionTraceCount(CDataServerImpl* server, int injection, int function)
    {
      return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DefaultGetFunctionTrace(CDataServerImpl* server, int injection, int function, int trace, CSAChromatogram* chrom)
    {
      return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DefaultHasDAData(CDataServerImpl* server, int injection)
    {
      return false;
    }

    internal static unsafe int DefaultDASpectrumCount(CDataServerImpl* server, int injection)
    {
      return 0;
    }

    internal static unsafe int DefaultDAChromatogramCount(CDataServerImpl* server, int injection)
    {
      return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DefaultGetDASpectrum(CDataServerImpl* server, int injection, int idx, CSADASpectrum* spec)
    {
      return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DefaultGetDAChromatogram(CDataServerImpl* server, int injection, int idx, CSAChromatogram* chrom)
    {
      return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DefaultGetFunctionProperty(CDataServerImpl* server, int injection, int function, std.at* key, std.at* value)
    {
      return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DefaultGetFunctionPropertyKeys(CDataServerImpl* server, int injection, int function, std.bu* keys)
    {
      // keys is passed to asi before the method reports that there are no properties.
      asi(keys);
      return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DefaultIsOpen(CDataServerImpl* server)
    {
      return false;
    }

    /// <summary>
    /// Succeeds when arj returns a non-null pointer for the path's characters from bdg. The server
    /// argument is not used in this code.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool OpenFile(CmzXMLDataServerImpl* server, std.at* path)
    {
      int opened;
      if ((IntPtr) arj(bdg(path)) == IntPtr.Zero)
        opened = 0;
      else
        opened = 1;
      return opened != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CloseFile(CmzXMLDataServerImpl* server)
    {
      // asp is applied to the function array at offset 28; closing always reports success.
      asp((std.du*) ((byte*) server + 28));
      return true;
    }

    /// <summary>
    /// Only injection 0 exists. The count is the byte span of the function array divided by 96, so
    /// a 288-byte span gives 3.
    /// </summary>
    internal static unsafe int GetFunctionCount(CmzXMLDataServerImpl* server, int injection)
    {
      if (injection != 0)
        return 0;
      return (*(int*) ((byte*) server + 28 + 16) - *(int*) ((byte*) server + 28 + 12)) / 96;
    }

    /// <summary>
    /// Returns 0 for any injection other than 0 or any out-of-range function. Otherwise it counts
    /// the 56-byte scan records in the array at offset 72 of that function.
    /// </summary>
    internal static unsafe int GetSpectrumCount(CmzXMLDataServerImpl* server, int injection, int function)
    {
      if (injection == 0 && function >= 0)
      {
        std.du* functions = (std.du*) ((byte*) server + 28);
        if (function < (*(int*) ((byte*) functions + 16) - *(int*) ((byte*) functions + 12)) / 96)
        {
          if ((uint) function >= (uint) ((*(int*) ((byte*) functions + 16) - *(int*) ((byte*) functions + 12)) / 96))
            _invalid_parameter_noinfo();
          std.dv* scans = (std.dv*) (*(int*) ((byte*) functions + 12) + function * 96 + 72);
          return (*(int*) ((byte*) scans + 16) - *(int*) ((byte*) scans + 12)) / 56;
        }
      }
      return 0;
    }

    /// <summary>
    /// Fills ms from scan record number spectrum of fcn. First the peak values are decoded, then
    /// the function's settings are applied. On a decode failure it returns false before any of
    /// those settings are written.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReadSpectrum(
      CmzXMLDataServerImpl* server,
      CmzXMLDataServerImpl.Function* fcn,
      int spectrum,
      CSAMassSpectrum* ms)
    {
      if ((uint) spectrum >= (uint) ((*(int*) ((byte*) fcn + 72 + 16) - *(int*) ((byte*) fcn + 72 + 12)) / 56))
        _invalid_parameter_noinfo();
      CmzXMLDataServerImpl.ScanInfo* scan = (CmzXMLDataServerImpl.ScanInfo*) (spectrum * 56 + *(int*) ((byte*) fcn + 72 + 12));
      // The scan record's first int indexes the server's binary-entry array at offset 52.
      uint binaryIndex = (uint) (*(int*) scan);
      if (binaryIndex >= (uint) ((*(int*) ((byte*) server + 52 + 16) - *(int*) ((byte*) server + 52 + 12)) / 68))
        _invalid_parameter_noinfo();
      CmzXMLDataServerImpl.ScanBinaryData* binary = (CmzXMLDataServerImpl.ScanBinaryData*) ((int) (binaryIndex * 68U) + *(int*) ((byte*) server + 52 + 12));
      // The int at scan offset 32 is the peak count. ayy runs only when ms holds a different
      // count, so ms is sized before any decoding writes into it.
      int peakCount = *(int*) ((byte*) scan + 32);
      if (*(int*) ((byte*) ms + 8) != peakCount)
        ayy(ms, peakCount);
      if (*(int*) ((byte*) scan + 32) > 0)
      {
        // A nonzero byte at offset 4 of the binary entry sends the data to the interleaved
        // decoder; otherwise arz handles it. Zero peaks skip decoding.
        if (*((byte*) binary + 4) != (byte) 0)
        {
          if (!DecodeInterleavedPeaks(server, binary, ms))
            return false;
        }
        else if (!arz(server, binary, ms))
          return false;
      }
      int scanType = *(int*) ((byte*) fcn + 56);
      CSAMassSpectrum.FunctionType functionType;
      CSAMassSpectrum.Polarity polarity;
      // The int at offset 56 maps 1 to MS and 2 to MS/MS; any other value becomes the enum's
      // default.
      if (scanType == 1)
      {
        functionType = CSAMassSpectrum.FunctionType.FunctionMS;
      }
      else if (scanType == 2)
      {
        functionType = CSAMassSpectrum.FunctionType.FunctionMSMS;
      }
      else
      {
        functionType = default(CSAMassSpectrum.FunctionType);
      }
      *(int*) ((byte*) ms + 248) = (int) functionType;
      int scanPolarity = *(int*) ((byte*) fcn + 60);
      // The int at offset 60 maps 1 to Positive and 2 to Negative; anything else is Unknown.
      if (scanPolarity == 1)
      {
        polarity = CSAMassSpectrum.Polarity.Positive;
      }
      else if (scanPolarity == 2)
      {
        polarity = CSAMassSpectrum.Polarity.Negative;
      }
      else
      {
        polarity = CSAMassSpectrum.Polarity.Unknown;
      }
      *(int*) ((byte*) ms + 100) = (int) polarity;
      *(short*) ((byte*) ms + 84) = (short) (*(int*) ((byte*) fcn + 64));
      *((byte*) ms + 44) = *((byte*) fcn + 68);
      // The double at scan offset 40 is copied only when the function's int at 64 is above 1 and
      // the value is positive. Otherwise ms+88 keeps its earlier value.
      if (*(int*) ((byte*) fcn + 64) > 1 && *(double*) ((byte*) scan + 40) > 0.0)
        *(double*) ((byte*) ms + 88) = *(double*) ((byte*) scan + 40);
      *(double*) ((byte*) ms + 256) = *(double*) ((byte*) scan + 8);
      *(double*) ((byte*) ms + 264) = *(double*) ((byte*) scan + 8);
      // Scan numbers count from 1. Example: spectrum 0 stores 1 in both fields.
      int scanNumber = spectrum + 1;
      *(int*) ((byte*) ms + 272) = scanNumber;
      *(int*) ((byte*) ms + 276) = scanNumber;
      *((byte*) ms + 45) = (byte) 1;
      return true;
    }

    /// <summary>
    /// Decodes the entry's text at offset 8 into 2×peakCount values laid out as x0,y0,x1,y1,... and
    /// splits them between the aza and azb arrays. Example: 3 peaks need 6 values, so float mode
    /// uses a 24-byte temporary buffer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DecodeInterleavedPeaks(
      CmzXMLDataServerImpl* server,
      CmzXMLDataServerImpl.ScanBinaryData* binary,
      CSAMassSpectrum* ms)
    {
      char* encoded = bdg((std.at*) ((byte*) binary + 8));
      int peakCount = *(int*) ((byte*) ms + 8);
      // A nonzero byte at offset 5 selects 4-byte floats, which are widened to double. Otherwise
      // 8-byte doubles are read.
      if (*((byte*) binary + 5) != (byte) 0)
      {
        uint valueCount = (uint) (peakCount * 2);
        uint byteCount;
        // A count whose byte size would not fit in 32 bits asks bec for uint.MaxValue bytes
        // instead of a wrapped, smaller size.
        if (valueCount <= 1073741823U)
          byteCount = valueCount << 2;
        else
          byteCount = uint.MaxValue;
        float* values = (float*) bec(byteCount);
        // On a decode failure the temporary buffer is freed and ms is resized to 0 peaks, so it
        // does not keep partly written data.
        if (!bcj(encoded, values, (uint) (peakCount * 2)))
        {
          delete((void*) values);
          ayy(ms, 0);
          return false;
        }
        float* source = values;
        double* xValues = aza(ms);
        double* yValues = azb(ms);
        if (0 < peakCount)
        {
          int remaining = peakCount;
          do
          {
            *xValues = (double) *source;
            xValues = xValues + 1;
            source = source + 1;
            *yValues = (double) *source;
            yValues = yValues + 1;
            source = source + 1;
            remaining = remaining - 1;
          }
          while ((uint) remaining > 0U);
        }
        delete((void*) values);
      }
      else
      {
        // Double path: 536870911 is the largest count whose size at 8 bytes still fits in 32 bits.
        uint valueCount = (uint) (peakCount * 2);
        uint byteCount;
        if (valueCount <= 536870911U)
          byteCount = valueCount << 3;
        else
          byteCount = uint.MaxValue;
        double* values = (double*) bec(byteCount);
        if (!bcj(encoded, values, (uint) (peakCount * 2)))
        {
          delete((void*) values);
          ayy(ms, 0);
          return false;
        }
        double* source = values;
        double* xValues = aza(ms);
        double* yValues = azb(ms);
        if (0 < peakCount)
        {
          int remaining = peakCount;
          do
          {
            *xValues = *source;
            xValues = xValues + 1;
            source = source + 1;
            *yValues = *source;
            yValues = yValues + 1;
            source = source + 1;
            remaining = remaining - 1;
          }
          while ((uint) remaining > 0U);
        }
        delete((void*) values);
      }
      return true;
    }

    /// <summary>
    /// Decodes ptCount values, not pairs, into pDataPts, and the byte order is passed on to bcn.
    /// 64-bit data is decoded straight into the caller's buffer. 32-bit data goes through a
    /// temporary float buffer that is then widened element by element.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DecodeBase64Points(
      CmzXMLDataServerImpl* server,
      char* pBase64String,
      [MarshalAs(UnmanagedType.U1)] bool b32Bit,
      [MarshalAs(UnmanagedType.U1)] bool bBigEndian,
      int ptCount,
      double* pDataPts)
    {
      if (b32Bit)
      {
        // A count above 1073741823 turns the size into -1, which the cast makes the largest uint
        // request.
        int byteCount = (uint) ptCount > 1073741823U ? -1 : ptCount << 2;
        float* values = (float*) bec((uint) byteCount);
        if (!bcn(pBase64String, bBigEndian, values, (uint) ptCount))
        {
          delete((void*) values);
          return false;
        }
        float* source = values;
        double* target = pDataPts;
        if (0 < ptCount)
        {
          int remaining = ptCount;
          do
          {
            *target = (double) *source;
            target = target + 1;
            source = source + 1;
            remaining = remaining - 1;
          }
          while ((uint) remaining > 0U);
        }
        delete((void*) values);
      }
      else
      {
        if (!bcn(pBase64String, bBigEndian, pDataPts, (uint) ptCount))
          return false;
      }
      return true;
    }

    /// <summary>
    /// Finds the scan whose int at offset 48 equals the int at offset 52 of the given scan. Every
    /// function's scans are searched in order, and the first match is written to the two outputs.
    /// Example: if the int at 52 is 7 and scan 3 of function 0 holds 7 at 48, the result is (0, 3).
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool FindParentScan(
      CmzXMLDataServerImpl* server,
      int injection,
      int function,
      int scan,
      int* parentFcn,
      int* parentScan)
    {
      // Only injection 0 exists, and bad function or scan indexes return false without touching
      // the outputs.
      if (injection != 0)
        return false;
      std.du* functions = (std.du*) ((byte*) server + 28);
      uint functionCount = (uint) ((*(int*) ((byte*) functions + 16) - *(int*) ((byte*) functions + 12)) / 96);
      if (function < 0 || function >= (int) functionCount)
        return false;
      std.dv* scans = (std.dv*) ((byte*) akr((std.du*) ((byte*) server + 28), (uint) function) + 72);
      if (scan < 0 || scan >= (*(int*) ((byte*) scans + 16) - *(int*) ((byte*) scans + 12)) / 56)
        return false;
      int precursorScanNumber = *(int*) ((byte*) asl((std.dv*) ((byte*) akr((std.du*) ((byte*) server + 28), (uint) function) + 72), (uint) scan) + 52);
      // A zero at offset 52, the value InitScanInfo sets, means there is no parent.
      if (precursorScanNumber == 0)
        return false;
      uint functionIndex = 0;
      if (0U < functionCount)
      {
        do
        {
          std.dv* candidates = (std.dv*) ((byte*) akr((std.du*) ((byte*) server + 28), functionIndex) + 72);
          uint scanCount = (uint) ((*(int*) ((byte*) candidates + 16) - *(int*) ((byte*) candidates + 12)) / 56);
          uint scanIndex = 0;
          if (0U < scanCount)
          {
            do
            {
              if (*(int*) ((byte*) asl((std.dv*) ((byte*) akr((std.du*) ((byte*) server + 28), functionIndex) + 72), scanIndex) + 48) == precursorScanNumber)
              {
                *parentFcn = (int) functionIndex;
                *parentScan = (int) scanIndex;
                return true;
              }
              ++scanIndex;
            }
            while (scanIndex < scanCount);
          }
          ++functionIndex;
        }
        while (functionIndex < functionCount);
      }
      return false;
    }

    /// <summary>
    /// Resets a scan record: the binary index, peak count and the ints at 48 and 52 become 0, the
    /// doubles at 8 and 40 become 0.0, and the doubles at 16 and 24 become -1.0.
    /// </summary>
    internal static unsafe CmzXMLDataServerImpl.ScanInfo* InitScanInfo(CmzXMLDataServerImpl.ScanInfo* info)
    {
      *(int*) info = 0;
      *(double*) ((byte*) info + 8) = 0.0;
      *(double*) ((byte*) info + 16) = -1.0;
      *(double*) ((byte*) info + 24) = -1.0;
      *(int*) ((byte*) info + 32) = 0;
      *(double*) ((byte*) info + 40) = 0.0;
      *(int*) ((byte*) info + 48) = 0;
      *(int*) ((byte*) info + 52) = 0;
      return info;
    }
}
