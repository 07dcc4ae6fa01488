namespace cliext
{
    // TEMPLATE CLASS bidIter
    internal struct MediaItemIterator
    {	// wrap a list node as a bidirectional iterator
        internal cliext.impl.MediaItemNode _Mynode;

        public MediaItemIterator(cliext.impl.MediaItemNode _Node)
        {	// construct from node
            this._Mynode = _Node;
        }

        public object container()
        {	// get container pointer
            return (_Mynode == null ? null : _Mynode.container());
        }

        public bool equal_to(ref MediaItemIterator _Right)
        {	// test for iterator equality
            // Only iterators from the same container can be compared; any other pair throws.
            if (container() != null && container() == _Right.container())
                return (_Mynode == _Right._Mynode);
            else
                throw new System.ArgumentException();
        }

        public ref InstEdNET.MediaItem get_ref()
        {	// get reference to object
            return ref _Mynode._Value;
        }

        public static MediaItemIterator op_Increment(ref MediaItemIterator _Left)
        {	// preincrement iterator
            _Left._Mynode = _Left._Mynode.next_node();
            return (_Left);
        }

        public bool op_Inequality(ref MediaItemIterator _Right)
        {	// test for iterator inequality
            return (!equal_to(ref _Right));
        }
    }
}
