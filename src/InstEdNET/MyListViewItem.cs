/*
 * Changes when an already selected row reacts to a left press: the base press handling, which
 * updates the selection, runs at release instead of at press.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace InstEdNET
{
    class MyListViewItem : ListViewItem
    {
        bool _selected_on_press;

        public MyListViewItem()
        {
            _selected_on_press = false;
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            _selected_on_press = false;

            // An unselected row is selected at press as usual. A selected row waits, which leaves
            // a multi-row selection intact while the button is down.
            if (IsSelected == false)
            {
                base.OnMouseLeftButtonDown(e);
                _selected_on_press = true;
            }
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            if (_selected_on_press == false)
            {
                base.OnMouseLeftButtonDown(e);
            }

            _selected_on_press = false;
        }
    }
}
