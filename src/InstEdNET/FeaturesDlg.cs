/*
 * Shows the package's Feature table as a tree in a window, built in two passes over the rows. The
 * first pass creates one FeatureTreeItem per feature in a dictionary keyed by its identifier. The
 * second pass attaches each item under its Feature_Parent or makes it a root. The dictionary is
 * also referenced through a GCHandle from an unmanaged FeatureTableIndex, owned by a
 * FeatureTableHandle that the dialog's Dispose releases. Selecting a node asks Module1 to show
 * that feature's references, and OK closes the dialog with a true result.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using cliext;
using System.Windows.Interop;
using InstEd;
using System.Collections.ObjectModel;

namespace InstEdNET
{
    unsafe class FeaturesDlg : Window, IDisposable
    {
        public TreeView tv_features;
        private readonly FeatureTableHandle _features;
        private readonly ObservableCollection<FeatureTreeItem> _roots;

        /// <summary>
        /// Raw broker pointer passed in by the caller. It is handed to Module1 on every selection
        /// change and is not freed by this class.
        /// </summary>
        private DlgToTableBroker* _broker;

        private Mode _mode;

        /// <summary>
        /// Shows the Feature table as a tree (Feature_Parent); the index holds its items by
        /// Identifier. In SELECT mode the caller reads the chosen feature from tv_features.
        /// </summary>
        public FeaturesDlg(DlgToTableBroker* broker, Mode mode)
        {
            _broker = broker;
            _mode = mode;
            _roots = new ObservableCollection<FeatureTreeItem>();
            InstEd.MsiPackage package = broker->tab->package();
            System.Collections.Generic.Dictionary<string, FeatureTreeItem> items = new System.Collections.Generic.Dictionary<string, FeatureTreeItem>();
            // Dictionary.Add throws ArgumentException when two rows share an identifier, so the
            // identifiers in column 0 must be unique.
            foreach (string[] row in package.rows("Feature"))
            {
                FeatureTreeItem item = new FeatureTreeItem();
                item.Identifier = row[0];
                item.Title = package.field("Feature", row, "Title");
                items.Add(row[0], item);
            }
            // Unmanaged block sized for one FeatureTableIndex. Its items field keeps the
            // dictionary alive through a GCHandle.
            FeatureTableIndex* index = (FeatureTableIndex*)System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(FeatureTableIndex));
            index->items = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(items));
            _features = new FeatureTableHandle(index);
            // This second pass runs after every item exists, so a child row may come before its
            // parent. A row whose parent is the row itself, or names no feature, becomes a root.
            // For example, F2 with parent F1 goes under F1, while F1 with parent F1 lands in
            // _roots.
            foreach (string[] row in package.rows("Feature"))
            {
                FeatureTreeItem parent;
                if (items.TryGetValue(package.field("Feature", row, "Feature_Parent"), out parent) && parent != items[row[0]])
                    parent.AddChild(items[row[0]]);
                else
                    _roots.Add(items[row[0]]);
            }

            // SELECT gets a prompt as its title; MANAGE shows the plain table name.
            Title = _mode == Mode.SELECT ? "Select the feature of the new files" : "Features";
            Width = 400;
            Height = 450;
            tv_features = new TreeView();
            InstEdNET.DialogParts.set_tree_items(tv_features, "DisplayName", null, false);
            tv_features.ItemsSource = _roots;
            tv_features.SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(OnTVSelectedItemChanged);
            StackPanel okcancel = InstEdNET.DialogParts.ok_cancel(new RoutedEventHandler(OnOK));
            DockPanel dock = new DockPanel();
            DockPanel.SetDock(okcancel, Dock.Bottom);
            dock.Children.Add(okcancel);
            dock.Children.Add(tv_features);
            Content = dock;
        }

        void OnOK(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult requires the window to have been opened with ShowDialog;
            // otherwise it throws InvalidOperationException.
            DialogResult = true;
            Close();
        }

        private void OnTVSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // SelectedItemChanged also fires when the selection becomes null, and that case is
            // skipped.
            if (tv_features.SelectedItem != null)
                Module1.show_feature_references(_broker, ((FeatureTreeItem)tv_features.SelectedItem).Identifier);
        }

        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the feature index handle is released here.
                _features.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// Mode only picks the window title here. SELECT has the value 0, so a default Mode means
        /// SELECT.
        /// </summary>
        public enum Mode 
        {
            MANAGE = 1,
            SELECT = 0
        }
    }
}

/// <summary>
/// Owns one FeatureTableIndex pointer. Dispose passes it to Module1.DestroyFeatureIndex and then
/// Module1.delete, and op_MemberSelection returns the raw pointer to callers that need the index.
/// </summary>
unsafe class FeatureTableHandle : IDisposable
{
    private InstEdNET.FeatureTableIndex* _ptr;

    public FeatureTableHandle(InstEdNET.FeatureTableIndex* ptr)
    {
        _ptr = ptr;
    }

    private void DestroyPointer()
    {
        InstEdNET.FeatureTableIndex* ptr = _ptr;
        if (ptr != null)
        {
            Module1.DestroyFeatureIndex(ptr);
            Module1.delete(ptr);
        }
    }

    public InstEdNET.FeatureTableIndex* op_MemberSelection()
    {
        return _ptr;
    }

    /// <summary>
    /// Release happens only on an explicit Dispose; when disposing is false, nothing is freed.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            DestroyPointer();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
