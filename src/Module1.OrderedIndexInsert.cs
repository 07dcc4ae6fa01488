internal partial class Module1
{
    /// <summary>
    /// Finds where a new row goes in a non-unique ordered index keyed by KeyMi. It walks down from
    /// the root. At each node it goes left when KeyLess(key, nodeKey) holds and right otherwise, so
    /// a key equal to an existing one lands to the right, after its duplicates. The loop ends on a
    /// null child. The last node visited becomes the parent, and the last direction taken becomes
    /// the side. Example: inserting 5 where the root is 7 and its left child is 3 gives left, then
    /// right, so the parent is 3 and the side is to_right.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool LocateFileInsertPosition(boost.multi_index.detail.IndexAzq *index, std.KeyMi *key, boost.multi_index.detail.IndexAzq.link_info *info, boost.multi_index.detail.ordered_non_unique_tag tag)
    {
        boost.multi_index.detail.OrderedIndexNode *node;
        bool goesLeft;

        // The parent starts as the header node that GetFileIndexHeader also reads. If the tree is
        // empty, that header is written out as the parent with side to_left.
        boost.multi_index.detail.OrderedIndexNode *parent = (boost.multi_index.detail.OrderedIndexNode *)(*(int*)((nint)(Module1.RecoverSetHeader((boost.multi_index.detail.IndexAci *)index)) + 4));
        node = Module1.GetFileIndexRoot(index);
        boost.multi_index.detail.ordered_index_side side = boost.multi_index.detail.ordered_index_side.to_left;
        if (node != null) {
            do {
                parent = node;
                // The extractor sits 4 bytes into the index. Each node is treated as the FileRow
                // it holds, so its key can be compared.
                std.KeyMi *nodeKey = Module1.GetFileKey((boost.multi_index.FileKeyExtractor *)((nint)index + 4), (InstEdNET.FileRow *)node);
                goesLeft = Module1.KeyLess(key, nodeKey);
                // The child links at offsets 52 and 56 point at the node's embedded link block,
                // not at the node. NodeFromValueLink48 maps them back to the full node, and a null
                // link ends the loop.
                node = Module1.NodeFromValueLink48((boost.multi_index.detail.IndexNodeBase *)((goesLeft != false) ? (*(int*)((nint)node + 52)) : (*(int*)((nint)node + 56))));
            }
            while (node != null);
            // Only the final comparison decides the side. Earlier turns only chose the path.
            if (goesLeft == false) {
                side = boost.multi_index.detail.ordered_index_side.to_right;
            }
        }

        *(int*)info = ((int)(side));
        *(int*)((nint)info + 4) = (int)Module1.ValueLinkPointer48(parent);
        // Always returns true, because a non-unique index never rejects a key. The result is the
        // two-word info record: side first, then the parent's link address from
        // ValueLinkPointer48, which is the inverse of NodeFromValueLink48.
        return true;
    }

    /// <summary>
    /// Returns the same header node that the insert search uses as its starting parent. It does
    /// this by reading the word 4 bytes past what RecoverSetHeader returns.
    /// </summary>
    internal static unsafe boost.multi_index.detail.FileTreeNode *GetFileIndexHeader(boost.multi_index.detail.FileIndex *index)
    {
        return (boost.multi_index.detail.FileTreeNode *)(*(int*)((nint)(Module1.RecoverSetHeader((boost.multi_index.detail.IndexAci *)index)) + 4));
    }

    /// <summary>
    /// Returns the index pointer unchanged. The tail and allocator arguments are not used.
    /// </summary>
    internal static unsafe boost.multi_index.detail.IndexAci *ToIndexBase(boost.multi_index.detail.IndexAci *index, boost.tuples.null_type *tail, std.NativeBufferStruct *allocator)
    {
        return index;
    }

    /// <summary>
    /// Writes the address of offset 36 into the result word and returns the result, so the caller
    /// can reach the color through it. GetFileParentRef hands out this same address, so color and
    /// parent share one word in this node layout.
    /// </summary>
    internal static unsafe boost.multi_index.detail.OrderedNodeImpl.color_ref *GetFileColorRef(boost.multi_index.detail.FileTreeNode *node, boost.multi_index.detail.OrderedNodeImpl.color_ref *result)
    {
        *(int*)result = ((int)((nint)node + 36));
        return result;
    }

    /// <summary>
    /// Points at the same word as GetFileColorRef, offset 36. Parent and color are read and written
    /// through a single field.
    /// </summary>
    internal static unsafe boost.multi_index.detail.OrderedNodeImpl.parent_ref *GetFileParentRef(boost.multi_index.detail.FileTreeNode *node, boost.multi_index.detail.OrderedNodeImpl.parent_ref *result)
    {
        *(int*)result = ((int)((nint)node + 36));
        return result;
    }

    /// <summary>
    /// The left link is the word at offset 40, 4 bytes past the shared parent and color word.
    /// LocateFileRangeInsertPosition reads this same offset when it goes left.
    /// </summary>
    internal static unsafe boost.multi_index.detail.IndexNodeBase **GetFileLeftRef(boost.multi_index.detail.FileTreeNode *node)
    {
        return ((boost.multi_index.detail.IndexNodeBase **)((nint)node + 40));
    }

    /// <summary>
    /// The right link is at offset 44, right after the left link at 40.
    /// </summary>
    internal static unsafe boost.multi_index.detail.IndexNodeBase **GetFileRightRef(boost.multi_index.detail.FileTreeNode *node)
    {
        return ((boost.multi_index.detail.IndexNodeBase **)((nint)node + 44));
    }

    /// <summary>
    /// Maps a hash to a bucket as hash modulo the bucket count held in the first word. For example,
    /// hash 23 with 7 buckets gives bucket 2. A count of zero makes the unsigned modulo throw
    /// DivideByZeroException, so the table must have at least one bucket before this is called.
    /// </summary>
    internal static unsafe uint ComputeBucket(boost.multi_index.detail.BucketArray *buckets, uint hash)
    {
        return hash % ((uint)(*(int*)buckets));
    }

    /// <summary>
    /// Swaps two bucket arrays. The count in the first word is exchanged directly, and the lists 4
    /// bytes in are exchanged through SwapBucketLists.
    /// </summary>
    internal static unsafe void SwapBuckets(boost.multi_index.detail.BucketArray *buckets, boost.multi_index.detail.BucketArray *other)
    {
        // The address check skips the count swap when both arguments are the same object.
        // SwapBucketLists still runs, and it makes the same check itself.
        if ((nint)buckets != (nint)other) {
            uint size = ((uint)(*(int*)buckets));
            *(int*)buckets = *(int*)other;
            *(int*)other = ((int)(size));
        }

        Module1.SwapBucketLists((boost.multi_index.detail.BucketList *)((nint)buckets + 4), (boost.multi_index.detail.BucketList *)((nint)other + 4));
    }

    /// <summary>
    /// Same descent as LocateFileInsertPosition, for the component index. The header comes from
    /// RecoverIndexHeader, and the key is read through an extractor 2 bytes into the index. Each
    /// node's link block is at offset 32, with left and right children at 36 and 40. A key equal to
    /// an existing one still goes right, and the result is always true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool LocateComponentInsertPosition(boost.multi_index.detail.ComponentIndexHeader *index, std.KeyMi *key, boost.multi_index.detail.ComponentIndexHeader.link_info *info, boost.multi_index.detail.ordered_non_unique_tag tag)
    {
        boost.multi_index.detail.IndexAwt *node;
        bool goesLeft;

        boost.multi_index.detail.IndexAwt *parent = (boost.multi_index.detail.IndexAwt *)(*(int*)((nint)(Module1.RecoverIndexHeader((boost.multi_index.detail.ComponentIndexBase *)index)) + 4));
        node = Module1.GetComponentIndexRoot(index);
        boost.multi_index.detail.ordered_index_side side = boost.multi_index.detail.ordered_index_side.to_left;
        if (node != null) {
            do {
                parent = node;
                // The KeyMi for each visited node comes from the ComponentRow stored in it. The
                // comparison is KeyLess(new, existing), so a tie counts as not less and the walk
                // goes right.
                std.KeyMi *nodeKey = Module1.GetComponentKey((boost.multi_index.ComponentKeyExtractor *)((nint)index + 2), (InstEdNET.ComponentRow *)node);
                goesLeft = Module1.KeyLess(key, nodeKey);
                // NodeFromLink32 turns the child's link address back into the node, and
                // LinkPointer32 below does the reverse for the chosen parent.
                node = Module1.NodeFromLink32((boost.multi_index.detail.IndexNodeBase *)((goesLeft != false) ? (*(int*)((nint)node + 36)) : (*(int*)((nint)node + 40))));
            }
            while (node != null);
            if (goesLeft == false) {
                side = boost.multi_index.detail.ordered_index_side.to_right;
            }
        }

        *(int*)info = ((int)(side));
        *(int*)((nint)info + 4) = (int)Module1.LinkPointer32(parent);
        return true;
    }

    /// <summary>
    /// Returns the component tree's header node. This is the same starting parent that
    /// LocateComponentInsertPosition uses for an empty tree.
    /// </summary>
    internal static unsafe boost.multi_index.detail.ComponentTreeNode *GetComponentIndexHeader(boost.multi_index.detail.ComponentIndex *index)
    {
        return (boost.multi_index.detail.ComponentTreeNode *)(*(int*)((nint)(Module1.RecoverIndexHeader((boost.multi_index.detail.ComponentIndexBase *)index)) + 4));
    }

    /// <summary>
    /// Releases the ComponentRow held in the node through ReleaseComponentRow. The index argument
    /// is not used.
    /// </summary>
    internal static unsafe void FreeComponentNode(boost.multi_index.detail.ComponentIndexBase *index, boost.multi_index.detail.ComponentNode2 *node)
    {
        Module1.ReleaseComponentRow((InstEdNET.ComponentRow*) node);
    }

    /// <summary>
    /// Component tree nodes keep their shared color and parent word at offset 20. Both this and
    /// GetComponentParentRef write that address into the result.
    /// </summary>
    internal static unsafe boost.multi_index.detail.OrderedNodeImpl.color_ref *GetComponentColorRef(boost.multi_index.detail.ComponentTreeNode *node, boost.multi_index.detail.OrderedNodeImpl.color_ref *result)
    {
        *(int*)result = ((int)((nint)node + 20));
        return result;
    }

    /// <summary>
    /// Returns a reference to the same word at offset 20 as GetComponentColorRef.
    /// </summary>
    internal static unsafe boost.multi_index.detail.OrderedNodeImpl.parent_ref *GetComponentParentRef(boost.multi_index.detail.ComponentTreeNode *node, boost.multi_index.detail.OrderedNodeImpl.parent_ref *result)
    {
        *(int*)result = ((int)((nint)node + 20));
        return result;
    }

    /// <summary>
    /// The left link is at offset 24. LocateComponentRangePosition follows this same offset for a
    /// left turn.
    /// </summary>
    internal static unsafe boost.multi_index.detail.IndexNodeBase **GetComponentLeftRef(boost.multi_index.detail.ComponentTreeNode *node)
    {
        return ((boost.multi_index.detail.IndexNodeBase **)((nint)node + 24));
    }

    /// <summary>
    /// The right link is at offset 28, which matches the right-turn offset in
    /// LocateComponentRangePosition.
    /// </summary>
    internal static unsafe boost.multi_index.detail.IndexNodeBase **GetComponentRightRef(boost.multi_index.detail.ComponentTreeNode *node)
    {
        return ((boost.multi_index.detail.IndexNodeBase **)((nint)node + 28));
    }

    /// <summary>
    /// Insert search for the media index keyed by a plain int. The header comes from
    /// SetFromHeaderLinkHelper, and order comes from GetMediaOrder through an extractor 2 bytes
    /// into the index. It goes left only when key is strictly less than the node's value. Example:
    /// key 4 against node values 4 then 6 goes right at 4, then left at 6, ending with side to_left
    /// under 6. Always returns true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool LocateMediaInsertPosition(boost.multi_index.detail.MediaIndexHeader *index, int key, boost.multi_index.detail.MediaIndexHeader.link_info *info, boost.multi_index.detail.ordered_non_unique_tag tag)
    {
        boost.multi_index.detail.IndexAwx *node;
        bool goesLeft;

        boost.multi_index.detail.IndexAwx *parent = (boost.multi_index.detail.IndexAwx *)(*(int*)((nint)(Module1.SetFromHeaderLinkHelper((boost.multi_index.detail.IndexHolder *)index)) + 4));
        node = Module1.GetMediaIndexRoot(index);
        boost.multi_index.detail.ordered_index_side side = boost.multi_index.detail.ordered_index_side.to_left;
        if (node != null) {
            do {
                parent = node;
                goesLeft = key < Module1.GetMediaOrder((boost.multi_index.MediaOrderExtractor *)((nint)index + 2), (InstEdNET.MediaRow *)node);
                // Children are at offsets 24 and 28 around a link block at 20. NodeFromLink20Of
                // and LinkPointer20Of convert between the link block and the node.
                node = Module1.NodeFromLink20Of((boost.multi_index.detail.IndexNodeBase *)((goesLeft != false) ? (*(int*)((nint)node + 24)) : (*(int*)((nint)node + 28))));
            }
            while (node != null);
            if (goesLeft == false) {
                side = boost.multi_index.detail.ordered_index_side.to_right;
            }
        }

        *(int*)info = ((int)(side));
        *(int*)((nint)info + 4) = (int)Module1.LinkPointer20Of(parent);
        return true;
    }

    /// <summary>
    /// Has no body, so calling it leaves the node and any row data untouched.
    /// </summary>
    internal static unsafe void ReleaseMediaNode(boost.multi_index.detail.IndexHolder *index, boost.multi_index.detail.MediaNode *node)
    {
    }

    /// <summary>
    /// In media tree nodes the shared color and parent word is at offset 8. GetMediaNodeBase also
    /// returns offset 8, so the link block starts with this word.
    /// </summary>
    internal static unsafe boost.multi_index.detail.OrderedNodeImpl.color_ref *GetMediaColorRef(boost.multi_index.detail.MediaTreeNode *node, boost.multi_index.detail.OrderedNodeImpl.color_ref *result)
    {
        *(int*)result = ((int)((nint)node + 8));
        return result;
    }

    /// <summary>
    /// Points at the same offset-8 word as GetMediaColorRef.
    /// </summary>
    internal static unsafe boost.multi_index.detail.OrderedNodeImpl.parent_ref *GetMediaParentRef(boost.multi_index.detail.MediaTreeNode *node, boost.multi_index.detail.OrderedNodeImpl.parent_ref *result)
    {
        *(int*)result = ((int)((nint)node + 8));
        return result;
    }

    /// <summary>
    /// The left link is at offset 12. LocateMediaSearchPosition reads this same offset on a left
    /// turn.
    /// </summary>
    internal static unsafe boost.multi_index.detail.IndexNodeBase **GetMediaLeftRef(boost.multi_index.detail.MediaTreeNode *node)
    {
        return ((boost.multi_index.detail.IndexNodeBase **)((nint)node + 12));
    }

    /// <summary>
    /// The right link is at offset 16, which matches the right-turn read in
    /// LocateMediaSearchPosition.
    /// </summary>
    internal static unsafe boost.multi_index.detail.IndexNodeBase **GetMediaRightRef(boost.multi_index.detail.MediaTreeNode *node)
    {
        return ((boost.multi_index.detail.IndexNodeBase **)((nint)node + 16));
    }

    /// <summary>
    /// Converts a media node to its link block by adding 8. A null node stays null instead of
    /// becoming address 8. ToMediaNode undoes this by subtracting 8.
    /// </summary>
    internal static unsafe boost.multi_index.detail.IndexNodeBase *GetMediaNodeBase(boost.multi_index.detail.MediaTreeNode *node)
    {
        return ((boost.multi_index.detail.IndexNodeBase *)((node != null) ? ((nint)node + 8) : (nint)0));
    }

    /// <summary>
    /// Insert search for the directory index. The key extractor is the index pointer itself, with
    /// no offset. Node link blocks are at 8, with children at 12 and 16. NodeFromLink8 and
    /// LinkPointer8 convert between link and node. As in the other searches, ties go right, and the
    /// function always reports success.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool LocateDirectoryInsertPosition(boost.multi_index.detail.DirectoryIndexHeader *index, std.KeyMi *key, boost.multi_index.detail.DirectoryIndexHeader.link_info *info, boost.multi_index.detail.ordered_non_unique_tag tag)
    {
        boost.multi_index.detail.DirectoryTreeNode *node;
        bool goesLeft;

        boost.multi_index.detail.DirectoryTreeNode *parent = (boost.multi_index.detail.DirectoryTreeNode *)(*(int*)((nint)(Module1.RecoverRankedHeader((boost.multi_index.detail.DirectoryIndexBase *)index)) + 4));
        node = Module1.GetDirectoryIndexRoot(index);
        boost.multi_index.detail.ordered_index_side side = boost.multi_index.detail.ordered_index_side.to_left;
        if (node != null) {
            do {
                parent = node;
                std.KeyMi *nodeKey = Module1.GetDirectoryKey((boost.multi_index.DirectoryKeyExtractor *)index, (InstEdNET.DirectoryRow *)node);
                goesLeft = Module1.KeyLess(key, nodeKey);
                node = Module1.NodeFromLink8((boost.multi_index.detail.IndexNodeBase *)((goesLeft != false) ? (*(int*)((nint)node + 12)) : (*(int*)((nint)node + 16))));
            }
            while (node != null);
            if (goesLeft == false) {
                side = boost.multi_index.detail.ordered_index_side.to_right;
            }
        }

        *(int*)info = ((int)(side));
        *(int*)((nint)info + 4) = (int)Module1.LinkPointer8(parent);
        return true;
    }

    /// <summary>
    /// Has no body; the node passed in is not touched.
    /// </summary>
    internal static unsafe void ReleaseDirectoryNode(boost.multi_index.detail.DirectoryIndexBase *index, boost.multi_index.detail.DirectoryNode *node)
    {
    }

    /// <summary>
    /// Has no body, like ReleaseDirectoryNode.
    /// </summary>
    internal static unsafe void ReleaseDirectoryHeader(boost.multi_index.detail.DirectoryIndexBase *index, boost.multi_index.detail.DirectoryNode *node)
    {
    }

    /// <summary>
    /// Reinterprets the tuple pointer as its base type without changing the address.
    /// </summary>
    internal static unsafe boost.tuples.TupleBase2 *AsTupleBase(boost.tuples.TupleBap *tuple)
    {
        return ((boost.tuples.TupleBase2 *)tuple);
    }

    /// <summary>
    /// Returns the tail argument as given. The tuple is not read.
    /// </summary>
    internal static unsafe boost.tuples.null_type *GetTupleTail(boost.tuples.TupleBap *tuple, boost.tuples.null_type *tail)
    {
        return tail;
    }

    /// <summary>
    /// Allocates a small proxy block. The proxy's first word points back at the container, and the
    /// container's first word points at the proxy, so each can find the other. The allocator
    /// argument is not used.
    /// </summary>
    internal static unsafe std.AuxContainer *CreateAuxContainer(std.AuxContainer *container, std.NativeVectorStruct *allocator)
    {
        std._Aux_cont *proxy;
        void* memory = (void*)Module1.AllocateMemory(((uint)(1)), 0);
        bool constructed = false;
        try {
            // If the allocation returns null, no back-pointer is written and the container ends up
            // holding a null proxy.
            if (memory != null) {
                *(int*)memory = (int)container;
                proxy = (std._Aux_cont *)memory;
            }
            else {
                proxy = null;
            }

            // The flag is set only after construction finishes. If an exception escaped before
            // this point, the finally block would free the block instead of leaking it.
            constructed = true;
        }
        finally {
            if (!constructed) {
                Module1.delete(memory, memory);
            }
        }

        *(int*)container = (int)proxy;
        return container;
    }

    /// <summary>
    /// Same proxy setup as CreateAuxContainer, for the deque container. The allocation, the two-way
    /// link and the cleanup on an exception are all identical.
    /// </summary>
    internal static unsafe std.DequeAuxContainer *CreateAuxContainerOf(std.DequeAuxContainer *container, std.NativeDequeStruct *allocator)
    {
        std._Aux_cont *proxy;
        void* memory = (void*)Module1.AllocateMemory(((uint)(1)), 0);
        bool constructed = false;
        try {
            if (memory != null) {
                *(int*)memory = (int)container;
                proxy = (std._Aux_cont *)memory;
            }
            else {
                proxy = null;
            }

            constructed = true;
        }
        finally {
            if (!constructed) {
                Module1.delete(memory, memory);
            }
        }

        *(int*)container = (int)proxy;
        return container;
    }

    /// <summary>
    /// Clears only the first word of the link info, the side field. Any parent link stored after it
    /// is left as it was.
    /// </summary>
    internal static unsafe boost.multi_index.detail.LinkIndexBase.link_info *ResetLinkInfo(boost.multi_index.detail.LinkIndexBase.link_info *info)
    {
        *(int*)info = 0;
        return info;
    }

    /// <summary>
    /// Records count at offset 4 and the bucket array at offset 8. A count of zero allocates
    /// nothing and stores a null array, so later code must check the count before indexing.
    /// FreeBuckets uses the same count to decide whether to delete.
    /// </summary>
    internal static unsafe boost.multi_index.detail.BucketStorage *AllocateBuckets(boost.multi_index.detail.BucketStorage *storage, std.ValueQq *allocator, uint count)
    {
        *(int*)((nint)storage + 4) = ((int)(count));
        uint *array = ((count != 0u) ? (uint *)Module1.AllocateBucketMemory(count, ((uint)(0))) : (uint *)0);
        *(int*)((nint)storage + 8) = ((int)(array));
        return storage;
    }

    /// <summary>
    /// Deletes the array only when the stored count is nonzero. This mirrors AllocateBuckets, which
    /// left the array null for zero, so the count at offset 4 and the array at offset 8 must be
    /// kept in step.
    /// </summary>
    internal static unsafe void FreeBuckets(boost.multi_index.detail.BucketStorage *storage)
    {
        if (*(int*)((nint)storage + 4) != 0) {
            Module1.delete((void*)(*(int*)((nint)storage + 8)));
        }
    }

    /// <summary>
    /// Returns the array from offset 8. It is null when the storage was set up with a count of
    /// zero.
    /// </summary>
    internal static unsafe uint *GetBucketArray(boost.multi_index.detail.BucketStorage *storage)
    {
        return (uint *)(*(int*)((nint)storage + 8));
    }

    /// <summary>
    /// Zeroes only the first word of the hashed link info.
    /// </summary>
    internal static unsafe boost.multi_index.detail.IndexAep.link_info *ResetHashedLinkInfo(boost.multi_index.detail.IndexAep.link_info *info)
    {
        *(int*)info = 0;
        return info;
    }

    /// <summary>
    /// Same layout and zero-count rule as AllocateBuckets: count at offset 4, and an array at
    /// offset 8 only when count is nonzero.
    /// </summary>
    internal static unsafe boost.multi_index.detail.FileBucketStorage *AllocateBucketsFor(boost.multi_index.detail.FileBucketStorage *storage, std.NativeBufferStruct *allocator, uint count)
    {
        *(int*)((nint)storage + 4) = ((int)(count));
        uint *array = ((count != 0u) ? (uint *)Module1.AllocateBucketMemory(count, ((uint)(0))) : (uint *)0);
        *(int*)((nint)storage + 8) = ((int)(array));
        return storage;
    }

    /// <summary>
    /// Pairs with AllocateBucketsFor. It frees only when the count at offset 4 shows an array was
    /// allocated.
    /// </summary>
    internal static unsafe void FreeBucketsFor(boost.multi_index.detail.FileBucketStorage *storage)
    {
        if (*(int*)((nint)storage + 4) != 0) {
            Module1.delete((void*)(*(int*)((nint)storage + 8)));
        }
    }

    /// <summary>
    /// Returns the bucket array at offset 8, which may be null.
    /// </summary>
    internal static unsafe uint *GetBucketArrayFor(boost.multi_index.detail.FileBucketStorage *storage)
    {
        return (uint *)(*(int*)((nint)storage + 8));
    }

    /// <summary>
    /// Resets the side word that LocateFileInsertPosition writes first.
    /// </summary>
    internal static unsafe boost.multi_index.detail.IndexAzq.link_info *ResetOrderedLinkInfo(boost.multi_index.detail.IndexAzq.link_info *info)
    {
        *(int*)info = 0;
        return info;
    }

    /// <summary>
    /// Resets the side word that LocateComponentInsertPosition fills in.
    /// </summary>
    internal static unsafe boost.multi_index.detail.ComponentIndexHeader.link_info *ResetRangedLinkInfo(boost.multi_index.detail.ComponentIndexHeader.link_info *info)
    {
        *(int*)info = 0;
        return info;
    }

    /// <summary>
    /// Resets the side word that LocateMediaInsertPosition fills in.
    /// </summary>
    internal static unsafe boost.multi_index.detail.MediaIndexHeader.link_info *ResetSequencedLinkInfo(boost.multi_index.detail.MediaIndexHeader.link_info *info)
    {
        *(int*)info = 0;
        return info;
    }

    /// <summary>
    /// Resets the side word that LocateDirectoryInsertPosition fills in.
    /// </summary>
    internal static unsafe boost.multi_index.detail.DirectoryIndexHeader.link_info *ResetRankedLinkInfo(boost.multi_index.detail.DirectoryIndexHeader.link_info *info)
    {
        *(int*)info = 0;
        return info;
    }

    /// <summary>
    /// Steps back 8 bytes from a link block to the node that holds it. A null link maps to null.
    /// </summary>
    internal static unsafe boost.multi_index.detail.IndexNodeAhc *GetNodeHeader(boost.multi_index.detail.IndexNodeBase *node)
    {
        return ((boost.multi_index.detail.IndexNodeAhc *)((node != null) ? ((nint)node - 8) : (nint)0));
    }

    /// <summary>
    /// Reinterprets the key holder as the two-word tuple that CompareLeft and CompareRight read.
    /// </summary>
    internal static unsafe boost.tuples.TupleAhy *AsTupleValue(boost.multi_index.detail.KeyTupleHolder *value)
    {
        return ((boost.tuples.TupleAhy *)value);
    }

    internal static unsafe boost.tuples.TupleAhy *PassThroughTuple(boost.multi_index.detail.IndexBbe *extractor, boost.tuples.TupleAhy *tuple)
    {
        return tuple;
    }

    /// <summary>
    /// Strict ordering on two unsigned words: compare the first word, and use the second only when
    /// the first words tie. Examples: (1,9) before (2,0) is true; (2,3) before (2,5) is true. Equal
    /// pairs give false, so the order stays strict. The predicate argument is not read.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CompareLeft(IndexPredicates.LeftIndexPredicate *predicate, boost.tuples.TupleAhy *left, boost.tuples.TupleAhy *right)
    {
        uint rightFirst;
        uint leftFirst = ((uint)(*(int*)left));
        rightFirst = ((uint)(*(int*)right));
        if (leftFirst < rightFirst) {
            return true;
        }

        if (rightFirst < leftFirst) {
            return false;
        }

        // Reached only when the first words are equal. The comparison is unsigned, so a value with
        // the high bit set sorts after small values.
        return ((uint)(*(int*)((nint)left + 4))) < ((uint)(*(int*)((nint)right + 4)));
    }

    /// <summary>
    /// Returns the allocator argument. The container is not read.
    /// </summary>
    internal static unsafe std.ValueQq *ReturnAllocatorQq(boost.multi_index.IndexQk *container, std.ValueQq *allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Swaps the word at offset 4 and the pointer at offset 8 between two objects. Each swap is
    /// skipped when both addresses are the same, so swapping an object with itself does nothing.
    /// </summary>
    internal static unsafe void SwapNodeLinks(boost.multi_index.detail.IndexAcf *first, boost.multi_index.detail.IndexAcf *second)
    {
        uint *firstSize = ((uint *)((nint)first + 4));
        uint *secondSize = ((uint *)((nint)second + 4));
        if ((nint)firstSize != (nint)secondSize) {
            uint size = ((uint)(*(int*)firstSize));
            *(int*)firstSize = *(int*)secondSize;
            *(int*)secondSize = ((int)(size));
        }

        boost.multi_index.detail.BucketNode **firstBuckets = ((boost.multi_index.detail.BucketNode **)((nint)first + 8));
        boost.multi_index.detail.BucketNode **secondBuckets = ((boost.multi_index.detail.BucketNode **)((nint)second + 8));
        if ((nint)firstBuckets != (nint)secondBuckets) {
            boost.multi_index.detail.BucketNode *buckets = (boost.multi_index.detail.BucketNode *)(*(int*)firstBuckets);
            *(int*)firstBuckets = *(int*)secondBuckets;
            *(int*)secondBuckets = ((int)(buckets));
        }
    }

    internal static unsafe std.NativeBufferStruct *GetAllocatorOf(boost.multi_index.IndexNd *container, std.NativeBufferStruct *allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Insert search over the file index by an int value from GetFileOrder. It goes left only when
    /// key is strictly less than that value. Children are at offsets 40 and 44 around the link
    /// block at 36, matching GetFileLeftRef and GetFileRightRef. Always returns true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool LocateFileRangeInsertPosition(boost.multi_index.detail.FileIndex *index, int key, boost.multi_index.detail.FileIndex.link_info *info, boost.multi_index.detail.ordered_non_unique_tag tag)
    {
        boost.multi_index.detail.FileTreeNode *node;
        bool goesLeft;

        boost.multi_index.detail.FileTreeNode *parent = (boost.multi_index.detail.FileTreeNode *)(*(int*)((nint)(Module1.RecoverSetHeader((boost.multi_index.detail.IndexAci *)index)) + 4));
        node = Module1.GetFileRangeRoot(index);
        boost.multi_index.detail.ordered_index_side side = boost.multi_index.detail.ordered_index_side.to_left;
        if (node != null) {
            do {
                parent = node;
                goesLeft = key < Module1.GetFileOrder((boost.multi_index.FileOrderExtractor *)((nint)index + 2), (InstEdNET.FileRow *)node);
                node = Module1.NodeFromValueLink36((boost.multi_index.detail.IndexNodeBase *)((goesLeft != false) ? (*(int*)((nint)node + 40)) : (*(int*)((nint)node + 44))));
            }
            while (node != null);
            if (goesLeft == false) {
                side = boost.multi_index.detail.ordered_index_side.to_right;
            }
        }

        *(int*)info = ((int)(side));
        *(int*)((nint)info + 4) = (int)Module1.ValueLinkPointer36(parent);
        return true;
    }

    /// <summary>
    /// Range tree nodes keep their shared color and parent word at offset 24.
    /// LocateDirectoryRangePosition uses the link block at this same offset.
    /// </summary>
    internal static unsafe boost.multi_index.detail.OrderedNodeImpl.color_ref *GetRangeColorRef(boost.multi_index.detail.RangeTreeNode *node, boost.multi_index.detail.OrderedNodeImpl.color_ref *result)
    {
        *(int*)result = ((int)((nint)node + 24));
        return result;
    }

    /// <summary>
    /// Hands out the same offset-24 word as GetRangeColorRef.
    /// </summary>
    internal static unsafe boost.multi_index.detail.OrderedNodeImpl.parent_ref *GetRangeParentRef(boost.multi_index.detail.RangeTreeNode *node, boost.multi_index.detail.OrderedNodeImpl.parent_ref *result)
    {
        *(int*)result = ((int)((nint)node + 24));
        return result;
    }

    /// <summary>
    /// The left link is at offset 28, the left-turn offset used in LocateDirectoryRangePosition.
    /// </summary>
    internal static unsafe boost.multi_index.detail.IndexNodeBase **GetRangeLeftRef(boost.multi_index.detail.RangeTreeNode *node)
    {
        return ((boost.multi_index.detail.IndexNodeBase **)((nint)node + 28));
    }

    /// <summary>
    /// Exchanges the count at offset 4 and the bucket pointer at offset 8 of two lists. The address
    /// checks make a self-swap harmless. SwapBuckets depends on this when it is given the same
    /// array twice.
    /// </summary>
    internal static unsafe void SwapBucketLists(boost.multi_index.detail.BucketList *first, boost.multi_index.detail.BucketList *second)
    {
        uint *firstSize = ((uint *)((nint)first + 4));
        uint *secondSize = ((uint *)((nint)second + 4));
        if ((nint)firstSize != (nint)secondSize) {
            uint size = ((uint)(*(int*)firstSize));
            *(int*)firstSize = *(int*)secondSize;
            *(int*)secondSize = ((int)(size));
        }

        boost.multi_index.detail.BucketNode **firstBuckets = ((boost.multi_index.detail.BucketNode **)((nint)first + 8));
        boost.multi_index.detail.BucketNode **secondBuckets = ((boost.multi_index.detail.BucketNode **)((nint)second + 8));
        if ((nint)firstBuckets != (nint)secondBuckets) {
            boost.multi_index.detail.BucketNode *buckets = (boost.multi_index.detail.BucketNode *)(*(int*)firstBuckets);
            *(int*)firstBuckets = *(int*)secondBuckets;
            *(int*)secondBuckets = ((int)(buckets));
        }
    }

    /// <summary>
    /// Insert search for the component index keyed by an int from GetComponentOrder. The extractor
    /// is the index itself. Children are at offsets 24 and 28, matching GetComponentLeftRef and
    /// GetComponentRightRef. Equal values go right, and the function always returns true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool LocateComponentRangePosition(boost.multi_index.detail.ComponentIndex *index, int key, boost.multi_index.detail.ComponentIndex.link_info *info, boost.multi_index.detail.ordered_non_unique_tag tag)
    {
        boost.multi_index.detail.ComponentTreeNode *node;
        bool goesLeft;

        boost.multi_index.detail.ComponentTreeNode *parent = (boost.multi_index.detail.ComponentTreeNode *)(*(int*)((nint)(Module1.RecoverIndexHeader((boost.multi_index.detail.ComponentIndexBase *)index)) + 4));
        node = Module1.GetComponentRangeRoot(index);
        boost.multi_index.detail.ordered_index_side side = boost.multi_index.detail.ordered_index_side.to_left;
        if (node != null) {
            do {
                parent = node;
                goesLeft = key < Module1.GetComponentOrder((boost.multi_index.ComponentOrderExtractor *)index, (InstEdNET.ComponentRow *)node);
                node = Module1.NodeFromLink20((boost.multi_index.detail.IndexNodeBase *)((goesLeft != false) ? (*(int*)((nint)node + 24)) : (*(int*)((nint)node + 28))));
            }
            while (node != null);
            if (goesLeft == false) {
                side = boost.multi_index.detail.ordered_index_side.to_right;
            }
        }

        *(int*)info = ((int)(side));
        *(int*)((nint)info + 4) = (int)Module1.LinkPointer20(parent);
        return true;
    }

    /// <summary>
    /// Fills the caller's node storage with a copy of the row through CopyComponentRowOrFree, then
    /// returns that same node pointer. The index is not used.
    /// </summary>
    internal static unsafe boost.multi_index.detail.ComponentNode2 *CreateComponentNode(boost.multi_index.detail.ComponentIndexBase *index, InstEdNET.ComponentRow *row, boost.multi_index.detail.ComponentNode2 *node)
    {
        Module1.CopyComponentRowOrFree((void*) node, row);
        return node;
    }

    /// <summary>
    /// Same release as FreeComponentNode: the ComponentRow held in the node is passed to
    /// ReleaseComponentRow.
    /// </summary>
    internal static unsafe void FreeComponentNodeAt(boost.multi_index.detail.ComponentIndexBase *index, boost.multi_index.detail.ComponentNode2 *node)
    {
        Module1.ReleaseComponentRow((InstEdNET.ComponentRow*) node);
    }

    /// <summary>
    /// Insert search for the media index keyed by KeyMi. Children are at offsets 12 and 16.
    /// ToMediaNode subtracts 8 to get the node, and GetMediaNodeBase adds 8 to store the parent's
    /// link. These offsets match the GetMedia*Ref helpers. Ties go right, and the function always
    /// returns true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool LocateMediaSearchPosition(boost.multi_index.detail.ListIndexBase *index, std.KeyMi *key, boost.multi_index.detail.ListIndexBase.link_info *info, boost.multi_index.detail.ordered_non_unique_tag tag)
    {
        boost.multi_index.detail.MediaTreeNode *node;
        bool goesLeft;

        boost.multi_index.detail.MediaTreeNode *parent = (boost.multi_index.detail.MediaTreeNode *)(*(int*)((nint)(Module1.SetFromHeaderLinkHelper((boost.multi_index.detail.IndexHolder *)index)) + 4));
        node = Module1.GetMediaSearchRoot(index);
        boost.multi_index.detail.ordered_index_side side = boost.multi_index.detail.ordered_index_side.to_left;
        if (node != null) {
            do {
                parent = node;
                std.KeyMi *nodeKey = Module1.GetMediaKey((boost.multi_index.MediaKeyExtractor *)index, (InstEdNET.MediaRow *)node);
                goesLeft = Module1.KeyLess(key, nodeKey);
                node = Module1.ToMediaNode((boost.multi_index.detail.IndexNodeBase *)((goesLeft != false) ? (*(int*)((nint)node + 12)) : (*(int*)((nint)node + 16))));
            }
            while (node != null);
            if (goesLeft == false) {
                side = boost.multi_index.detail.ordered_index_side.to_right;
            }
        }

        *(int*)info = ((int)(side));
        *(int*)((nint)info + 4) = (int)Module1.GetMediaNodeBase(parent);
        return true;
    }

    /// <summary>
    /// Has no body; nothing is released.
    /// </summary>
    internal static unsafe void ReleaseMediaHeader(boost.multi_index.detail.IndexHolder *index, boost.multi_index.detail.MediaNode *node)
    {
    }

    /// <summary>
    /// Inverse of GetMediaNodeBase: subtracts 8 from a link to reach its media node. A null link
    /// stays null, which is what ends the search loop in LocateMediaSearchPosition.
    /// </summary>
    internal static unsafe boost.multi_index.detail.MediaTreeNode *ToMediaNode(boost.multi_index.detail.IndexNodeBase *node)
    {
        return ((boost.multi_index.detail.MediaTreeNode *)((node != null) ? ((nint)node - 8) : (nint)0));
    }

    /// <summary>
    /// Zeroes the side word of the link info and leaves the rest as it was.
    /// </summary>
    internal static unsafe boost.multi_index.detail.IndexHeaderAeh.link_info *ResetSortedLinkInfo(boost.multi_index.detail.IndexHeaderAeh.link_info *info)
    {
        *(int*)info = 0;
        return info;
    }

    /// <summary>
    /// Resets the side word that LocateFileRangeInsertPosition writes.
    /// </summary>
    internal static unsafe boost.multi_index.detail.FileIndex.link_info *ResetBalancedLinkInfo(boost.multi_index.detail.FileIndex.link_info *info)
    {
        *(int*)info = 0;
        return info;
    }

    /// <summary>
    /// Resets the side word that LocateComponentRangePosition writes.
    /// </summary>
    internal static unsafe boost.multi_index.detail.ComponentIndex.link_info *ResetTreeLinkInfo(boost.multi_index.detail.ComponentIndex.link_info *info)
    {
        *(int*)info = 0;
        return info;
    }

    /// <summary>
    /// Resets the side word that LocateMediaSearchPosition writes.
    /// </summary>
    internal static unsafe boost.multi_index.detail.ListIndexBase.link_info *ResetNodeLinkInfo(boost.multi_index.detail.ListIndexBase.link_info *info)
    {
        *(int*)info = 0;
        return info;
    }

    /// <summary>
    /// Strict ordering like CompareLeft, but the second word is compared first and the first word
    /// breaks ties. Example: (9,1) against (0,2) is true because 1 &lt; 2, even though 9 &gt; 0.
    /// Equal pairs give false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CompareRight(IndexPredicates.RightIndexPredicate *predicate, boost.tuples.TupleAhy *left, boost.tuples.TupleAhy *right)
    {
        bool firstResult, result;

        uint leftSecond = ((uint)(*(int*)((nint)left + 4)));
        uint rightSecond = ((uint)(*(int*)((nint)right + 4)));
        if (leftSecond < rightSecond) {
            result = true;
        }
        else {
            if (rightSecond < leftSecond) {
                firstResult = false;
            }
            else {
                // Only reached when the second words are equal, so the unsigned first words decide
                // the order.
                bool firstLess = ((uint)(*(int*)left)) < ((uint)(*(int*)right));
                firstResult = firstLess;
            }

            result = firstResult;
        }

        return result;
    }

    /// <summary>
    /// Insert search over the directory range index. The int key is compared against
    /// GetFileDirectory of each FileRow. Children are at offsets 28 and 32 around the link block at
    /// 24, which matches the RangeTreeNode getters. A key equal to a node's directory goes right,
    /// and the result is always true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool LocateDirectoryRangePosition(boost.multi_index.detail.DirectoryRangeIndex *index, int key, boost.multi_index.detail.DirectoryRangeIndex.link_info *info, boost.multi_index.detail.ordered_non_unique_tag tag)
    {
        boost.multi_index.detail.RangeTreeNode *node;
        bool goesLeft;

        boost.multi_index.detail.RangeTreeNode *parent = (boost.multi_index.detail.RangeTreeNode *)(*(int*)((nint)(Module1.RecoverSetHeader((boost.multi_index.detail.IndexAci *)index)) + 4));
        node = Module1.GetDirectoryRangeRoot(index);
        boost.multi_index.detail.ordered_index_side side = boost.multi_index.detail.ordered_index_side.to_left;
        if (node != null) {
            do {
                parent = node;
                goesLeft = key < Module1.GetFileDirectory((boost.multi_index.FileDirectoryExtractor *)index, (InstEdNET.FileRow *)node);
                node = Module1.NodeFromParentLink((boost.multi_index.detail.IndexNodeBase *)((goesLeft != false) ? (*(int*)((nint)node + 28)) : (*(int*)((nint)node + 32))));
            }
            while (node != null);
            if (goesLeft == false) {
                side = boost.multi_index.detail.ordered_index_side.to_right;
            }
        }

        *(int*)info = ((int)(side));
        *(int*)((nint)info + 4) = (int)Module1.ParentLinkPointer(parent);
        return true;
    }

    /// <summary>
    /// Copies the file row into the given node storage through CopyFileRowOrFree and returns that
    /// same pointer.
    /// </summary>
    internal static unsafe boost.multi_index.detail.EntryAcj *CreateFileNode(boost.multi_index.detail.IndexAci *index, InstEdNET.FileRow *row, boost.multi_index.detail.EntryAcj *node)
    {
        Module1.CopyFileRowOrFree((void*) node, row);
        return node;
    }

    /// <summary>
    /// Releases the FileRow held in the node. The index argument is ignored.
    /// </summary>
    internal static unsafe void FreeFileNode(boost.multi_index.detail.IndexAci *index, boost.multi_index.detail.EntryAcj *node)
    {
        Module1.ReleaseFileRow((InstEdNET.FileRow*) node);
    }

    /// <summary>
    /// Clears the side word of the directory range link info.
    /// </summary>
    internal static unsafe boost.multi_index.detail.DirectoryRangeIndex.link_info *ResetSplitLinkInfo(boost.multi_index.detail.DirectoryRangeIndex.link_info *info)
    {
        *(int*)info = 0;
        return info;
    }

    /// <summary>
    /// Gives the sub-view that starts 12 bytes into the container. A null container yields null
    /// rather than address 12.
    /// </summary>
    internal static unsafe boost.multi_index.detail.HashedIndexView *AsYzView(boost.multi_index.IndexContainer *container)
    {
        return ((boost.multi_index.detail.HashedIndexView *)((container != null) ? ((nint)container + 12) : (nint)0));
    }

    /// <summary>
    /// Views the container at offset 12, keeping null as null.
    /// </summary>
    internal static unsafe boost.multi_index.detail.HashTableZe *AsZeView(boost.multi_index.IndexQk *container)
    {
        return ((boost.multi_index.detail.HashTableZe *)((container != null) ? ((nint)container + 12) : (nint)0));
    }

    /// <summary>
    /// Views the same offset 12 as AsZeView, under another type.
    /// </summary>
    internal static unsafe boost.multi_index.detail.IndexAep *AsAepView(boost.multi_index.IndexQk *container)
    {
        return ((boost.multi_index.detail.IndexAep *)((container != null) ? ((nint)container + 12) : (nint)0));
    }

    /// <summary>
    /// Also views offset 12 of the container, mapping null to null.
    /// </summary>
    internal static unsafe boost.multi_index.detail.AlternateIndexView *AsAceView(boost.multi_index.IndexQk *container)
    {
        return ((boost.multi_index.detail.AlternateIndexView *)((container != null) ? ((nint)container + 12) : (nint)0));
    }

    /// <summary>
    /// Same offset 12 and same type as AsZeView.
    /// </summary>
    internal static unsafe boost.multi_index.detail.HashTableZe *AsZeSecondView(boost.multi_index.IndexQk *container)
    {
        return ((boost.multi_index.detail.HashTableZe *)((container != null) ? ((nint)container + 12) : (nint)0));
    }

    /// <summary>
    /// Views offset 12 of the container, with null preserved.
    /// </summary>
    internal static unsafe boost.multi_index.detail.HashTableQw *AsQwView(boost.multi_index.IndexNd *container)
    {
        return ((boost.multi_index.detail.HashTableQw *)((container != null) ? ((nint)container + 12) : (nint)0));
    }

    /// <summary>
    /// Runs a hash lookup with the table's own hash function at offset 9 and equality at offset 10.
    /// FindOrInsertHashBucket fills the caller's result, and that same result pointer is returned.
    /// </summary>
    internal static unsafe boost.multi_index.detail.HashLookupResult *InitializeQxView(boost.multi_index.detail.HashTableQw *table, boost.multi_index.detail.HashLookupResult *result, int *key)
    {
        Module1.FindOrInsertHashBucket(table, result, key, (boost.HashFunction*) ((nint)table + 9), (std.KeyEqual*) ((nint)table + 10));
        return result;
    }

    /// <summary>
    /// Unlike the offset-12 views, this one starts 9 bytes into the container. A null container
    /// still yields null.
    /// </summary>
    internal static unsafe boost.multi_index.detail.UniqueIndexView *AsQyView(boost.multi_index.IndexNj *container)
    {
        return ((boost.multi_index.detail.UniqueIndexView *)((container != null) ? ((nint)container + 9) : (nint)0));
    }

    /// <summary>
    /// Offset-9 view of the container, with the null check.
    /// </summary>
    internal static unsafe boost.multi_index.detail.ComponentIndexHeader *AsAzsView(boost.multi_index.IndexNj *container)
    {
        return ((boost.multi_index.detail.ComponentIndexHeader *)((container != null) ? ((nint)container + 9) : (nint)0));
    }

    /// <summary>
    /// Offset-12 view. The result has the same type that LocateFileInsertPosition takes.
    /// </summary>
    internal static unsafe boost.multi_index.detail.IndexAzq *AsAzqView(boost.multi_index.IndexNd *container)
    {
        return ((boost.multi_index.detail.IndexAzq *)((container != null) ? ((nint)container + 12) : (nint)0));
    }


    /// <summary>
    /// Offset-9 view of the container, with null preserved.
    /// </summary>
    internal static unsafe boost.multi_index.detail.SubIndexView *AsAubView(boost.multi_index.IndexAru *container)
    {
        return ((boost.multi_index.detail.SubIndexView *)((container != null) ? ((nint)container + 9) : (nint)0));
    }

    /// <summary>
    /// Reinterprets the tuple as its first element without moving the pointer.
    /// </summary>
    internal static unsafe MsiFile.TableEvents *AsTableEvents(boost.tuples.TableEventTuple *tuple)
    {
        return ((MsiFile.TableEvents *)tuple);
    }

    /// <summary>
    /// The second tuple element is 4 bytes in.
    /// </summary>
    internal static unsafe std.FieldVector.Iterator *GetJqView(boost.tuples.TableEventTuple *tuple)
    {
        return ((std.FieldVector.Iterator *)((nint)tuple + 4));
    }

    /// <summary>
    /// The field definition array pointer sits 12 bytes into the tuple.
    /// </summary>
    internal static unsafe MsiFieldDef **GetFieldDefs(boost.tuples.TableEventTuple *tuple)
    {
        return ((MsiFieldDef **)((nint)tuple + 12));
    }

    /// <summary>
    /// Offset-9 view with the usual null mapping.
    /// </summary>
    internal static unsafe boost.multi_index.detail.SecondaryIndexView *AsAtfView(boost.multi_index.IndexNj *container)
    {
        return ((boost.multi_index.detail.SecondaryIndexView *)((container != null) ? ((nint)container + 9) : (nint)0));
    }

    /// <summary>
    /// Offset-12 view. Its type is the one LocateFileRangeInsertPosition works on.
    /// </summary>
    internal static unsafe boost.multi_index.detail.FileIndex *AsBalView(boost.multi_index.IndexNd *container)
    {
        return ((boost.multi_index.detail.FileIndex *)((container != null) ? ((nint)container + 12) : (nint)0));
    }

    /// <summary>
    /// Negates PairEquals, so it returns true exactly when that call reports the two values differ.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNotPairEqual(boost.PairValue *pair, std.FieldVector.Iterator *other)
    {
        return !Module1.PairEquals(pair, other);
    }

    /// <summary>
    /// Offset-9 view of the container, with null mapped to null.
    /// </summary>
    internal static unsafe boost.multi_index.detail.PrimaryIndexView *AsAtmView(boost.multi_index.IndexArn *container)
    {
        return ((boost.multi_index.detail.PrimaryIndexView *)((container != null) ? ((nint)container + 9) : (nint)0));
    }
}
