using InstEdNET;

namespace cliext
{
    internal class DirectoryTableIterator : impl.TreeIteratorBase<string, DirectoryTableItem, DirectoryTableIterator>
    {
    }

    /// <summary>
    /// Directory table entries by their Directory key, in the order of PairKeyComparer.
    /// </summary>
    internal class CloneableDirectoryTable : impl.TreeCore<string, DirectoryTableItem, DirectoryTableIterator>
    {
        public CloneableDirectoryTable()
            : base(new impl.PairKeyComparer().key_comp())
        { }
    }
}
