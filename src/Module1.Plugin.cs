using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.VisualC.StlClr.Generic;
using InstEdNET;
using cliext;
using cliext.impl;

/// <summary>
/// The part of Module1 that the plug-in's windows and lists call: orderings, the directory tree
/// mapping, list iterator helpers and the functions that serve the windows.
/// </summary>
internal unsafe partial class Module1
{
    /// <summary>
    /// Returns the item already mapped to the full path if there is one; otherwise it creates the
    /// item, recursing first so that every missing ancestor exists before the child is attached.
    /// Each created path is inserted into the map, so a later call for any prefix is satisfied by
    /// the lookup and does not create a second folder.
    /// </summary>
    internal static InstEdNET.TargetDirectoryItem FindOrCreateTargetDirectory(string path, InstEdNET.TargetDirectoryItem root, cliext.TargetDirectoryMap map)
    {
        string[] parts = path.Split(new char[] { '\\' });
        Microsoft.VisualC.StlClr.GenericPair<cliext.TargetDirectoryIterator,  bool> insertResult = null;
        cliext.impl.TargetDirectoryTree findTree = ((cliext.impl.TargetDirectoryTree)map);
        cliext.impl.TargetDirectoryTree endTree = ((cliext.impl.TargetDirectoryTree)map);
        cliext.TargetDirectoryIterator found = findTree.find(path);
        cliext.TargetDirectoryIterator end = endTree.end();
        if (found.op_Inequality(ref end)) {
            return found.get_ref().second;
        }

        int count = parts.Length;
        // A path with a single segment hangs directly under the root. For "A\B\C" the parent is
        // built from "A\B", which in turn is built from "A" under the root. Split never returns an
        // empty array, so count is at least 1 here, and an empty string yields one empty segment
        // placed under the root.
        InstEdNET.TargetDirectoryItem parent = (count == 1 ? root : FindOrCreateTargetDirectory(string.Join("\\", parts, 0, count - 1), root, map));
        InstEdNET.TargetDirectoryItem item = new InstEdNET.TargetDirectoryItem();
        string name = (count == 0 ? string.Empty : parts[count - 1]);
        item.Name = name;
        // The child is attached to its parent before the map insert, so a lookup that succeeds
        // always returns an item that is already linked into the tree.
        parent.AddChild(item);
        ((cliext.impl.TargetDirectoryTreeBase)map).insert(ref insertResult, cliext.impl.TargetDirectoryTraits.make_value(path, item));
        return item;
    }

    /// <summary>
    /// Mirrors FindOrCreateTargetDirectory for the source tree. The same rules apply: the existing
    /// entry is returned first, missing ancestors are created recursively, and the map is keyed by
    /// the full backslash path.
    /// </summary>
    internal static InstEdNET.SourceDirectoryItem FindOrCreateSourceDirectory(string path, InstEdNET.SourceDirectoryItem root, cliext.SourceDirectoryMap map)
    {
        string[] parts = path.Split(new char[] { '\\' });
        Microsoft.VisualC.StlClr.GenericPair<cliext.SourceDirectoryIterator,  bool> insertResult = null;
        cliext.impl.SourceDirectoryTree findTree = ((cliext.impl.SourceDirectoryTree)map);
        cliext.impl.SourceDirectoryTree endTree = ((cliext.impl.SourceDirectoryTree)map);
        cliext.SourceDirectoryIterator found = findTree.find(path);
        cliext.SourceDirectoryIterator end = endTree.end();
        if (found.op_Inequality(ref end)) {
            return found.get_ref().second;
        }

        int count = parts.Length;
        // A single segment attaches to the root. Longer paths recurse on the prefix without the
        // last segment, so "X\Y" creates or finds "X" first.
        InstEdNET.SourceDirectoryItem parent = (count == 1 ? root : FindOrCreateSourceDirectory(string.Join("\\", parts, 0, count - 1), root, map));
        InstEdNET.SourceDirectoryItem item = new InstEdNET.SourceDirectoryItem();
        string name = (count == 0 ? string.Empty : parts[count - 1]);
        item.Name = name;
        parent.AddChild(item);
        ((cliext.impl.SourceDirectoryTreeBase)map).insert(ref insertResult, cliext.impl.SourceDirectoryTraits.make_value(path, item));
        return item;
    }
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool LessComparable(IComparable _Left, IComparable _Right)
  {
    return (_Left.CompareTo(_Right) < 0 ? 1 : 0) != 0;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool LessFileItem(FileItem _Left, FileItem _Right) => LessComparable((IComparable) _Left, (IComparable) _Right);

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool LessInt(int _Left, int _Right)
  {
    return _Left < _Right;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool LessIgnoreCase(string l, string r) => StringComparer.InvariantCultureIgnoreCase.Compare(l, r) < 0;
  /// <summary>
  /// Links a directory entry to its target item and to a source item under "SourceDir". Both items
  /// then refresh their has-files state. When recurse is set, every child is mapped the same way.
  /// </summary>
  internal static void MapDirectoryTree(DirectoryTableItem item, SourceDirectoryMap source_map, TargetDirectoryMap target_map, SourceDirectoryItem source_root, TargetDirectoryItem target_root, [MarshalAs(UnmanagedType.U1)] bool recurse)
  {
    string text = item.SourcePath;
    // An empty source path maps to the root "SourceDir" itself rather than "SourceDir\".
    if (text.Length == 0)
      text = "SourceDir";
    else
      text = "SourceDir\\" + text;
    TargetDirectoryItem targetItem = FindOrCreateTargetDirectory(item.TargetPath, target_root, target_map);
    SourceDirectoryItem sourceItem = FindOrCreateSourceDirectory(text, source_root, source_map);
    item.TargetItem = targetItem;
    item.SourceItem = sourceItem;
    targetItem.DirItems.Add(item);
    targetItem.UpdateHasFiles();
    sourceItem.DirItems.Add(item);
    sourceItem.UpdateHasFiles();
    if (!recurse)
      return;
    IEnumerator<DirectoryTableItem> enumerator = item.Children.GetEnumerator();
    try
    {
      while (enumerator.MoveNext())
      {
        DirectoryTableItem current = enumerator.Current;
        MapDirectoryTree(current, source_map, target_map, source_root, target_root, true);
      }
    }
    finally
    {
      if (enumerator != null)
        enumerator.Dispose();
    }
  }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AreComparableEqual(IComparable _Left, IComparable _Right)
    {
        return _Left.CompareTo(_Right) == 0;
    }

    // List positions. An index moves a list node forward from begin(); a search or a count stops at
    // _Last, so an item that is not there is found at _Last and counted as the whole range.
    internal static void MoveFileIterator(ref FileItemIterator _Where, int _Off) => _Where._Mynode = (FileItemNode)MoveNode(_Where._Mynode, _Off);

    internal static FileItemIterator FindFileItemIterator(FileItemIterator _First, FileItemIterator _Last, ref FileItem _Val) => new FileItemIterator((FileItemNode)FindNode(_First._Mynode, _Last._Mynode, _Val));

    internal static int CountFileRange(FileItemIterator _First, FileItemIterator _Last) => CountNodes(_First._Mynode, _Last._Mynode);

    internal static void MoveDirectoryIterator(ref DirectoryTableItemIterator _Where, int _Off) => _Where._Mynode = (DirectoryTableItemNode)MoveNode(_Where._Mynode, _Off);

    internal static DirectoryTableItemIterator FindDirectoryEntryIterator(DirectoryTableItemIterator _First, DirectoryTableItemIterator _Last, ref DirectoryTableItem _Val) => new DirectoryTableItemIterator((DirectoryTableItemNode)FindNode(_First._Mynode, _Last._Mynode, _Val));

    internal static int CountDirectoryEntryRange(DirectoryTableItemIterator _First, DirectoryTableItemIterator _Last) => CountNodes(_First._Mynode, _Last._Mynode);

    internal static void MoveMediaIterator(ref MediaItemIterator _Where, int _Off) => _Where._Mynode = (MediaItemNode)MoveNode(_Where._Mynode, _Off);

    internal static MediaItemIterator FindMediaItemIterator(MediaItemIterator _First, MediaItemIterator _Last, ref MediaItem _Val) => new MediaItemIterator((MediaItemNode)FindNode(_First._Mynode, _Last._Mynode, _Val));

    internal static int CountMediaItemRange(MediaItemIterator _First, MediaItemIterator _Last) => CountNodes(_First._Mynode, _Last._Mynode);

    private static INode<TValue> MoveNode<TValue>(INode<TValue> _Node, int _Off)
    {
        for (; 0 < _Off; --_Off)
            _Node = _Node.next_node();
        for (; _Off < 0; ++_Off)
            _Node = _Node.prev_node();
        return _Node;
    }

    /// <summary>
    /// Items are matched by reference, as the list's handles are compared.
    /// </summary>
    private static INode<TValue> FindNode<TValue>(INode<TValue> _First, INode<TValue> _Last, TValue _Val)
    {
        while (_First != _Last && (object)_First._Value != (object)_Val)
            _First = _First.next_node();
        return _First;
    }

    private static int CountNodes<TValue>(INode<TValue> _First, INode<TValue> _Last)
    {
        int _Off = 0;
        for (; _First != _Last; _First = _First.next_node())
            ++_Off;
        return _Off;
    }

    /// <summary>
    /// Exchanges the two values in place.
    /// </summary>
    internal static void SwapPointers(std.PointerSwap* _Left, std.PointerSwap* _Right)
    {
        std.PointerSwap _Tmp = *_Left;
        *_Left = *_Right;
        *_Right = _Tmp;
    }
}
