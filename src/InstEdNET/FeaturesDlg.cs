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

        private DlgToTableBroker* _broker;

        private Mode _mode;

        void OnOK(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void OnTVSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Every selection change shows the references of the newly selected feature's
            // Identifier.
            if (tv_features.SelectedItem != null)
                Module1.show_feature_references(_broker, ((FeatureTreeItem)tv_features.SelectedItem).Identifier);
        }

        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ((IDisposable)_features).Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        public enum Mode 
        {
            MANAGE = 1,
            SELECT = 0
        }
    }
}

unsafe class FeatureTableHandle : IDisposable
{
    private InstEdNET.FeatureTableIndex* _ptr;

    public FeatureTableHandle(InstEdNET.FeatureTableIndex* ptr)
    {
        _ptr = ptr;
    }

    /// <summary>
    /// Releases the index through Module1 and then frees it, but does not clear _ptr, so a second
    /// call would destroy it again.
    /// </summary>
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
