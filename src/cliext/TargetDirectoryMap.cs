using Microsoft.VisualC.StlClr;
using InstEdNET;

namespace cliext
{
    namespace impl
    {
        internal class TargetDirectoryTraits : TreeTraits<string, TargetDirectoryItem>
        {	// makes elements for the target directory map
        }

        internal class TargetDirectoryTreeBase : TreeCore<string, TargetDirectoryItem, TargetDirectoryIterator>
        {
            public TargetDirectoryTreeBase(BinaryDelegate<string, string, bool> _Pred)
                : base(_Pred)
            { }
        }

        internal class TargetDirectoryTree : TargetDirectoryTreeBase
        {
            public TargetDirectoryTree(BinaryDelegate<string, string, bool> _Pred)
                : base(_Pred)
            { }
        }
    }

    internal class TargetDirectoryIterator : impl.TreeIteratorBase<string, TargetDirectoryItem, TargetDirectoryIterator>
    {
    }

    /// <summary>
    /// Target tree items by their full backslash path, ignoring case as Windows paths do.
    /// </summary>
    internal class TargetDirectoryMap : impl.TargetDirectoryTree
    {
        public TargetDirectoryMap()
            : base(Module1.LessIgnoreCase)
        { }
    }
}
