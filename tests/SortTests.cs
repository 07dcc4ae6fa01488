/*
 * Checks stable_sort on both observable lists, along with the CompareProperty and PathComparer
 * rules it sorts by. CompareProperty takes a direction, an IgnoreCase flag, a property name and an
 * optional comparer. Items with equal keys keep their order in either direction, and a given
 * comparer decides on its own.
 */
using System.Collections;
using System.ComponentModel;
using System.Linq;
using InstEdNET;
using Xunit;

public class SortTests
{
    static FileItem File(string id, string component, string path = null) =>
        new FileItem { Identifier = id, Component = component, TargetPath = path };

    [Fact]
    public void StableSortKeepsTheOrderOfEqualKeys()
    {
        var list = new ObservableFileItemList();
        foreach (FileItem f in new[] { File("1", "b"), File("2", "A"), File("3", "B"), File("4", "a") })
            list.Add(f);

        // Ignoring case, b and B are equal keys, as are A and a, so 2 stays before 4 and 1 before
        // 3. Descending order swaps the two groups but not the order inside each one.
        list.stable_sort(new CompareProperty(ListSortDirection.Ascending, true, "Component", null));
        Assert.Equal(new[] { "2", "4", "1", "3" }, list.Select(f => f.Identifier));

        list.stable_sort(new CompareProperty(ListSortDirection.Descending, true, "Component", null));
        Assert.Equal(new[] { "1", "3", "2", "4" }, list.Select(f => f.Identifier));
    }

    [Fact]
    public void MediaListSortsByItsOwnProperties()
    {
        var list = new ObservableMediaItemList();
        foreach (int id in new[] { 3, 1, 2 })
            list.Add(new MediaItem { Identifier = id, Cabinet = "x.cab" });

        // The property is read from MediaItem. Sorting by Cabinet, where every value is equal,
        // leaves the order from the previous sort.
        list.stable_sort(new CompareProperty(ListSortDirection.Ascending, false, "Identifier", null));
        Assert.Equal(new int?[] { 1, 2, 3 }, list.Select(m => m.Identifier));
        list.stable_sort(new CompareProperty(ListSortDirection.Ascending, false, "Cabinet", null));
        Assert.Equal(new int?[] { 1, 2, 3 }, list.Select(m => m.Identifier));
    }

    [Fact]
    public void CompareRulesForCaseAndComparer()
    {
        FileItem upper = File("1", "B"), lower = File("2", "a");
        Assert.True(new CompareProperty(ListSortDirection.Ascending, true, "Component", null).Compare(lower, upper) < 0);
        // Without IgnoreCase the strings' own ordering decides.
        Assert.Equal(string.Compare("a", "B"), System.Math.Sign(new CompareProperty(ListSortDirection.Ascending, false, "Component", null).Compare(lower, upper)));
        // A given comparer replaces both.
        var reverse = Comparer<object>((x, y) => -string.Compare((string)x, (string)y, true));
        Assert.True(new CompareProperty(ListSortDirection.Ascending, true, "Component", reverse).Compare(lower, upper) > 0);
        // A null value sorts first.
        Assert.True(new CompareProperty(ListSortDirection.Ascending, true, "Component", null).Compare(File("3", null), lower) < 0);
    }

    [Fact]
    public void PathsSortFolderByFolder()
    {
        var list = new ObservableFileItemList();
        // TargetPath compares one folder at a time, ignoring case. "App" ends before "App Data",
        // so App\bin and app\Bin\x sort ahead of App Data, although a space sorts before a
        // backslash character by character.
        foreach (string path in new[] { @"App Data", @"app\Bin\x", @"App\bin", @"App", @"Ab" })
            list.Add(File(path, "c", path));

        list.stable_sort(new CompareProperty(ListSortDirection.Ascending, true, "TargetPath", new PathComparer()));
        Assert.Equal(new[] { @"Ab", @"App", @"App\bin", @"app\Bin\x", @"App Data" }, list.Select(f => f.TargetPath));
        // A null path sorts before any other path.
        Assert.True(new PathComparer().Compare(null, "a") < 0);
    }

    /// <summary>
    /// Wraps a typed delegate as the non-generic IComparer that CompareProperty accepts.
    /// </summary>
    static IComparer Comparer<T>(System.Comparison<T> compare) => new ComparisonComparer<T>(compare);

    class ComparisonComparer<T> : IComparer
    {
        readonly System.Comparison<T> _compare;
        public ComparisonComparer(System.Comparison<T> compare) { _compare = compare; }
        public int Compare(object x, object y) => _compare((T)x, (T)y);
    }
}
