using Microsoft.VisualC.StlClr.Generic;
using InstEdNET;

namespace cliext
{
    /// <summary>
    /// Lazily allocated sequence of FileAddition with a cursor; the container is created on the
    /// first _Maxlen call, so _Init, _First, _Last and increments require _Maxlen to have run.
    /// </summary>
    internal struct SequenceIterator
    {
        internal int _Mysize;	// length of the sequence to allocate
        internal SequenceContainer _Mycont;	// container for sequence
        internal ContainerRandomAccessIterator<FileAddition> _Next;	// current iterator

        public SequenceIterator(int _Count)
        {	// construct with no container yet
            _Mysize = _Count;
            _Mycont = null;
            _Next = null;
        }

        public static ref FileAddition op_PointerDereference(ref SequenceIterator _Left)
        {	// return designated object
            // Returns a reference, so writes through it change the element in the container.
            return ref _Left._Next.get_ref();
        }

        public SequenceIterator op_Increment()
        {	// preincrement
            _Next.next();
            // The struct is returned by value, so callers must keep the returned copy; the
            // iterator object in _Next is shared between copies.
            return this;
        }

        public SequenceIterator _Init()
        {	// point at the first element
            ContainerRandomAccessIterator<FileAddition> first = default;
            _Mycont.make_iterator(ref first, 0);
            // Rewinds the shared cursor to element 0 rather than replacing it.
            _Next.op_Assign(first);
            return this;
        }

        public void _First(ref ContainerRandomAccessIterator<FileAddition> _It)
        {	// set iterator to first element
            _Mycont.make_iterator(ref _It, 0);
        }

        public void _Last(ref ContainerRandomAccessIterator<FileAddition> _It)
        {	// set iterator to current position
            // A copy of the cursor, so later increments do not move _It.
            _It = new ContainerRandomAccessIterator<FileAddition>(_Next);
        }

        public int _Maxlen()
        {	// return length of the sequence, allocating it on first use
            if (_Mycont == null)
            {	// make a container
                _Mycont = new SequenceContainer(_Mysize);
                _Next = new ContainerRandomAccessIterator<FileAddition>();
            }

            // The length comes from the allocated array, which may differ from the requested
            // _Mysize.
            return _Mycont._Myarray.Length;
        }
    }
}
