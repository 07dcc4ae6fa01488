/*
 * Runs the rules that turn a dropped file into package rows, against an in-memory MsiPackage built
 * in a temporary folder. The package holds one Directory chain, one component with three files and
 * two Media rows. FillFileAdditions first proposes entries for each addition, then
 * AddFileAdditionRows writes the rows and copies the file. Further tests cover the short-name and
 * key helpers and how sequences are renumbered into Media ranges. Each test gets a fresh folder
 * and package, which Dispose deletes again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using InstEdNET;
using Xunit;

public class PackageRulesTests : IDisposable
{
    readonly string _folder = Path.Combine(Path.GetTempPath(), "files-plugin-tests-" + Guid.NewGuid().ToString("N"));
    readonly InstEd.MsiPackage _package;

    public PackageRulesTests()
    {
        Directory.CreateDirectory(_folder);
        _package = new InstEd.MsiPackage(_folder, 0);
        _package.add_row("Directory", "TARGETDIR", "", "SourceDir");
        _package.add_row("Directory", "APPDIR", "TARGETDIR", "App");
        _package.add_row("Component", "Docs", "{00000000-0000-0000-0000-000000000001}", "APPDIR", "0", "", "readme.txt");
        _package.add_row("File", "readme.txt", "Docs", "README.TXT|readme.txt", "1", "", "", "", "1");
        _package.add_row("File", "notes.txt", "Docs", "notes.txt", "1", "", "", "", "2");
        _package.add_row("File", "a.dll", "Docs", "a.dll", "1", "", "", "", "3");
        // Media columns start with the identifier, then LastSequence, and the fourth is the
        // cabinet. Row 1 ends at sequence 2 and row 2 at 3, so sequences 1 and 2 lie in one.cab
        // and 3 in two.cab.
        _package.add_row("Media", "1", "2", "", "#one.cab", "", "");
        _package.add_row("Media", "2", "3", "", "#two.cab", "", "");
    }

    public void Dispose()
    {
        Directory.Delete(_folder, true);
    }

    /// <summary>
    /// Reads one column of the row found by its key.
    /// </summary>
    string Field(string table, string key, string column) => _package.field(table, _package.find(table, key), column);

    [Fact]
    public void DroppedFileGetsUniqueEntriesAndItsRows()
    {
        string dropped = Path.Combine(_folder, "drop", "readme.txt");
        Directory.CreateDirectory(Path.GetDirectoryName(dropped));
        File.WriteAllText(dropped, "hello");
        var add = new FileAddition { machine_path = dropped, directory_table_entry = "APPDIR" };
        var adds = new List<FileAddition> { add };

        // readme.txt is already a File key, so the new key gets the suffix _2. The component is
        // named after the file and is new, and the one existing component is offered as an
        // alternative.
        Module1.FillFileAdditions(_package, _folder, "APPDIR", "App", @"TARGETDIR\App", "Complete", adds);
        Assert.Equal("readme.txt_2", add.FileTableEntry);
        Assert.True(add.IsNewFileTableEntry);
        Assert.Equal("readme.txt", add.ComponentTableEntry);
        Assert.True(add.IsNewComponent);
        Assert.Equal(new[] { "Docs" }, add.AvailableComponents);
        Assert.Equal("README~1.TXT", add.ShortFilename);    // README.TXT is taken in the directory
        Assert.Equal("#two.cab", add.MediaTableEntry);      // the last Media row's cabinet
        Assert.False(add.IsNewMediaTableEntry);
        // The source path joins the source root, the directory's own name App, and the file name;
        // no file is there yet.
        Assert.Equal(Path.Combine(_folder, "App", "readme.txt"), add.SourcePath);
        Assert.Equal(@"TARGETDIR\App\readme.txt", add.TargetPath);
        Assert.False(add.SourceFileExists);
        Assert.Equal("Complete", add.Feature);

        // The row follows the File table's columns. FileSize is 5, the length of "hello", and
        // Sequence is 4, one past the highest, which also raises the last Media row's LastSequence
        // to 4.
        string[] row = Module1.AddFileAdditionRows(_package, add);
        Assert.Equal(new[] { "readme.txt_2", "readme.txt", "README~1.TXT|readme.txt", "5", "", "", "", "4" }, row);
        Assert.Same(row, _package.find("File", "readme.txt_2"));
        Assert.Equal("4", Field("Media", "2", "LastSequence"));
        Assert.Equal("APPDIR", Field("Component", "readme.txt", "Directory_"));
        Assert.Equal("readme.txt_2", Field("Component", "readme.txt", "KeyPath"));
        // A new component is also tied to the feature that was passed to FillFileAdditions.
        Assert.Contains(_package.rows("FeatureComponents"), r => r[0] == "Complete" && r[1] == "readme.txt");
        Assert.Equal("hello", File.ReadAllText(add.SourcePath));    // copied into the source tree
    }

    [Fact]
    public void ExistingEntriesAddNoRowsAndNewCabinetAddsMedia()
    {
        string dropped = Path.Combine(_folder, "App", "new.txt");
        Directory.CreateDirectory(Path.GetDirectoryName(dropped));
        File.WriteAllText(dropped, "already in the source tree");
        var add = new FileAddition { machine_path = dropped, directory_table_entry = "APPDIR" };
        Module1.FillFileAdditions(_package, _folder, "APPDIR", "App", @"TARGETDIR\App", "Complete", new List<FileAddition> { add });
        Assert.True(add.SourceFileExists);

        // Choosing an existing component adds no Component or FeatureComponents row. A cabinet not
        // yet named in Media gets a Media row of its own.
        add.ComponentTableEntry = "Docs";
        add.MediaTableEntry = "#three.cab";
        int components = _package.rows("Component").Count;
        string[] row = Module1.AddFileAdditionRows(_package, add);
        Assert.Equal(components, _package.rows("Component").Count);
        Assert.Empty(_package.rows("FeatureComponents"));
        Assert.Equal("Docs", row[1]);
        // The new Media row takes the next identifier, 3, and LastSequence 4 to cover the new
        // file, while row 2 keeps 3.
        Assert.Equal(new[] { "3", "4", "", "#three.cab", "", "" }, _package.find("Media", "3"));
        Assert.Equal("3", Field("Media", "2", "LastSequence"));

        // A File key that already exists makes AddFileAdditionRows return null and add nothing.
        add.FileTableEntry = "a.dll";
        Assert.Null(Module1.AddFileAdditionRows(_package, add));
        Assert.Equal(4, _package.rows("File").Count);
    }

    [Fact]
    public void ShortNamesAndKeys()
    {
        // Every short name handed out is added to this list and avoided by later calls. Names are
        // recorded in upper case, so app.dll is returned as given but kept as APP.DLL, which is
        // why APP.DLL then needs a tilde.
        var taken = new List<string> { "README~1.TEX" };
        Assert.Equal("README~2.TEX", Module1.ShortName("Read Me.text", taken));
        Assert.Equal("app.dll", Module1.ShortName("app.dll", taken));       // already 8.3
        Assert.Equal("APP~1.DLL", Module1.ShortName("APP.DLL", taken));      // 8.3, but taken
        // Spaces are dropped and the name is cut to six characters plus ~1; with no dot there is
        // no extension.
        Assert.Equal("LONGNA~1", Module1.ShortName("longname file", taken));
        // Only the last dot starts the extension, and the other dots are dropped, giving ABC and
        // B.
        Assert.Equal("ABC~1.B", Module1.ShortName("a.b.c.b", taken));
        Assert.Contains("APP.DLL", taken);

        var keys = new List<string> { "my_file.txt" };
        // Spaces become underscores and a taken key gets _2. A key starting with a digit gains a
        // leading underscore, and each character outside the allowed set becomes an underscore.
        // Each new key is added to the list, giving four in all.
        Assert.Equal("my_file.txt_2", Module1.UniqueKey("my file.txt", keys));
        Assert.Equal("_1st.dll", Module1.UniqueKey("1st.dll", keys));
        Assert.Equal("__.txt", Module1.UniqueKey("é!.txt", keys));
        Assert.Equal(4, keys.Count);
    }

    [Fact]
    public void MovedFilesAreRenumberedIntoTheirMediaRange()
    {
        // MediaOfSequence returns the Media row whose range holds the sequence. 2 is the end of
        // row 1, 3 falls in row 2, and 4 lies past every row, giving null.
        Assert.Equal("1", Module1.MediaOfSequence(_package, 2)[0]);
        Assert.Equal("2", Module1.MediaOfSequence(_package, 3)[0]);
        Assert.Null(Module1.MediaOfSequence(_package, 4));
        _package.add_row("File", "past.txt", "Docs", "past.txt", "1", "", "", "", "9");

        // Moving readme.txt into Media 2 closes notes.txt up to 1 and ends row 1 there. a.dll
        // follows the moved file at 3, the end of row 2, and past.txt, beyond every range at 9, is
        // renumbered to 4.
        Module1.RenumberSequences(_package, new List<string> { "readme.txt" }, 2);
        Assert.Equal("1", Field("File", "notes.txt", "Sequence"));
        Assert.Equal("1", Field("Media", "1", "LastSequence"));
        Assert.Equal("2", Field("File", "readme.txt", "Sequence"));     // the moved file keeps its earlier place
        Assert.Equal("3", Field("File", "a.dll", "Sequence"));
        Assert.Equal("3", Field("Media", "2", "LastSequence"));
        Assert.Equal("4", Field("File", "past.txt", "Sequence"));

        // notes.txt now joins Media 2 ahead of the files already there, keeping its earlier place
        // in the order.
        Module1.RenumberSequences(_package, new List<string> { "notes.txt" }, 2);
        Assert.Equal("0", Field("Media", "1", "LastSequence"));         // an empty range
        Assert.Equal(new[] { "1", "2", "3" }, new[] { "notes.txt", "readme.txt", "a.dll" }.Select(f => Field("File", f, "Sequence")));
    }
}
