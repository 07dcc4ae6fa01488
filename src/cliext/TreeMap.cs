/*
 * An ordered map from int keys to lists of FileItem, built on TreeCore. TreeMap supplies the
 * ordering predicate, TreeDictionaryBase adds an indexer that inserts when it looks up, and
 * IMapContainer exposes the begin, end and find that TreeCore already has.
 */
using System.Collections.Generic;
using Microsoft.VisualC.StlClr;
using InstEdNET;

namespace cliext
{
    namespace impl
    {
        internal interface IMapContainer
        {
            TreeIterator begin();
            TreeIterator end();
            TreeIterator find(int _Keyval);
        }

        /// <summary>
        /// TreeCore's public begin, end and find already match IMapContainer's signatures, so this
        /// class adds no members.
        /// </summary>
        internal class TreeMapCore : TreeCore<int, List<FileItem>, TreeIterator>, IMapContainer
        {
            public TreeMapCore(BinaryDelegate<int, int, bool> _Pred)
                : base(_Pred)
            { }
        }

        internal class TreeDictionaryBase : TreeMapCore
        {
            public TreeDictionaryBase(BinaryDelegate<int, int, bool> _Pred)
                : base(_Pred)
            { }

            public List<FileItem> this[int _Keyval]
            {	// the value at _Keyval, inserting a null one when the key is missing
                get
                {
                    GenericPair<TreeIterator, bool> _Ans = null;
                    // insert leaves an existing entry alone, so a present key keeps its list. A
                    // missing key is added with a null list, the getter returns that null, and
                    // find then locates the key instead of giving end().
                    insert(ref _Ans, new KeyListPair(_Keyval, null));
                    return (_Ans.first.get_ref().second);
                }
            }
        }
    }

    internal class TreeIterator : impl.TreeIteratorBase<int, List<FileItem>, TreeIterator>
    {
    }

    internal class KeyListPair : GenericPair<int, List<FileItem>>
    {
        public KeyListPair(int _Val1, List<FileItem> _Val2)
            : base(_Val1, _Val2)
        { }
    }

    /// <summary>
    /// Lists of files by cabinet index, in ascending index order.
    /// </summary>
    internal class TreeMap : impl.TreeDictionaryBase
    {
        public TreeMap()
            : base(Module1.LessInt)
        { }
    }
}
