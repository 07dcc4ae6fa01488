/*
 * Describes the ordering of a set of FileItem values: a less-than predicate, Module1.LessFileItem
 * by default, with each value serving as its own key and _Multi set false by both constructors.
 */
using Microsoft.VisualC.StlClr;
using InstEdNET;

namespace cliext.impl
{
    internal class OrderedSet
    {
        internal BinaryDelegate<FileItem, FileItem, bool> comp;
        internal bool _Multi;

        public OrderedSet(BinaryDelegate<FileItem, FileItem, bool> _Pred)
        {	// construct from predicate
            comp = _Pred;
            _Multi = false;
        }

        public OrderedSet()
        {	// construct with default ordering
            comp = new BinaryDelegate<FileItem, FileItem, bool>(Module1.LessFileItem);
            _Multi = false;
        }

        /// <summary>
        /// Key and value are the same object here, so key_comp and value_comp return one predicate.
        /// </summary>
        public BinaryDelegate<FileItem, FileItem, bool> key_comp()
        {	// return comparator
            return comp;
        }

        public BinaryDelegate<FileItem, FileItem, bool> value_comp()
        {	// return comparator
            return comp;
        }

        public static FileItem get_key(ref FileItem _Val)
        {	// return key from value
            return _Val;
        }

        public static void unmake_value(ref FileItem _Val)
        {
        }
    }
}
