using System.Collections.Generic;


using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Markup;


namespace InstEdNET
{
    /// <summary>
    /// Tree item for the source directory tree that mirrors selection onto the target tree items.
    /// </summary>
    class SourceDirectoryItem : DirectoryTVItem
    {
        // properties
        public override bool IsSelected
        {	// get value
            get { return (base.IsSelected); }

            // set value
            set
            {	// guard against recursion
                // The flag blocks the call that comes back from the target item's setter.
                if (!this._prevent_recursion)
                {
                    this._prevent_recursion = true;

                    base.IsSelected = value;
                    // if none of the TargetDirectoryItems that this
                    // SourceDirectoryItem corresponds to is selected,
                    // pass the value on to the first of them.

                    // check whether at least one corresponding
                    // TargetDirectoryItem is selected.
                    bool tg_proxy_is_selected = false;

                    foreach (DirectoryTableItem dir in this.DirItems)
                    {

						TargetDirectoryItem tdi = dir.TargetItem;
						if ( tdi != null ) {
							// A selected target item stops the scan; items without a target are
							// skipped.
							tg_proxy_is_selected = tdi.IsSelected;
							if ( tg_proxy_is_selected )
								break;
						}
                    }

                    // As on the target side, an empty list has no first item to pass the value on to.
                    if ( tg_proxy_is_selected == false && this.DirItems.Count > 0 && this.DirItems[0].TargetItem != null) {
                        this.DirItems[0].TargetItem.IsSelected = value;
                    }

                    // The flag is cleared only on normal exit.
                    this._prevent_recursion = false;
                }
            }

        }
    }
}
