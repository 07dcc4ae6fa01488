/*
 * List view whose rows are MyListViewItem, so each row uses that class's press-and-release
 * selection handling.
 */
using System.Windows;
using System.Windows.Controls;

namespace InstEdNET
{
    class MyListView : ListView
    {
        public MyListView() : base() { }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new MyListViewItem();
        }
    }
}
