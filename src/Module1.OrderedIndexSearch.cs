internal unsafe partial class Module1
{
    /// <summary>
    /// Reads the node pointer held in the iterator's first word. The iterator is reinterpreted as a
    /// pointer to that slot, so nothing past the first field is read.
    /// </summary>
    internal static boost.multi_index.detail.IndexAwx* ReadAwxNode(boost.multi_index.detail.IndexAwxIterator* iterator)
    {
        return *((boost.multi_index.detail.IndexAwx**)iterator);
    }

    /// <summary>
    /// Like ReadAwxNode: returns the node stored in the first word of an IndexAgeIterator.
    /// </summary>
    internal static boost.multi_index.detail.IndexAge* ReadAgeNode(boost.multi_index.detail.IndexAgeIterator* iterator)
    {
        return *((boost.multi_index.detail.IndexAge**)iterator);
    }

    /// <summary>
    /// Returns the MediaTreeNode held in the first word of the iterator.
    /// </summary>
    internal static boost.multi_index.detail.MediaTreeNode* ReadAwyNode(boost.multi_index.detail.MediaTreeIterator* iterator)
    {
        return *((boost.multi_index.detail.MediaTreeNode**)iterator);
    }

    /// <summary>
    /// Returns the FileIdTreeNode held in the first word of the iterator.
    /// </summary>
    internal static boost.multi_index.detail.FileIdTreeNode* ReadAwmNode(boost.multi_index.detail.FileIdTreeIterator* iterator)
    {
        return *((boost.multi_index.detail.FileIdTreeNode**)iterator);
    }

    /// <summary>
    /// Returns the SequencedHeader held in the first word of the iterator.
    /// </summary>
    internal static boost.multi_index.detail.SequencedHeader* ReadAwwNode(boost.multi_index.detail.SequencedIterator* iterator)
    {
        return *((boost.multi_index.detail.SequencedHeader**)iterator);
    }

    /// <summary>
    /// Reads only the first 32-bit word of each link. It returns true when those two words differ
    /// and false when they are equal.
    /// </summary>
    internal static bool AreNodeKeysEqual(boost.multi_index.detail.IndexLink* x, boost.multi_index.detail.IndexLink* y)
    {
        return (((*((int*)x)) == (*((int*)y))) == false);
    }

    /// <summary>
    /// Orders two FeatureComponentsRow values on a two-part key. The feature key extracted through
    /// the head of c0/c1 decides first. Only when neither row's feature key is less than the
    /// other's does control fall through to IsTupleLessOrEqual for the component key. For example,
    /// feature keys A and B return true at once, while two rows sharing feature A are ordered by
    /// their component keys.
    /// </summary>
    internal static bool IsTupleLessThan(boost.tuples.TupleAhe* c0, InstEdNET.FeatureComponentsRow* v0, boost.tuples.TupleAhe* c1, InstEdNET.FeatureComponentsRow* v1, boost.tuples.TupleAhr* comp)
    {
        std.KeyMi* rightKey = ExtractFeatureKey(((boost.multi_index.KeyAgc*)c1), v1);
        if (IsKeyLess(ExtractFeatureKey(((boost.multi_index.KeyAgc*)c0), v0), rightKey))
        {
            return true;
        }

        // Reaching here means the left feature key is not less than the right. If the right one is
        // less, the left row sorts after it.
        std.KeyMi* leftKey = ExtractFeatureKey(((boost.multi_index.KeyAgc*)c0), v0);
        if (IsKeyLess(ExtractFeatureKey(((boost.multi_index.KeyAgc*)c1), v1), leftKey))
        {
            return false;
        }

        // The feature keys are equivalent. The tail key-extractor tuples and the tail comparer
        // tuple are each addressed one byte past their heads.
        return IsTupleLessOrEqual(((boost.tuples.KeyTail*)(((nint)(c0)) + 1)), v0, ((boost.tuples.KeyTail*)(((nint)(c1)) + 1)), v1, ((boost.tuples.ComparerTail*)(((nint)(comp)) + 1)));
    }

    /// <summary>
    /// Removes a node from the hash index that owns this index layer. RecoverHashIndexHeader
    /// adjusts the pointer to the enclosing container, and EraseNodeAndDecrement does the
    /// unlinking, freeing and count update.
    /// </summary>
    internal static void FreeNodeHandle(boost.multi_index.detail.IndexNodeAei* index, boost.multi_index.detail.NodeAeg* node)
    {
        EraseNodeAndDecrement(RecoverHashIndexHeader(index), node);
    }

    /// <summary>
    /// Finds the segment-tree node for _Keyval with FindListNode. It then binds that node and the
    /// list into the caller-supplied iterator and returns the same pointer, so no iterator is
    /// allocated here.
    /// </summary>
    internal static std.ListSegment.iterator* InsertAndLocate(std.ListSegment* list, std.ListSegment.iterator* result, std.NativeBlock28B* _Keyval)
    {
        std.SegmentTree._Node* node = FindListNode(list, _Keyval);
        InitializeLfIterator(((std.ListSegment.const_iterator*)result), node, list);
        return result;
    }

    /// <summary>
    /// The head of a key tuple lives at the tuple's own address. This reinterprets it as the first
    /// key extractor.
    /// </summary>
    internal static boost.multi_index.KeyAgc* GetMultiIndexBase(boost.tuples.KeyTuple* tuple)
    {
        return ((boost.multi_index.KeyAgc*)tuple);
    }

    /// <summary>
    /// The rest of the key tuple starts one byte past the head. This matches the addressing
    /// IsTupleLessThan uses for its recursive step.
    /// </summary>
    internal static boost.tuples.KeyTail* GetTupleTail(boost.tuples.KeyTuple* tuple)
    {
        return ((boost.tuples.KeyTail*)(((nint)(tuple)) + 1));
    }

    /// <summary>
    /// Returns the first comparer of a comparer tuple, which sits at the tuple's own address.
    /// </summary>
    internal static std.KeyAhi* GetStdBase(boost.tuples.ComparerTuple* tuple)
    {
        return ((std.KeyAhi*)tuple);
    }

    /// <summary>
    /// Returns the remaining comparers, addressed one byte past the start of the tuple.
    /// </summary>
    internal static boost.tuples.ComparerTail* GetTupleRest(boost.tuples.ComparerTuple* tuple)
    {
        return ((boost.tuples.ComparerTail*)(((nint)(tuple)) + 1));
    }

    /// <summary>
    /// Stores node_ into the iterator's first word, the same slot the Read…Node accessors load
    /// from. It returns the iterator so the call can be chained.
    /// </summary>
    internal static boost.multi_index.detail.IndexAwtIterator* AssignNodeRefA(boost.multi_index.detail.IndexAwtIterator* iterator, boost.multi_index.detail.IndexAwt* node_)
    {
        *((boost.multi_index.detail.IndexAwt**)iterator) = node_;
        return iterator;
    }

    /// <summary>
    /// Points an OrderedIndexIterator at node_ by overwriting its first word, then returns the
    /// iterator.
    /// </summary>
    internal static boost.multi_index.detail.OrderedIndexIterator* AssignNodeRefB(boost.multi_index.detail.OrderedIndexIterator* iterator, boost.multi_index.detail.OrderedIndexNode* node_)
    {
        *((boost.multi_index.detail.OrderedIndexNode**)iterator) = node_;
        return iterator;
    }

    /// <summary>
    /// Points a FileTreeIterator at node_ and returns it.
    /// </summary>
    internal static boost.multi_index.detail.FileTreeIterator* AssignNodeRefC(boost.multi_index.detail.FileTreeIterator* iterator, boost.multi_index.detail.FileTreeNode* node_)
    {
        *((boost.multi_index.detail.FileTreeNode**)iterator) = node_;
        return iterator;
    }

    /// <summary>
    /// Points a ComponentTreeIterator at node_ and returns it.
    /// </summary>
    internal static boost.multi_index.detail.ComponentTreeIterator* AssignNodeRefD(boost.multi_index.detail.ComponentTreeIterator* iterator, boost.multi_index.detail.ComponentTreeNode* node_)
    {
        *((boost.multi_index.detail.ComponentTreeNode**)iterator) = node_;
        return iterator;
    }

    /// <summary>
    /// Points a DirectoryTreeIterator at node_ and returns it.
    /// </summary>
    internal static boost.multi_index.detail.DirectoryTreeIterator* AssignNodeRefE(boost.multi_index.detail.DirectoryTreeIterator* iterator, boost.multi_index.detail.DirectoryTreeNode* node_)
    {
        *((boost.multi_index.detail.DirectoryTreeNode**)iterator) = node_;
        return iterator;
    }

    /// <summary>
    /// Views the holder's storage as an IndexAwxIterator, so the holder's first word is the node
    /// slot ReadAwxNode reads.
    /// </summary>
    internal static boost.multi_index.detail.IndexAwxIterator* CastToAqxNode(boost.IteratorHolder* holder)
    {
        return ((boost.multi_index.detail.IndexAwxIterator*)holder);
    }

    /// <summary>
    /// IncrementNode moves the node pointer stored inside the link to its successor in place. The
    /// same link is returned, now referring to the next node.
    /// </summary>
    internal static boost.multi_index.detail.IndexLink* AdvanceNodeHandle(boost.multi_index.detail.IndexLink* link)
    {
        IncrementNode(((boost.multi_index.detail.NodeAeg**)link));
        return link;
    }

    /// <summary>
    /// Returns the node pointer the link currently holds, without moving it.
    /// </summary>
    internal static boost.multi_index.detail.NodeAeg* LoadNodeFromHandle(boost.multi_index.detail.IndexLink* link)
    {
        return *((boost.multi_index.detail.NodeAeg**)link);
    }

    /// <summary>
    /// Compares the second key part, the component key. It returns true only when the left row's
    /// component key is strictly less than the right's; every other case returns false. So two rows
    /// equivalent on both the feature and component keys are not ordered before each other.
    /// </summary>
    internal static bool IsTupleLessOrEqual(boost.tuples.KeyTail* c0, InstEdNET.FeatureComponentsRow* v0, boost.tuples.KeyTail* c1, InstEdNET.FeatureComponentsRow* v1, boost.tuples.ComparerTail* comp)
    {
        std.KeyMi* rightKey = ExtractComponentKey(((boost.multi_index.KeyAgd*)c1), v1);
        if (IsKeyLess(ExtractComponentKey(((boost.multi_index.KeyAgd*)c0), v0), rightKey))
        {
            return true;
        }

        std.KeyMi* leftKey = ExtractComponentKey(((boost.multi_index.KeyAgd*)c0), v0);
        IsKeyLess(ExtractComponentKey(((boost.multi_index.KeyAgd*)c1), v1), leftKey);
        return false;
    }

    /// <summary>
    /// Erases one node from the container. The node is unlinked from the index layer at byte 9
    /// while its memory is still valid, then freed, and then the element count at byte 16 is
    /// decremented. Reversing the first two steps would make UnlinkNode touch freed memory. A count
    /// of 5 becomes 4.
    /// </summary>
    internal static void EraseNodeAndDecrement(boost.multi_index.IndexYl* container, boost.multi_index.detail.NodeAeg* node)
    {
        UnlinkNode(((boost.multi_index.detail.IndexLayer*)(((nint)(container)) + 9)), node);
        delete(((void*)node));
        *((int*)(((nint)(container)) + 16)) =
            (*((int*)(((nint)(container)) + 16)) + -1);
    }

    /// <summary>
    /// Returns the first comparer of a tail comparer tuple, located at the tuple's own address.
    /// </summary>
    internal static std.KeyAhi* GetStdTupleBase(boost.tuples.ComparerTail* tuple)
    {
        return ((std.KeyAhi*)tuple);
    }

    /// <summary>
    /// Ends the comparer tuple recursion: the tail passed in is returned unchanged.
    /// </summary>
    internal static boost.tuples.null_type* GetNullTupleTail(boost.tuples.ComparerTail* tuple, boost.tuples.null_type* tail)
    {
        return tail;
    }

    /// <summary>
    /// Returns the key extractor at the head of a tail key tuple.
    /// </summary>
    internal static boost.multi_index.KeyAgd* GetMultiIndexTupleNode(boost.tuples.KeyTail* tuple)
    {
        return ((boost.multi_index.KeyAgd*)tuple);
    }

    /// <summary>
    /// Ends the key tuple recursion by returning the supplied null tail.
    /// </summary>
    internal static boost.tuples.null_type* GetNullTupleEnd(boost.tuples.KeyTail* tuple, boost.tuples.null_type* tail)
    {
        return tail;
    }

    /// <summary>
    /// Gives the signed element distance between two vector iterators. Both must be attached to the
    /// same non-zero container word; otherwise _invalid_parameter_noinfo is called before the
    /// subtraction.
    /// </summary>
    internal static int ComputeIteratorDistance(std.VectorIterator* iterator, std.VectorIterator* _Right)
    {
        // A zero container word marks an iterator that is not attached to any vector.
        uint container = ((uint)(*((int*)iterator)));
        int hasContainer;
        if (container == 0u)
        {
            hasContainer = 0;
        }
        else
        {
            hasContainer = 1;
        }

        if (((hasContainer == 0) || (((int)container) != (*((int*)_Right)))))
        {
            _invalid_parameter_noinfo();
        }

        // Positions are byte addresses at offset 4, and elements are 28 bytes wide. Positions 140
        // and 56 give (140 - 56) / 28 = 3.
        return (((*((int*)(((nint)(iterator)) + 4))) - (*((int*)(((nint)(_Right)) + 4)))) / 28);
    }

    /// <summary>
    /// Terminal step of the row-comparison chain once every key part is exhausted. It returns false
    /// so fully equivalent rows do not compare as less.
    /// </summary>
    internal static bool AlwaysFalseCompare(boost.tuples.null_type* left, InstEdNET.FeatureComponentsRow* leftRow, boost.tuples.null_type* right, InstEdNET.FeatureComponentsRow* rightRow, boost.tuples.null_type* comparer)
    {
        return false;
    }

    /// <summary>
    /// Moves the wrapped iterator by _Off elements through AdvanceIteratorChecked, with the same
    /// bounds checks, and returns the wrapper itself.
    /// </summary>
    internal static std.VectorIteratorWrapper* OffsetIteratorChecked(std.VectorIteratorWrapper* iterator, int _Off)
    {
        AdvanceIteratorChecked(((std.VectorIterator*)iterator), _Off);
        return iterator;
    }

    /// <summary>
    /// Moves a vector iterator by _Off 28-byte elements in place. It checks that the iterator is
    /// attached and that the new position stays within the container's range, and returns the same
    /// iterator.
    /// </summary>
    internal static std.VectorIterator* AdvanceIteratorChecked(std.VectorIterator* iterator, int _Off)
    {
        int hasContainer;
        // A zero container word means the iterator is not attached, which is reported before any
        // arithmetic.
        if ((*((int*)iterator)) == 0)
        {
            hasContainer = 0;
        }
        else
        {
            hasContainer = 1;
        }

        if (((hasContainer == 0)))
        {
            _invalid_parameter_noinfo();
        }

        // _Off = 3 gives 84 bytes. _Off = -1 gives 0xFFFFFFE4, which, added to the position as an
        // unsigned value, wraps to position minus 28.
        uint byteOffset = ((uint)(_Off * 28));
        uint position = byteOffset + ((uint)(*((int*)(((nint)(iterator)) + 4))));
        // The new position is checked unsigned against the container's bounds: the lower one at
        // offset 12 and the upper one at offset 16. A position equal to the upper bound is
        // accepted, so the iterator may sit one past the last element.
        if (((position > ((uint)(*((int*)(((nint)GetIteratorContainer(((std._Iterator_base_aux*)iterator))) + 16))))) || (position < ((uint)(*((int*)(((nint)GetIteratorContainer(((std._Iterator_base_aux*)iterator))) + 12)))))))
        {
            _invalid_parameter_noinfo();
        }

        *((int*)(((nint)(iterator)) + 4)) =
            ((*((int*)(((nint)(iterator)) + 4))) + ((int)byteOffset));
        // The stored position has been advanced by the same byteOffset that was bounds-checked
        // above.
        return iterator;
    }

    /// <summary>
    /// Release hook that does nothing. The node is left untouched.
    /// </summary>
    internal static void NoOpReleaseNode(boost.multi_index.detail.IndexNodeAei* index, boost.multi_index.detail.ReleasedNode* node)
    {
    }

    /// <summary>
    /// Tag-dispatch helper: returns the random-access tag it was given and never reads the
    /// iterator.
    /// </summary>
    internal static std.random_access_iterator_tag* PassThroughIteratorTag(std.random_access_iterator_tag* tag, byte** iterator)
    {
        return tag;
    }

    /// <summary>
    /// Same as PassThroughIteratorTag: returns the tag, ignoring the iterator.
    /// </summary>
    internal static std.random_access_iterator_tag* PassThroughIteratorTagB(std.random_access_iterator_tag* tag, byte** iterator)
    {
        return tag;
    }

    /// <summary>
    /// Looks up key *k in a chained hash index. The bucket count is read at table+12 and the bucket
    /// array at table+24, with 4 bytes per slot. Each bucket is a circular list that ends back at
    /// the bucket slot. The result iterator gets the matching entry, or the end node on a miss, in
    /// its first word and the address table+12 in its second.
    /// </summary>
    internal static boost.multi_index.detail.HashIterator* FindOrInsertHashBucket(boost.multi_index.detail.HashTableQw* table, boost.multi_index.detail.HashIterator* result, int* k, boost.RowHash* hash, std.HashEquality* eq)
    {
        // Worked example: *k = 10 with 7 buckets gives slot 10 % 7 = 3, so the bucket is at array
        // base + 12 bytes.
        boost.multi_index.detail.BucketNode* bucket = ((boost.multi_index.detail.BucketNode*)(((int)((((uint)(*k)) % ((uint)(*((int*)(((nint)(table)) + 12))))) * 4u)) + (*((int*)(((nint)(table)) + 24)))));
        boost.multi_index.detail.BucketNode* node = *((boost.multi_index.detail.BucketNode**)bucket);
        // A bucket slot that points to itself is empty, so the scan is skipped and the end
        // position is written.
        if ((((nint)node) != ((nint)bucket)))
        {
            boost.multi_index.detail.HashTableQw* keyExtractor = ((boost.multi_index.detail.HashTableQw*)(((nint)(table)) + 8));
            do
            {
                // Each bucket node is mapped back to its row entry, and the row id is taken from
                // it through the key extractor at table+8.
                int rowId = RowIdOf(((boost.multi_index.RowIdKey*)keyExtractor), ((InstEdNET.RowBase*)RecoverEntryFromBucket(node)));
                // The first entry whose row id equals *k is returned; later nodes in the bucket
                // are not visited.
                if (((*k) == rowId))
                {
                    *((int*)result) = ((int)RecoverEntryFromBucket(node));
                    *((int*)(((nint)(result)) + 4)) = ((int)(((nint)(table)) + 12));
                    return result;
                }

                // Follows the chain link stored in the node's first word. The loop stops once it
                // comes round to the bucket slot again.
                node = *((boost.multi_index.detail.BucketNode**)node);
            } while ((((nint)node) != ((nint)bucket)));
        }

        *((int*)result) = *((int*)(((nint)RecoverSetHeader(((boost.multi_index.detail.IndexAci*)table))) + 4));
        *((int*)(((nint)(result)) + 4)) = ((int)(((nint)(table)) + 12));
        // On a miss, the first word holds the end node read at offset 4 of the set header, paired
        // with the same table+12 address a hit would carry.
        return result;
    }

    /// <summary>
    /// Exact lookup by component name. It descends like a lower bound, then returns the candidate
    /// only if its key is equivalent to x, otherwise the original end node. With names B, D, F: x =
    /// D finds D, while x = E stops at F and, since E &lt; F, returns end.
    /// </summary>
    internal static boost.multi_index.detail.IndexHeader* LowerBoundTreeNode(boost.multi_index.detail.IndexHeader* top, boost.multi_index.detail.IndexHeader* y, boost.multi_index.ComponentNameKey* key, std.KeyMi* x, std.KeyAhi* comp)
    {
        // y is overwritten during the descent, so the end node is kept separately for the
        // not-found result.
        boost.multi_index.detail.IndexHeader* end = y;
        if (((top) != null))
        {
            do
            {
                // A node whose key is not less than x is the best candidate so far. The search
                // moves to its left child (link at +48) to look for an earlier one, or else to the
                // right child (link at +52).
                if (!IsKeyLess(ComponentNameOf(key, ((InstEdNET.ComponentRow*)top)), x))
                {
                    y = top;
                    top = AwtHeaderFromNode(*((int*)(((nint)(top)) + 48)));
                }
                else
                {
                    top = AwtHeaderFromNode(*((int*)(((nint)(top)) + 52)));
                }

            } while (((top) != null));
            // y still being end means every key in the tree is less than x.
            if (((end) != y))
            {
                std.KeyMi* candidateKey = ComponentNameOf(key, ((InstEdNET.ComponentRow*)y));
                if (!IsKeyLess(x, candidateKey))
                {
                    return y;
                }
            }
        }

        return end;
    }

    /// <summary>
    /// Lower bound on the component left key. It returns the first node whose key is not less than
    /// x, or the caller's y when the tree is empty or every key is smaller. Keys 10, 20, 20, 30
    /// with x = 20 give the first 20.
    /// </summary>
    internal static boost.multi_index.detail.IndexAwt* LowerBoundLeftTree(boost.multi_index.detail.IndexAwt* top, boost.multi_index.detail.IndexAwt* y, boost.multi_index.ComponentLeftKey* key, std.KeyMi* x, std.KeyAhi* comp)
    {
        if (((top) != null))
        {
            do
            {
                if (!IsKeyLess(ComponentLeftKeyOf(key, ((InstEdNET.ComponentRow*)top)), x))
                {
                    y = top;
                    // Left child link at +36, right child at +40. Both are 32-bit link words
                    // converted back to nodes by NodeFromLink32.
                    top = NodeFromLink32(*((int*)(((nint)(top)) + 36)));
                }
                else
                {
                    top = NodeFromLink32(*((int*)(((nint)(top)) + 40)));
                }

            } while (((top) != null));
        }

        return y;
    }

    /// <summary>
    /// Upper bound on the component left key: the first node whose key is greater than x. Keys 10,
    /// 20, 20, 30 with x = 20 give 30. If no key exceeds x, the caller's y comes back unchanged.
    /// </summary>
    internal static boost.multi_index.detail.IndexAwt* UpperBoundLeftTree(boost.multi_index.detail.IndexAwt* top, boost.multi_index.detail.IndexAwt* y, boost.multi_index.ComponentLeftKey* key, std.KeyMi* x, std.KeyAhi* comp)
    {
        if (((top) != null))
        {
            do
            {
                std.KeyMi* topKey = ComponentLeftKeyOf(key, ((InstEdNET.ComponentRow*)top));
                // Only a key strictly greater than x becomes a candidate, so equal keys are passed
                // by going right.
                if (IsKeyLess(x, topKey))
                {
                    y = top;
                    top = NodeFromLink32(*((int*)(((nint)(top)) + 36)));
                }
                else
                {
                    top = NodeFromLink32(*((int*)(((nint)(top)) + 40)));
                }

            } while (((top) != null));
        }

        return y;
    }

    /// <summary>
    /// Lower bound over file names. Candidates are recorded while going left (link at +52), and
    /// smaller keys send the search right (link at +56).
    /// </summary>
    internal static boost.multi_index.detail.OrderedIndexNode* LowerBoundFileTree(boost.multi_index.detail.OrderedIndexNode* top, boost.multi_index.detail.OrderedIndexNode* y, boost.multi_index.FileNameKey* key, std.KeyMi* x, std.KeyAhi* comp)
    {
        if (((top) != null))
        {
            do
            {
                if (!IsKeyLess(FileNameOf(key, ((InstEdNET.FileRow*)top)), x))
                {
                    y = top;
                    top = NodeFromValueLink48(*((int*)(((nint)(top)) + 52)));
                }
                else
                {
                    top = NodeFromValueLink48(*((int*)(((nint)(top)) + 56)));
                }

            } while (((top) != null));
        }

        return y;
    }

    /// <summary>
    /// Upper bound over file names, using the same +52/+56 child links as LowerBoundFileTree.
    /// </summary>
    internal static boost.multi_index.detail.OrderedIndexNode* UpperBoundFileTree(boost.multi_index.detail.OrderedIndexNode* top, boost.multi_index.detail.OrderedIndexNode* y, boost.multi_index.FileNameKey* key, std.KeyMi* x, std.KeyAhi* comp)
    {
        if (((top) != null))
        {
            do
            {
                std.KeyMi* topKey = FileNameOf(key, ((InstEdNET.FileRow*)top));
                if (IsKeyLess(x, topKey))
                {
                    y = top;
                    top = NodeFromValueLink48(*((int*)(((nint)(top)) + 52)));
                }
                else
                {
                    top = NodeFromValueLink48(*((int*)(((nint)(top)) + 56)));
                }

            } while (((top) != null));
        }

        return y;
    }

    /// <summary>
    /// Exact lookup by directory key. It returns the node whose key is equivalent to x, or the
    /// original end node. Children are at +24 (left) and +28 (right).
    /// </summary>
    internal static boost.multi_index.detail.RankedHeader* LowerBoundDirectoryTree(boost.multi_index.detail.RankedHeader* top, boost.multi_index.detail.RankedHeader* y, boost.multi_index.DirectoryKey* key, std.KeyMi* x, std.KeyAhi* comp)
    {
        boost.multi_index.detail.RankedHeader* end = y;
        if (((top) != null))
        {
            do
            {
                if (!IsKeyLess(DirectoryKeyOf(key, ((InstEdNET.DirectoryRow*)top)), x))
                {
                    y = top;
                    top = AxeFromNodeMinus20(*((int*)(((nint)(top)) + 24)));
                }
                else
                {
                    top = AxeFromNodeMinus20(*((int*)(((nint)(top)) + 28)));
                }

            } while (((top) != null));
            // The candidate is accepted only if x is not less than its key; together with the
            // descent this means the keys are equivalent.
            if (((end) != y))
            {
                std.KeyMi* candidateKey = DirectoryKeyOf(key, ((InstEdNET.DirectoryRow*)y));
                if (!IsKeyLess(x, candidateKey))
                {
                    return y;
                }
            }
        }

        return end;
    }

    /// <summary>
    /// The field tuple's first member sits at its own address and is viewed here as the table's
    /// event set.
    /// </summary>
    internal static MsiFile.TableEvents* CastToTableEvents(boost.tuples.FieldTuple* fields)
    {
        return ((MsiFile.TableEvents*)fields);
    }

    /// <summary>
    /// The field accessor entry begins 4 bytes into the field tuple.
    /// </summary>
    internal static std.FieldAccessorList.Entry* GetFieldAccessor(boost.tuples.FieldTuple* fields)
    {
        return ((std.FieldAccessorList.Entry*)(((nint)(fields)) + 4));
    }

    /// <summary>
    /// Slot holding the MsiFieldDef pointer, 12 bytes into the field tuple.
    /// </summary>
    internal static MsiFieldDef** GetFieldDefSlot(boost.tuples.FieldTuple* fields)
    {
        return ((MsiFieldDef**)(((nint)(fields)) + 12));
    }

    /// <summary>
    /// Adjusts the index pointer to the node layer HeaderToNodeFrom12 yields, then forwards the
    /// no-operation modifier and node x. The returned bool is passed through unchanged.
    /// </summary>
    internal static bool ModifyFileNoOperation(boost.multi_index.detail.IndexAci* index, InstEdNET.FileRow.no_operation* mod, boost.multi_index.detail.FileIndexNode* x)
    {
        return ModifyFileIndexNoOp(HeaderToNodeFrom12(index), mod, x);
    }

    /// <summary>
    /// Applies a component-row change to file node x through the file index's modify routine and
    /// returns its result.
    /// </summary>
    internal static bool ModifyFileChangeComponent(boost.multi_index.detail.IndexAci* index, InstEdNET.FileRow.change_component_row* mod, boost.multi_index.detail.FileIndexNode* x)
    {
        return ModifyFileIndexComponent(HeaderToNodeFrom12(index), mod, x);
    }

    /// <summary>
    /// Exact lookup by integer row id in the component tree. Keys 3, 7, 9 with x = 7 return 7; x =
    /// 8 stops at 9 and returns the saved end node. Children are at +60 and +64.
    /// </summary>
    internal static boost.multi_index.detail.ComponentNode* LowerBoundRowTree(boost.multi_index.detail.ComponentNode* top, boost.multi_index.detail.ComponentNode* y, boost.multi_index.RowIdKey* key, int* x, std.LessCompareBax* comp)
    {
        boost.multi_index.detail.ComponentNode* end = y;
        if (((top) != null))
        {
            do
            {
                if (!(RowIdOf(key, ((InstEdNET.RowBase*)top)) < (*x)))
                {
                    y = top;
                    top = NodeToOwnerAtMinus56(*((int*)(((nint)(top)) + 60)));
                }
                else
                {
                    top = NodeToOwnerAtMinus56(*((int*)(((nint)(top)) + 64)));
                }

            } while (((top) != null));
            if (((end) != y))
            {
                int candidateKey = RowIdOf(key, ((InstEdNET.RowBase*)y));
                if (!((*x) < candidateKey))
                {
                    return y;
                }
            }
        }

        return end;
    }

    /// <summary>
    /// Forwards a directory change for component node x to ModifyComponentIndexDirectory on the
    /// list layer recovered from the index, and returns its result.
    /// </summary>
    internal static bool ModifyDirectoryChange(boost.multi_index.detail.ComponentIndexBase* index, InstEdNET.ComponentRow.change_directory_row* mod, boost.multi_index.detail.ComponentNode* x)
    {
        return ModifyComponentIndexDirectory(ListFromHeaderLink(index), mod, x);
    }

    /// <summary>
    /// Equal range over integer file indexes. It returns in range the first node with key not less
    /// than x and the first node with key greater than x. Keys 4, 6, 6, 8 with x = 6 give the first
    /// 6 and 8; x = 5 gives an empty range at the first 6.
    /// </summary>
    internal static std.FileTreeRange* EqualRangeFileTree(std.FileTreeRange* range, boost.multi_index.detail.FileTreeNode* top, boost.multi_index.detail.FileTreeNode* y, boost.multi_index.FileIndexKey* key, int* x, std.LessCompareBax* comp)
    {
        if (((top) != null))
        {
            do
            {
                // Keys below x lie nowhere in the range, so the search goes right through the link
                // at +44.
                if ((FileIndexOf(key, ((InstEdNET.FileRow*)top)) < (*x)))
                {
                    top = NodeFromValueLink36(*((int*)(((nint)(top)) + 44)));
                }
                else
                {
                    int topKey = FileIndexOf(key, ((InstEdNET.FileRow*)top));
                    // top's key is equivalent to x, so both ends are resolved below this node.
                    if (!((*x) < topKey))
                    {
                        // The upper end lies in top's right subtree, bounded by the nearest
                        // greater ancestor y. The lower end lies in the left subtree with top
                        // itself as the default, since top already qualifies.
                        boost.multi_index.detail.FileTreeNode* upper = UpperBoundFileIndex(NodeFromValueLink36(*((int*)(((nint)(top)) + 44))), y, key, x, comp);
                        *((int*)range) = ((int)LowerBoundFileIndex(NodeFromValueLink36(*((int*)(((nint)(top)) + 40))), top, key, x, comp));
                        *((int*)(((nint)(range)) + 4)) = ((int)upper);
                        return range;
                    }

                    // top's key is greater than x: it becomes the upper limit, and the search
                    // continues left.
                    y = top;
                    top = NodeFromValueLink36(*((int*)(((nint)(top)) + 40)));
                }
            } while (((top) != null));
        }

        *((int*)range) = ((int)y);
        *((int*)(((nint)(range)) + 4)) = ((int)y);
        // No equivalent key was found, so both ends are y: the first greater key, or the original
        // end. This makes the range empty.
        return range;
    }

    /// <summary>
    /// Lower bound over integer file indexes: left child at +40, right at +44. It returns the
    /// caller's y if no key is at least x.
    /// </summary>
    internal static boost.multi_index.detail.FileTreeNode* LowerBoundFileIndex(boost.multi_index.detail.FileTreeNode* top, boost.multi_index.detail.FileTreeNode* y, boost.multi_index.FileIndexKey* key, int* x, std.LessCompareBax* comp)
    {
        if (((top) != null))
        {
            do
            {
                if (!(FileIndexOf(key, ((InstEdNET.FileRow*)top)) < (*x)))
                {
                    y = top;
                    top = NodeFromValueLink36(*((int*)(((nint)(top)) + 40)));
                }
                else
                {
                    top = NodeFromValueLink36(*((int*)(((nint)(top)) + 44)));
                }

            } while (((top) != null));
        }

        return y;
    }

    /// <summary>
    /// Upper bound over integer file indexes. A node becomes the candidate only when x is strictly
    /// less than its key.
    /// </summary>
    internal static boost.multi_index.detail.FileTreeNode* UpperBoundFileIndex(boost.multi_index.detail.FileTreeNode* top, boost.multi_index.detail.FileTreeNode* y, boost.multi_index.FileIndexKey* key, int* x, std.LessCompareBax* comp)
    {
        if (((top) != null))
        {
            do
            {
                int topKey = FileIndexOf(key, ((InstEdNET.FileRow*)top));
                if (((*x) < topKey))
                {
                    y = top;
                    top = NodeFromValueLink36(*((int*)(((nint)(top)) + 40)));
                }
                else
                {
                    top = NodeFromValueLink36(*((int*)(((nint)(top)) + 44)));
                }

            } while (((top) != null));
        }

        return y;
    }

    /// <summary>
    /// Exact lookup by row id in the media tree, with children at +48 and +52. It returns the saved
    /// end node unless the final candidate's row id equals x.
    /// </summary>
    internal static boost.multi_index.detail.IndexNode* LowerBoundMediaTree(boost.multi_index.detail.IndexNode* top, boost.multi_index.detail.IndexNode* y, boost.multi_index.RowIdKey* key, int* x, std.LessCompareBax* comp)
    {
        boost.multi_index.detail.IndexNode* end = y;
        if (((top) != null))
        {
            do
            {
                if (!(RowIdOf(key, ((InstEdNET.RowBase*)top)) < (*x)))
                {
                    y = top;
                    top = NodeFromLink44(*((int*)(((nint)(top)) + 48)));
                }
                else
                {
                    top = NodeFromLink44(*((int*)(((nint)(top)) + 52)));
                }

            } while (((top) != null));
            if (((end) != y))
            {
                int candidateKey = RowIdOf(key, ((InstEdNET.RowBase*)y));
                if (!((*x) < candidateKey))
                {
                    return y;
                }
            }
        }

        return end;
    }

    /// <summary>
    /// Forwards a no-operation modify of media node x to the set layer recovered by
    /// SetFromHeaderLink, and returns its result.
    /// </summary>
    internal static bool ModifyMediaNoOperation(boost.multi_index.detail.IndexHolder* index, InstEdNET.MediaRow.no_operation* mod, boost.multi_index.detail.IndexNode* x)
    {
        return ModifyMediaIndexNoOp(SetFromHeaderLink(index), mod, x);
    }

    /// <summary>
    /// Exact lookup by row id in the ranked directory index, with children at +36 and +40. Without
    /// an equivalent key, the original y is returned.
    /// </summary>
    internal static boost.multi_index.detail.RankedIndexNode* LowerBoundDirectoryIndex(boost.multi_index.detail.RankedIndexNode* top, boost.multi_index.detail.RankedIndexNode* y, boost.multi_index.RowIdKey* key, int* x, std.LessCompareBax* comp)
    {
        boost.multi_index.detail.RankedIndexNode* end = y;
        if (((top) != null))
        {
            do
            {
                if (!(RowIdOf(key, ((InstEdNET.RowBase*)top)) < (*x)))
                {
                    y = top;
                    top = RankedEntryFromNodeMinus32(*((int*)(((nint)(top)) + 36)));
                }
                else
                {
                    top = RankedEntryFromNodeMinus32(*((int*)(((nint)(top)) + 40)));
                }

            } while (((top) != null));
            if (((end) != y))
            {
                int candidateKey = RowIdOf(key, ((InstEdNET.RowBase*)y));
                if (!((*x) < candidateKey))
                {
                    return y;
                }
            }
        }

        return end;
    }

    /// <summary>
    /// Slot holding the MsiFieldData pointer, 16 bytes into the field tuple, just after the
    /// definition slot at 12.
    /// </summary>
    internal static MsiFieldData** GetFieldDataSlot(boost.tuples.FieldTuple* fields)
    {
        return ((MsiFieldData**)(((nint)(fields)) + 16));
    }

    /// <summary>
    /// Forwards a no-operation modify of directory node x to the map layer from MapFromHeaderLink,
    /// and returns its result.
    /// </summary>
    internal static bool ModifyDirectoryNoOperation(boost.multi_index.detail.DirectoryIndexBase* index, InstEdNET.DirectoryRow.no_operation* mod, boost.multi_index.detail.RankedIndexNode* x)
    {
        return ModifyDirectoryIndexNoOp(MapFromHeaderLink(index), mod, x);
    }

    /// <summary>
    /// Lower bound over integer component indexes, with children at +24 and +28.
    /// </summary>
    internal static boost.multi_index.detail.ComponentTreeNode* LowerBoundComponentTree(boost.multi_index.detail.ComponentTreeNode* top, boost.multi_index.detail.ComponentTreeNode* y, boost.multi_index.ComponentIndexKey* key, int* x, std.LessCompareBax* comp)
    {
        if (((top) != null))
        {
            do
            {
                if (!(ComponentIndexOf(key, ((InstEdNET.ComponentRow*)top)) < (*x)))
                {
                    y = top;
                    top = NodeFromLink20(*((int*)(((nint)(top)) + 24)));
                }
                else
                {
                    top = NodeFromLink20(*((int*)(((nint)(top)) + 28)));
                }

            } while (((top) != null));
        }

        return y;
    }

    /// <summary>
    /// Upper bound over integer component indexes. Equal keys are skipped to the right, so the
    /// result is the first strictly greater key or the caller's y.
    /// </summary>
    internal static boost.multi_index.detail.ComponentTreeNode* UpperBoundComponentTree(boost.multi_index.detail.ComponentTreeNode* top, boost.multi_index.detail.ComponentTreeNode* y, boost.multi_index.ComponentIndexKey* key, int* x, std.LessCompareBax* comp)
    {
        if (((top) != null))
        {
            do
            {
                int topKey = ComponentIndexOf(key, ((InstEdNET.ComponentRow*)top));
                if (((*x) < topKey))
                {
                    y = top;
                    top = NodeFromLink20(*((int*)(((nint)(top)) + 24)));
                }
                else
                {
                    top = NodeFromLink20(*((int*)(((nint)(top)) + 28)));
                }

            } while (((top) != null));
        }

        return y;
    }

    /// <summary>
    /// Applies a file-item change to node x through ModifyFileIndexItem and returns its success
    /// flag.
    /// </summary>
    internal static bool ModifyFileItem(boost.multi_index.detail.IndexAci* index, InstEdNET.FileRow.change_file_item* mod, boost.multi_index.detail.FileIndexNode* x)
    {
        return ModifyFileIndexItem(HeaderToNodeFrom12(index), mod, x);
    }

    /// <summary>
    /// Lower bound over directory node keys, with children at +12 and +16.
    /// </summary>
    internal static boost.multi_index.detail.DirectoryTreeNode* LowerBoundDirectoryNode(boost.multi_index.detail.DirectoryTreeNode* top, boost.multi_index.detail.DirectoryTreeNode* y, boost.multi_index.DirectoryNodeKey* key, std.KeyMi* x, std.KeyAhi* comp)
    {
        if (((top) != null))
        {
            do
            {
                if (!IsKeyLess(DirectoryNodeKeyOf(key, ((InstEdNET.DirectoryRow*)top)), x))
                {
                    y = top;
                    top = NodeFromLink8(*((int*)(((nint)(top)) + 12)));
                }
                else
                {
                    top = NodeFromLink8(*((int*)(((nint)(top)) + 16)));
                }

            } while (((top) != null));
        }

        return y;
    }

    /// <summary>
    /// Upper bound over directory node keys: the first node whose key is strictly greater than x.
    /// </summary>
    internal static boost.multi_index.detail.DirectoryTreeNode* UpperBoundDirectoryNode(boost.multi_index.detail.DirectoryTreeNode* top, boost.multi_index.detail.DirectoryTreeNode* y, boost.multi_index.DirectoryNodeKey* key, std.KeyMi* x, std.KeyAhi* comp)
    {
        if (((top) != null))
        {
            do
            {
                std.KeyMi* topKey = DirectoryNodeKeyOf(key, ((InstEdNET.DirectoryRow*)top));
                if (IsKeyLess(x, topKey))
                {
                    y = top;
                    top = NodeFromLink8(*((int*)(((nint)(top)) + 12)));
                }
                else
                {
                    top = NodeFromLink8(*((int*)(((nint)(top)) + 16)));
                }

            } while (((top) != null));
        }

        return y;
    }

    /// <summary>
    /// Equal range over component left keys, built the same way as EqualRangeFileTree but with
    /// IsKeyLess on extracted keys. The lower end comes from the left subtree under the first
    /// equivalent node, and the upper end from its right subtree.
    /// </summary>
    internal static std.IndexAwtRange* EqualRangeLeftTree(std.IndexAwtRange* range, boost.multi_index.detail.IndexAwt* top, boost.multi_index.detail.IndexAwt* y, boost.multi_index.ComponentLeftKey* key, std.KeyMi* x, std.KeyAhi* comp)
    {
        if (((top) != null))
        {
            do
            {
                if (IsKeyLess(ComponentLeftKeyOf(key, ((InstEdNET.ComponentRow*)top)), x))
                {
                    // A key less than x sends the search right, through the link at +40.
                    top = NodeFromLink32(*((int*)(((nint)(top)) + 40)));
                }
                else
                {
                    std.KeyMi* topKey = ComponentLeftKeyOf(key, ((InstEdNET.ComponentRow*)top));
                    if (!IsKeyLess(x, topKey))
                    {
                        // The upper search starts from the right child with the current y as its
                        // fallback. The lower search starts from the left child with top as its
                        // fallback.
                        boost.multi_index.detail.IndexAwt* upper = UpperBoundLeftTree(NodeFromLink32(*((int*)(((nint)(top)) + 40))), y, key, x, comp);
                        *((int*)range) = ((int)LowerBoundLeftTree(NodeFromLink32(*((int*)(((nint)(top)) + 36))), top, key, x, comp));
                        *((int*)(((nint)(range)) + 4)) = ((int)upper);
                        return range;
                    }

                    // A key greater than x narrows the upper limit to top before going left.
                    y = top;
                    top = NodeFromLink32(*((int*)(((nint)(top)) + 36)));
                }
            } while (((top) != null));
        }

        *((int*)range) = ((int)y);
        *((int*)(((nint)(range)) + 4)) = ((int)y);
        return range;
    }

    /// <summary>
    /// Exact lookup by file text key, with children at +64 and +68. It returns the saved end node
    /// unless the key at the final candidate is equivalent to x.
    /// </summary>
    internal static boost.multi_index.detail.TextTreeNode* LowerBoundTextTree(boost.multi_index.detail.TextTreeNode* top, boost.multi_index.detail.TextTreeNode* y, boost.multi_index.FileTextKey* key, std.KeyMi* x, std.KeyAhi* comp)
    {
        boost.multi_index.detail.TextTreeNode* end = y;
        if (((top) != null))
        {
            do
            {
                if (!IsKeyLess(FileTextOf(key, ((InstEdNET.FileRow*)top)), x))
                {
                    y = top;
                    top = NodeFromValueLink60(*((int*)(((nint)(top)) + 64)));
                }
                else
                {
                    top = NodeFromValueLink60(*((int*)(((nint)(top)) + 68)));
                }

            } while (((top) != null));
            if (((end) != y))
            {
                std.KeyMi* candidateKey = FileTextOf(key, ((InstEdNET.FileRow*)y));
                if (!IsKeyLess(x, candidateKey))
                {
                    return y;
                }
            }
        }

        return end;
    }

    /// <summary>
    /// Exact lookup on the component part of a feature-component row, with children at +12 and +16.
    /// The end node is returned when no equivalent key exists.
    /// </summary>
    internal static boost.multi_index.detail.IndexNodeAhf* LowerBoundFeatureTree(boost.multi_index.detail.IndexNodeAhf* top, boost.multi_index.detail.IndexNodeAhf* y, boost.multi_index.KeyAgd* key, std.KeyMi* x, std.KeyAhi* comp)
    {
        boost.multi_index.detail.IndexNodeAhf* end = y;
        if (((top) != null))
        {
            do
            {
                if (!IsKeyLess(ExtractComponentKey(key, ((InstEdNET.FeatureComponentsRow*)top)), x))
                {
                    y = top;
                    top = AhfFromNodeMinus8(*((int*)(((nint)(top)) + 12)));
                }
                else
                {
                    top = AhfFromNodeMinus8(*((int*)(((nint)(top)) + 16)));
                }

            } while (((top) != null));
            if (((end) != y))
            {
                std.KeyMi* candidateKey = ExtractComponentKey(key, ((InstEdNET.FeatureComponentsRow*)y));
                if (!IsKeyLess(x, candidateKey))
                {
                    return y;
                }
            }
        }

        return end;
    }

    /// <summary>
    /// Lower bound over integer media indexes, with children at +24 and +28.
    /// </summary>
    internal static boost.multi_index.detail.IndexAwx* LowerBoundMediaIndex(boost.multi_index.detail.IndexAwx* top, boost.multi_index.detail.IndexAwx* y, boost.multi_index.MediaIndexKey* key, int* x, std.IntLessCompare* comp)
    {
        if (((top) != null))
        {
            do
            {
                if (!(MediaIndexOf(key, ((InstEdNET.MediaRow*)top)) < (*x)))
                {
                    y = top;
                    top = NodeFromLink20Of(*((int*)(((nint)(top)) + 24)));
                }
                else
                {
                    top = NodeFromLink20Of(*((int*)(((nint)(top)) + 28)));
                }

            } while (((top) != null));
        }

        return y;
    }

    /// <summary>
    /// Exact lookup by media name, with children at +12 and +16. It returns the original end node
    /// when the closest candidate's name is greater than x.
    /// </summary>
    internal static boost.multi_index.detail.MediaTreeNode* LowerBoundMediaNode(boost.multi_index.detail.MediaTreeNode* top, boost.multi_index.detail.MediaTreeNode* y, boost.multi_index.MediaNameKey* key, std.KeyMi* x, std.KeyAhi* comp)
    {
        boost.multi_index.detail.MediaTreeNode* end = y;
        if (((top) != null))
        {
            do
            {
                if (!IsKeyLess(MediaNameOf(key, ((InstEdNET.MediaRow*)top)), x))
                {
                    y = top;
                    top = ToMediaNode(*((int*)(((nint)(top)) + 12)));
                }
                else
                {
                    top = ToMediaNode(*((int*)(((nint)(top)) + 16)));
                }

            } while (((top) != null));
            if (((end) != y))
            {
                std.KeyMi* candidateKey = MediaNameOf(key, ((InstEdNET.MediaRow*)y));
                if (!IsKeyLess(x, candidateKey))
                {
                    return y;
                }
            }
        }

        return end;
    }

    /// <summary>
    /// Lower bound over integer file ids, with children at +28 and +32.
    /// </summary>
    internal static boost.multi_index.detail.FileIdTreeNode* LowerBoundFileIdTree(boost.multi_index.detail.FileIdTreeNode* top, boost.multi_index.detail.FileIdTreeNode* y, boost.multi_index.FileIdKey* key, int* x, std.IntLessCompare* comp)
    {
        if (((top) != null))
        {
            do
            {
                if (!(FileIdOf(key, ((InstEdNET.FileRow*)top)) < (*x)))
                {
                    y = top;
                    top = NodeFromParentLink(*((int*)(((nint)(top)) + 28)));
                }
                else
                {
                    top = NodeFromParentLink(*((int*)(((nint)(top)) + 32)));
                }

            } while (((top) != null));
        }

        return y;
    }

    /// <summary>
    /// Upper bound over integer file ids: the first node whose id is strictly greater than x, or
    /// the caller's y.
    /// </summary>
    internal static boost.multi_index.detail.FileIdTreeNode* UpperBoundFileIdTree(boost.multi_index.detail.FileIdTreeNode* top, boost.multi_index.detail.FileIdTreeNode* y, boost.multi_index.FileIdKey* key, int* x, std.IntLessCompare* comp)
    {
        if (((top) != null))
        {
            do
            {
                int topKey = FileIdOf(key, ((InstEdNET.FileRow*)top));
                if (((*x) < topKey))
                {
                    y = top;
                    top = NodeFromParentLink(*((int*)(((nint)(top)) + 28)));
                }
                else
                {
                    top = NodeFromParentLink(*((int*)(((nint)(top)) + 32)));
                }

            } while (((top) != null));
        }

        return y;
    }

    /// <summary>
    /// Exact lookup by integer media item, with children at +36 and +40. Media items 2, 5, 9 with x
    /// = 5 return 5; x = 6 returns end.
    /// </summary>
    internal static boost.multi_index.detail.SequencedHeader* LowerBoundMediaItemTree(boost.multi_index.detail.SequencedHeader* top, boost.multi_index.detail.SequencedHeader* y, boost.multi_index.MediaItemKey* key, int* x, std.IntLessCompare* comp)
    {
        boost.multi_index.detail.SequencedHeader* end = y;
        if (((top) != null))
        {
            do
            {
                if (!(MediaItemOf(key, ((InstEdNET.MediaRow*)top)) < (*x)))
                {
                    y = top;
                    top = AwxFromNodeMinus32(*((int*)(((nint)(top)) + 36)));
                }
                else
                {
                    top = AwxFromNodeMinus32(*((int*)(((nint)(top)) + 40)));
                }

            } while (((top) != null));
            if (((end) != y))
            {
                int candidateKey = MediaItemOf(key, ((InstEdNET.MediaRow*)y));
                if (!((*x) < candidateKey))
                {
                    return y;
                }
            }
        }

        return end;
    }

    /// <summary>
    /// Returns the bidirectional tag as given; the iterator argument is only there for overload
    /// selection.
    /// </summary>
    internal static std.bidirectional_iterator_tag* PassThroughBidirectionalTag(std.bidirectional_iterator_tag* tag, boost.multi_index.detail.FileIdTreeIterator* iterator)
    {
        return tag;
    }

    /// <summary>
    /// Dereferences the iterator slot to the 28-byte element pointer it holds.
    /// </summary>
    internal static std.NativeBlock28B* DerefStdEcIterator(std.NativeBlock28B** _It)
    {
        return *_It;
    }

    /// <summary>
    /// Returns the random-access tag, ignoring first and last.
    /// </summary>
    internal static std.random_access_iterator_tag* PassThroughRandomTagEc(std.random_access_iterator_tag* tag, std.NativeBlock28B** first, std.NativeBlock28B** last)
    {
        return tag;
    }

    /// <summary>
    /// Returns the byte pointer stored in the iterator slot.
    /// </summary>
    internal static byte* DerefByteIterator(byte** _It)
    {
        return *_It;
    }

    /// <summary>
    /// Returns the random-access tag for a byte range, without reading the range.
    /// </summary>
    internal static std.random_access_iterator_tag* PassThroughRandomTagBytes(std.random_access_iterator_tag* tag, byte** first, byte** last)
    {
        return tag;
    }

    /// <summary>
    /// Copies the bytes in [_First, _Last) to _Dest and returns _Dest plus the byte count.
    /// memmove_s handles overlapping ranges. Copying 10 bytes to address D returns D + 10.
    /// </summary>
    internal static byte* CopyBytesChecked(byte* _First, byte* _Last, byte* _Dest, std.random_access_iterator_tag __unnamed003, std._Scalar_ptr_iterator_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        int count = ((int)(((nint)(_Last)) - ((nint)(_First))));
        nint end = ((nint)(count + ((nint)(_Dest))));
        // Nothing is copied for an empty range, but the end pointer is still computed from the
        // count.
        if (((0 < count)))
        {
            memmove_s(((void*)_Dest), ((uint)count), ((void*)_First), ((uint)count));
        }

        return ((byte*)end);
    }

    /// <summary>
    /// Compares two wide strings with CompareStringW, using the user default locale (1024) and
    /// NORM_IGNORECASE (1), passing explicit lengths. The Windows convention is 1 for less, 2 for
    /// equal and 3 for greater, and 0 when the call fails.
    /// </summary>
    internal static int CompareWideStrings(std.NativeBlock28B* left_str, std.NativeBlock28B* right_str)
    {
        int rightLength = ((int)WideStringLength(right_str));
        char* rightData = WideStringData(right_str);
        int leftLength = ((int)WideStringLength(left_str));
        char* leftData = WideStringData(left_str);
        return CompareStringW(((uint)1024), ((uint)1), leftData, leftLength, rightData, rightLength);
    }

    /// <summary>
    /// Returns the category tag unchanged; the value argument is not read.
    /// </summary>
    internal static std.ValueCategory* PassThroughAeo(std.ValueCategory* category, std.ValueQq* value)
    {
        return category;
    }

    /// <summary>
    /// Returns the buffer category tag as given.
    /// </summary>
    internal static std.BufferCategory* PassThroughAzp(std.BufferCategory* category, std.NativeBufferStruct* value)
    {
        return category;
    }

    /// <summary>
    /// Returns the range category tag as given.
    /// </summary>
    internal static std.RangeCategory* PassThroughAzr(std.RangeCategory* category, std.NativeRangeStruct* value)
    {
        return category;
    }

    /// <summary>
    /// Returns the list category tag as given.
    /// </summary>
    internal static std.ListCategory* PassThroughAzt(std.ListCategory* category, std.NativeListStruct* value)
    {
        return category;
    }

    /// <summary>
    /// Returns the queue category tag as given.
    /// </summary>
    internal static std.QueueCategory* PassThroughAzu(std.QueueCategory* category, std.NativeQueueStruct* value)
    {
        return category;
    }

    /// <summary>
    /// The row-id key extractor is the head of the key/compare tuple, at the tuple's own address.
    /// </summary>
    internal static boost.multi_index.RowIdKey* GetMultiIndexIteratorBase(boost.tuples.KeyCompareTuple* t)
    {
        return ((boost.multi_index.RowIdKey*)t);
    }

    /// <summary>
    /// The less-than comparer follows one byte past the key extractor in the tuple.
    /// </summary>
    internal static std.LessCompareBax* GetIteratorTail(boost.tuples.KeyCompareTuple* t)
    {
        return ((std.LessCompareBax*)(((nint)(t)) + 1));
    }

    /// <summary>
    /// Copies [_First, _Last) into uninitialized storage at _Dest by forwarding to
    /// UninitializedCopy with allocator _Al. It returns whatever that call returns.
    /// </summary>
    internal static galmelor_foundation_classes_v1_0.CopyElement* CopyRangeToDestination(galmelor_foundation_classes_v1_0.CopyElement* _First, galmelor_foundation_classes_v1_0.CopyElement* _Last, galmelor_foundation_classes_v1_0.CopyElement* _Dest, std.CopyAllocator* _Al)
    {
        return UninitializedCopy(_First, _Last, _Dest, _Al);
    }

    /// <summary>
    /// Returns the CopyElement pointer held in the iterator slot.
    /// </summary>
    internal static galmelor_foundation_classes_v1_0.CopyElement* DerefCopyIterator(galmelor_foundation_classes_v1_0.CopyElement** _It)
    {
        return *_It;
    }
}
