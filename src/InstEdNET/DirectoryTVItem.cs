namespace InstEdNET
    {
    partial class DirectoryTVItem
        {
        // a child's HasFiles changed, so this item's DescendentHasFiles may have changed, and so
        // may each ancestor's
        public void UpdateDescendentHasFiles()
            {
            OnPropertyChanged("DescendentHasFiles");
            if (Parent != null)
                Parent.UpdateDescendentHasFiles();
            }
        }
    }
