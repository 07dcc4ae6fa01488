/*
 * Checks the item classes the plug-in lists. It covers how a FileItem names its cabinets and
 * orders by identifier, when a MediaItem raises PropertyChanged and builds its display name, and
 * how a FileAddition works out its IsNew flags from the lists it was given. Each test builds its
 * objects directly, with no package behind them.
 */
using System.Collections.Generic;
using InstEdNET;
using Xunit;

public class ItemTests
{
    [Fact]
    public void FileItemCabinetAndOrder()
    {
        // With no media items the cabinet text is empty. With two items, it is their cabinets
        // joined by a comma and a space, in the order they were added.
        var file = new FileItem { Identifier = "b" };
        Assert.Equal("", file.Cabinet);
        file.MediaItems.Add(new MediaItem { Cabinet = "one.cab" });
        file.MediaItems.Add(new MediaItem { Cabinet = "two.cab" });
        Assert.Equal("one.cab, two.cab", file.Cabinet);

        // Ordering follows Identifier: "b" comes before "c", equals another "b" and compares as 1
        // against null. LessFileItem agrees, putting "a" before "b".
        Assert.True(file.CompareTo(new FileItem { Identifier = "c" }) < 0);
        Assert.Equal(0, file.CompareTo(new FileItem { Identifier = "b" }));
        Assert.Equal(1, file.CompareTo(null));
        Assert.True(Module1.LessFileItem(new FileItem { Identifier = "a" }, file));
    }

    [Fact]
    public void MediaItemNameAndChangeEvents()
    {
        var media = new MediaItem();
        var changed = new List<string>();
        media.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
        // Identifier raises an event on each set, even when the same 2 is set again, as the
        // expected list shows. A repeated Cabinet value raises nothing.
        media.Identifier = 2;
        media.Identifier = 2;
        media.Cabinet = "data.cab";
        media.Cabinet = "data.cab";
        Assert.Equal(new[] { "Identifier", "Identifier", "Cabinet" }, changed);
        // DisplayName is the cabinet followed by the identifier in parentheses, and an unset
        // identifier leaves the parentheses empty.
        Assert.Equal("data.cab (2)", media.DisplayName);
        Assert.Equal("data.cab ()", new MediaItem { Cabinet = "data.cab" }.DisplayName);
        Assert.False(media.Changed);
        Assert.Equal(0, media.FileItemsCount);
    }

    [Fact]
    public void FileAdditionNewFlags()
    {
        // The three flags are checked against these lists: an entry counts as new when its list
        // does not hold it.
        var add = new FileAddition
        {
            available_components = new List<string> { "Comp" },
            existing_file_identifiers = new List<string> { "file.dll" },
            available_cabinet_names = new List<string> { "#data.cab" },
        };
        var changed = new List<string>();
        add.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

        add.ComponentTableEntry = "Comp";
        add.FileTableEntry = "FILE.DLL";
        add.MediaTableEntry = "#data.cab";
        Assert.False(add.IsNewComponent);
        Assert.True(add.IsNewFileTableEntry);    // the identifiers match case-sensitively
        Assert.False(add.IsNewMediaTableEntry);
        add.ComponentTableEntry = "Other";
        Assert.True(add.IsNewComponent);
        // Each entry setter raises its own name and then its IsNew flag, so one change to
        // ComponentTableEntry yields two events.
        Assert.Equal(new[] { "ComponentTableEntry", "IsNewComponent", "FileTableEntry", "IsNewFileTableEntry",
            "MediaTableEntry", "IsNewMediaTableEntry", "ComponentTableEntry", "IsNewComponent" }, changed);
        Assert.Equal("", add.Error);
    }
}
