/*
 * Helpers that read and write raw 32-bit words in native containers, with one managed routine,
 * RemoveDirectoryTree, that unhooks a directory item tree from its source and target directory
 * items and from the dialog's path maps. Most methods follow the same iterator protocol: a
 * BeginIterator or FirstIterator call fills a caller-supplied iterator block, DereferenceIterator
 * or a Get*Row call reads the current element, IncrementIterator advances it in place, and
 * NotEquals ends the loop. Pointers are stored and compared as 32-bit ints, so every offset here
 * assumes 4-byte pointer slots. A few slot helpers keep a managed FileItem in native memory
 * through a GCHandle whose integer value sits in the slot's first word.
 */
using System;

internal partial class Module1 {
    /// <summary>
    /// Walks the subtree depth first: it recurses into all children before touching dir_item, so by
    /// the time a node is unhooked its descendants have already been unhooked. For each side,
    /// target and then source, it removes dir_item from the shared directory item's DirItems. The
    /// shared item is taken out of its parent and its map key erased only when nothing outside
    /// dir_item's subtree still refers to it. Both TargetItem and SourceItem are set to null at the
    /// end whether or not anything was detached.
    /// </summary>
    internal static unsafe void RemoveDirectoryTree(InstEdNET.DlgToTableBroker* b, InstEdNET.DirectoryTableItem dir_item) {
        InstEdNET.SourceDirectoryItem sourceDirectoryItem;
        InstEdNET.TargetDirectoryItem targetDirectoryItem;

        System.Collections.Generic.IEnumerator<InstEdNET.DirectoryTableItem> sourceEnumerator;
        System.Collections.Generic.IEnumerator<InstEdNET.DirectoryTableItem> targetEnumerator;

        var childEnumerator = dir_item.Children.GetEnumerator();

        string path;

        bool allSourceDescendants;
        InstEdNET.SourceDirectoryItem sourceItem;
        bool allTargetDescendants;
        InstEdNET.TargetDirectoryItem targetItem;
        InstEdNET.DirectoryTableItem sourceDirItem;
        InstEdNET.DirectoryTableItem targetDirItem;
        // Post-order recursion is needed because each child also checks the same shared items, and
        // it must drop its own entry before its parent decides whether the shared item is still in
        // use.
        try {
            while (childEnumerator.MoveNext()) {
                InstEdNET.DirectoryTableItem child = childEnumerator.Current;
                RemoveDirectoryTree(b, child);
            }
        }
        finally {
            if (childEnumerator != null) {
                childEnumerator.Dispose();
            }
        }
        targetItem = dir_item.TargetItem;
        if (targetItem != null) {
            targetDirectoryItem = targetItem;
            // dir_item leaves DirItems before the scan, so it cannot count as a remaining user of
            // the shared item.
            targetDirectoryItem.RemoveDirItem(dir_item);
            // The flag starts true and only an entry outside dir_item's subtree clears it. An
            // empty DirItems leaves it true, so a shared item used only by this node is detached.
            // For example, if two directory items point at one target and the other one is not a
            // descendant, the flag becomes false and the target stays.
            allTargetDescendants = true;
            targetEnumerator = targetDirectoryItem.DirItems.GetEnumerator();

            try {
                while (targetEnumerator.MoveNext()) {
                    targetDirItem = targetEnumerator.Current;
                    if (!dir_item.IsAncestorOf(targetDirItem)) {
                        allTargetDescendants = false;
                    }
                }
            }
            finally {
                if (targetEnumerator != null) {
                    targetEnumerator.Dispose();
                }
            }
            // A shared item with no Parent is never detached here, so the tree root survives even
            // when no directory items refer to it.
            if (allTargetDescendants && targetDirectoryItem.Parent != null) {
                targetDirectoryItem.Parent.RemoveChild(targetDirectoryItem);
                // The target map is keyed directly by dir_item.TargetPath, unlike the source map
                // below, which uses a prefixed key.
                GetDialogTarget((msclr.NativeRef*)((byte*)b + 140)).target_map.erase(dir_item.TargetPath);
            }
        }
        // Cleared even when the target item stays in the tree, so dir_item never keeps a link to a
        // shared item it was removed from.
        dir_item.TargetItem = null;
        sourceItem = dir_item.SourceItem;
        if (sourceItem != null) {
            sourceDirectoryItem = sourceItem;
            sourceDirectoryItem.RemoveDirItem(dir_item);
            allSourceDescendants = true;
            sourceEnumerator = sourceDirectoryItem.DirItems.GetEnumerator();

            try {
                while (sourceEnumerator.MoveNext()) {
                    sourceDirItem = sourceEnumerator.Current;
                    if (!dir_item.IsAncestorOf(sourceDirItem)) {
                        allSourceDescendants = false;
                    }
                }
            }
            finally {
                if (sourceEnumerator != null) {
                    sourceEnumerator.Dispose();
                }
            }
            if (allSourceDescendants && sourceDirectoryItem.Parent != null) {
                sourceDirectoryItem.Parent.RemoveChild(sourceDirectoryItem);
                // The source map key is the SourcePath prefixed with "SourceDir": an empty
                // SourcePath gives "SourceDir", and "App\Bin" gives "SourceDir\App\Bin".
                if (dir_item.SourcePath.Length == 0) {
                    path = "SourceDir";
                }
                else {
                    path = "SourceDir\\" + dir_item.SourcePath;
                }
                GetDialogTarget((msclr.NativeRef*)((byte*)b + 140)).source_map.erase(path);
            }
        }
        dir_item.SourceItem = null;
    }

    /// <summary>
    /// Copies the first word directly, then hands the two-word block at offset 4 to
    /// CopyAssignShared. Returns b so assignments can be chained.
    /// </summary>
    internal static unsafe arz* CopyAssign(arz* b, arz* _Right) {
        *(int*)b = *(int*)_Right;
        CopyAssignShared((boost.asa*)((byte*)b + 4), (boost.asa*)((byte*)_Right + 4));

        return b;
    }

    /// <summary>
    /// These Release wrappers only reinterpret the pointer as the type their callee expects and
    /// forward it.
    /// </summary>
    internal static unsafe void ReleaseTreeAllocator(std.asc* b) {
        fyb((std.TreeAllocatorArb*)b);
    }

    internal static unsafe void ReleaseTupleHead(boost.tuples.asd* b) {
        frd((boost.tuples.asf*)b);
    }

    internal static unsafe void ReleaseRedBlackAllocator(std.ase* b) {
        fyk((std.RedBlackAllocator*)b);
    }

    /// <summary>
    /// The first word is copied as a plain int, while the word at offset 4 is passed to eon as a
    /// shared_count pair rather than copied.
    /// </summary>
    internal static unsafe boost.asa* CopyAssignShared(boost.asa* b, boost.asa* _Right) {
        *(int*)b = *(int*)_Right;
        eon((boost.detail.shared_count*)((byte*)b + 4), (boost.detail.shared_count*)((byte*)_Right + 4));

        return b;
    }

    internal static unsafe void ReleaseKeyTuple(boost.tuples.asg* b) {
        eqc((std.KeyMi*)b);
    }


    internal static unsafe void ReleaseListAllocator(std.ash* b) {
        fzd((std.ListAllocator*)b);
    }

    /// <summary>
    /// The node passed to gch is the int stored at offset 20 of the container, and the iterator is
    /// filled in place in c.
    /// </summary>
    internal static unsafe std.kf.kh* BeginIterator(std.kf* b, std.kf.kh* c) {
        gch((std.kf.kg*)c, (std.kf._Node*)(*(int*)((byte*)b + 20)), b);
        return c;
    }

    /// <summary>
    /// True exactly when the int at offset 24 of the container is zero.
    /// </summary>
    internal static unsafe bool IsEmpty(std.kf* b) {
        return (byte)(*(int*)((byte*)b + 24) == 0 ? 1 : 0) != 0;
    }

    internal static unsafe std.ku.const_iterator* BeginConstIterator(std.ku* b, std.ku.const_iterator* c) {
        InitConstIterator(c, (std.ku._Node*)(*(int*)((byte*)b + 24)), b);
        return c;
    }

    internal static unsafe std.kv.iterator* BeginIterator(std.kv* b, std.kv.iterator* c) {
        InitializeKvIterator((std.kv.const_iterator*)c, (std.kv._Node*)(*(int*)((byte*)b + 24)), b);
        return c;
    }

    /// <summary>
    /// Replaces b's byte range, held as first at offset 12 and last at offset 16, with _Right's
    /// range. Which of three strategies it uses depends on how newSize compares with b's current
    /// length and with gbk(b). Returns b.
    /// </summary>
    internal static unsafe std.KeyMi* AssignRange(std.KeyMi* b, std.KeyMi* _Right) {
        byte* copyMid;
        byte* copyFrom;
        uint newSize;
        uint thisLast;
        uint thisFirst;
        uint rightFirst;

        uint rightLast;
        // Self-assignment does nothing. Without this guard the buffer could be freed in the third
        // branch and then read as the source.
        if (b != _Right) {
            rightLast = (uint)(*(int*)((byte*)_Right + 16));
            rightFirst = (uint)(*(int*)((byte*)_Right + 12));
            // Lengths are in bytes because the bounds are treated as byte pointers. For example,
            // first 2000 and last 2010 give newSize 10.
            newSize = rightLast - rightFirst;
            // An empty source range goes to gbl and leaves the copy paths untouched.
            if (newSize == 0u) {
                gbl(b);
            }
            else {
                thisLast = (uint)(*(int*)((byte*)b + 16));
                thisFirst = (uint)(*(int*)((byte*)b + 12));
                // When the new data fits in the current length, hvj copies it over the start of
                // b's buffer and last is set to b.first + newSize. For example, b.first 1000 with
                // right 2000..2010 gives last 1010; the reordered sum computes the same value.
                if (newSize <= thisLast - thisFirst) {
                    hvj((byte*)rightFirst, (byte*)rightLast, (byte*)thisFirst);
                    *(int*)((byte*)b + 16) = *(int*)((byte*)b + 12) - *(int*)((byte*)_Right + 12) + *(int*)((byte*)_Right + 16);
                }
                else if (newSize <= gbk(b)) {
                    // When the new data is longer than the current length but no larger than
                    // gbk(b), the first (thisLast - thisFirst) bytes overwrite the existing bytes.
                    // The rest, from copyMid to right.last, goes through igs at b's old end, and
                    // igs's return becomes the new last.
                    copyFrom = (byte*)(*(int*)((byte*)_Right + 12));
                    copyMid = copyFrom + (thisLast - thisFirst);
                    hvj(copyFrom, copyMid, (byte*)thisFirst);
                    *(int*)((byte*)b + 16) = (int)igs(copyMid, (byte*)(*(int*)((byte*)_Right + 16)), (byte*)(*(int*)((byte*)b + 16)), (std.sc*)((byte*)b + 8));
                }
                else {
                    // When neither fits, the old buffer is deleted first, guarded against a null
                    // first pointer, and a new one is requested through gbm.
                    if (thisFirst != 0u) {
                        delete((void*)thisFirst);
                    }

                    uint allocSize = (uint)(*(int*)((byte*)_Right + 16) - *(int*)((byte*)_Right + 12));

                    // last is updated only when gbm returns true, after SearchCharRange has been
                    // given _Right's range and b's new first.
                    if (gbm(b, allocSize)) {
                        *(int*)((byte*)b + 16) = (int)SearchCharRange(b, (byte*)(*(int*)((byte*)_Right + 12)), (byte*)(*(int*)((byte*)_Right + 16)), (byte*)(*(int*)((byte*)b + 12)));
                    }
                }
            }
        }
        return b;
    }

    /// <summary>
    /// Reads the same first and last words as AssignRange; equal words mean the range is empty.
    /// </summary>
    internal static unsafe bool IsEmpty(std.KeyMi* b) {
        return (byte)(*(int*)((byte*)b + 16) - *(int*)((byte*)b + 12) == 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// AssignRefCounted receives the add_ref flag unchanged, and b is returned for chaining.
    /// </summary>
    internal static unsafe galmelor_foundation_classes_v1_0.mj* AssignMj(galmelor_foundation_classes_v1_0.mj* b, MsiFieldData* p, bool add_ref) {
        AssignRefCounted((boost.oz*)b, p, add_ref);
        return b;
    }

    internal static unsafe MsiFieldData* GetFieldData(galmelor_foundation_classes_v1_0.mj* b) {
        return (MsiFieldData*)(*(int*)b);
    }

    /// <summary>
    /// The element count is (last - first) &gt;&gt; 2 because each element is 4 bytes. For example,
    /// first 100 and last 116 give count 4: _Pos 3 yields 112, and _Pos 4 or more triggers
    /// _invalid_parameter_noinfo.
    /// </summary>
    internal static unsafe galmelor_foundation_classes_v1_0.ml* GetElementAt(std.mk* b, uint _Pos) {
        if (_Pos >= (uint)(*(int*)((byte*)b + 16) - *(int*)((byte*)b + 12) >> 2)) {
            _invalid_parameter_noinfo();
        }
        return (galmelor_foundation_classes_v1_0.ml*)((int)(_Pos * 4u) + *(int*)((byte*)b + 12));
    }

    internal static unsafe MsiFieldDef* GetFieldDef(galmelor_foundation_classes_v1_0.ml* b) {
        return (MsiFieldDef*)(*(int*)b);
    }

    internal static unsafe MsiFieldDef* GetFieldDef(boost.pa* b) {
        return (MsiFieldDef*)(*(int*)b);
    }

    /// <summary>
    /// Zeroes both words of the iterator, leaving it unattached to any container or node.
    /// </summary>
    internal static unsafe std.jo.jq* InitListIterator(std.jo.jq* b) {
        *(int*)b = 0;
        *(int*)((byte*)b + 4) = 0;
        return b;
    }

    internal static unsafe std.ld.iterator* BeginIterator(std.ld* b, std.ld.iterator* c) {
        InitDequeConstIterator((std.ld.const_iterator*)c, (std.ld._Node*)(*(int*)((byte*)b + 24)), b);
        return c;
    }

    internal static unsafe std.pg* DereferenceIterator(std.ld.const_iterator* b) {
        return gbv(b);
    }

    /// <summary>
    /// Defined as the negation of gbw, so its result always mirrors that comparison.
    /// </summary>
    internal static unsafe bool NotEquals(std.ld.const_iterator* b, std.ld.const_iterator* _Right) {
        return (byte)(!gbw(b, _Right) ? 1 : 0) != 0;
    }

    internal static unsafe MsiSIProperty* GetProperty(boost.ph* b) {
        return (MsiSIProperty*)(*(int*)b);
    }

    internal static unsafe std.le.const_iterator* BeginConstIterator(std.le* b, std.le.const_iterator* c) {
        gcc(c, (std.le._Node*)(*(int*)((byte*)b + 24)), b);
        return c;
    }

    internal static unsafe std.pp* DereferenceIterator(std.le.const_iterator* b) {
        return gcd(b);
    }

    /// <summary>
    /// Both iterators must belong to the same non-null container, stored in word 0; otherwise
    /// _invalid_parameter_noinfo is called. Equality is then decided by the node word at offset 4
    /// alone.
    /// </summary>
    internal static unsafe bool IsSameIterator(std.le.const_iterator* b, std.le.const_iterator* _Right) {
        uint container = (uint)(*(int*)b);

        int isValid = (container != 0u) ? 1 : 0;
        if ((byte)isValid == 0 || (byte)(((int)container == *(int*)_Right) ? 1 : 0) == 0) {
            _invalid_parameter_noinfo();
        }
        return (byte)(*(int*)((byte*)b + 4) == *(int*)((byte*)_Right + 4) ? 1 : 0) != 0;
    }

    internal static unsafe MsiTable* GetTable(galmelor_foundation_classes_v1_0.mt* b) {
        return (MsiTable*)(*(int*)b);
    }

    /// <summary>
    /// Two checks come before the read: the container word must be non-zero, and the node at offset
    /// 4 must differ from the int at offset 20 of enn's result. Either failure calls
    /// _invalid_parameter_noinfo.
    /// </summary>
    internal static unsafe std.NativeBlock28B* GetCurrentPointer(std.kf.kg* b) {
        int isValid = *(int*)b != 0 ? 1 : 0;
        if ((byte)isValid == 0) {
            _invalid_parameter_noinfo();
        }
        if (*(int*)((byte*)b + 4) == *(int*)((byte*)enn((std._Iterator_base_aux*)b) + 20)) {
            _invalid_parameter_noinfo();
        }
        // The element is stored 8 bytes into the node, so the returned pointer is node + 8 and not
        // the node itself.
        return (std.NativeBlock28B*)(*(int*)((byte*)b + 4) + 8);
    }

    internal static unsafe bool NotEquals(std.kf.kg* b, std.kf.kg* _Right) {
        return (byte)(!gci(b, _Right) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Writes 0 to the flag byte and does not touch the stored value at offset 4.
    /// </summary>
    internal static unsafe boost.pv* OptionalAssign(boost.pv* b) {
        *(sbyte*)b = 0;
        return b;
    }

    internal static unsafe boost.pv* OptionalAssign(boost.pv* b, std.jo.jq* val) {
        OptionalCopyAssign((boost.optional_detail.yx*)b, val);

        return b;
    }

    /// <summary>
    /// Same result as OptionalAssign(b), but the flag byte is written only when it is currently
    /// non-zero.
    /// </summary>
    internal static unsafe void Reset(boost.pv* b) {
        if (*(byte*)b != 0) {
            *(sbyte*)b = 0;
        }
    }

    internal static unsafe boost.pv* AssignOptional(boost.pv* b, boost.pv* rhs) {
        hvn((boost.optional_detail.yx*)b, rhs);

        return b;
    }

    internal static unsafe boost.pv* AssignOptional(boost.pv* b, std.jo.jq* val) {
        gcu((boost.optional_detail.yx*)b, val);

        return b;
    }

    /// <summary>
    /// Returns the address of the value block at offset 4 without checking the flag byte, so it is
    /// valid even while the optional is empty.
    /// </summary>
    internal static unsafe std.jo.jq* GetValuePointer(boost.pv* b) {
        return (std.jo.jq*)((byte*)b + 4);
    }

    internal static unsafe g.pw GetValue(boost.pv* b) {
        return gcv((boost.optional_detail.yx*)b);
    }

    /// <summary>
    /// Allocates a normal GCHandle with a null target so that AssignFileItemHandle can later set
    /// its Target without allocating. The handle value is stored as a 32-bit int in the slot's
    /// first word.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe msclr.px* AllocateHandle(msclr.px* b) {
        var gcHandle = System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(int*)b = (int)(System.IntPtr)gcHandle;

        return b;
    }

    /// <summary>
    /// Same as the null overload, but the handle keeps t reachable until FreeHandle is called.
    /// </summary>
    internal static unsafe msclr.px* AllocateHandle(msclr.px* b, InstEdNET.FileItem t) {
        var gcHandle = System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(int*)b = (int)(System.IntPtr)gcHandle;

        return b;
    }

    /// <summary>
    /// Frees the handle held in the slot and then zeroes the slot. Calling it again converts
    /// IntPtr.Zero to a GCHandle, which throws InvalidOperationException.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeHandle(msclr.px* b) {
        System.IntPtr pv = new System.IntPtr(*(int*)b);
        var gcHandle = (System.Runtime.InteropServices.GCHandle)pv;
        gcHandle.Free();

        *(int*)b = 0;
    }

    /// <summary>
    /// Reads the FileItem from _Right's handle and stores it as the Target of b's existing handle.
    /// b must already hold an allocated handle, and afterwards b and _Right keep two separate
    /// handles to the same FileItem.
    /// </summary>
    internal static unsafe msclr.px* AssignFileItemHandle(msclr.px* b, msclr.px* _Right) {
        var t = GetFileItem(_Right);

        System.IntPtr pv = new System.IntPtr(*(int*)b);
        var gcHandle2 = (System.Runtime.InteropServices.GCHandle)pv;
        gcHandle2.Target = (object)t;

        return b;
    }

    /// <summary>
    /// Returns whatever the handle currently targets; for a slot filled by the parameterless
    /// AllocateHandle this is null until a FileItem is assigned.
    /// </summary>
    internal static unsafe InstEdNET.FileItem GetFileItem(msclr.px* b) {
        System.IntPtr pv = new System.IntPtr(*(int*)b);
        var gcHandle = (System.Runtime.InteropServices.GCHandle)pv;

        return (InstEdNET.FileItem)gcHandle.Target;
    }

    internal static unsafe InstEdNET.FileItem GetFileItemTarget(msclr.px* b) {
        System.IntPtr pv = new System.IntPtr(*(int*)b);
        var gcHandle = (System.Runtime.InteropServices.GCHandle)pv;

        return (InstEdNET.FileItem)gcHandle.Target;
    }

    /// <summary>
    /// The iterator's node word comes from offset 4 of the header returned by GetIndexHeader, and
    /// its second word holds the address b + 8.
    /// </summary>
    internal static unsafe boost.multi_index.detail.ajs* BeginIterator(boost.multi_index.detail.yz* b, boost.multi_index.detail.ajs* c) {
        *(int*)c = *(int*)((byte*)GetIndexHeader((boost.multi_index.detail.abx*)b) + 4);
        *(int*)((byte*)c + 4) = (int)((byte*)b + 8);
        return c;
    }

    /// <summary>
    /// Performs no initialization and returns b; the memory is left exactly as the caller provided
    /// it.
    /// </summary>
    internal static unsafe std.ValueQq* InitValueQq(std.ValueQq* b) {
        return b;
    }

    /// <summary>
    /// Fills only the node word; unlike the yz overload, it writes no second word into c.
    /// </summary>
    internal static unsafe boost.multi_index.detail.ask* BeginIterator(boost.multi_index.detail.ace* b, boost.multi_index.detail.ask* c) {
        *(int*)c = *(int*)((byte*)RecoverHeaderPointer((boost.multi_index.detail.IndexAeq*)b) + 4);
        return c;
    }

    internal static unsafe boost.multi_index.detail.asl* BeginIterator(boost.multi_index.detail.IndexAep* b, boost.multi_index.detail.asl* c) {
        *(int*)c = *(int*)((byte*)RecoverHeaderPointer((boost.multi_index.detail.IndexAeq*)b) + 4);
        return c;
    }

    internal static unsafe std.NativeBufferStruct* InitNativeBuffer(std.NativeBufferStruct* b) {
        return b;
    }

    /// <summary>
    /// Like the yz overload, but the second word holds b + 12 and the header comes from
    /// RecoverSetHeader.
    /// </summary>
    internal static unsafe boost.multi_index.detail.qx* BeginIterator(boost.multi_index.detail.HashTableQw* b, boost.multi_index.detail.qx* c) {
        *(int*)c = *(int*)((byte*)RecoverSetHeader((boost.multi_index.detail.IndexAci*)b) + 4);
        *(int*)((byte*)c + 4) = (int)((byte*)b + 12);
        return c;
    }

    internal static unsafe boost.multi_index.detail.asy* BeginIterator(boost.multi_index.detail.asx* b, boost.multi_index.detail.asy* c) {
        *(int*)c = *(int*)((byte*)RecoverSetHeader((boost.multi_index.detail.IndexAci*)b) + 4);
        return c;
    }

    /// <summary>
    /// Identical to BeginIterator for the same index type, so either call starts the same
    /// traversal.
    /// </summary>
    internal static unsafe boost.multi_index.detail.asy* FirstIterator(boost.multi_index.detail.asx* b, boost.multi_index.detail.asy* c) {
        *(int*)c = *(int*)((byte*)RecoverSetHeader((boost.multi_index.detail.IndexAci*)b) + 4);
        return c;
    }

    internal static unsafe boost.multi_index.detail.ark* BeginIterator(boost.multi_index.detail.DirectoryRangeIndex* b, boost.multi_index.detail.ark* c) {
        *(int*)c = *(int*)((byte*)RecoverSetHeader((boost.multi_index.detail.IndexAci*)b) + 4);
        return c;
    }

    internal static unsafe boost.multi_index.detail.ark* FirstIterator(boost.multi_index.detail.DirectoryRangeIndex* b, boost.multi_index.detail.ark* c) {
        *(int*)c = *(int*)((byte*)RecoverSetHeader((boost.multi_index.detail.IndexAci*)b) + 4);
        return c;
    }

    internal static unsafe std.NativeRangeStruct* InitNativeRange(std.NativeRangeStruct* b) {
        return b;
    }

    internal static unsafe boost.multi_index.detail.qz* BeginIterator(boost.multi_index.detail.qy* b, boost.multi_index.detail.qz* c) {
        *(int*)c = *(int*)((byte*)RecoverIndexHeader((boost.multi_index.detail.ComponentIndexBase*)b) + 4);
        return c;
    }

    internal static unsafe boost.multi_index.detail.qz* FirstIterator(boost.multi_index.detail.qy* b, boost.multi_index.detail.qz* c) {
        *(int*)c = *(int*)((byte*)RecoverIndexHeader((boost.multi_index.detail.ComponentIndexBase*)b) + 4);
        return c;
    }

    internal static unsafe std.NativeListStruct* InitNativeList(std.NativeListStruct* b) {
        return b;
    }

    internal static unsafe boost.multi_index.detail.aqq* BeginIterator(boost.multi_index.detail.atm* b, boost.multi_index.detail.aqq* c) {
        *(int*)c = *(int*)((byte*)SetFromHeaderLinkHelper((boost.multi_index.detail.IndexHolder*)b) + 4);
        return c;
    }

    internal static unsafe boost.multi_index.detail.aqq* FirstIterator(boost.multi_index.detail.atm* b, boost.multi_index.detail.aqq* c) {
        *(int*)c = *(int*)((byte*)SetFromHeaderLinkHelper((boost.multi_index.detail.IndexHolder*)b) + 4);
        return c;
    }

    internal static unsafe boost.multi_index.detail.atp* BeginIterator(boost.multi_index.detail.ato* b, boost.multi_index.detail.atp* c) {
        *(int*)c = *(int*)((byte*)SetFromHeaderLinkHelper((boost.multi_index.detail.IndexHolder*)b) + 4);
        return c;
    }

    internal static unsafe boost.multi_index.detail.aqx* BeginIterator(boost.multi_index.detail.MediaIndexHeader* b, boost.multi_index.detail.aqx* c) {
        *(int*)c = *(int*)((byte*)SetFromHeaderLinkHelper((boost.multi_index.detail.IndexHolder*)b) + 4);
        return c;
    }

    internal static unsafe boost.multi_index.detail.aqx* FirstIterator(boost.multi_index.detail.MediaIndexHeader* b, boost.multi_index.detail.aqx* c) {
        *(int*)c = *(int*)((byte*)SetFromHeaderLinkHelper((boost.multi_index.detail.IndexHolder*)b) + 4);
        return c;
    }

    /// <summary>
    /// Reads offset 20 of the same header whose offset 4 BeginIterator and FirstIterator use as the
    /// starting node; zero means empty.
    /// </summary>
    internal static unsafe bool IsEmpty(boost.multi_index.detail.MediaIndexHeader* b) {
        return (byte)(*(int*)((byte*)SetFromHeaderLinkHelper((boost.multi_index.detail.IndexHolder*)b) + 20) == 0 ? 1 : 0) != 0;
    }

    internal static unsafe boost.multi_index.detail.att* BeginIterator(boost.multi_index.detail.ListIndexBase* b, boost.multi_index.detail.att* c) {
        *(int*)c = *(int*)((byte*)SetFromHeaderLinkHelper((boost.multi_index.detail.IndexHolder*)b) + 4);
        return c;
    }

    internal static unsafe std.NativeQueueStruct* InitNativeQueue(std.NativeQueueStruct* b) {
        return b;
    }

    internal static unsafe boost.multi_index.detail.auc* BeginIterator(boost.multi_index.detail.aub* b, boost.multi_index.detail.auc* c) {
        *(int*)c = *(int*)((byte*)RecoverRankedHeader((boost.multi_index.detail.DirectoryIndexBase*)b) + 4);
        return c;
    }

    internal static unsafe boost.multi_index.detail.auc* FirstIterator(boost.multi_index.detail.aub* b, boost.multi_index.detail.auc* c) {
        *(int*)c = *(int*)((byte*)RecoverRankedHeader((boost.multi_index.detail.DirectoryIndexBase*)b) + 4);
        return c;
    }


    /// <summary>
    /// Each Get*Row accessor treats the block's first word as a row pointer; no null or end check
    /// is made.
    /// </summary>
    internal static unsafe InstEdNET.FileRow* GetFileRow(boost.multi_index.detail.qx* b) {
        return (InstEdNET.FileRow*)(*(int*)b);
    }

    /// <summary>
    /// Compares only the node words, so iterators over different indexes compare equal whenever
    /// their node words match.
    /// </summary>
    internal static unsafe bool NotEquals(boost.multi_index.detail.qx* x, boost.multi_index.detail.qx* y) {
        return *(int*)x != *(int*)y;
    }

    internal static unsafe InstEdNET.FileRow* GetFileRow(boost.rb* b) {
        return (InstEdNET.FileRow*)(*(int*)b);
    }

    internal static unsafe bool NotEquals(boost.multi_index.detail.qz* x, boost.multi_index.detail.qz* y) {
        return *(int*)x != *(int*)y;
    }

    internal static unsafe InstEdNET.ComponentRow* GetComponentRow(boost.rc* b) {
        return (InstEdNET.ComponentRow*)(*(int*)b);
    }

    internal static unsafe std.aiv* DereferenceIterator(std.ku.const_iterator* b) {
        return GetIteratorValueRef(b);
    }

    /// <summary>
    /// Advances the iterator in place through gge and returns the same pointer, so it can be used
    /// directly as a loop step.
    /// </summary>
    internal static unsafe std.ku.const_iterator* IncrementIterator(std.ku.const_iterator* b) {
        gge(b);
        return b;
    }

    internal static unsafe bool NotEquals(std.ku.const_iterator* b, std.ku.const_iterator* _Right) {
        return (byte)(!ConstIteratorEquals(b, _Right) ? 1 : 0) != 0;
    }

    internal static unsafe boost.multi_index.detail.aqr* IncrementIterator(boost.multi_index.detail.aqr* b) {
        geo((boost.multi_index.detail.IndexAwt**)b);

        return b;
    }

    internal static unsafe bool NotEquals(boost.multi_index.detail.aqr* x, boost.multi_index.detail.aqr* y) {
        return *(int*)x != *(int*)y;
    }

    internal static unsafe InstEdNET.ComponentRow* GetComponentRow(boost.aud* b) {
        return (InstEdNET.ComponentRow*)(*(int*)b);
    }

    internal static unsafe InstEdNET.FileRow* GetFileRow(boost.multi_index.detail.aqp* b) {
        return (InstEdNET.FileRow*)(*(int*)b);
    }

    internal static unsafe boost.multi_index.detail.aqp* IncrementIterator(boost.multi_index.detail.aqp* b) {
        geb((boost.multi_index.detail.OrderedIndexNode**)b);

        return b;
    }

    internal static unsafe bool NotEquals(boost.multi_index.detail.aqp* x, boost.multi_index.detail.aqp* y) {
        return *(int*)x != *(int*)y;
    }

    internal static unsafe InstEdNET.FileRow* GetFileRow(boost.aue* b) {
        return (InstEdNET.FileRow*)(*(int*)b);
    }

    internal static unsafe std.NativeBlock28B* DereferenceIterator(std.kf.kh* b) {
        return GetCurrentPointer((std.kf.kg*)b);
    }

    internal static unsafe std.kf.kh* IncrementIterator(std.kf.kh* b) {
        fsy((std.kf.kg*)b);
        return b;
    }

    /// <summary>
    /// Prefers the pointer stored at offset 4 whenever ggo reports that slot non-null; otherwise it
    /// falls back to the first word.
    /// </summary>
    internal static unsafe MsiTableLookupBase* GetLookupTable(arz* b) {
        arz* ptr = (arz*)((byte*)b + 4);
        int table;
        if (ggo((boost.asa*)ptr) != null) {
            table = *(int*)ptr;
        }
        else {
            table = *(int*)b;
        }
        return (MsiTableLookupBase*)table;
    }

    /// <summary>
    /// False only when both sources GetLookupTable could use are empty, that is when ggo returns
    /// null and the first word is zero.
    /// </summary>
    internal static unsafe bool HasValue(arz* b) {
        bool result;
        if (ggo((boost.asa*)((byte*)b + 4)) == null && *(int*)b == 0) {
            result = false;
        }
        else {
            result = true;
        }
        return result;
    }

    internal static unsafe MsiTableLookupBase* GetLookupTablePointer(arz* b) {
        return GetLookupTable(b);
    }

    internal static unsafe bool NotEquals(boost.multi_index.detail.auc* x, boost.multi_index.detail.auc* y) {
        return *(int*)x != *(int*)y;
    }

    internal static unsafe InstEdNET.DirectoryRow* GetDirectoryRow(boost.auf* b) {
        return (InstEdNET.DirectoryRow*)(*(int*)b);
    }

    internal static unsafe InstEdNET.ComponentRow* GetComponentRow(boost.aug* b) {
        return (InstEdNET.ComponentRow*)(*(int*)b);
    }

    internal static unsafe boost.multi_index.detail.aqq* IncrementIterator(boost.multi_index.detail.aqq* b) {
        gfl((boost.multi_index.detail.IndexNode**)b);

        return b;
    }

    internal static unsafe bool NotEquals(boost.multi_index.detail.aqq* x, boost.multi_index.detail.aqq* y) {
        return *(int*)x != *(int*)y;
    }

    internal static unsafe InstEdNET.MediaRow* GetMediaRow(boost.auh* b) {
        return (InstEdNET.MediaRow*)(*(int*)b);
    }

    internal static unsafe InstEdNET.DirectoryRow* GetDirectoryRow(boost.multi_index.detail.aqs* b) {
        return (InstEdNET.DirectoryRow*)(*(int*)b);
    }

    internal static unsafe InstEdNET.DirectoryRow* GetDirectoryRow(boost.aui* b) {
        return (InstEdNET.DirectoryRow*)(*(int*)b);
    }

    internal static unsafe InstEdNET.FileRow* GetFileRow(boost.multi_index.detail.auj* b) {
        return (InstEdNET.FileRow*)(*(int*)b);
    }

    internal static unsafe boost.multi_index.detail.auj* IncrementIterator(boost.multi_index.detail.auj* b) {
        gea((boost.multi_index.detail.FileTreeNode**)b);

        return b;
    }

    internal static unsafe bool NotEquals(boost.multi_index.detail.auj* x, boost.multi_index.detail.auj* y) {
        return *(int*)x != *(int*)y;
    }

    internal static unsafe InstEdNET.FileRow* GetFileRow(boost.auk* b) {
        return (InstEdNET.FileRow*)(*(int*)b);
    }

    /// <summary>
    /// The starting node is the int at offset 20 of the container, passed to InitializeListIterator
    /// together with the container.
    /// </summary>
    internal static unsafe std.aqy.ara* MakeRangeIterator(std.aqy* b, std.aqy.ara* c) {
        InitializeListIterator((std.aqy.aqz*)c, (std.aqy._Node*)(*(int*)((byte*)b + 20)), b);
        return c;
    }

    /// <summary>
    /// Returns the int at offset 24 as an unsigned count.
    /// </summary>
    internal static unsafe uint GetCount(std.aqy* b) {
        return (uint)(*(int*)((byte*)b + 24));
    }

    /// <summary>
    /// Tests the same word GetCount returns, so IsEmpty(b) is equivalent to GetCount(b) == 0.
    /// </summary>
    internal static unsafe bool IsEmpty(std.aqy* b) {
        return (byte)(*(int*)((byte*)b + 24) == 0 ? 1 : 0) != 0;
    }

    internal static unsafe std.jo.jq* DereferenceIterator(std.aqy.ara* b) {
        return GetCurrentPointer((std.aqy.aqz*)b);
    }

    internal static unsafe std.aqy.ara* IncrementIterator(std.aqy.ara* b) {
        fwx((std.aqy.aqz*)b);
        return b;
    }

    /// <summary>
    /// Applies the same container and end-node checks as the kf.kg overload before returning node +
    /// 8.
    /// </summary>
    internal static unsafe std.jo.jq* GetCurrentPointer(std.aqy.aqz* b) {
        int isValid = *(int*)b != 0 ? 1 : 0;
        if ((byte)isValid == 0) {
            _invalid_parameter_noinfo();
        }
        if (*(int*)((byte*)b + 4) == *(int*)((byte*)enn((std._Iterator_base_aux*)b) + 20)) {
            _invalid_parameter_noinfo();
        }
        return (std.jo.jq*)(*(int*)((byte*)b + 4) + 8);
    }

    internal static unsafe bool NotEquals(std.aqy.aqz* b, std.aqy.aqz* _Right) {
        return (byte)(!ArrayIteratorEquals(b, _Right) ? 1 : 0) != 0;
    }

    internal static unsafe boost.multi_index.detail.aum* IncrementIterator(boost.multi_index.detail.aum* b) {
        gen((boost.multi_index.detail.ComponentTreeNode**)b);
        return b;
    }

    internal static unsafe bool NotEquals(boost.multi_index.detail.aum* x, boost.multi_index.detail.aum* y) {
        return *(int*)x != *(int*)y;
    }

    internal static unsafe InstEdNET.ComponentRow* GetComponentRow(boost.aun* b) {
        return (InstEdNET.ComponentRow*)(*(int*)b);
    }

    internal static unsafe InstEdNET.DirectoryRow* GetDirectoryRow(boost.multi_index.detail.auo* b) {
        return (InstEdNET.DirectoryRow*)(*(int*)b);
    }

    internal static unsafe boost.multi_index.detail.auo* IncrementIterator(boost.multi_index.detail.auo* b) {
        gfw((boost.multi_index.detail.DirectoryTreeNode**)b);

        return b;
    }

    internal static unsafe bool NotEquals(boost.multi_index.detail.auo* x, boost.multi_index.detail.auo* y) {
        return *(int*)x != *(int*)y;
    }

    internal static unsafe InstEdNET.DirectoryRow* GetDirectoryRow(boost.aup* b) {
        return (InstEdNET.DirectoryRow*)(*(int*)b);
    }

    /// <summary>
    /// Stores p as the slot's only word. ReleaseFeatureIndexPointer disposes whatever is stored
    /// there.
    /// </summary>
    internal static unsafe boost.auq* InitFeatureIndexPointer(boost.auq* b, InstEdNET.FeatureTableIndex* p) {
        *(int*)b = (int)p;
        return b;
    }

    /// <summary>
    /// Disposes the stored index but leaves the pointer in the slot, so GetFeatureTableIndex still
    /// returns it afterwards.
    /// </summary>
    internal static unsafe void ReleaseFeatureIndexPointer(boost.auq* b) {
        DisposeFeatureTableIndex((InstEdNET.FeatureTableIndex*)(*(int*)b));
    }

    internal static unsafe InstEdNET.FeatureTableIndex* GetFeatureTableIndex(boost.auq* b) {
        return (InstEdNET.FeatureTableIndex*)(*(int*)b);
    }

    internal static unsafe bool NotEquals(boost.multi_index.detail.ajs* x, boost.multi_index.detail.ajs* y) {
        return *(int*)x != *(int*)y;
    }

    internal static unsafe InstEdNET.FeatureRow* GetFeatureRow(boost.aur* b) {
        return (InstEdNET.FeatureRow*)(*(int*)b);
    }

    internal static unsafe boost.aus* InitFeatureComponentsIndexPointer(boost.aus* b, InstEdNET.FeatureComponentsTableIndex* p) {
        *(int*)b = (int)p;
        return b;
    }

    internal static unsafe void ReleaseFeatureComponentsIndexPointer(boost.aus* b) {
        DisposeFeatureComponentsTableIndex((InstEdNET.FeatureComponentsTableIndex*)(*(int*)b));
    }

    internal static unsafe InstEdNET.FeatureComponentsTableIndex* GetFeatureComponentsTableIndex(boost.aus* b) {
        return (InstEdNET.FeatureComponentsTableIndex*)(*(int*)b);
    }

    internal static unsafe boost.multi_index.detail.asy* IncrementIterator(boost.multi_index.detail.asy* b) {
        gec((boost.multi_index.detail.awl**)b);

        return b;
    }

    internal static unsafe bool NotEquals(boost.multi_index.detail.asy* x, boost.multi_index.detail.asy* y) {
        return *(int*)x != *(int*)y;
    }

    internal static unsafe InstEdNET.FileRow* GetFileRow(boost.auv* b) {
        return (InstEdNET.FileRow*)(*(int*)b);
    }

    /// <summary>
    /// Result is the negation of SetIteratorEquals.
    /// </summary>
    internal static unsafe bool NotEquals(std.kv.const_iterator* b, std.kv.const_iterator* _Right) {
        return (byte)(!SetIteratorEquals(b, _Right) ? 1 : 0) != 0;
    }
}
