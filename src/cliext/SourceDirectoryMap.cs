using Microsoft.VisualC.StlClr;
using InstEdNET;

namespace cliext
{
    namespace impl
    {
        internal class SourceDirectoryTraits : TreeTraits<string, SourceDirectoryItem>
        {	// makes elements for the source directory map
        }

        internal class SourceDirectoryTreeBase : TreeCore<string, SourceDirectoryItem, SourceDirectoryIterator>
        {
            public SourceDirectoryTreeBase(BinaryDelegate<string, string, bool> _Pred)
                : base(_Pred)
            { }
        }

        internal class SourceDirectoryTree : SourceDirectoryTreeBase
        {
            public SourceDirectoryTree(BinaryDelegate<string, string, bool> _Pred)
                : base(_Pred)
            { }
        }
    }

    internal class SourceDirectoryIterator : impl.TreeIteratorBase<string, SourceDirectoryItem, SourceDirectoryIterator>
    {
    }

    /// <summary>
    /// Source tree items by their full backslash path, ignoring case as Windows paths do.
    /// </summary>
    internal class SourceDirectoryMap : impl.SourceDirectoryTree
    {
        public SourceDirectoryMap()
            : base(Module1.LessIgnoreCase)
        { }
    }
}
