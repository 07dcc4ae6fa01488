// Stand-in for the host program, the package editor that loads this plug-in. The real host is a
// native program; this plain version holds an open package's tables in memory as rows of strings,
// answers for its directories' paths, and gives the three services the plug-in calls (a feature's
// references, building a cabinet, extracting a file from one). It is not the host: only what the
// plug-in calls is here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace InstEd
{
	internal unsafe class MsiPackage
	{
		// Each table's columns in the order of its rows' fields; the first column is the key.
		static readonly Dictionary<string, string[]> schema = new Dictionary<string, string[]>
		{
			{ "Directory", new[] { "Directory", "Directory_Parent", "DefaultDir" } },
			{ "Component", new[] { "Component", "ComponentId", "Directory_", "Attributes", "Condition", "KeyPath" } },
			{ "File", new[] { "File", "Component_", "FileName", "FileSize", "Version", "Language", "Attributes", "Sequence" } },
			{ "Media", new[] { "DiskId", "LastSequence", "DiskPrompt", "Cabinet", "VolumeLabel", "Source" } },
			{ "Feature", new[] { "Feature", "Feature_Parent", "Title", "Description", "Display", "Level", "Directory_", "Attributes" } },
			{ "FeatureComponents", new[] { "Feature_", "Component_" } },
		};

		readonly Dictionary<string, List<string[]>> _tables = schema.Keys.ToDictionary(name => name, name => new List<string[]>());

		/// <summary>The package's folder, which is the root of its source tree.</summary>
		public readonly string folder;
		/// <summary>The summary information's word count: 1 = short source names, 2 = compressed.</summary>
		public readonly int word_count;
		/// <summary>Cabinets stored inside the package (named "#name" in the Media table), by name.</summary>
		public readonly Dictionary<string, byte[]> streams = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
		/// <summary>Where the host writes what it shows the user.</summary>
		public TextWriter output = Console.Out;

		public MsiPackage(string folder_p, int word_count_p)
		{
			folder = folder_p;
			word_count = word_count_p;
		}

		public static MsiPackage of(IntPtr handle)
		{
			return (MsiPackage)GCHandle.FromIntPtr(handle).Target;
		}

		public List<string[]> rows(string table)
		{
			return _tables[table];
		}

		public string field(string table, string[] row, string column)
		{
			return row[Array.IndexOf(schema[table], column)];
		}

		public void set_field(string table, string[] row, string column, string value)
		{
			row[Array.IndexOf(schema[table], column)] = value;
		}

		/// <summary>The row with the key, or null.</summary>
		public string[] find(string table, string key)
		{
			return _tables[table].FirstOrDefault(row => row[0] == key);
		}

		public void add_row(string table, params string[] values)
		{
			if (values.Length != schema[table].Length)
				throw new ArgumentException("The " + table + " table has " + schema[table].Length + " columns.");
			_tables[table].Add(values);
		}

		public bool uses_short_names()
		{
			return (word_count & 1) != 0;
		}

		/// <summary>
		/// Backslash path of the directory's target names from its root, whose own key starts it
		/// (TARGETDIR\ProgramFilesFolder\App); a "." name adds nothing to its parent's path.
		/// </summary>
		public string target_path(string directory)
		{
			string[] row = find("Directory", directory);
			if (row[1].Length == 0 || row[1] == directory)
				return directory;
			return join(target_path(row[1]), long_name(row[2].Split(':')[0]));
		}

		/// <summary>
		/// Backslash path of the directory's source names below the source root ("" for the root),
		/// with their short or long names.
		/// </summary>
		public string source_path(string directory, bool short_names)
		{
			string[] row = find("Directory", directory);
			if (row[1].Length == 0 || row[1] == directory)
				return "";
			string[] parts = row[2].Split(':');
			string name = parts[parts.Length - 1];
			return join(source_path(row[1], short_names), short_names ? name.Split('|')[0] : long_name(name));
		}

		static string long_name(string name)
		{
			string[] parts = name.Split('|');
			return parts[parts.Length - 1];
		}

		static string join(string path, string name)
		{
			return name == "." ? path : path.Length == 0 ? name : path + "\\" + name;
		}

		/// <summary>
		/// Writes out every row that names the feature.
		/// </summary>
		public void show_feature_references(string feature)
		{
			output.WriteLine("References to feature " + feature + ":");
			foreach (KeyValuePair<string, List<string[]>> table in _tables)
			{
				string[] columns = schema[table.Key];
				for (int i = 0; i < columns.Length; ++i)
					if (columns[i] == "Feature_" || columns[i] == "Feature_Parent")
						foreach (string[] row in table.Value.Where(row => row[i] == feature))
							output.WriteLine("  " + table.Key + ": " + string.Join("\t", row));
			}
		}

		/// <summary>
		/// Builds the cabinet from the files, each stored under its File key and read from its
		/// source path. A "#name" cabinet goes into the package, any other into its folder.
		/// </summary>
		public void build_cabinet(string cabinet, IList<KeyValuePair<string, string>> files)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				MsiUtils.Cabinet.build(stream, files);
				if (cabinet.StartsWith("#"))
					streams[cabinet.Substring(1)] = stream.ToArray();
				else
					File.WriteAllBytes(Path.Combine(folder, cabinet), stream.ToArray());
			}
		}

		/// <summary>
		/// Extracts the file stored under its File key from the cabinet: a "#name" cabinet is read
		/// from the package, any other from source_root.
		/// </summary>
		public void extract_file(string cabinet, string source_root, string file, string destination)
		{
			using (Stream stream = cabinet.StartsWith("#")
				? new MemoryStream(streams[cabinet.Substring(1)]) : File.OpenRead(Path.Combine(source_root, cabinet)))
				MsiUtils.Cabinet.extract(stream, file, destination);
		}

		/// <summary>
		/// Opens a tab on the package in native memory, as the host hands it to the plug-in.
		/// </summary>
		public EditableMsiFileTab* open_tab()
		{
			EditableMsiFileTab* tab = (EditableMsiFileTab*)Marshal.AllocHGlobal(sizeof(EditableMsiFileTab));
			tab->paths._package = GCHandle.ToIntPtr(GCHandle.Alloc(this));
			tab->files_dlg = null;
			return tab;
		}

		/// <summary>
		/// Closes the tab: a File Manager open on it is closed first.
		/// </summary>
		public static void close_tab(EditableMsiFileTab* tab)
		{
			if (tab->files_dlg != null)
				Module1.CloseFilesDialog((InstEdNET.DlgToTableBroker*)tab->files_dlg, tab);
			GCHandle.FromIntPtr(tab->paths._package).Free();
			Marshal.FreeHGlobal((IntPtr)tab);
		}
	}

	/// <summary>
	/// The host's licence service. This stand-in accepts no licence file.
	/// </summary>
	internal static class LicenseService
	{
		public static Dictionary<string, string> read(string path)
		{
			throw new InvalidDataException("The license file " + path + " is not valid.");
		}
	}
}

/// <summary>
/// The host's tab of an open package, as native memory the plug-in is handed.
/// </summary>
internal unsafe struct EditableMsiFileTab
{
	/// <summary>The tab answers for its package's directory paths.</summary>
	public IDirectoryPaths paths;
	/// <summary>The File Manager open on this tab, or null.</summary>
	public IAttachToFileTab* files_dlg;

	public InstEd.MsiPackage package()
	{
		return InstEd.MsiPackage.of(paths._package);
	}
}

/// <summary>
/// The host's view that resolves a Directory table entry's target and source paths.
/// </summary>
internal struct IDirectoryPaths
{
	internal IntPtr _package;

	public string target_path(string directory)
	{
		return InstEd.MsiPackage.of(_package).target_path(directory);
	}

	public string source_path(string directory, bool short_names)
	{
		return InstEd.MsiPackage.of(_package).source_path(directory, short_names);
	}
}

/// <summary>
/// The view of a File Manager that the host holds; the host passes it back to
/// Module1.CloseFilesDialog when its tab closes.
/// </summary>
internal struct IAttachToFileTab
{
}
