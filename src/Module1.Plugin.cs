using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using Microsoft.VisualC.StlClr.Generic;
using InstEdNET;
using cliext;
using cliext.impl;
using msclr;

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
        cliext.TargetDirectoryIterator found = map.find(path);
        cliext.TargetDirectoryIterator end = map.end();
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
        item.Name = (count == 0 ? string.Empty : parts[count - 1]);
        // The child is attached to its parent before the map insert, so a lookup that succeeds
        // always returns an item that is already linked into the tree.
        parent.AddChild(item);
        map.insert(ref insertResult, cliext.impl.TargetDirectoryTraits.make_value(path, item));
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
        cliext.SourceDirectoryIterator found = map.find(path);
        cliext.SourceDirectoryIterator end = map.end();
        if (found.op_Inequality(ref end)) {
            return found.get_ref().second;
        }

        int count = parts.Length;
        // A single segment attaches to the root. Longer paths recurse on the prefix without the
        // last segment, so "X\Y" creates or finds "X" first.
        InstEdNET.SourceDirectoryItem parent = (count == 1 ? root : FindOrCreateSourceDirectory(string.Join("\\", parts, 0, count - 1), root, map));
        InstEdNET.SourceDirectoryItem item = new InstEdNET.SourceDirectoryItem();
        item.Name = (count == 0 ? string.Empty : parts[count - 1]);
        parent.AddChild(item);
        map.insert(ref insertResult, cliext.impl.SourceDirectoryTraits.make_value(path, item));
        return item;
    }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool LessComparable(IComparable _Left, IComparable _Right)
  {
    return _Left.CompareTo(_Right) < 0;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool LessFileItem(FileItem _Left, FileItem _Right) => LessComparable(_Left, _Right);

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
    string source_path = item.SourcePath;
    // An empty source path maps to the root "SourceDir" itself rather than "SourceDir\".
    if (source_path.Length == 0)
      source_path = "SourceDir";
    else
      source_path = "SourceDir\\" + source_path;
    TargetDirectoryItem targetItem = FindOrCreateTargetDirectory(item.TargetPath, target_root, target_map);
    SourceDirectoryItem sourceItem = FindOrCreateSourceDirectory(source_path, source_root, source_map);
    item.TargetItem = targetItem;
    item.SourceItem = sourceItem;
    targetItem.DirItems.Add(item);
    targetItem.UpdateHasFiles();
    sourceItem.DirItems.Add(item);
    sourceItem.UpdateHasFiles();
    if (!recurse)
      return;
    foreach (DirectoryTableItem child in item.Children)
      MapDirectoryTree(child, source_map, target_map, source_root, target_root, true);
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

  /// <summary>
  /// The dialog lives behind a GCHandle stored as an int at offset 140; SetMsiFilesDlg writes the
  /// same slot.
  /// </summary>
  internal static MSIFilesDlg GetMsiFilesDlg(DlgToTableBroker* broker) => ResolveDialogHandle((NativeRef*)((byte*)broker + 140));

  /// <summary>
  /// The int is read back as a GCHandle's IntPtr, so the slot must hold a live handle or Target
  /// fails.
  /// </summary>
  internal static MSIFilesDlg ResolveDialogHandle(NativeRef* slot) => (MSIFilesDlg)((GCHandle)new IntPtr(*(int*)slot)).Target;

  internal static void SetMsiFilesDlg(DlgToTableBroker* broker, MSIFilesDlg dlg)
  {
    SetDialogTarget((NativeRef*)((byte*)broker + 140), dlg);
  }

    internal static unsafe void CloseFilesDialog(InstEdNET.DlgToTableBroker* view, EditableMsiFileTab* tab) {
        GetDialogTarget((msclr.NativeRef*)((byte*)view + 136)).Close();
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe msclr.NativeRef* AllocateDialogHandle(msclr.NativeRef* slot) {
        var gcHandle = System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(int*)slot = (int)(System.IntPtr)gcHandle;

        return slot;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeDialogHandle(msclr.NativeRef* slot) {
        var gcHandle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)slot);
        gcHandle.Free();

        *(int*)slot = 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe msclr.NativeRef* SetDialogTarget(msclr.NativeRef* slot, InstEdNET.MSIFilesDlg dlg) {
        var gcHandle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)slot);
        gcHandle.Target = dlg;

        return slot;
    }

    /// <summary>
    /// Returns null while the handle has no target yet.
    /// </summary>
    internal static unsafe InstEdNET.MSIFilesDlg GetDialogTarget(msclr.NativeRef* slot) {
        var gcHandle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)slot);
        
        return (InstEdNET.MSIFilesDlg)gcHandle.Target;
    }

    // The host's side: the entry the host calls with its tab, and what the windows call back.

    /// <summary>
    /// Opens the File Manager on the host's tab and returns the view the host keeps for it. The
    /// broker lives in native memory with the window's GCHandle at +140.
    /// </summary>
    public static IAttachToFileTab* open_files_dlg(EditableMsiFileTab* tab)
    {
        DlgToTableBroker* broker = (DlgToTableBroker*)Marshal.AllocHGlobal(sizeof(DlgToTableBroker));
        *broker = new DlgToTableBroker();
        broker->tab = tab;
        AllocateDialogHandle((NativeRef*)((byte*)broker + 140));
        MSIFilesDlg dlg = new MSIFilesDlg(tab, &tab->paths, broker);
        SetMsiFilesDlg(broker, dlg);
        LifetimeSupport.window_list.Add(dlg);
        dlg.Show();
        return dlg.plugin_interface();
    }

    /// <summary>
    /// The File Manager is closing: its GCHandle is freed and the tab forgets it. The window's
    /// DialogBrokerHandle frees the broker itself afterwards.
    /// </summary>
    internal static void close_files_dlg(DlgToTableBroker* broker)
    {
        FreeDialogHandle((NativeRef*)((byte*)broker + 140));
        broker->tab->files_dlg = null;
    }

    [DllImport("user32.dll")]
    internal static extern short GetKeyState(int nVirtKey);

    internal static void delete(void* p)
    {
        Marshal.FreeHGlobal((IntPtr)p);
    }

    internal static void DestroyFeatureIndex(FeatureTableIndex* index)
    {
        GCHandle.FromIntPtr(index->items).Free();
    }

    internal static void show_feature_references(DlgToTableBroker* broker, string feature)
    {
        broker->tab->package().show_feature_references(feature);
    }

    /// <summary>
    /// Adds files dropped on a directory to the package. Additions with an error are listed and
    /// left out, the user picks their feature, and each remaining file gets its table rows and
    /// appears in its directory in both trees.
    /// </summary>
    internal static void files_dropped(DlgToTableBroker* broker, DirectoryTableItem dir, FileAdditionList adds)
    {
        MSIFilesDlg dlg = GetMsiFilesDlg(broker);
        string errors = "";
        foreach (FileAddition a in adds)
            if (a.error.Length != 0)
                errors += a.machine_path + ": " + a.error + Environment.NewLine;
        if (errors.Length != 0)
        {
            ErrorDlg error_dlg = new ErrorDlg(errors);
            error_dlg.Owner = dlg;
            error_dlg.ShowDialog();
            adds.RemoveAll(a => a.error.Length != 0);
        }
        if (adds.Count == 0)
            return;

        string feature;
        using (FeaturesDlg features_dlg = new FeaturesDlg(broker, FeaturesDlg.Mode.SELECT))
        {
            features_dlg.Owner = dlg;
            if (features_dlg.ShowDialog() != true || features_dlg.tv_features.SelectedItem == null)
                return;
            feature = ((FeatureTreeItem)features_dlg.tv_features.SelectedItem).Identifier;
        }

        InstEd.MsiPackage package = broker->tab->package();
        FillFileAdditions(package, dlg.source_folder, dir.Name, dir.SourcePath, dir.TargetPath, feature, adds);
        foreach (FileAddition a in adds)
        {
            string[] file_row = AddFileAdditionRows(package, a);
            if (file_row != null)
                AddFileItem(dlg, package, file_row);
        }
    }

    /// <summary>
    /// Fills each addition to the directory: File and Component keys unique in their tables, a
    /// short name unique in the directory, its paths in the source tree (in source_folder) and the
    /// target, the feature, and the cabinet of the last Media row ("#Data1.cab" when there is none),
    /// with the lists that its IsNew flags are read against.
    /// </summary>
    internal static void FillFileAdditions(InstEd.MsiPackage package, string source_folder, string directory, string source_path, string target_path, string feature, List<FileAddition> adds)
    {
        List<string> components = package.rows("Component").Where(row => package.field("Component", row, "Directory_") == directory).Select(row => row[0]).ToList();
        List<string> short_names = package.rows("File").Where(row => components.Contains(package.field("File", row, "Component_")))
            .Select(row => NameOf(package.field("File", row, "FileName"), true).ToUpperInvariant()).ToList();
        List<string> file_keys = package.rows("File").Select(row => row[0]).ToList();
        List<string> component_keys = package.rows("Component").Select(row => row[0]).ToList();
        List<string> cabinets = package.rows("Media").Select(row => package.field("Media", row, "Cabinet")).ToList();
        string[] last_media = SortedMedia(package).LastOrDefault();
        foreach (FileAddition a in adds)
        {
            a.feature = feature;
            a.available_components = components;
            a.existing_file_identifiers = new List<string>(file_keys);
            a.file_table_entry = UniqueKey(a.LocalFilename, file_keys);
            a.component_table_entry = UniqueKey(a.LocalFilename, component_keys);
            a.short_filename = ShortName(a.LocalFilename, short_names);
            a.available_cabinet_names = cabinets;
            a.media_table_entry = last_media != null ? package.field("Media", last_media, "Cabinet") : "#Data1.cab";
            a.source_path = Path.Combine(source_folder, source_path, package.uses_short_names() ? a.short_filename : a.LocalFilename);
            a.target_path = target_path + "\\" + a.LocalFilename;
            a.src_file_exists = File.Exists(a.source_path);
        }
    }

    /// <summary>
    /// Adds the rows that the addition's IsNew flags call for, with the next Sequence: a Media row
    /// for a new cabinet, else its cabinet's last Media row ends at the new Sequence; a Component
    /// row in the directory, keyed by the file, and its FeatureComponents row for a new component;
    /// and the File row, which is returned (null when its key is not new). A file that is not in
    /// the source tree yet is copied there first.
    /// </summary>
    internal static string[] AddFileAdditionRows(InstEd.MsiPackage package, FileAddition a)
    {
        if (!a.IsNewFileTableEntry)
            return null;
        if (!a.SourceFileExists)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(a.source_path));
            File.Copy(a.machine_path, a.source_path);
        }
        int sequence = 1 + package.rows("File").Select(row => int.Parse(package.field("File", row, "Sequence")))
            .Concat(package.rows("Media").Select(row => int.Parse(package.field("Media", row, "LastSequence")))).DefaultIfEmpty(0).Max();
        if (a.IsNewMediaTableEntry)
        {
            int disk = 1 + package.rows("Media").Select(row => int.Parse(row[0])).DefaultIfEmpty(0).Max();
            package.add_row("Media", disk.ToString(), sequence.ToString(), "", a.media_table_entry, "", "");
        }
        else
        {
            string[] media = SortedMedia(package).Last(row => package.field("Media", row, "Cabinet") == a.media_table_entry);
            package.set_field("Media", media, "LastSequence", sequence.ToString());
        }
        if (a.IsNewComponent)
        {
            package.add_row("Component", a.component_table_entry, Guid.NewGuid().ToString("B").ToUpperInvariant(), a.directory_table_entry, "0", "", a.file_table_entry);
            package.add_row("FeatureComponents", a.feature, a.component_table_entry);
        }
        string file_name = a.short_filename == a.LocalFilename ? a.LocalFilename : a.short_filename + "|" + a.LocalFilename;
        string[] file_row = { a.file_table_entry, a.component_table_entry, file_name, new FileInfo(a.machine_path).Length.ToString(), "", "", "", sequence.ToString() };
        package.add_row("File", file_row);
        return file_row;
    }

    /// <summary>
    /// A table key made from a name: characters that a key can't hold become '_', a key that does
    /// not start with a letter or '_' gets one, and a key already taken gets "_2", "_3"... The key
    /// is added to taken.
    /// </summary>
    internal static string UniqueKey(string name, List<string> taken)
    {
        StringBuilder key = new StringBuilder();
        foreach (char c in name)
            key.Append(c < 128 && (char.IsLetterOrDigit(c) || c == '_' || c == '.') ? c : '_');
        if (key.Length == 0 || !(char.IsLetter(key[0]) || key[0] == '_'))
            key.Insert(0, '_');
        string unique = key.ToString();
        for (int i = 2; taken.Contains(unique); ++i)
            unique = key + "_" + i;
        taken.Add(unique);
        return unique;
    }

    /// <summary>
    /// An 8.3 name for a long name, unique among the directory's short names (held in upper case).
    /// A name that is 8.3 already is kept; any other becomes the start of its base name and "~n",
    /// eight characters at most, and the first three characters of its extension, in upper case and
    /// without characters that short names can't hold: "Read Me.text" gives "README~1.TEX".
    /// </summary>
    internal static string ShortName(string name, List<string> taken)
    {
        int dot = name.LastIndexOf('.');
        string base_name = dot < 0 ? name : name.Substring(0, dot);
        string extension = dot < 0 ? "" : name.Substring(dot + 1);
        string short_name = name;
        if (base_name.Length == 0 || base_name.Length > 8 || extension.Length > 3 || ShortNameChars(base_name) != base_name
            || ShortNameChars(extension) != extension || taken.Contains(name.ToUpperInvariant()))
        {
            base_name = ShortNameChars(base_name).ToUpperInvariant();
            extension = ShortNameChars(extension).ToUpperInvariant();
            extension = extension.Length > 3 ? "." + extension.Substring(0, 3) : extension.Length > 0 ? "." + extension : "";
            for (int n = 1; short_name == name || taken.Contains(short_name); ++n)
            {
                string tail = "~" + n;
                short_name = (base_name.Length > 8 - tail.Length ? base_name.Substring(0, 8 - tail.Length) : base_name) + tail + extension;
            }
        }
        taken.Add(short_name.ToUpperInvariant());
        return short_name;
    }

    static string ShortNameChars(string name)
    {
        return new string(name.Where(c => c < 128 && (char.IsLetterOrDigit(c) || "!#$%&'()-@^_`{}~".IndexOf(c) >= 0)).ToArray());
    }

    /// <summary>
    /// The Media rows in sequence order (by LastSequence, then DiskId).
    /// </summary>
    internal static List<string[]> SortedMedia(InstEd.MsiPackage package)
    {
        return package.rows("Media").OrderBy(row => int.Parse(package.field("Media", row, "LastSequence"))).ThenBy(row => int.Parse(row[0])).ToList();
    }

    /// <summary>
    /// The Media row whose sequence range holds the Sequence: the first whose LastSequence is not
    /// below it; null when the Sequence is past every row.
    /// </summary>
    internal static string[] MediaOfSequence(InstEd.MsiPackage package, int sequence)
    {
        return SortedMedia(package).FirstOrDefault(row => int.Parse(package.field("Media", row, "LastSequence")) >= sequence);
    }

    /// <summary>
    /// Adds a FileItem for the File row to the directory of its component, and to the media whose
    /// sequence range holds it.
    /// </summary>
    internal static FileItem AddFileItem(MSIFilesDlg dlg, InstEd.MsiPackage package, string[] file_row)
    {
        string[] component = package.find("Component", package.field("File", file_row, "Component_"));
        DirectoryTableItem dir = dlg.find_dir(package.field("Component", component, "Directory_"));
        string file_name = package.field("File", file_row, "FileName");
        FileItem file = new FileItem();
        file.Identifier = file_row[0];
        file.Component = component[0];
        file.Directory = dir.Name;
        file.TargetFilename = NameOf(file_name, false);
        file.SourceFilename = NameOf(file_name, dlg.use_short_names);
        file.TargetPath = dir.TargetPath + "\\" + file.TargetFilename;
        file.SourcePath = Path.Combine(dlg.source_folder, dir.SourcePath, file.SourceFilename);
        string[] media_row = MediaOfSequence(package, int.Parse(package.field("File", file_row, "Sequence")));
        if (media_row != null)
        {
            MediaItem media = dlg.media_items.FirstOrDefault(m => m.Identifier == int.Parse(media_row[0]));
            if (media == null)
            {
                media = new MediaItem();
                media.Identifier = int.Parse(media_row[0]);
                media.Cabinet = package.field("Media", media_row, "Cabinet");
                dlg.media_items.Add(media);
            }
            file.MediaItems.Add(media);
            media.FileItems.Add(file);
        }
        dir.AddFileItem(file);
        return file;
    }

    /// <summary>
    /// Opens the Media Manager on the package's media and all its files.
    /// </summary>
    internal static void manage_media(DlgToTableBroker* broker)
    {
        MSIFilesDlg dlg = GetMsiFilesDlg(broker);
        ObservableFileItemList all_files = new ObservableFileItemList();
        DirectoryTableIterator end = dlg.dir_map.end();
        for (DirectoryTableIterator it = dlg.dir_map.begin(); it.op_Inequality(ref end); it = DirectoryTableIterator.op_Increment(ref it))
            foreach (FileItem file in it.get_ref().second.FileItems)
                all_files.Add(file);
        MediaDlg media_dlg = new MediaDlg(broker, dlg.media_items, all_files);
        media_dlg.Owner = dlg;
        media_dlg.ShowDialog();
    }

    /// <summary>
    /// Moves the files to the target media: the File table's sequences are renumbered to match,
    /// the files leave their media's file lists for the target's, and the media they left and the
    /// target are marked Changed.
    /// </summary>
    internal static void reassign_files_to_media(DlgToTableBroker* broker, MediaDlg dlg, MediaItem target, List<FileItem> files)
    {
        RenumberSequences(broker->tab->package(), files.Select(file => file.Identifier).ToList(), target.Identifier.Value);
        foreach (FileItem file in files)
        {
            foreach (MediaItem source in file.MediaItems)
            {
                source.FileItems.Remove(file);
                source.Changed = true;
                source.OnPropertyChanged("FileItemsCount");
            }
            file.MediaItems.Clear();
            file.MediaItems.Add(target);
            target.FileItems.Add(file);
            file.OnPropertyChanged("Cabinet");
        }
        target.Changed = true;
        target.OnPropertyChanged("FileItemsCount");
    }

    /// <summary>
    /// Puts the moved File rows in the target Media row and renumbers every Sequence from 1 so that
    /// each Media row, in sequence order, holds a run of files ending at its LastSequence. Files
    /// keep their order within a Media row (by their old Sequence); files past every Media row stay
    /// last.
    /// </summary>
    internal static void RenumberSequences(InstEd.MsiPackage package, List<string> moved, int target_disk)
    {
        List<string[]> media = SortedMedia(package);
        int target = media.FindIndex(row => row[0] == target_disk.ToString());
        var files = package.rows("File")
            .Select(row => new { row, sequence = int.Parse(package.field("File", row, "Sequence")) })
            .Select(f => new { f.row, f.sequence, media = moved.Contains(f.row[0]) ? target : MediaIndex(media, package, f.sequence) })
            .OrderBy(f => f.media).ThenBy(f => f.sequence).ToList();
        int sequence = 0;
        int m = 0;
        foreach (var f in files)
        {
            for (; m < f.media; ++m)
                package.set_field("Media", media[m], "LastSequence", sequence.ToString());
            package.set_field("File", f.row, "Sequence", (++sequence).ToString());
        }
        for (; m < media.Count; ++m)
            package.set_field("Media", media[m], "LastSequence", sequence.ToString());
    }

    static int MediaIndex(List<string[]> media, InstEd.MsiPackage package, int sequence)
    {
        int index = media.FindIndex(row => int.Parse(package.field("Media", row, "LastSequence")) >= sequence);
        return index < 0 ? media.Count : index;
    }

    /// <summary>
    /// Has the host rebuild each changed media's cabinet from its files' source paths, in sequence
    /// order; media without a cabinet hold no files to build. A cabinet that fails is reported and
    /// stays Changed.
    /// </summary>
    internal static void rebuild_media(DlgToTableBroker* broker, List<MediaItem> media_items)
    {
        InstEd.MsiPackage package = broker->tab->package();
        foreach (MediaItem media in media_items)
        {
            if (string.IsNullOrEmpty(media.Cabinet))
                continue;
            List<KeyValuePair<string, string>> files = media.FileItems
                .OrderBy(file => int.Parse(package.field("File", package.find("File", file.Identifier), "Sequence")))
                .Select(file => new KeyValuePair<string, string>(file.Identifier, file.SourcePath)).ToList();
            try
            {
                package.build_cabinet(media.Cabinet, files);
                media.Changed = false;
            }
            catch (Exception e)
            {
                MessageBox.Show("The cabinet " + media.Cabinet + " was not rebuilt:" + Environment.NewLine + Environment.NewLine + e.Message, "Rebuild cabinets");
            }
        }
    }

    /// <summary>
    /// Builds a new source tree for the tab's package (the -p and -ps command line options). The
    /// user gives the existing and new roots in BuildSrcTreeDlg; the files are then copied and
    /// extracted in the background with progress. The open File Manager (files_dlg, null when there
    /// is none) then takes the new tree as its source root when the user asked for it.
    /// </summary>
    public static void build_source_tree(EditableMsiFileTab* tab, IAttachToFileTab* files_dlg)
    {
        InstEd.MsiPackage package = tab->package();
        MSIFilesDlg parent = files_dlg != null ? GetDialogTarget((NativeRef*)((byte*)files_dlg + 136)) : null;
        string source_root = parent != null ? parent.source_folder : package.folder;
        BuildSrcTreeDlg dlg = new BuildSrcTreeDlg(source_root, source_root, package.uses_short_names());
        dlg.Owner = parent;
        if (dlg.ShowDialog() != true)
            return;
        MsiFileExtractorBroker broker = new MsiFileExtractorBroker(tab, parent, dlg.tbSrcSrcTree.Text, dlg.tbDstSrcTree.Text,
            dlg.cbFailOnErrors.IsChecked != true, dlg.cbUseNewSourceTree.IsChecked == true, dlg.cbSwapFilenameLength.IsChecked == true);
        string new_root = broker.new_source_tree_root();
        if (new_root != null && parent != null)
            parent.use_source_root(new_root);
    }

    /// <summary>
    /// Puts one File row's file into the new source tree, at its directory's source path and with
    /// its long or short name as the package's source uses them (the other length when
    /// swap_filename_length is set). A file stored compressed is extracted from its Media row's
    /// cabinet through the host, which finds a cabinet that is not in the package under src_root;
    /// any other is copied from the existing tree. Returns true when the file was extracted.
    /// </summary>
    internal static bool BuildSourceTreeFile(EditableMsiFileTab* tab, string[] file_row, string src_root, string target_root, bool swap_filename_length, out string destination)
    {
        InstEd.MsiPackage package = tab->package();
        string[] component = package.find("Component", package.field("File", file_row, "Component_"));
        string directory = package.field("Component", component, "Directory_");
        string file_name = package.field("File", file_row, "FileName");
        bool short_names = package.uses_short_names();
        bool new_short_names = short_names != swap_filename_length;
        string source = Path.Combine(src_root, tab->paths.source_path(directory, short_names), NameOf(file_name, short_names));
        destination = Path.Combine(target_root, tab->paths.source_path(directory, new_short_names), NameOf(file_name, new_short_names));
        Directory.CreateDirectory(Path.GetDirectoryName(destination));
        if (IsStoredCompressed(package, file_row))
        {
            string[] media = MediaOfSequence(package, int.Parse(package.field("File", file_row, "Sequence")));
            string cabinet = media != null ? package.field("Media", media, "Cabinet") : "";
            if (cabinet.Length == 0)
                throw new InvalidDataException("The file " + file_row[0] + " is compressed, but its Media row names no cabinet.");
            package.extract_file(cabinet, src_root, file_row[0], destination);
            return true;
        }
        // With the same root for both trees the file is in place already.
        if (!string.Equals(Path.GetFullPath(source), Path.GetFullPath(destination), StringComparison.OrdinalIgnoreCase))
            File.Copy(source, destination, true);
        return false;
    }

    /// <summary>
    /// The short or the long name of a FileName field ("short|long", or one name for both).
    /// </summary>
    internal static string NameOf(string file_name, bool short_name)
    {
        string[] names = file_name.Split('|');
        return short_name ? names[0] : names[names.Length - 1];
    }

    /// <summary>
    /// Whether the file is stored in a cabinet: its compressed attribute (0x4000) says so and its
    /// uncompressed one (0x2000) says not; otherwise the summary information's word count (2) does.
    /// </summary>
    internal static bool IsStoredCompressed(InstEd.MsiPackage package, string[] file_row)
    {
        string attributes_field = package.field("File", file_row, "Attributes");
        int attributes = attributes_field.Length == 0 ? 0 : int.Parse(attributes_field);
        if ((attributes & 0x4000) != 0)
            return true;
        if ((attributes & 0x2000) != 0)
            return false;
        return (package.word_count & 2) != 0;
    }

    /// <summary>
    /// Asks for a folder, starting at folder; null when the user cancels.
    /// </summary>
    internal static string BrowseForFolder(Window owner, string folder, string description)
    {
        using (System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog())
        {
            dlg.Description = description;
            dlg.SelectedPath = folder;
            System.Windows.Forms.NativeWindow parent = new System.Windows.Forms.NativeWindow();
            parent.AssignHandle(new System.Windows.Interop.WindowInteropHelper(owner).Handle);
            try
            {
                return dlg.ShowDialog(parent) == System.Windows.Forms.DialogResult.OK ? dlg.SelectedPath : null;
            }
            finally
            {
                parent.ReleaseHandle();
            }
        }
    }
}
