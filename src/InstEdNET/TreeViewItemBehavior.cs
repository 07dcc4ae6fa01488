/*
 * Defines an attached bool property that, when set true on a TreeViewItem, makes that item scroll
 * itself into view each time it becomes selected. Setting the property runs the change callback,
 * which subscribes or unsubscribes the Selected handler, and that handler calls BringIntoView. The
 * property is registered with a default of false.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace InstEdNET
{
    internal class TreeViewItemBehavior
    {
        public static bool GetIsBroughtIntoViewWhenSelected(TreeViewItem treeViewItem)
        {
           return (bool)treeViewItem.GetValue(IsBroughtIntoViewWhenSelectedProperty);
        }

        public static void SetIsBroughtIntoViewWhenSelected(TreeViewItem treeViewItem, bool value)
        {
           treeViewItem.SetValue(IsBroughtIntoViewWhenSelectedProperty, value);
        }

        public static DependencyProperty IsBroughtIntoViewWhenSelectedProperty =

        DependencyProperty.RegisterAttached("IsBroughtIntoViewWhenSelected", typeof(bool), typeof(TreeViewItemBehavior),
           new UIPropertyMetadata(false, new PropertyChangedCallback(OnIsBroughtIntoViewWhenSelectedChanged)));

        public static void OnIsBroughtIntoViewWhenSelectedChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
           TreeViewItem treeViewItem = (TreeViewItem)depObj;
           if (treeViewItem != null && e.NewValue.GetType() == typeof(bool))
           {
              // Setting the property to false unsubscribes the same handler, so the item stops
              // scrolling on selection.
              if ((bool)e.NewValue) treeViewItem.Selected += new RoutedEventHandler(OnTreeViewItemSelected);
              else treeViewItem.Selected -= new RoutedEventHandler(OnTreeViewItemSelected);
           }
        }

        private static void OnTreeViewItemSelected(object sender, RoutedEventArgs e)
        {
           // Selected bubbles up to ancestor items, so comparing sender with OriginalSource lets
           // only the item actually selected bring itself into view, not each parent it passes.
           if (Object.ReferenceEquals(sender, e.OriginalSource))
           {
              TreeViewItem treeViewItem = (TreeViewItem)e.OriginalSource;
              if (treeViewItem != null) treeViewItem.BringIntoView();
           }
        }
    }
}
