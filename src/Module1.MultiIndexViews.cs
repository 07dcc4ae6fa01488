/*
 * Gives typed views of native tuple and multi-index memory by casting or offsetting pointers,
 * walks element ranges with fixed strides of 4, 28 or 1 bytes, and compares keys for ordered
 * lookups. Work is done in place on memory the caller passes in. Key comparison is layered:
 * IsLessKeyNode and IsLessRangeKey unpack a stored key pointer and row pointer, then hand them to
 * IsKeyBeforeComponent or IsComponentBeforeKey. When the first key part ties, those fall through
 * to IsRowBeforeComponent or IsComponentBeforeRow. Position-taking helpers call
 * _invalid_parameter_noinfo before reading when an index or offset is out of bounds.
 */
using Microsoft.VisualC;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// Hands every 4-byte element in [_First, _Last) to ijf together with the same _Val, so each
    /// slot receives the same source. An empty range (_First == _Last) makes no call. _Last must be
    /// reachable from _First in 4-byte steps, or the loop never meets it.
    /// </summary>
    internal static unsafe void FillRange(galmelor_foundation_classes_v1_0.mj* _First, galmelor_foundation_classes_v1_0.mj* _Last, galmelor_foundation_classes_v1_0.mj* _Val)
    {
        while (_First != _Last)
        {
            ijf((boost.oz*)_First, (boost.oz*)_Val);
            _First = (galmelor_foundation_classes_v1_0.mj*)((byte*)_First + 4);
        }
    }

    /// <summary>
    /// Returns the tag it was given and never reads first or last.
    /// </summary>
    internal static unsafe std.random_access_iterator_tag* PassThroughIteratorTag(std.random_access_iterator_tag* tag, galmelor_foundation_classes_v1_0.mj** first, galmelor_foundation_classes_v1_0.mj** last)
    {
        return tag;
    }

    internal static unsafe std._Undefined_move_tag CreateUndefinedMoveTag(galmelor_foundation_classes_v1_0.mj** iterator)
    {
        return default(std._Undefined_move_tag);
    }

    /// <summary>
    /// Copies only the first 4 bytes found at t1 into the start of tuple. The nine trailing
    /// null_type arguments are never read.
    /// </summary>
    internal static unsafe boost.tuples.bcc* CopyIntFromPointer(boost.tuples.bcc* tuple, MsiTable** t1, boost.tuples.null_type* unused1, boost.tuples.null_type* unused2, boost.tuples.null_type* unused3, boost.tuples.null_type* unused4, boost.tuples.null_type* unused5, boost.tuples.null_type* unused6, boost.tuples.null_type* unused7, boost.tuples.null_type* unused8, boost.tuples.null_type* unused9)
    {
        *(int*)tuple = *(int*)t1;
        return tuple;
    }

    internal static unsafe boost.multi_index.CompositeKeyAgb* CastToMultiIndexView(boost.tuples.aer* t)
    {
        return (boost.multi_index.CompositeKeyAgb*)t;
    }

    /// <summary>
    /// The secondary part of this layout starts 2 bytes into t, so the same memory can be read
    /// either as the whole or through this view.
    /// </summary>
    internal static unsafe std.AllocatorAgr* GetSecondaryHeaderView(boost.tuples.aer* t)
    {
        return (std.AllocatorAgr*)((byte*)t + 2);
    }

    internal static unsafe boost.multi_index.baw* CastToMultiIndexHeader(boost.tuples.azw* t)
    {
        return (boost.multi_index.baw*)t;
    }

    /// <summary>
    /// Each Get...TailView helper below uses the same pattern: the tail of the tuple starts 1 byte
    /// after its head, and only the pointer is moved, with nothing copied.
    /// </summary>
    internal static unsafe std.KeyAhi* GetHeaderTailView(boost.tuples.azw* t)
    {
        return (std.KeyAhi*)((byte*)t + 1);
    }

    internal static unsafe boost.multi_index.akh* CastToMultiIndexLink(boost.tuples.baa* t)
    {
        return (boost.multi_index.akh*)t;
    }

    internal static unsafe std.KeyAhi* GetLinkTailView(boost.tuples.baa* t)
    {
        return (std.KeyAhi*)((byte*)t + 1);
    }

    internal static unsafe boost.multi_index.bay* CastToMultiIndexRecord(boost.tuples.bad* t)
    {
        return (boost.multi_index.bay*)t;
    }

    internal static unsafe std.ari* GetRecordTailView(boost.tuples.bad* t)
    {
        return (std.ari*)((byte*)t + 1);
    }

    internal static unsafe boost.multi_index.baz* CastToMultiIndexEntry(boost.tuples.bag* t)
    {
        return (boost.multi_index.baz*)t;
    }

    internal static unsafe std.KeyAhi* GetEntryTailView(boost.tuples.bag* t)
    {
        return (std.KeyAhi*)((byte*)t + 1);
    }

    internal static unsafe std.bidirectional_iterator_tag* PassThroughBidirectionalTag(std.bidirectional_iterator_tag* tag, std.aqy.aqz* iterator)
    {
        return tag;
    }

    internal static unsafe std.bidirectional_iterator_tag* PassThroughBidirectionalRangeTag(std.bidirectional_iterator_tag* tag, std.ard.are* iterator)
    {
        return tag;
    }

    internal static unsafe boost.tuples.akn* CopyByteFromPointer(boost.tuples.akn* tuple, bool* t1, boost.tuples.null_type* unused1, boost.tuples.null_type* unused2, boost.tuples.null_type* unused3, boost.tuples.null_type* unused4, boost.tuples.null_type* unused5, boost.tuples.null_type* unused6, boost.tuples.null_type* unused7, boost.tuples.null_type* unused8, boost.tuples.null_type* unused9)
    {
        *(byte*)tuple = *(byte*)t1;
        return tuple;
    }

    internal static unsafe boost.multi_index.KeyAgd* CastToMultiIndexAggregate(boost.tuples.agg* t)
    {
        return (boost.multi_index.KeyAgd*)t;
    }

    internal static unsafe std.KeyAhi* GetAggregateTailView(boost.tuples.agg* t)
    {
        return (std.KeyAhi*)((byte*)t + 1);
    }

    internal static unsafe boost.multi_index.bbf* CastToMultiIndexBinding(boost.tuples.ban* t)
    {
        return (boost.multi_index.bbf*)t;
    }

    internal static unsafe std.KeyAhi* GetBindingTailView(boost.tuples.ban* t)
    {
        return (std.KeyAhi*)((byte*)t + 1);
    }

    internal static unsafe boost.multi_index.bbg* CastToMultiIndexBinder(boost.tuples.bar* t)
    {
        return (boost.multi_index.bbg*)t;
    }

    internal static unsafe std.KeyAhi* GetBinderTailView(boost.tuples.bar* t)
    {
        return (std.KeyAhi*)((byte*)t + 1);
    }

    internal static unsafe boost.multi_index.bbh* CastToMultiIndexCursor(boost.tuples.bat* t)
    {
        return (boost.multi_index.bbh*)t;
    }

    internal static unsafe std.ari* GetCursorTailView(boost.tuples.bat* t)
    {
        return (std.ari*)((byte*)t + 1);
    }

    internal static unsafe boost.multi_index.bbi* CastToMultiIndexDescriptor(boost.tuples.bav* t)
    {
        return (boost.multi_index.bbi*)t;
    }

    internal static unsafe std.KeyAhi* GetDescriptorTailView(boost.tuples.bav* t)
    {
        return (std.KeyAhi*)((byte*)t + 1);
    }

    internal static unsafe boost.multi_index.bbl* CastToMultiIndexEnumerator(boost.tuples.bba* t)
    {
        return (boost.multi_index.bbl*)t;
    }

    internal static unsafe std.LessCompareBax* GetEnumeratorTailView(boost.tuples.bba* t)
    {
        return (std.LessCompareBax*)((byte*)t + 1);
    }

    internal static unsafe boost.multi_index.bbm* CastToMultiIndexFilter(boost.tuples.bbc* t)
    {
        return (boost.multi_index.bbm*)t;
    }

    internal static unsafe std.LessCompareBax* GetFilterTailView(boost.tuples.bbc* t)
    {
        return (std.LessCompareBax*)((byte*)t + 1);
    }

    internal static unsafe boost.multi_index.bbn* CastToMultiIndexGuard(boost.tuples.bbd* t)
    {
        return (boost.multi_index.bbn*)t;
    }

    internal static unsafe std.KeyAhi* GetGuardTailView(boost.tuples.bbd* t)
    {
        return (std.KeyAhi*)((byte*)t + 1);
    }

    /// <summary>
    /// Returns tuple unchanged and writes nothing to it; t1 and the null_type arguments are not
    /// read.
    /// </summary>
    internal static unsafe boost.tuples.ako* ReturnFirstTupleArg(boost.tuples.ako* tuple, boost.multi_index.KeyAgd* t1, boost.tuples.null_type* unused1, boost.tuples.null_type* unused2, boost.tuples.null_type* unused3, boost.tuples.null_type* unused4, boost.tuples.null_type* unused5, boost.tuples.null_type* unused6, boost.tuples.null_type* unused7, boost.tuples.null_type* unused8, boost.tuples.null_type* unused9)
    {
        return tuple;
    }

    internal static unsafe boost.multi_index.bbo* CastToMultiIndexHandle(boost.tuples.bbj* t)
    {
        return (boost.multi_index.bbo*)t;
    }

    internal static unsafe std.ari* GetHandleTailView(boost.tuples.bbj* t)
    {
        return (std.ari*)((byte*)t + 1);
    }

    internal static unsafe boost.tuples.aga* ReturnSecondTupleArg(boost.tuples.aga* tuple, std.KeyAhi* t1, boost.tuples.null_type* unused1, boost.tuples.null_type* unused2, boost.tuples.null_type* unused3, boost.tuples.null_type* unused4, boost.tuples.null_type* unused5, boost.tuples.null_type* unused6, boost.tuples.null_type* unused7, boost.tuples.null_type* unused8, boost.tuples.null_type* unused9)
    {
        return tuple;
    }

    internal static unsafe ary** CastToTableArrayPointer(boost.tuples.bbw* tuple)
    {
        return (ary**)tuple;
    }

    /// <summary>
    /// The table pointer sits 4 bytes after the array pointer that CastToTableArrayPointer views at
    /// offset 0.
    /// </summary>
    internal static unsafe MsiTable** GetTablePointerOffset(boost.tuples.bbw* tuple)
    {
        return (MsiTable**)((byte*)tuple + 4);
    }

    /// <summary>
    /// Compares only the first 4 bytes of each link as ints, so links that differ beyond those
    /// bytes still count as equal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreIntValuesEqual(boost.multi_index.detail.IndexLink* x, boost.multi_index.detail.IndexLink* y)
    {
        return *(int*)x == *(int*)y;
    }

    /// <summary>
    /// Forwards to iks, passing the std.re found 8 bytes into container as its last argument.
    /// </summary>
    internal static unsafe std.NativeBlock28B* FindInRangeWithOffset(std.mn* container, std.NativeBlock28B* _First, std.NativeBlock28B* _Last, std.NativeBlock28B* _Ptr)
    {
        return iks(_First, _Last, _Ptr, (std.re*)((byte*)container + 8));
    }

    /// <summary>
    /// Delegates to FillRecordRange, which steps through 28-byte records.
    /// </summary>
    internal static unsafe void CopyRangeValue(std.NativeBlock28B* _First, std.NativeBlock28B* _Last, std.NativeBlock28B* _Val)
    {
        FillRecordRange(_First, _Last, _Val);
    }

    /// <summary>
    /// Calls ijf with target first and source second, then returns target so the caller can chain
    /// calls.
    /// </summary>
    internal static unsafe galmelor_foundation_classes_v1_0.mj* SwapElements(galmelor_foundation_classes_v1_0.mj* target, galmelor_foundation_classes_v1_0.mj* source)
    {
        ijf((boost.oz*)target, (boost.oz*)source);
        return target;
    }

    internal static unsafe std.IteratorInfo* ReleaseFileDescriptor(std.IteratorInfo* info)
    {
        glu((std.fd*)info);
        return info;
    }

    /// <summary>
    /// Writes node into the first pointer slot of link and returns link.
    /// </summary>
    internal static unsafe boost.multi_index.detail.IndexLink* StoreNodeValue(boost.multi_index.detail.abp* index, boost.multi_index.detail.IndexLink* link, boost.multi_index.detail.NodeAeg* node)
    {
        *(boost.multi_index.detail.NodeAeg**)link = node;
        return link;
    }

    /// <summary>
    /// Fills a two-int result. The first int is the int found 4 bytes into the header that
    /// RecoverSetHeader returns for table. The second is the address 12 bytes into table, stored as
    /// an int.
    /// </summary>
    internal static unsafe boost.multi_index.detail.qx* ComputeNodeLinks(boost.multi_index.detail.HashTableQw* table, boost.multi_index.detail.qx* result)
    {
        *(int*)result = *(int*)((byte*)RecoverSetHeader((boost.multi_index.detail.IndexAci*)table) + 4);
        *(int*)((byte*)result + 4) = (int)((byte*)table + 12);
        return result;
    }

    /// <summary>
    /// Same layout as ComputeNodeLinks, but the first slot is the given node instead of a value
    /// read from the header.
    /// </summary>
    internal static unsafe boost.multi_index.detail.qx* InitNodeLinks(boost.multi_index.detail.HashTableQw* table, boost.multi_index.detail.qx* result, boost.multi_index.detail.zg* node)
    {
        *(boost.multi_index.detail.zg**)result = node;
        *(int*)((byte*)result + 4) = (int)((byte*)table + 12);
        return result;
    }

    /// <summary>
    /// Stores the first 4 bytes at _Val1 and at _Val2 into the pair's two 4-byte slots at offsets 0
    /// and 4.
    /// </summary>
    internal static unsafe std.bbz* AssignPairFirst(std.bbz* pair, boost.multi_index.detail.FileTreeNode** _Val1, boost.multi_index.detail.FileTreeNode** _Val2)
    {
        *(int*)pair = *(int*)_Val1;
        *(int*)((byte*)pair + 4) = *(int*)_Val2;
        return pair;
    }

    internal static unsafe std.bca* AssignPairSecond(std.bca* pair, boost.multi_index.detail.IndexAwt** _Val1, boost.multi_index.detail.IndexAwt** _Val2)
    {
        *(int*)pair = *(int*)_Val1;
        *(int*)((byte*)pair + 4) = *(int*)_Val2;
        return pair;
    }

    /// <summary>
    /// Exchanges the pointer values stored at left and rhs through a temporary. Passing the same
    /// address for both leaves the value as it was.
    /// </summary>
    internal static unsafe void SwapIntPointers(boost.oz* left, boost.oz* rhs)
    {
        MsiFieldData* temp = *(MsiFieldData**)left;
        *(MsiFieldData**)left = *(MsiFieldData**)rhs;
        *(MsiFieldData**)rhs = temp;
    }

    /// <summary>
    /// Forwards to inl with a default forward_iterator_tag, so that overload is the one chosen.
    /// </summary>
    internal static unsafe void InsertRangeUnordered(std.KeyMi* container, std.PairLc _Where, byte* _First, byte* _Last)
    {
        inl(container, _Where, _First, _Last, default(std.forward_iterator_tag));
    }

    internal static unsafe std.random_access_iterator_tag* PassThroughRandomAccessTag(std.random_access_iterator_tag* tag, std.PairLc* first, std.PairLc* last)
    {
        return tag;
    }

    /// <summary>
    /// Same forwarding as InsertRangeUnordered, but to inn.
    /// </summary>
    internal static unsafe void InsertRangeWithTag(std.KeyMi* container, std.PairLc _Where, byte* _First, byte* _Last)
    {
        inn(container, _Where, _First, _Last, default(std.forward_iterator_tag));
    }

    internal static unsafe MsiFile.TableEvents* CastToTableEvents2(boost.tuples.bbp* t)
    {
        return (MsiFile.TableEvents*)t;
    }

    /// <summary>
    /// The bbp layout read by the helpers below is: TableEvents at 0, the jq part at 4, a field
    /// definition pointer at 12 and a field data pointer at 16.
    /// </summary>
    internal static unsafe std.jo.jq* GetTableEventsTail(boost.tuples.bbp* t)
    {
        return (std.jo.jq*)((byte*)t + 4);
    }

    internal static unsafe MsiFieldDef** GetFieldDefPointer(boost.tuples.bbp* t)
    {
        return (MsiFieldDef**)((byte*)t + 12);
    }

    /// <summary>
    /// Treats the first byte of each value as a flag, where zero means empty. Two empty values are
    /// equal and one empty value never equals a filled one. Only when both are filled are the
    /// iterators 4 bytes in compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreBoolPairsEqual(boost.pv* x, boost.pv* y)
    {
        bool xEmpty = *(byte*)x == 0;
        bool yEmpty = *(byte*)y == 0;
        if (xEmpty != yEmpty)
        {
            return false;
        }
        if (xEmpty)
        {
            return true;
        }
        return IsListIteratorEqual((std.jo.jp*)((byte*)x + 4), (std.jo.jp*)((byte*)y + 4));
    }

    internal static unsafe MsiFieldData** GetFieldDataPointer(boost.tuples.bbp* t)
    {
        return (MsiFieldData**)((byte*)t + 16);
    }

    /// <summary>
    /// x holds a key pointer at offset 0 and a row pointer at offset 4. Both are unpacked, and
    /// index is passed as the comparator.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLessKeyNode(boost.multi_index.IndexAhh* index, boost.multi_index.KeyValueAke* x, boost.tuples.asd* y)
    {
        return IsKeyBeforeComponent(*(boost.tuples.TupleAhe**)x, *(InstEdNET.FeatureComponentsRow**)((byte*)x + 4), y, (boost.tuples.TupleAhr*)index);
    }

    /// <summary>
    /// Mirror of IsLessKeyNode with the argument order swapped: the range key comes first and the
    /// stored node second.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLessRangeKey(boost.multi_index.IndexAhh* index, boost.tuples.asd* x, boost.multi_index.KeyValueAke* y)
    {
        boost.tuples.TupleAhe* key = *(boost.tuples.TupleAhe**)y;
        return IsComponentBeforeKey(x, key, *(InstEdNET.FeatureComponentsRow**)((byte*)y + 4), (boost.tuples.TupleAhr*)index);
    }

    internal static unsafe std.NativeBlock28B* GetCheckedIteratorBase(std.NativeBlock28B** _It, std._Unchanged_checked_iterator_base_type_tag unused)
    {
        return *_It;
    }

    internal static unsafe byte* GetCheckedByteIteratorBase(byte** _It, std._Unchanged_checked_iterator_base_type_tag unused)
    {
        return *_It;
    }

    /// <summary>
    /// Copies count = _Last - _First bytes with memmove_s, so source and destination may overlap.
    /// It returns _Dest + count, for example 10 + 4 = 14 when 4 bytes are copied to address 10. The
    /// copy is skipped when count is 0.
    /// </summary>
    internal static unsafe byte* CopyBytesForward(byte* _First, byte* _Last, byte* _Dest, std.sc* allocator, std._Scalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag rangeTag)
    {
        uint count = (uint)(_Last - _First);
        byte* end = _Dest + count;
        if (count > 0u)
        {
            memmove_s((void*)_Dest, count, (void*)_First, count);
        }
        return end;
    }

    /// <summary>
    /// Clears both 4-byte slots; the ten null_type arguments are ignored.
    /// </summary>
    internal static unsafe boost.tuples.bcd* ZeroPair(boost.tuples.bcd* tuple, boost.tuples.null_type* t1, boost.tuples.null_type* t2, boost.tuples.null_type* t3, boost.tuples.null_type* t4, boost.tuples.null_type* t5, boost.tuples.null_type* t6, boost.tuples.null_type* t7, boost.tuples.null_type* t8, boost.tuples.null_type* t9, boost.tuples.null_type* t10)
    {
        *(int*)tuple = 0;
        *(int*)((byte*)tuple + 4) = 0;
        return tuple;
    }

    /// <summary>
    /// Walks down from top to find the leftmost node whose uint key at offset 0 is not below the
    /// uint at x. A match is remembered in y before moving left (pointer at +24); otherwise the
    /// walk moves right (+28). Each child pointer is converted back through AhcFromNodeMinus20. For
    /// keys 3,5,8 and a search value of 5, the result is the node with 5. If nothing qualifies, the
    /// y passed in comes back.
    /// </summary>
    internal static unsafe boost.multi_index.detail.NodeAeg* FindLowerBoundNode(boost.multi_index.detail.NodeAeg* top, boost.multi_index.detail.NodeAeg* y, boost.multi_index.aim* key, ary** x, po.LeftItemPredicate* comp)
    {
        if (top != null)
        {
            uint keyValue = *(uint*)x;
            do
            {
                if (!(*(uint*)top < keyValue))
                {
                    y = top;
                    top = AhcFromNodeMinus20(*(boost.multi_index.detail.aay**)((byte*)top + 24));
                }
                else
                {
                    top = AhcFromNodeMinus20(*(boost.multi_index.detail.aay**)((byte*)top + 28));
                }
            } while (top != null);
        }
        return y;
    }

    /// <summary>
    /// Same walk as FindLowerBoundNode, but it keeps the leftmost node whose key is strictly
    /// greater than the search value. For keys 3,5,8 and a search value of 5, the result is 8.
    /// </summary>
    internal static unsafe boost.multi_index.detail.NodeAeg* FindUpperBoundNode(boost.multi_index.detail.NodeAeg* top, boost.multi_index.detail.NodeAeg* y, boost.multi_index.aim* key, ary** x, po.LeftItemPredicate* comp)
    {
        if (top != null)
        {
            uint keyValue = *(uint*)x;
            do
            {
                if (keyValue < *(uint*)top)
                {
                    y = top;
                    top = AhcFromNodeMinus20(*(boost.multi_index.detail.aay**)((byte*)top + 24));
                }
                else
                {
                    top = AhcFromNodeMinus20(*(boost.multi_index.detail.aay**)((byte*)top + 28));
                }
            } while (top != null);
        }
        return y;
    }

    internal static unsafe std.LessCompareBax* CastToStdBaxView(boost.tuples.azz* t)
    {
        return (std.LessCompareBax*)t;
    }

    /// <summary>
    /// Forwards to inr with the destination and allocator; the tag arguments only select this
    /// overload.
    /// </summary>
    internal static unsafe galmelor_foundation_classes_v1_0.mj* MoveRangeToAllocator(galmelor_foundation_classes_v1_0.mj* _First, galmelor_foundation_classes_v1_0.mj* _Last, galmelor_foundation_classes_v1_0.mj* _Dest, std.sl* _Al, std._Undefined_move_tag moveTag, std._Range_checked_iterator_tag rangeTag)
    {
        return inr(_First, _Last, _Dest, _Al);
    }

    internal static unsafe galmelor_foundation_classes_v1_0.mj* GetUncheckedIteratorBase(galmelor_foundation_classes_v1_0.mj** _It, std._Unchanged_checked_iterator_base_type_tag unused)
    {
        return *_It;
    }

    internal static unsafe std.AllocatorAgr* CastToAgrView(boost.tuples.agf* t)
    {
        return (std.AllocatorAgr*)t;
    }

    internal static unsafe std.ari* CastToAriView(boost.tuples.TupleTailA* t)
    {
        return (std.ari*)t;
    }

    internal static unsafe ary** CastToTableArrayView(boost.tuples.bbw* t)
    {
        return (ary**)t;
    }

    internal static unsafe MsiTable** GetTableArrayTail(boost.tuples.bbw* t)
    {
        return (MsiTable**)((byte*)t + 4);
    }

    /// <summary>
    /// Calls fsc with tuple viewed as a KeyMi and t1, then returns tuple.
    /// </summary>
    internal static unsafe boost.tuples.asg* CopyMultiIndexSet(boost.tuples.asg* tuple, std.KeyMi* t1, boost.tuples.null_type* unused1, boost.tuples.null_type* unused2, boost.tuples.null_type* unused3, boost.tuples.null_type* unused4, boost.tuples.null_type* unused5, boost.tuples.null_type* unused6, boost.tuples.null_type* unused7, boost.tuples.null_type* unused8, boost.tuples.null_type* unused9)
    {
        fsc((std.KeyMi*)tuple, t1);
        return tuple;
    }

    /// <summary>
    /// Calls iti for each 28-byte record in [_First, _Last), always with the same _Val. The
    /// distance between the pointers must be a multiple of 28, or the loop never stops.
    /// </summary>
    internal static unsafe void FillRecordRange(std.NativeBlock28B* _First, std.NativeBlock28B* _Last, std.NativeBlock28B* _Val)
    {
        while (_First != _Last)
        {
            iti(_First, _Val);
            _First = (std.NativeBlock28B*)((byte*)_First + 28);
        }
    }

    internal static unsafe std._Swap_move_tag CreateSwapMoveTag(std.NativeBlock28B** iterator)
    {
        return default(std._Swap_move_tag);
    }

    /// <summary>
    /// Forwards to inx with the iterator pair and the std.sc located 8 bytes into container.
    /// </summary>
    internal static unsafe byte* FindByteInRangeFromOffset(std.KeyMi* container, std.PairLc _First, std.PairLc _Last, byte* _Ptr)
    {
        return inx(_First, _Last, _Ptr, (std.sc*)((byte*)container + 8));
    }

    /// <summary>
    /// True only when the first byte is zero; this is the same test AreBoolPairsEqual uses for an
    /// empty value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsZeroByte(boost.pv* value)
    {
        return *(byte*)value == 0;
    }

    internal static unsafe boost.tuples.bce* ZeroInt(boost.tuples.bce* tuple, boost.tuples.null_type* t1, boost.tuples.null_type* t2, boost.tuples.null_type* t3, boost.tuples.null_type* t4, boost.tuples.null_type* t5, boost.tuples.null_type* t6, boost.tuples.null_type* t7, boost.tuples.null_type* t8, boost.tuples.null_type* t9, boost.tuples.null_type* t10)
    {
        *(int*)tuple = 0;
        return tuple;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLinkLessThanLeft(po.LeftItemPredicate* predicate, boost.tuples.TupleAhy* link, ary** left)
    {
        return *(uint*)link < *(uint*)left;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLeftLessThanLink(po.LeftItemPredicate* predicate, ary** left, boost.tuples.TupleAhy* link)
    {
        return *(uint*)left < *(uint*)link;
    }

    /// <summary>
    /// Lexicographic test on a composite key. First the key ido derives from c and v is tested
    /// against vc with fcq: if it holds, the result is true. If fcq holds the other way, the result
    /// is false. Only on a tie does the next component decide, with c and comp advanced by 1 byte
    /// and vc advanced by 24 bytes.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKeyBeforeComponent(boost.tuples.TupleAhe* c, InstEdNET.FeatureComponentsRow* v, boost.tuples.asd* vc, boost.tuples.TupleAhr* comp)
    {
        if (fcq(ido((boost.multi_index.KeyAgc*)c, v), (std.KeyMi*)vc))
        {
            return true;
        }
        std.KeyMi* rowKey = ido((boost.multi_index.KeyAgc*)c, v);
        if (fcq((std.KeyMi*)vc, rowKey))
        {
            return false;
        }
        return IsRowBeforeComponent((boost.tuples.ako*)((byte*)c + 1), v, (boost.tuples.asg*)((byte*)vc + 24), (boost.tuples.aga*)((byte*)comp + 1));
    }

    /// <summary>
    /// Mirror of IsKeyBeforeComponent with vc on the left. It returns true when fcq(vc, rowKey)
    /// holds, false when the reverse holds, and otherwise passes the next components to
    /// IsComponentBeforeRow.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsComponentBeforeKey(boost.tuples.asd* vc, boost.tuples.TupleAhe* c, InstEdNET.FeatureComponentsRow* v, boost.tuples.TupleAhr* comp)
    {
        std.KeyMi* rowKey = ido((boost.multi_index.KeyAgc*)c, v);
        if (fcq((std.KeyMi*)vc, rowKey))
        {
            return true;
        }
        if (fcq(ido((boost.multi_index.KeyAgc*)c, v), (std.KeyMi*)vc))
        {
            return false;
        }
        return IsComponentBeforeRow((boost.tuples.asg*)((byte*)vc + 24), (boost.tuples.ako*)((byte*)c + 1), v, (boost.tuples.aga*)((byte*)comp + 1));
    }

    internal static unsafe std.KeyMi* CastToStdMi(boost.tuples.asf* tuple)
    {
        return (std.KeyMi*)tuple;
    }

    /// <summary>
    /// The second tuple element starts 24 bytes in, the same stride the composite comparisons use
    /// to move vc to its next part.
    /// </summary>
    internal static unsafe boost.tuples.asg* GetAsgTail(boost.tuples.asf* tuple)
    {
        return (boost.tuples.asg*)((byte*)tuple + 24);
    }

    /// <summary>
    /// Moves an iterator by _Off elements with checks. The first int must be nonzero. The new
    /// position, the int at +4 plus _Off, must lie between the values found at +12 and +16 of what
    /// enn returns, compared as unsigned. For example, position 2 with _Off 3 gives 5. A negative
    /// result wraps to a large unsigned value and fails the upper check.
    /// </summary>
    internal static unsafe std.PairLc* AdvanceIteratorChecked(std.PairLc* iterator, int _Off)
    {
        if (*(int*)iterator == 0)
        {
            _invalid_parameter_noinfo();
        }
        int newOffset = _Off + *(int*)((byte*)iterator + 4);
        if ((uint)newOffset > *(uint*)((byte*)enn((std._Iterator_base_aux*)iterator) + 16) || (uint)newOffset < *(uint*)((byte*)enn((std._Iterator_base_aux*)iterator) + 12))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((byte*)iterator + 4) = *(int*)((byte*)iterator + 4) + _Off;
        return iterator;
    }

    /// <summary>
    /// Last stage of the composite comparison: it returns true only when fcq holds for the key hnk
    /// derives from c and v against vc. Every other case returns false, so a tie ends here.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsRowBeforeComponent(boost.tuples.ako* c, InstEdNET.FeatureComponentsRow* v, boost.tuples.asg* vc, boost.tuples.aga* comp)
    {
        if (fcq(hnk((boost.multi_index.KeyAgd*)c, v), (std.KeyMi*)vc))
        {
            return true;
        }
        std.KeyMi* rowKey = hnk((boost.multi_index.KeyAgd*)c, v);
        fcq((std.KeyMi*)vc, rowKey);
        return false;
    }

    /// <summary>
    /// Mirror of IsRowBeforeComponent: it returns true only when fcq(vc, rowKey) holds, otherwise
    /// false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsComponentBeforeRow(boost.tuples.asg* vc, boost.tuples.ako* c, InstEdNET.FeatureComponentsRow* v, boost.tuples.aga* comp)
    {
        std.KeyMi* rowKey = hnk((boost.multi_index.KeyAgd*)c, v);
        if (fcq((std.KeyMi*)vc, rowKey))
        {
            return true;
        }
        fcq(hnk((boost.multi_index.KeyAgd*)c, v), (std.KeyMi*)vc);
        return false;
    }

    internal static unsafe std.KeyMi* CastToStdMiAlias(boost.tuples.asg* tuple)
    {
        return (std.KeyMi*)tuple;
    }

    internal static unsafe boost.tuples.null_type* ReturnNullTypeArg(boost.tuples.asg* tuple, boost.tuples.null_type* tail)
    {
        return tail;
    }

    /// <summary>
    /// Returns false whatever the arguments are.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NeverEqualRowFirst(boost.tuples.null_type* key, InstEdNET.FeatureComponentsRow* row, boost.tuples.null_type* values, boost.tuples.null_type* comp)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NeverEqualRowSecond(boost.tuples.null_type* values, boost.tuples.null_type* key, InstEdNET.FeatureComponentsRow* row, boost.tuples.null_type* comp)
    {
        return false;
    }

    /// <summary>
    /// This and the three methods after it return true whatever index and node they are given.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AlwaysTrueAxf(boost.multi_index.detail.DirectoryIndexBase* index, boost.multi_index.detail.DirectoryNode* node)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AlwaysTrueAck(boost.multi_index.detail.ComponentIndexBase* index, boost.multi_index.detail.ComponentNode2* node)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AlwaysTrueAwz(boost.multi_index.detail.IndexHolder* index, boost.multi_index.detail.MediaNode* node)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AlwaysTrueAci(boost.multi_index.detail.IndexAci* index, boost.multi_index.detail.EntryAcj* node)
    {
        return true;
    }

    /// <summary>
    /// Compares bytes one by one until _Last1 and stops at the first difference. The second range
    /// must hold at least _Last1 - _First1 bytes. An empty first range returns true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreBytesEqualRange(byte* _First1, byte* _Last1, byte* _First2, std.forward_iterator_tag iteratorTag, std._Range_checked_iterator_tag rangeTag)
    {
        while (_First1 != _Last1)
        {
            if (*_First1 != *_First2)
            {
                return false;
            }
            _First1++;
            _First2++;
        }
        return true;
    }

    internal static unsafe std.jo.jq* CastToJqView(boost.tuples.bcb* t)
    {
        return (std.jo.jq*)t;
    }

    /// <summary>
    /// In bcb the field definition pointer is at 8 and the field data pointer at 12, each 4 bytes
    /// less than in bbp.
    /// </summary>
    internal static unsafe MsiFieldDef** GetFieldDefTail(boost.tuples.bcb* t)
    {
        return (MsiFieldDef**)((byte*)t + 8);
    }

    internal static unsafe MsiFieldData** GetFieldDataTail(boost.tuples.bcb* t)
    {
        return (MsiFieldData**)((byte*)t + 12);
    }

    /// <summary>
    /// Walks both ranges from their ends in 4-byte steps, so _Dest starts as one past the last
    /// destination element. Each step calls ijf with the destination slot first. For three elements
    /// with _Dest at D+12, the calls go to D+8, D+4 and D, and D is returned.
    /// </summary>
    internal static unsafe galmelor_foundation_classes_v1_0.mj* CopyRangeBackward(galmelor_foundation_classes_v1_0.mj* _First, galmelor_foundation_classes_v1_0.mj* _Last, galmelor_foundation_classes_v1_0.mj* _Dest, std.forward_iterator_tag iteratorTag, std._Nonscalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag rangeTag)
    {
        while (_Last != _First)
        {
            _Last = (galmelor_foundation_classes_v1_0.mj*)((byte*)_Last - 4);
            _Dest = (galmelor_foundation_classes_v1_0.mj*)((byte*)_Dest - 4);
            ijf((boost.oz*)_Dest, (boost.oz*)_Last);
        }
        return _Dest;
    }

    internal static unsafe MsiTable** CastToMsiTableView(boost.tuples.bcc* t)
    {
        return (MsiTable**)t;
    }

    /// <summary>
    /// Same backward walk as CopyRangeBackward, but with a 28-byte stride, calling iup for each
    /// pair.
    /// </summary>
    internal static unsafe std.NativeBlock28B* CopySwapRangeBackward(std.NativeBlock28B* _First, std.NativeBlock28B* _Last, std.NativeBlock28B* _Dest, std.forward_iterator_tag iteratorTag, std._Swap_move_tag moveTag, std._Range_checked_iterator_tag rangeTag)
    {
        while (_Last != _First)
        {
            _Last = (std.NativeBlock28B*)((byte*)_Last - 28);
            _Dest = (std.NativeBlock28B*)((byte*)_Dest - 28);
            iup(_Dest, _Last);
        }
        return _Dest;
    }

    /// <summary>
    /// Reverses bytes in place by moving both ends inward. For "abc", a and c swap, then the
    /// pointers meet at b and the loop breaks. For "ab", one swap leaves the pointers equal and the
    /// loop ends. An empty range makes no change.
    /// </summary>
    internal static unsafe void ReverseByteRange(std.KeyMi* container, byte* _First, byte* _Last)
    {
        while (_First != _Last)
        {
            _Last--;
            if (_First == _Last)
            {
                break;
            }
            byte temp = *_First;
            *_First = *_Last;
            *_Last = temp;
            _First++;
        }
    }

    /// <summary>
    /// Adds the byte distance to *_Off with unsigned wraparound: 0xFFFFFFFE plus 3 gives 1.
    /// </summary>
    internal static unsafe void AddRangeLengthToOffset(byte* _First, byte* _Last, uint* _Off)
    {
        *_Off = (uint)(*_Off + (_Last - _First));
    }

    /// <summary>
    /// Forwards to igs with the std.sc located 8 bytes into container; CopyRangeWithAllocatorAlt
    /// does the same through iol.
    /// </summary>
    internal static unsafe byte* CopyRangeWithAllocator(std.KeyMi* container, byte* _First, byte* _Last, byte* _Ptr)
    {
        return igs(_First, _Last, _Ptr, (std.sc*)((byte*)container + 8));
    }

    internal static unsafe byte* CopyRangeWithAllocatorAlt(std.KeyMi* container, byte* _First, byte* _Last, byte* _Ptr)
    {
        return iol(_First, _Last, _Ptr, (std.sc*)((byte*)container + 8));
    }

    internal static unsafe void AddRangeLengthToOffsetAlt(byte* _First, byte* _Last, uint* _Off)
    {
        *_Off = (uint)(*_Off + (_Last - _First));
    }

    internal static unsafe MsiFieldDef** CastToFieldDefArray(boost.tuples.bcd* t)
    {
        return (MsiFieldDef**)t;
    }

    internal static unsafe MsiFieldData** GetFieldDataOffset(boost.tuples.bcd* t)
    {
        return (MsiFieldData**)((byte*)t + 4);
    }

    /// <summary>
    /// Forwards both records to iup, the same call CopySwapRangeBackward makes for each step.
    /// </summary>
    internal static unsafe void SwapRecordValues(std.NativeBlock28B* _Left, std.NativeBlock28B* _Right)
    {
        iup(_Left, _Right);
    }

    internal static unsafe std._Scalar_ptr_iterator_tag CreateScalarPtrTag(std.PairLc* first, byte** second)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Same byte copy as CopyBytesForward: it uses memmove_s for overlapping ranges, skips a
    /// zero-length copy and returns _Dest + count.
    /// </summary>
    internal static unsafe byte* CopyScalarRange(byte* _First, byte* _Last, byte* _Dest, std.sc* allocator, std._Scalar_ptr_iterator_tag pointerTag, std._Range_checked_iterator_tag rangeTag)
    {
        uint count = (uint)(_Last - _First);
        byte* end = _Dest + count;
        if (count > 0u)
        {
            memmove_s((void*)_Dest, count, (void*)_First, count);
        }
        return end;
    }

    internal static unsafe void AddLengthToOffsetRandom(byte* _First, byte* _Last, uint* _Off, std.random_access_iterator_tag iteratorTag)
    {
        *_Off = (uint)(*_Off + (_Last - _First));
    }

    internal static unsafe byte* CopyRangeAllocator(byte* _First, byte* _Last, byte* _Dest, std.sc* _Al)
    {
        return igs(_First, _Last, _Dest, _Al);
    }

    internal static unsafe void AddLengthToOffsetRandomAlt(byte* _First, byte* _Last, uint* _Off, std.random_access_iterator_tag iteratorTag)
    {
        *_Off = (uint)(*_Off + (_Last - _First));
    }

    internal static unsafe MsiFieldData** CastToFieldDataArray(boost.tuples.bce* t)
    {
        return (MsiFieldData**)t;
    }

    internal static unsafe std._Undefined_move_tag CreateUndefinedMoveTagByte(byte** iterator)
    {
        return default(std._Undefined_move_tag);
    }

    /// <summary>
    /// Forwards to igs; moveTag and rangeTag only select this overload.
    /// </summary>
    internal static unsafe byte* CopyRangeUndefinedMove(byte* _First, byte* _Last, byte* _Dest, std.sc* _Al, std._Undefined_move_tag moveTag, std._Range_checked_iterator_tag rangeTag)
    {
        return igs(_First, _Last, _Dest, _Al);
    }

    internal static unsafe byte* GetByteIteratorBase(byte** _It)
    {
        return *_It;
    }

    internal static unsafe std._Scalar_ptr_iterator_tag CreateScalarPtrTagAlt(byte** first, byte** second)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    internal static unsafe byte* GetCheckedByteIteratorBaseAlt(byte** _It, std._Unchanged_checked_iterator_base_type_tag unused)
    {
        return *_It;
    }

    /// <summary>
    /// Passes h straight to the Win32 CloseHandle and ignores its result.
    /// </summary>
    internal static unsafe void CloseHandleWrapper(void* h)
    {
        CloseHandle(h);
    }

    /// <summary>
    /// Checked element access. The size is the int at +16 minus the int at +12. With values of 1000
    /// and 1010 the size is 10, so _Pos 9 reads address 1009 and _Pos 10 triggers
    /// _invalid_parameter_noinfo before the pointer is formed.
    /// </summary>
    internal static unsafe byte* GetElementAtOffset(std.KeyMi* container, uint _Pos)
    {
        if (_Pos >= (uint)(*(int*)((byte*)container + 16) - *(int*)((byte*)container + 12)))
        {
            _invalid_parameter_noinfo();
        }
        return *(byte**)((byte*)container + 12) + _Pos;
    }

    /// <summary>
    /// Copies the handle value into the wrapper's first slot; handle itself is left as it was.
    /// </summary>
    internal static unsafe galmelor_foundation_classes_v1_0.bds* InitHandleWrapper(galmelor_foundation_classes_v1_0.bds* wrapper, void** handle)
    {
        *(void**)wrapper = *handle;
        return wrapper;
    }

    /// <summary>
    /// Hands the wrapper to CloseOwnedHandle.
    /// </summary>
    internal static unsafe void DisposeHandleWrapper(galmelor_foundation_classes_v1_0.bds* wrapper)
    {
        CloseOwnedHandle(wrapper);
    }

    /// <summary>
    /// Initialises iterator with the byte pointer stored 12 bytes into container, with container as
    /// its owner, then returns iterator.
    /// </summary>
    internal static unsafe std.bdr* ConstructContainerBase(std.bdt* container, std.bdr* iterator)
    {
        InitIterator((std.bdx*)iterator, *(sbyte**)((byte*)container + 12), (std._Container_base_aux*)container);
        return iterator;
    }
}
