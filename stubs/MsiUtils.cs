// Stand-in for the host's cabinet utilities. A cabinet is kept as a zip archive here, with each
// file stored under its File table key, so building and extracting do real work.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace MsiUtils
{
	internal static class Cabinet
	{
		/// <summary>
		/// Writes the files (File key, path on disk) into the stream as a cabinet.
		/// </summary>
		public static void build(Stream stream, IEnumerable<KeyValuePair<string, string>> files)
		{
			using (ZipArchive archive = new ZipArchive(stream, ZipArchiveMode.Create, true))
				foreach (KeyValuePair<string, string> file in files)
					archive.CreateEntryFromFile(file.Value, file.Key);
		}

		/// <summary>
		/// Writes the file stored under the File key to destination; a missing key throws.
		/// </summary>
		public static void extract(Stream stream, string file, string destination)
		{
			using (ZipArchive archive = new ZipArchive(stream, ZipArchiveMode.Read))
			{
				ZipArchiveEntry entry = archive.GetEntry(file);
				if (entry == null)
					throw new FileNotFoundException("The cabinet holds no file " + file + ".");
				entry.ExtractToFile(destination, true);
			}
		}
	}
}

namespace BitmapInterop
{
	// The host's bitmap helpers: the plug-in imports the namespace and calls nothing in it.
}
