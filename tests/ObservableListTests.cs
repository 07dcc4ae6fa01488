/*
 * Checks the two observable lists for file and media items. Each edit must raise CollectionChanged
 * with the right action, item and index, and lookups and copying must behave like a list. The file
 * list's Remove finds its item by identifier, while IndexOf on both lists and the media list's
 * Remove need the same instance. Events are collected in order, so each assertion indexes the
 * event raised by the matching edit.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using InstEdNET;
using Xunit;

public class ObservableListTests
{
    static FileItem File(string id) => new FileItem { Identifier = id };

    static MediaItem Media(int id) => new MediaItem { Identifier = id, Cabinet = "c" + id };

    [Fact]
    public void FileItemListEditsRaiseEventsWithIndexes()
    {
        var list = new ObservableFileItemList();
        var events = new List<NotifyCollectionChangedEventArgs>();
        list.CollectionChanged += (s, e) => events.Add(e);
        FileItem a = File("a"), b = File("b"), c = File("c"), d = File("d");

        // Add reports no position, so its event's NewStartingIndex is -1, while Insert reports the
        // index it was given.
        list.Add(a);
        list.Add(c);
        list.Insert(1, b);
        // Inserting at 3, which equals the count, puts d at the end.
        list.Insert(3, d);
        Assert.Equal(new[] { a, b, c, d }, list);
        Assert.Equal(4, list.Count);
        Assert.Equal(NotifyCollectionChangedAction.Add, events[0].Action);
        Assert.Equal(-1, events[0].NewStartingIndex);
        Assert.Equal(1, events[2].NewStartingIndex);
        Assert.Same(b, events[2].NewItems[0]);
        Assert.Equal(3, events[3].NewStartingIndex);

        Assert.Same(c, list[2]);
        Assert.Equal(2, list.IndexOf(c));
        // IndexOf compares instances, so a new item with the same identifier is not found.
        Assert.Equal(-1, list.IndexOf(File("c")));
        Assert.True(list.Contains(d));
        Assert.False(list.Contains(File("x")));
        var copy = new FileItem[6];
        // CopyTo starts at the given array index, so slots 0 and 5 of the six stay null.
        list.CopyTo(copy, 1);
        Assert.Equal(new[] { null, a, b, c, d, null }, copy);

        FileItem e2 = File("e");
        // Assigning by index raises Replace, carrying both the new item and the replaced one.
        list[1] = e2;
        Assert.Equal(NotifyCollectionChangedAction.Replace, events[4].Action);
        Assert.Same(e2, events[4].NewItems[0]);
        Assert.Same(b, events[4].OldItems[0]);

        // Remove matches by identifier, so an equal item that is not in the list removes the one
        // that is; the event carries the given item and its position.
        FileItem other_c = File("c");
        Assert.True(list.Remove(other_c));
        Assert.Equal(new[] { a, e2, d }, list);
        Assert.Equal(NotifyCollectionChangedAction.Remove, events[5].Action);
        Assert.Equal(2, events[5].OldStartingIndex);
        Assert.Same(other_c, events[5].OldItems[0]);
        // A Remove with no match raises no event, so the count stays at six.
        Assert.False(list.Remove(File("x")));
        Assert.Equal(6, events.Count);

        list.RemoveAt(0);
        Assert.Equal(new[] { e2, d }, list);
        Assert.Equal(0, events[6].OldStartingIndex);
        Assert.Same(a, events[6].OldItems[0]);

        // Clear raises a single Reset rather than one Remove per item.
        list.Clear();
        Assert.Empty(list);
        Assert.Equal(NotifyCollectionChangedAction.Reset, events[7].Action);
    }

    [Fact]
    public void MediaItemListEditsRaiseEventsWithIndexes()
    {
        var list = new ObservableMediaItemList();
        var events = new List<NotifyCollectionChangedEventArgs>();
        list.CollectionChanged += (s, e) => events.Add(e);
        MediaItem m1 = Media(1), m2 = Media(2), m3 = Media(3);

        list.Add(m1);
        list.Add(m3);
        list.Insert(1, m2);
        Assert.Equal(new[] { m1, m2, m3 }, list);
        Assert.Equal(1, events[2].NewStartingIndex);
        Assert.Same(m2, list[1]);
        Assert.Equal(2, list.IndexOf(m3));
        // IndexOf on the media list also compares instances.
        Assert.Equal(-1, list.IndexOf(Media(3)));
        Assert.True(list.Contains(m1));
        var copy = new MediaItem[3];
        list.CopyTo(copy, 0);
        Assert.Equal(new[] { m1, m2, m3 }, copy);

        MediaItem m4 = Media(4);
        list[0] = m4;
        Assert.Equal(NotifyCollectionChangedAction.Replace, events[3].Action);
        Assert.Same(m1, events[3].OldItems[0]);

        // Remove matches the very instance only.
        Assert.False(list.Remove(Media(2)));
        Assert.True(list.Remove(m2));
        Assert.Equal(1, events[4].OldStartingIndex);
        // Once m2 is gone the list is m4, m3, so index 1 removes m3.
        list.RemoveAt(1);
        Assert.Same(m3, events[5].OldItems[0]);
        Assert.Equal(1, events[5].OldStartingIndex);
        Assert.Equal(new[] { m4 }, list);
        Assert.Equal(1, list.Count);
    }
}
