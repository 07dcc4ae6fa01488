/*
 * Builds single files into a new source tree with BuildSourceTreeFile, from a package whose files
 * lie loose under the old root or inside cabinets. The constructor writes one loose file and two
 * cabinets: one whose name starts with # and so is held in the package, and one on disk under the
 * old root. It then opens a native tab, which Dispose closes before the folder is deleted. Build
 * returns true for the two files taken from cabinets and false for the stored one, and hands back
 * the path it wrote.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

public unsafe class SourceTreeTests : IDisposable
{
    readonly string _root = Path.Combine(Path.GetTempPath(), "files-plugin-tree-" + Guid.NewGuid().ToString("N"));
    readonly InstEd.MsiPackage _package;
    readonly EditableMsiFileTab* _tab;

    public SourceTreeTests()
    {
        // Short source names, compressed unless a file's attributes say otherwise.
        _package = new InstEd.MsiPackage(Path.Combine(_root, "old"), 3);
        _package.add_row("Directory", "TARGETDIR", "", "SourceDir");
        _package.add_row("Directory", "APPDIR", "TARGETDIR", "APP|Application");
        _package.add_row("Component", "Main", "{00000000-0000-0000-0000-000000000001}", "APPDIR", "0", "", "readme");
        _package.add_row("File", "readme", "Main", "README~1.TXT|readme.txt", "5", "", "", "", "1");
        // Attributes 8192 marks tool as uncompressed, so it is copied from the old tree, and 16384
        // marks lib as compressed.
        _package.add_row("File", "tool", "Main", "TOOL.EXE|tool.exe", "4", "", "", "8192", "2");
        _package.add_row("File", "lib", "Main", "LIB.DLL|library.dll", "3", "", "", "16384", "3");
        _package.add_row("Media", "1", "2", "", "#one.cab", "", "");
        _package.add_row("Media", "2", "3", "", "two.cab", "", "");
        Directory.CreateDirectory(Path.Combine(_root, "old", "APP"));
        File.WriteAllText(Path.Combine(_root, "old", "APP", "TOOL.EXE"), "tool");
        File.WriteAllText(Path.Combine(_root, "readme.txt"), "readme");
        File.WriteAllText(Path.Combine(_root, "library.dll"), "lib");
        // Cabinet entries are stored under their File keys; the loose copies at the root only
        // serve as their sources.
        _package.build_cabinet("#one.cab", new[] { new KeyValuePair<string, string>("readme", Path.Combine(_root, "readme.txt")) });
        _package.build_cabinet("two.cab", new[] { new KeyValuePair<string, string>("lib", Path.Combine(_root, "library.dll")) });
        _tab = _package.open_tab();
    }

    public void Dispose()
    {
        InstEd.MsiPackage.close_tab(_tab);
        Directory.Delete(_root, true);
    }

    bool Build(string key, string target_root, bool swap, out string destination) =>
        Module1.BuildSourceTreeFile(_tab, _package.find("File", key), Path.Combine(_root, "old"), target_root, swap, out destination);

    [Fact]
    public void FilesAreCopiedOrExtractedIntoTheNewTree()
    {
        string target = Path.Combine(_root, "new");
        string destination;
        // Short names are used unless swap is set, so the file lands at APP\README~1.TXT.
        Assert.True(Build("readme", target, false, out destination));     // compressed by the word count
        Assert.Equal(Path.Combine(target, "APP", "README~1.TXT"), destination);
        Assert.Equal("readme", File.ReadAllText(destination));
        Assert.False(Build("tool", target, false, out destination));      // stored uncompressed
        Assert.Equal("tool", File.ReadAllText(Path.Combine(target, "APP", "TOOL.EXE")));
        // Swapped to long names; the cabinet that is not in the package lies under the old root.
        Assert.True(Build("lib", target, true, out destination));
        Assert.Equal(Path.Combine(target, "Application", "library.dll"), destination);
        Assert.Equal("lib", File.ReadAllText(destination));
    }

    [Fact]
    public void SameTreeLeavesFilesAndMissingCabinetFails()
    {
        string destination;
        // When the target root is the old root the file is left in place, and the destination is
        // its existing path.
        Assert.False(Build("tool", Path.Combine(_root, "old"), false, out destination));
        Assert.Equal("tool", File.ReadAllText(destination));

        // A compressed file fails with InvalidDataException when its Media row has an empty
        // Cabinet, or when its sequence lies beyond every row.
        _package.set_field("Media", _package.find("Media", "1"), "Cabinet", "");
        Assert.Throws<InvalidDataException>(() => Build("readme", Path.Combine(_root, "new"), false, out destination));
        _package.set_field("File", _package.find("File", "readme"), "Sequence", "7");    // past every Media row
        Assert.Throws<InvalidDataException>(() => Build("readme", Path.Combine(_root, "new"), false, out destination));
    }
}
