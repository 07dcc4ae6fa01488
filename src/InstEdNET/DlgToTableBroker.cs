using System.Runtime.InteropServices;

namespace InstEdNET
{
	/// <summary>
	/// Native block that joins a File Manager window to the host's tab. The host holds the
	/// IAttachToFileTab view 4 bytes in (MSIFilesDlg.plugin_interface); the window's GCHandle is
	/// kept at +140 (Module1.SetMsiFilesDlg, GetMsiFilesDlg).
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 144)]
	internal unsafe struct DlgToTableBroker
	{
		[FieldOffset(8)]
		public EditableMsiFileTab* tab;
	}

	/// <summary>
	/// Native index of the Feature table for a FeaturesDlg: a GCHandle to its tree items by
	/// Identifier. Module1.DestroyFeatureIndex releases it.
	/// </summary>
	internal struct FeatureTableIndex
	{
		public System.IntPtr items;
	}
}
