/*
 * Low-level helpers work on natively laid out containers by reading and writing fields at fixed
 * byte offsets. Range destroyers walk arrays with fixed strides of 28, 4 or 36 bytes and tear each
 * element down in place. The *AndFree variants also free a block when bit 0 of their flag is set.
 * Reference-counted objects are retained and released with interlocked updates, and the release
 * that reaches zero tears the object down and deletes it. Bucket helpers map hashes to slots by
 * remainder, push nodes onto slot chains, and swap or allocate slot arrays; list-iterator helpers
 * store an owner word that the equality check verifies. Numeric helpers provide a lower-bound
 * search, gcd and lcm, and a lexicographic byte-range comparison.
 */
using System.Runtime.InteropServices;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;

internal unsafe partial class Module1
{
    /// <summary>
    /// Forwards to LowerBoundSearch with a null last argument, which that method never reads. The
    /// result is the first position in the sorted range [_First, _Last) whose value is not less
    /// than *_Val.
    /// </summary>
    internal static uint* FindLowerBound(uint* _First, uint* _Last, uint* _Val)
    {
        return LowerBoundSearch(_First, _Last, _Val, null);
    }

    internal static boost.multi_index.detail.nc* AsHeaderNc(boost.multi_index.py* b)
    {
        // Returns the address 12 bytes into b and keeps null as null, so a missing object is not
        // turned into the small non-null address 12. AsHeaderYz does the same with a different
        // result type.
        return b != null ? (boost.multi_index.detail.nc*)((byte*)b + 12) : null;
    }

    internal static boost.multi_index.detail.yz* AsHeaderYz(boost.multi_index.py* b)
    {
        return b != null ? (boost.multi_index.detail.yz*)((byte*)b + 12) : null;
    }

    internal static std.NativeBlock28B* ConstructElementRange(std.mn* b, std.ki _First, std.ki _Last, std.NativeBlock28B* _Ptr)
    {
        // Hands the range to fhq together with the member at byte offset 8 of b, passed as the
        // allocator-typed argument. ConstructMlRange, ConstructMjRange and ConstructBitFlagRange
        // follow the same shape for their element types.
        return fhq(_First, _Last, _Ptr, (std.re*)((byte*)b + 8));
    }

    internal static void AddReferenceRelationship(RelationshipDef* p)
    {
        // Adds one to the reference count stored as an int at byte offset 12; the interlocked call
        // keeps concurrent increments from being lost.
        InterlockedIncrement((int*)((byte*)p + 12));
    }

    /// <summary>
    /// Drops one reference from the count held in the first int of the field data. Only the caller
    /// whose decrement reaches zero tears down the members and frees the block, so the block is
    /// freed once.
    /// </summary>
    internal static void ReleaseFieldData(MsiFieldData* p)
    {
        if (InterlockedDecrement((int*)p) == 0 && p != null)
        {
            // Member teardown comes before delete because the members live inside the block being
            // freed.
            DisposeFieldDataMembers(p);
            delete(p);
        }
    }

    internal static galmelor_foundation_classes_v1_0.ml* ConstructMlRange(std.mk* b, std.kj _First, std.kj _Last, galmelor_foundation_classes_v1_0.ml* _Ptr)
    {
        return fht(_First, _Last, _Ptr, (std.sg*)((byte*)b + 8));
    }

    internal static galmelor_foundation_classes_v1_0.mj* ConstructMjRange(std.pc* b, std.VectorIteratorKp _First, std.VectorIteratorKp _Last, galmelor_foundation_classes_v1_0.mj* _Ptr)
    {
        return fhu(_First, _Last, _Ptr, (std.sl*)((byte*)b + 8));
    }

    internal static void ResetPoolCreatorZi()
    {
        eug();
    }

    /// <summary>
    /// Same release pattern as ReleaseFieldData, but the count sits at byte offset 4, the int that
    /// AddReferenceTable increments. Teardown goes through fey before the block is freed.
    /// </summary>
    internal static void ReleaseTable(MsiTable* p)
    {
        if (InterlockedDecrement((int*)((byte*)p + 4)) == 0 && p != null)
        {
            fey(p);
            delete(p);
        }
    }

    internal static MsiFieldSchema.BitFlag* ConstructBitFlagRange(std.pt* b, std.ks _First, std.ks _Last, MsiFieldSchema.BitFlag* _Ptr)
    {
        return fhv(_First, _Last, _Ptr, (std.te*)((byte*)b + 8));
    }

    /// <summary>
    /// Pass-through helpers like this one return their first pointer unchanged and ignore the
    /// second argument.
    /// </summary>
    internal static boost.aia* PassThroughAia(boost.aia* b, std.qd* x0)
    {
        return b;
    }

    internal static std.qd* PassThroughQd(std.qd* b, std.aek* c)
    {
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AreRawIntsEqual(boost.multi_index.detail.qj* x, boost.multi_index.detail.qj* y)
    {
        // Compares only the first four bytes of each object, read as ints.
        return *(int*)x == *(int*)y;
    }

    /// <summary>
    /// Destroys each 28-byte element in [_First, _Last) in order without freeing the array itself;
    /// _Al is not read. An empty range does nothing because the check runs before the first step.
    /// </summary>
    internal static void DestroyRange(std.NativeBlock28B* _First, std.NativeBlock28B* _Last, std.re* _Al)
    {
        std.NativeBlock28B* current = _First;
        if (_First != _Last)
        {
            do
            {
                DestroyString(current);
                // The 28-byte stride must match the element layout: for three elements starting at
                // p, the loop visits p, p+28 and p+56 and stops on reaching p+84.
                current = (std.NativeBlock28B*)((byte*)current + 28);
            }
            while (current != _Last);
        }
    }

    /// <summary>
    /// Byte elements have nothing to tear down, so the body is empty.
    /// </summary>
    internal static void DestroyBytes(byte* _First, byte* _Last, std.sc* _Al)
    {
    }

    /// <summary>
    /// Raises the count at offset 4 of the field definition with an interlocked increment.
    /// </summary>
    internal static void AddReferenceFieldDef(MsiFieldDef* p)
    {
        InterlockedIncrement((int*)((byte*)p + 4));
    }

    /// <summary>
    /// Counterpart of ReleaseTable: increments the same int at offset 4 that ReleaseTable
    /// decrements.
    /// </summary>
    internal static void AddReferenceTable(MsiTable* p)
    {
        InterlockedIncrement((int*)((byte*)p + 4));
    }

    /// <summary>
    /// Returns the address 4 bytes into the tuple; the next three helpers do the same for offsets
    /// 5, 6 and 0 under other result types.
    /// </summary>
    internal static boost.multi_index.aig* GetTupleSlotAt4(boost.tuples.acb* c)
    {
        return (boost.multi_index.aig*)((byte*)c + 4);
    }

    internal static boost.nb* GetTupleNbAt5(boost.tuples.acb* c)
    {
        return (boost.nb*)((byte*)c + 5);
    }

    internal static std.aih* GetTupleAihAt6(boost.tuples.acb* c)
    {
        return (std.aih*)((byte*)c + 6);
    }

    internal static uint* GetTupleUintPointer(boost.tuples.acb* c)
    {
        return (uint*)c;
    }

    internal static object GetDirectoryTableContainer(IInputIterator<GenericPair<string, InstEdNET.DirectoryTableItem>> _Next)
    {
        // Returns the container the iterator reports; the three methods after this one do the same
        // for other item types.
        return _Next.container();
    }

    internal static object GetSourceDirectoryContainer(IInputIterator<GenericPair<string, InstEdNET.SourceDirectoryItem>> _Next)
    {
        return _Next.container();
    }

    internal static object GetTargetDirectoryContainer(IInputIterator<GenericPair<string, InstEdNET.TargetDirectoryItem>> _Next)
    {
        return _Next.container();
    }

    internal static object GetFeatureTreeContainer(IInputIterator<GenericPair<string, InstEdNET.FeatureTreeItem>> _Next)
    {
        return _Next.container();
    }

    internal static std.zz* PassThroughZzRe(std.zz* b, std.re* c)
    {
        return b;
    }

    /// <summary>
    /// Releases each 4-byte element in [_First, _Last) through ReleaseMlBuffer without freeing the
    /// array. DestroyMjRange below does the same for the mj element type with ReleaseMjBuffer.
    /// </summary>
    internal static void DestroyMlRange(galmelor_foundation_classes_v1_0.ml* _First, galmelor_foundation_classes_v1_0.ml* _Last, std.sg* _Al)
    {
        galmelor_foundation_classes_v1_0.ml* current = _First;
        if (_First != _Last)
        {
            do
            {
                ReleaseMlBuffer(current);
                current = (galmelor_foundation_classes_v1_0.ml*)((byte*)current + 4);
            }
            while (current != _Last);
        }
    }

    internal static std.zz* PassThroughZzSg(std.zz* b, std.sg* c)
    {
        return b;
    }

    internal static void DestroyMjRange(galmelor_foundation_classes_v1_0.mj* _First, galmelor_foundation_classes_v1_0.mj* _Last, std.sl* _Al)
    {
        galmelor_foundation_classes_v1_0.mj* current = _First;
        if (_First != _Last)
        {
            do
            {
                ReleaseMjBuffer(current);
                current = (galmelor_foundation_classes_v1_0.mj*)((byte*)current + 4);
            }
            while (current != _Last);
        }
    }

    internal static std.zz* PassThroughZzSl(std.zz* b, std.sl* c)
    {
        return b;
    }

    /// <summary>
    /// Destroys each 36-byte element in place. The 0 flag tells DestroyBitFlagElementAndFree to
    /// skip freeing, since the elements share one array and must not be freed one by one.
    /// </summary>
    internal static void DestroyBitFlagRange(MsiFieldSchema.BitFlag* _First, MsiFieldSchema.BitFlag* _Last, std.te* _Al)
    {
        MsiFieldSchema.BitFlag* current = _First;
        if (_First != _Last)
        {
            do
            {
                DestroyBitFlagElementAndFree(current, 0u);
                current = (MsiFieldSchema.BitFlag*)((byte*)current + 36);
            }
            while (current != _Last);
        }
    }

    internal static std.zz* PassThroughZzTe(std.zz* b, std.te* c)
    {
        return b;
    }

    /// <summary>
    /// The first tuple member sits at offset 0, so the cast alone yields its address;
    /// GetTupleAhiAt1 returns the address one byte further on.
    /// </summary>
    internal static boost.multi_index.ain* AsMultiIndexAin(boost.tuples.aen* c)
    {
        return (boost.multi_index.ain*)c;
    }

    internal static std.KeyAhi* GetTupleAhiAt1(boost.tuples.aen* c)
    {
        return (std.KeyAhi*)((byte*)c + 1);
    }

    /// <summary>
    /// Constructs *_Ptr from *_Val through itg. A null _Ptr skips construction but still counts as
    /// success.
    /// </summary>
    internal static void ConstructElementSafe(std.NativeBlock28B* _Ptr, std.NativeBlock28B* _Val)
    {
        void* memory = _Ptr;
        std.NativeBlock28B* target = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                itg(_Ptr, _Val);
            }
            constructed = true;
        }
        finally
        {
            // If itg throws, constructed is still false and the memory at _Ptr is released with
            // the two-argument delete before the exception continues. On success nothing is freed.
            if (!constructed)
            {
                delete(target, memory);
            }
        }
    }

    internal static std.ael* PassThroughAel(std.ael* b, std.qd* c)
    {
        return b;
    }

    /// <summary>
    /// Calls fau and nothing else; ResetAndReturnCreatorAgp makes the same call and also returns
    /// its argument.
    /// </summary>
    internal static void ResetPoolCreatorAgp()
    {
        fau();
    }

    internal static void ResetPoolCreatorAgq()
    {
        fav();
    }

    internal static uint ComputeLeastCommonMultiple(uint* A, uint* B)
    {
        uint right = *B;
        uint left = *A;
        // Divides A by the gcd before multiplying by B, so the intermediate value never exceeds A.
        // For A=12 and B=18 the gcd is 6, giving 12/6*18 = 36. Unsigned arithmetic wraps if the
        // true multiple exceeds the uint range.
        return left / ComputeGreatestCommonDivisor(left, right) * right;
    }

    internal static void ReleaseFeatureRow(InstEdNET.FeatureRow* p)
    {
    }

    internal static void ReleaseTupleAhw(boost.tuples.ahw* p)
    {
    }

    /// <summary>
    /// Runs member teardown, then frees the block only when bit 0 of c is set: c=1 destroys and
    /// frees, c=0 destroys only. The pointer is returned either way, and the later *AndFree methods
    /// share this flag rule.
    /// </summary>
    internal static void* DestroyFieldData(MsiFieldData* b, uint c)
    {
        DisposeFieldDataMembers(b);
        if ((c & 1) != 0)
        {
            delete(b);
        }
        return b;
    }

    internal static void* DestroyTable(MsiTable* b, uint c)
    {
        fey(b);
        if ((c & 1) != 0)
        {
            delete(b);
        }
        return b;
    }

    internal static void DisposeFieldDataMembers(MsiFieldData* b)
    {
        // Tears down the member that starts at byte offset 8 through eqc. The reference count at
        // offset 0 is left as it is.
        eqc((std.KeyMi*)((byte*)b + 8));
    }

    /// <summary>
    /// Builds c from the pointer at offset 12 of b, with b itself as the owning container;
    /// InitContainerAux16 does the same with the pointer at offset 16.
    /// </summary>
    internal static std.PairLc* InitContainerAux12(std.KeyMi* b, std.PairLc* c)
    {
        InitializeCharPointer(c, *(byte**)((byte*)b + 12), (std._Container_base_aux*)b);
        return c;
    }

    internal static std.PairLc* InitContainerAux16(std.KeyMi* b, std.PairLc* c)
    {
        InitializeCharPointer(c, *(byte**)((byte*)b + 16), (std._Container_base_aux*)b);
        return c;
    }

    internal static std.jo.jq* InitListNodeAt20(std.jo* b, std.jo.jq* c)
    {
        // Builds a list iterator on the node pointer stored at offset 20 of the list, owned by
        // that list.
        InitListIteratorFromNode((std.jo.jp*)c, *(std.uh._Node**)((byte*)b + 20), b);
        return c;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNonZeroPointer(boost.details.afe* b)
    {
        // Tests for non-zero the first four bytes, which the other afe helpers read as a pointer.
        return *(int*)b != 0;
    }

    internal static void ClearFirstPointer(boost.details.afe* b)
    {
        *(int*)b = 0;
    }

    internal static sbyte** AsPointerPointer(boost.details.afe* b)
    {
        return (sbyte**)b;
    }

    internal static sbyte* GetBeginPointer(boost.details.afe* b)
    {
        return *(sbyte**)b;
    }

    internal static sbyte** GetLastSlotAddress(boost.details.afe* b)
    {
        // Takes the start pointer at offset 0 and the byte length at offset 4 and returns the
        // address 8 bytes before the end. With a length of 24 the result is start+16.
        // GetLastSlotPointer computes the same; GetEndMinus4Pointer and GetLastUintPointer step
        // back 4 bytes instead of 8.
        return (sbyte**)(*(sbyte**)b + *(int*)((byte*)b + 4) - 8);
    }

    internal static std.jo.jq* ResetListIterator(std.jo.jq* b)
    {
        ffs((std.jo.jp*)b);
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsListIteratorNotEqual(std.jo.jp* b, std.jo.jp* _Right)
    {
        // Negation of IsListIteratorEqual, so it goes through the same owner check.
        return !IsListIteratorEqual(b, _Right);
    }

    internal static boost.multi_index.detail.za* GetRootNodePointer(boost.multi_index.detail.qj* b)
    {
        return *(boost.multi_index.detail.za**)b;
    }

    internal static boost.details.pool.zi.object_creator* ResetAndReturnCreatorZi(boost.details.pool.zi.object_creator* b)
    {
        // Makes the same call as ResetPoolCreatorZi and hands back the creator pointer unchanged.
        // The next two methods pair with ResetPoolCreatorAgp and ResetPoolCreatorAgq in the same
        // way.
        eug();
        return b;
    }

    internal static boost.details.pool.agp.object_creator* ResetAndReturnCreatorAgp(boost.details.pool.agp.object_creator* b)
    {
        fau();
        return b;
    }

    internal static boost.details.pool.agq.object_creator* ResetAndReturnCreatorAgq(boost.details.pool.agq.object_creator* b)
    {
        fav();
        return b;
    }

    internal static sbyte* GetLastSlotPointer(boost.details.afe* b)
    {
        return *(sbyte**)b + *(int*)((byte*)b + 4) - 8;
    }

    internal static uint* GetLastUintPointer(boost.details.afe* b)
    {
        return (uint*)(*(sbyte**)b + *(int*)((byte*)b + 4) - 4);
    }

    internal static std.jo.jq* InitListIteratorAtNode(std.jo.jq* b, std.uh._Node* _Pnode, std.jo* _Plist)
    {
        InitListIteratorFromNode((std.jo.jp*)b, _Pnode, _Plist);
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsListIteratorEqual(std.jo.jp* b, std.jo.jp* _Right)
    {
        // The first int of each iterator names its owning list and the int at offset 4 its node.
        // Both iterators must name the same non-zero owner; otherwise _invalid_parameter_noinfo is
        // called before the nodes are compared.
        int owner = *(int*)b;
        if (owner == 0 || owner != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        // Equal only when both iterators hold the same node.
        return *(int*)((byte*)b + 4) == *(int*)((byte*)_Right + 4);
    }

    /// <summary>
    /// Fills a two-field locator with the node pointer, then the address 8 bytes into b. That is
    /// the structure whose first uint ComputeBucketIndex uses as its divisor.
    /// </summary>
    internal static boost.multi_index.detail.ajs* MakeNodeLocator(boost.multi_index.detail.yz* b, boost.multi_index.detail.ajs* c, boost.multi_index.detail.abw* node)
    {
        *(boost.multi_index.detail.abw**)c = node;
        *(void**)((byte*)c + 4) = (byte*)b + 8;
        return c;
    }

    internal static std.ajt* MakeFeatureRowLocator(boost.multi_index.detail.abx* b, std.ajt* c, InstEdNET.FeatureRow* x)
    {
        // Finds the index header for the entry and lets ffz write the result into c, which is
        // returned for chaining.
        ffz(GetIndexHeaderFromEntry(b), c, x);
        return c;
    }

    internal static sbyte* GetEndMinus4Pointer(boost.details.afe* b)
    {
        return *(sbyte**)b + *(int*)((byte*)b + 4) - 4;
    }

    /// <summary>
    /// Clears the owner field first, then stores the node, then copies the first int of the list as
    /// the owner. When _Plist is null, the parameter handler is called before that read.
    /// </summary>
    internal static std.jo.jp* InitListIteratorFromNode(std.jo.jp* b, std.uh._Node* _Pnode, std.jo* _Plist)
    {
        *(int*)b = 0;
        *(std.uh._Node**)((byte*)b + 4) = _Pnode;
        if (_Plist == null)
        {
            _invalid_parameter_noinfo();
        }
        *(int*)b = *(int*)_Plist;
        return b;
    }

    /// <summary>
    /// Same layout as MakeNodeLocator, but the bucket structure is passed in directly.
    /// </summary>
    internal static boost.multi_index.detail.ajs* InitNodeLocator(boost.multi_index.detail.ajs* b, boost.multi_index.detail.abw* node_, boost.multi_index.detail.zr* buckets_)
    {
        *(boost.multi_index.detail.abw**)b = node_;
        *(boost.multi_index.detail.zr**)((byte*)b + 4) = buckets_;
        return b;
    }

    /// <summary>
    /// Zeroes the first four bytes and returns b; ClearAkd and ClearLinkInfo do the same for their
    /// types.
    /// </summary>
    internal static std.akc* ClearAkc(std.akc* b)
    {
        *(int*)b = 0;
        return b;
    }

    internal static std.akd* ClearAkd(std.akd* b)
    {
        *(int*)b = 0;
        return b;
    }

    /// <summary>
    /// Copies the node pointer into the first four bytes and the bool as a single byte at offset 4.
    /// </summary>
    internal static std.ajt* InitNodeBoolPair(std.ajt* b, boost.multi_index.detail.abw** _Val1, bool* _Val2)
    {
        *(boost.multi_index.detail.abw**)b = *_Val1;
        *((byte*)b + 4) = *(byte*)_Val2;
        return b;
    }

    internal static uint GetBucketCountFromIndex(boost.multi_index.detail.yz* b)
    {
        // Reads the uint 48 bytes into the index header found for b; GetBucketCount reads the same
        // field from an abx pointer.
        return *(uint*)((byte*)GetIndexHeader((boost.multi_index.detail.abx*)b) + 48);
    }

    internal static uint ComputeRowBucket(boost.multi_index.detail.yz* b, InstEdNET.FeatureRow* v)
    {
        // Hashes the row with fgn using the member at offset 2 of b, then takes the remainder by
        // the uint at offset 8, so the result lies below that value. A hash of 25 with 8 stored
        // there gives 1.
        return (uint)fgn((boost.multi_index.aig*)((byte*)b + 2), (InstEdNET.RowBase*)v) % *(uint*)((byte*)b + 8);
    }

    /// <summary>
    /// Pushes x onto the front of the chain at pos. The old head is stored in x's link before pos
    /// is overwritten; reversing these two stores would lose the rest of the chain.
    /// </summary>
    internal static void LinkNodeIntoBucket(boost.multi_index.detail.yz* b, boost.multi_index.detail.abw* x, boost.multi_index.detail.BucketNode* pos)
    {
        boost.multi_index.detail.BucketNode* node = GetBucketNodeBase(x);
        *(boost.multi_index.detail.BucketNode**)node = *(boost.multi_index.detail.BucketNode**)pos;
        *(boost.multi_index.detail.BucketNode**)pos = node;
    }

    internal static void EnsureBucketCapacity(boost.multi_index.detail.yz* b, uint n)
    {
        // Resizes only when n exceeds the uint threshold at offset 28. The new count is n divided
        // by the float at offset 24, plus one: with n=100 and 0.5 stored there, 201 is passed to
        // fgp.
        if (n > *(uint*)((byte*)b + 28))
        {
            uint bucketCount = uint.MaxValue;
            float required = (float)((double)(float)n / *(float*)((byte*)b + 24) + 1d);
            // A required count at or above 2^32 cannot fit in a uint, so the count stays
            // uint.MaxValue rather than being cast out of range.
            if (4294967296d > required)
            {
                bucketCount = (uint)required;
            }
            fgp(b, bucketCount);
        }
    }

    internal static boost.multi_index.detail.BucketNode* GetBucketSlot(boost.multi_index.detail.zr* b, uint n)
    {
        // Returns the address of slot n in the array whose pointer is at offset 12 of b, with 4
        // bytes per slot, so slot 3 is at base+12. There is no bounds check, so n must be below
        // the count at offset 0.
        return (boost.multi_index.detail.BucketNode*)(*(byte**)((byte*)b + 12) + n * 4u);
    }

    internal static uint ComputeBucketIndex(boost.multi_index.detail.yz* b, int k)
    {
        // Uses the same divisor at offset 8 as ComputeRowBucket. k is reinterpreted as unsigned
        // first, so -1 becomes 4294967295 before the remainder is taken.
        return (uint)k % *(uint*)((byte*)b + 8);
    }

    internal static uint GetBucketCount(boost.multi_index.detail.abx* b)
    {
        return *(uint*)((byte*)GetIndexHeader(b) + 48);
    }

    /// <summary>
    /// Same push-front as LinkNodeIntoBucket, on a node that is already a link field; LinkNodeAfter
    /// repeats these stores and ignores b.
    /// </summary>
    internal static void InsertNodeBefore(boost.multi_index.detail.BucketNode* x, boost.multi_index.detail.BucketNode* pos)
    {
        *(boost.multi_index.detail.BucketNode**)x = *(boost.multi_index.detail.BucketNode**)pos;
        *(boost.multi_index.detail.BucketNode**)pos = x;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AreIntValuesEqual(std.aih* b, int* _Left, int* _Right)
    {
        // b is not read; only the two pointed-to ints are compared.
        return *_Left == *_Right;
    }

    internal static boost.multi_index.detail.nc.link_info* ClearLinkInfo(boost.multi_index.detail.nc.link_info* b)
    {
        *(int*)b = 0;
        return b;
    }

    internal static uint GetHeaderCount(boost.multi_index.py* b)
    {
        return *(uint*)((byte*)b + 48);
    }

    internal static std.qd* PassThroughQdWithIndex(boost.multi_index.detail.yz* b, std.qd* c)
    {
        return c;
    }

    internal static void LinkNodeAfter(boost.multi_index.detail.yz* b, boost.multi_index.detail.BucketNode* x, boost.multi_index.detail.BucketNode* pos)
    {
        *(boost.multi_index.detail.BucketNode**)x = *(boost.multi_index.detail.BucketNode**)pos;
        *(boost.multi_index.detail.BucketNode**)pos = x;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AreContainersEqual(std.KeyAhi* b, std.KeyMi* _Left, std.KeyMi* _Right)
    {
        // Delegates the comparison to fcq; b is not read.
        return fcq(_Left, _Right);
    }

    internal static uint ComputeBucketFromHash(boost.multi_index.detail.zr* b, uint hash)
    {
        // The divisor is the uint at offset 0 of b, the count that SwapBucketArrays exchanges
        // first.
        return hash % *(uint*)b;
    }

    /// <summary>
    /// Exchanges the count at offset 0, then the fields from offset 4 onward through SwapAcaFields.
    /// Swapping b with itself skips the count copy, and the nested swap also skips because its
    /// field addresses match.
    /// </summary>
    internal static void SwapBucketArrays(boost.multi_index.detail.zr* b, boost.multi_index.detail.zr* x)
    {
        if (b != x)
        {
            uint size = *(uint*)b;
            *(uint*)b = *(uint*)x;
            *(uint*)x = size;
        }
        // SwapAcaFields reaches offsets 8 and 12 of each structure, so the slot-array pointer read
        // by GetBucketSlot moves together with the count.
        SwapAcaFields((boost.multi_index.detail.aca*)((byte*)b + 4), (boost.multi_index.detail.aca*)((byte*)x + 4));
    }

    internal static boost.multi_index.detail.akf* AllocateBucketBuffer(boost.multi_index.detail.akf* b, std.qd* al, uint n)
    {
        *(uint*)((byte*)b + 4) = n;
        // A count of 0 stores null instead of allocating, and FreeBucketBuffer uses the count
        // stored at offset 4 to decide whether there is anything to delete.
        uint* buffer = n != 0 ? fil(n, (uint*)null) : null;
        *(uint**)((byte*)b + 8) = buffer;
        return b;
    }

    internal static void FreeBucketBuffer(boost.multi_index.detail.akf* b)
    {
        // Frees only when the recorded count is non-zero, matching the null stored for a zero
        // count.
        if (*(int*)((byte*)b + 4) != 0)
        {
            delete(*(void**)((byte*)b + 8));
        }
    }

    internal static uint* GetBucketBuffer(boost.multi_index.detail.akf* b)
    {
        return *(uint**)((byte*)b + 8);
    }

    internal static void DeallocateUintBuffer(std.rp* b, uint* _Ptr, uint __unnamed001)
    {
        // The element count is not needed to free the block.
        delete(_Ptr);
    }

    internal static uint* AllocateUintBuffer(std.rp* b, uint _Count)
    {
        return fil(_Count, (uint*)null);
    }

    internal static std.qd* PassThroughQdFromPy(boost.multi_index.py* b, std.qd* c)
    {
        return c;
    }

    /// <summary>
    /// Swaps the uint at offset 4 and the pointer at offset 8; each swap is skipped when both
    /// addresses are the same.
    /// </summary>
    internal static void SwapAcaFields(boost.multi_index.detail.aca* b, boost.multi_index.detail.aca* x)
    {
        uint* rightSize = (uint*)((byte*)x + 4);
        uint* leftSize = (uint*)((byte*)b + 4);
        if (leftSize != rightSize)
        {
            uint size = *leftSize;
            *leftSize = *rightSize;
            *rightSize = size;
        }
        boost.multi_index.detail.BucketNode** rightBuckets = (boost.multi_index.detail.BucketNode**)((byte*)x + 8);
        boost.multi_index.detail.BucketNode** leftBuckets = (boost.multi_index.detail.BucketNode**)((byte*)b + 8);
        if (leftBuckets != rightBuckets)
        {
            boost.multi_index.detail.BucketNode* buckets = *leftBuckets;
            *leftBuckets = *rightBuckets;
            *rightBuckets = buckets;
        }
    }

    internal static uint* GetIteratorBase(uint** _It)
    {
        return *_It;
    }

    internal static int* ReturnNullIntPointer(uint* b)
    {
        return null;
    }

    internal static uint* LowerBoundSearch(uint* _First, uint* _Last, uint* _Val, int* __unnamed003)
    {
        // The byte distance shifted right by 2 gives the number of 4-byte elements; the search
        // keeps a start pointer and a remaining count.
        int count = (int)(((byte*)_Last - (byte*)_First) >> 2);
        if (0 < count)
        {
            uint value = *_Val;
            do
            {
                int half = count / 2;
                uint* middle = _First + half;
                // When the middle value is smaller, the answer lies after it, so the search moves
                // past it and keeps count-half-1 elements. Otherwise the middle may be the answer,
                // and only the left half of size half is kept.
                if (*middle < value)
                {
                    _First = middle + 1;
                    count = -1 - half + count;
                }
                else
                {
                    count = half;
                }
            }
            while (0 < count);
        }
        // Trace for {1,3,5,7} and 5: count 4 and middle 5 keep 2 elements; then middle 3 moves
        // _First to index 2 with count 0, and index 2 is returned. A value above every element
        // returns _Last, and an empty range returns _First.
        return _First;
    }

    internal static void CopyIteratorPointer(uint** _Dest, uint** _Src)
    {
        *_Dest = *_Src;
    }

    internal static std._Nonscalar_ptr_iterator_tag GetNonScalarTagForEc(std.NativeBlock28B** b, std.NativeBlock28B** c)
    {
        // Returns an empty tag whose type selects the tagged DestroyRange overload; neither
        // argument is read.
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    internal static std._Scalar_ptr_iterator_tag GetScalarIteratorTag(byte** b, byte** c)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    internal static std.aek* PassThroughAek(std.aek* b, std.qd* c)
    {
        return b;
    }

    /// <summary>
    /// Tagged form of DestroyRange with the same 28-byte walk, advancing _First directly.
    /// </summary>
    internal static void DestroyRange(std.NativeBlock28B* _First, std.NativeBlock28B* _Last, std.re* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003)
    {
        if (_First != _Last)
        {
            do
            {
                DestroyString(_First);
                _First = (std.NativeBlock28B*)((byte*)_First + 28);
            }
            while (_First != _Last);
        }
    }

    /// <summary>
    /// Scalar-tagged byte range: no element needs teardown.
    /// </summary>
    internal static void DestroyBytes(byte* _First, byte* _Last, std.sc* _Al, std._Scalar_ptr_iterator_tag __unnamed003)
    {
    }

    internal static std._Nonscalar_ptr_iterator_tag GetNonScalarTagForMl(galmelor_foundation_classes_v1_0.ml** b, galmelor_foundation_classes_v1_0.ml** c)
    {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Same offset as GetTupleSlotAt4; the next three helpers mirror GetTupleNbAt5, GetTupleAihAt6
    /// and GetTupleUintPointer.
    /// </summary>
    internal static boost.multi_index.aig* TupleSlotPointerAt4(boost.tuples.acb* t)
    {
        return (boost.multi_index.aig*)((byte*)t + 4);
    }

    internal static boost.nb* TupleNbPointerAt5(boost.tuples.acb* t)
    {
        return (boost.nb*)((byte*)t + 5);
    }

    internal static std.aih* TupleAihPointerAt6(boost.tuples.acb* t)
    {
        return (std.aih*)((byte*)t + 6);
    }

    internal static uint* GetTupleRawPointer(boost.tuples.acb* t)
    {
        return (uint*)t;
    }

    internal static void DestroyMlRange(galmelor_foundation_classes_v1_0.ml* _First, galmelor_foundation_classes_v1_0.ml* _Last, std.sg* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003)
    {
        if (_First != _Last)
        {
            do
            {
                ReleaseMlBuffer(_First);
                _First = (galmelor_foundation_classes_v1_0.ml*)((byte*)_First + 4);
            }
            while (_First != _Last);
        }
    }

    internal static std._Nonscalar_ptr_iterator_tag GetNonScalarTagForMj(galmelor_foundation_classes_v1_0.mj** b, galmelor_foundation_classes_v1_0.mj** c)
    {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    internal static void DestroyMjRange(galmelor_foundation_classes_v1_0.mj* _First, galmelor_foundation_classes_v1_0.mj* _Last, std.sl* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003)
    {
        if (_First != _Last)
        {
            do
            {
                ReleaseMjBuffer(_First);
                _First = (galmelor_foundation_classes_v1_0.mj*)((byte*)_First + 4);
            }
            while (_First != _Last);
        }
    }

    internal static std._Nonscalar_ptr_iterator_tag GetNonScalarTagForBitFlag(MsiFieldSchema.BitFlag** b, MsiFieldSchema.BitFlag** c)
    {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    internal static void DestroyBitFlagRange(MsiFieldSchema.BitFlag* _First, MsiFieldSchema.BitFlag* _Last, std.te* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003)
    {
        if (_First != _Last)
        {
            do
            {
                DestroyBitFlagElementAndFree(_First, 0u);
                _First = (MsiFieldSchema.BitFlag*)((byte*)_First + 36);
            }
            while (_First != _Last);
        }
    }

    internal static boost.multi_index.ain* AsMultiIndexAinAlt(boost.tuples.aen* t)
    {
        return (boost.multi_index.ain*)t;
    }

    internal static std.KeyAhi* GetTupleAhiAt1Alt(boost.tuples.aen* t)
    {
        return (std.KeyAhi*)((byte*)t + 1);
    }

    /// <summary>
    /// Euclid's algorithm replaces (A, B) with (B, A mod B) until the remainder is 0 and returns
    /// the last divisor. For 12 and 18 the pairs become (18,12), (12,6), (6,0), giving 6. B is
    /// divided by before it is tested, so it must be non-zero on entry.
    /// </summary>
    internal static uint ComputeGreatestCommonDivisor(uint A, uint B)
    {
        uint divisor;
        do
        {
            divisor = B;
            B = A % B;
            A = divisor;
        }
        while (B != 0);
        return divisor;
    }

    internal static void SwapUintValues(uint* _Left, uint* _Right)
    {
        // The same-address check skips the copy when both pointers name one value.
        if (_Left != _Right)
        {
            uint value = *_Left;
            *_Left = *_Right;
            *_Right = value;
        }
    }

    internal static std.rp* PassThroughRp(std.rp* b, std.qd* c)
    {
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AlwaysFalseAel(std.ael* b, std.ael* c)
    {
        return false;
    }

    internal static void NoOpAelSwap(std.ael* x, std.ael* y)
    {
    }

    internal static void SwapNodePointers(boost.multi_index.detail.BucketNode** _Left, boost.multi_index.detail.BucketNode** _Right)
    {
        if (_Left != _Right)
        {
            boost.multi_index.detail.BucketNode* node = *_Left;
            *_Left = *_Right;
            *_Right = node;
        }
    }

    internal static void DestroyElementAt(std.re* b, std.NativeBlock28B* _Ptr)
    {
        // Tears down one 28-byte element in place without freeing its storage.
        DestroyString(_Ptr);
    }

    internal static void ConstructFoundationAt(std.sg* b, galmelor_foundation_classes_v1_0.ml* _Ptr, galmelor_foundation_classes_v1_0.ml* _Val)
    {
        // Construction goes through ConstructFoundationElementSafe, which releases _Ptr if the
        // copy throws.
        ConstructFoundationElementSafe(_Ptr, _Val);
    }

    internal static void DestroyFoundationAt(std.sg* b, galmelor_foundation_classes_v1_0.ml* _Ptr)
    {
        ReleaseMlBuffer(_Ptr);
    }

    internal static void DestroyMjAt(std.sl* b, galmelor_foundation_classes_v1_0.mj* _Ptr)
    {
        ReleaseMjBuffer(_Ptr);
    }

    internal static void DestroyBitFlagAt(std.te* b, MsiFieldSchema.BitFlag* _Ptr)
    {
        DestroyBitFlagElementAndFree(_Ptr, 0u);
    }

    internal static byte* GetIteratorCurrentByte(std.PairLc* _It)
    {
        // Reads the pointer at offset 4 of the iterator; GetIteratorCurrentEc, Ml, Mj and BitFlag
        // read the same offset for their element types.
        return *(byte**)((byte*)_It + 4);
    }

    /// <summary>
    /// Lexicographic less-than over unsigned bytes. "ab" against "abc" exhausts the first range
    /// with the second left over and returns true; "b" against "a" returns false at the first byte;
    /// equal ranges return false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CompareByteRanges(byte* _First1, byte* _Last1, byte* _First2, byte* _Last2)
    {
        for (; _First1 != _Last1; _First1++, _First2++)
        {
            if (_First2 == _Last2)
            {
                // The second range ran out first, so it is a prefix of the first and cannot order
                // after it.
                return false;
            }
            if (*_First1 < *_First2)
            {
                return true;
            }
            if (*_First2 < *_First1)
            {
                return false;
            }
        }
        return _First2 != _Last2;
    }

    internal static std.NativeBlock28B* GetIteratorCurrentEc(std.ki* _It)
    {
        return *(std.NativeBlock28B**)((byte*)_It + 4);
    }

    internal static uint* GetIteratorBase(uint** _It, std._Unchanged_checked_iterator_base_type_tag __unnamed001)
    {
        return *_It;
    }

    /// <summary>
    /// Adds the element count of [_First, _Last) to *_Off: a 12-byte distance adds 3.
    /// </summary>
    internal static void AddRangeDistance(uint* _First, uint* _Last, int* _Off)
    {
        *_Off += (int)(((byte*)_Last - (byte*)_First) >> 2);
    }

    /// <summary>
    /// Moves *_Where by _Off uint elements, which is 4*_Off bytes; a negative _Off moves backward.
    /// </summary>
    internal static void AdvanceIterator(uint** _Where, int _Off)
    {
        *_Where += _Off;
    }

    internal static std._Nonscalar_ptr_iterator_tag GetNonScalarTagForKi(std.ki* b, std.NativeBlock28B** c)
    {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    internal static galmelor_foundation_classes_v1_0.ml* GetIteratorCurrentMl(std.kj* _It)
    {
        return *(galmelor_foundation_classes_v1_0.ml**)((byte*)_It + 4);
    }

    internal static std._Nonscalar_ptr_iterator_tag GetNonScalarTagForKj(std.kj* b, galmelor_foundation_classes_v1_0.ml** c)
    {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    internal static galmelor_foundation_classes_v1_0.mj* GetIteratorCurrentMj(std.VectorIteratorKp* _It)
    {
        return *(galmelor_foundation_classes_v1_0.mj**)((byte*)_It + 4);
    }

    internal static std._Nonscalar_ptr_iterator_tag GetNonScalarTagForKp(std.VectorIteratorKp* b, galmelor_foundation_classes_v1_0.mj** c)
    {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    internal static MsiFieldSchema.BitFlag* GetIteratorCurrentBitFlag(std.ks* _It)
    {
        return *(MsiFieldSchema.BitFlag**)((byte*)_It + 4);
    }

    internal static std._Nonscalar_ptr_iterator_tag GetNonScalarTagForKs(std.ks* b, MsiFieldSchema.BitFlag** c)
    {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    internal static boost.multi_index.aig* AsMultiIndexAig(boost.tuples.aem* t)
    {
        // The first member sits at offset 0; the next two helpers return offsets 1 and 2.
        return (boost.multi_index.aig*)t;
    }

    internal static boost.nb* GetTupleNbAt1(boost.tuples.aem* t)
    {
        return (boost.nb*)((byte*)t + 1);
    }

    internal static std.aih* GetTupleAihAt2(boost.tuples.aem* t)
    {
        return (std.aih*)((byte*)t + 2);
    }

    internal static std.KeyAhi* AsStdAhi(boost.tuples.aga* t)
    {
        return (std.KeyAhi*)t;
    }

    internal static void NoOpAelMove(std.ael* _Left, std.ael* _Right)
    {
    }

    internal static void DestroyElement(std.NativeBlock28B* _Ptr)
    {
        DestroyString(_Ptr);
    }

    /// <summary>
    /// Same guard as ConstructElementSafe, copying through AssignPoolHandle. If that call throws,
    /// the memory at _Ptr is released with the two-argument delete before the exception propagates.
    /// </summary>
    internal static void ConstructFoundationElementSafe(galmelor_foundation_classes_v1_0.ml* _Ptr, galmelor_foundation_classes_v1_0.ml* _Val)
    {
        void* memory = _Ptr;
        galmelor_foundation_classes_v1_0.ml* target = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                AssignPoolHandle(_Ptr, _Val);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(target, memory);
            }
        }
    }

    internal static void DestroyFoundationElement(galmelor_foundation_classes_v1_0.ml* _Ptr)
    {
        // Teardown only; the storage stays with the caller.
        ReleaseMlBuffer(_Ptr);
    }

    internal static void DestroyMjElement(galmelor_foundation_classes_v1_0.mj* _Ptr)
    {
        ReleaseMjBuffer(_Ptr);
    }

    internal static void DestroyBitFlagElement(MsiFieldSchema.BitFlag* _Ptr)
    {
        DestroyBitFlagElementAndFree(_Ptr, 0u);
    }

    /// <summary>
    /// Destroys the element, frees it only when bit 0 of c is set, and returns b either way.
    /// </summary>
    internal static void* DestroyElementAndFree(std.NativeBlock28B* b, uint c)
    {
        DestroyString(b);
        if ((c & 1) != 0)
        {
            delete(b);
        }
        return b;
    }

    internal static void* DestroyFoundationElementAndFree(galmelor_foundation_classes_v1_0.ml* b, uint c)
    {
        ReleaseMlBuffer(b);
        if ((c & 1) != 0)
        {
            delete(b);
        }
        return b;
    }

    internal static void* DestroyMjElementAndFree(galmelor_foundation_classes_v1_0.mj* b, uint c)
    {
        ReleaseMjBuffer(b);
        if ((c & 1) != 0)
        {
            delete(b);
        }
        return b;
    }

    internal static void* DestroyBitFlagElementAndFree(MsiFieldSchema.BitFlag* b, uint c)
    {
        // Treats the start of the 36-byte element as a 28-byte string block, so only that leading
        // part is torn down before the optional free.
        DestroyString((std.NativeBlock28B*)b);
        if ((c & 1) != 0)
        {
            delete(b);
        }
        return b;
    }

    internal static void DestroyBitFlagSlot(MsiFieldSchema.BitFlag* b)
    {
        // Teardown of the leading string block only, with no free.
        DestroyString((std.NativeBlock28B*)b);
    }

    internal static void AssignMjElement(std.sl* b, galmelor_foundation_classes_v1_0.mj* _Ptr, galmelor_foundation_classes_v1_0.mj* _Val)
    {
        // Delegates to ConstructGuardedMj; b is not read. AssignBitFlagElement does the same
        // through ConstructGuardedBitFlag.
        ConstructGuardedMj(_Ptr, _Val);
    }

    internal static void AssignBitFlagElement(std.te* b, MsiFieldSchema.BitFlag* _Ptr, MsiFieldSchema.BitFlag* _Val)
    {
        ConstructGuardedBitFlag(_Ptr, _Val);
    }
}
