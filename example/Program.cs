// Does the host's part for one package: a tab with a few rows of each table, the File Manager
// opened on it, and the dispatcher run until the window closes; with -p (or -ps), the Build Source
// Tree job is started for the tab as well. Needs Windows (WPF).
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Threading;

unsafe static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        string folder = args.FirstOrDefault(arg => !arg.StartsWith("-")) ?? Path.Combine(Path.GetTempPath(), "files-plugin-example");
        Directory.CreateDirectory(Path.Combine(folder, "App", "bin"));
        File.WriteAllText(Path.Combine(folder, "App", "readme.txt"), "Read me.");
        File.WriteAllText(Path.Combine(folder, "App", "bin", "tool.exe"), "A tool.");

        InstEd.MsiPackage package = new InstEd.MsiPackage(folder, 0);
        package.add_row("Directory", "TARGETDIR", "", "SourceDir");
        package.add_row("Directory", "ProgramFilesFolder", "TARGETDIR", ".");
        package.add_row("Directory", "APPDIR", "ProgramFilesFolder", "App");
        package.add_row("Directory", "BINDIR", "APPDIR", "bin");
        package.add_row("Component", "Docs", "{6F1C1A52-7A0B-4C55-9E1D-2B8E8E7C0A01}", "APPDIR", "0", "", "readme.txt");
        package.add_row("Component", "Tool", "{6F1C1A52-7A0B-4C55-9E1D-2B8E8E7C0A02}", "BINDIR", "0", "", "tool.exe");
        package.add_row("File", "readme.txt", "Docs", "readme.txt", "8", "", "", "", "1");
        package.add_row("File", "tool.exe", "Tool", "tool.exe", "7", "", "", "", "2");
        package.add_row("Media", "1", "1", "", "#docs.cab", "", "");
        package.add_row("Media", "2", "2", "", "#tools.cab", "", "");
        package.add_row("Feature", "Complete", "", "Everything", "", "1", "1", "APPDIR", "0");
        package.add_row("Feature", "Documentation", "Complete", "Read-me files", "", "1", "1", "APPDIR", "0");
        package.add_row("FeatureComponents", "Complete", "Tool");
        package.add_row("FeatureComponents", "Documentation", "Docs");

        EditableMsiFileTab* tab = package.open_tab();
        tab->files_dlg = Module1.open_files_dlg(tab);
        Window files_dlg = LifetimeSupport.window_list[0];
        files_dlg.Closed += (sender, e) => Dispatcher.CurrentDispatcher.InvokeShutdown();
        if (args.Contains("-p") || args.Contains("-ps"))
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => Module1.build_source_tree(tab, tab->files_dlg)));
        Dispatcher.Run();
        InstEd.MsiPackage.close_tab(tab);
    }
}
