/*
 * Exercises the ordered maps: TreeMap keyed by int, the directory table keyed by string, and the
 * target-path map. Each test inserts pairs, walks from begin to end with the iterator operators to
 * read the keys back in order, and compares find against end to detect a missing key. Insert
 * reports through its ref pair, where first is the position of the entry and second tells whether
 * a new entry was made.
 */
using System.Collections.Generic;
using InstEdNET;
using Microsoft.VisualC.StlClr;
using Xunit;

public class MapTests
{
    /// <summary>
    /// Reads every key from begin up to end, with op_Increment returning the next position, which
    /// replaces i.
    /// </summary>
    static List<int> Keys(cliext.impl.IMapContainer map)
    {
        var keys = new List<int>();
        cliext.TreeIterator end = map.end();
        for (cliext.TreeIterator i = map.begin(); i.op_Inequality(ref end); i = cliext.TreeIterator.op_Increment(ref i))
            keys.Add(i.get_ref().first);
        return keys;
    }

    [Fact]
    public void TreeMapKeepsIntKeysInOrder()
    {
        using (var map = new cliext.TreeMap())
        {
            GenericPair<cliext.TreeIterator, bool> inserted = null;
            var first = new List<FileItem>();
            // 0x80000000 is int.MinValue, so it must come first, which shows keys are compared as
            // signed ints.
            foreach (int key in new[] { 5, unchecked((int)0x80000000), 2, 9 })
            {
                map.insert(ref inserted, new cliext.KeyListPair(key, key == 2 ? first : new List<FileItem>()));
                Assert.True(inserted.second);
            }
            Assert.Equal(new[] { int.MinValue, 2, 5, 9 }, Keys(map));

            // A key that is there already is not replaced, and second says so.
            map.insert(ref inserted, new cliext.KeyListPair(2, new List<FileItem>()));
            Assert.False(inserted.second);
            // On the refused insert, first still points at the entry already there, whose list is
            // the one added with key 2.
            Assert.Same(first, inserted.first.get_ref().second);
            Assert.Same(first, map[2]);

            cliext.TreeIterator end = ((cliext.impl.IMapContainer)map).end();
            // find returns end for a key that is absent.
            Assert.True(((cliext.impl.IMapContainer)map).find(7).equal_to(ref end));
            Assert.Equal(9, ((cliext.impl.IMapContainer)map).find(9).get_ref().first);
            Assert.Equal(4, Keys(map).Count);
        }
    }

    [Fact]
    public void DirectoryMapsIgnoreCase()
    {
        var table = new cliext.CloneableDirectoryTable();
        GenericPair<cliext.DirectoryTableIterator, bool> result = null;
        // The keys differ only in case, so inserting "B" after "b" is refused and the stored key
        // keeps its first spelling.
        foreach (string key in new[] { "b", "C", "a" })
            table.insert(ref result, cliext.impl.TreeTraits<string, DirectoryTableItem>.make_value(key, null));
        table.insert(ref result, cliext.impl.TreeTraits<string, DirectoryTableItem>.make_value("B", null));
        Assert.False(result.second);
        Assert.Equal("b", result.first.get_ref().first);
        var keys = new List<string>();
        cliext.DirectoryTableIterator end = table.end();
        for (cliext.DirectoryTableIterator i = table.begin(); i.op_Inequality(ref end); i = cliext.DirectoryTableIterator.op_Increment(ref i))
            keys.Add(i.get_ref().first);
        // Order ignores case, so "C" comes after "b" rather than before "a".
        Assert.Equal(new[] { "a", "b", "C" }, keys);

        var paths = new cliext.TargetDirectoryMap();
        GenericPair<cliext.TargetDirectoryIterator, bool> added = null;
        paths.insert(ref added, cliext.impl.TargetDirectoryTraits.make_value(@"TARGETDIR\App\Bin", null));
        // Paths are matched whole and without regard to case, so a prefix such as TARGETDIR\App
        // does not find the longer path.
        Assert.Equal(@"TARGETDIR\App\Bin", paths.find(@"targetdir\APP\bin").get_ref().first);
        cliext.TargetDirectoryIterator none = paths.end();
        Assert.True(paths.find(@"TARGETDIR\App").equal_to(ref none));
    }
}
