using System.Collections.Generic;


using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Markup;


namespace InstEdNET
{
    /// <summary>
    /// Tree item for the target directory tree that keeps selection in step with the matching
    /// source tree items.
    /// </summary>
    class TargetDirectoryItem : DirectoryTVItem
    {
        public override bool IsSelected
        {	// get value
            get { return base.IsSelected; }

            // set value
            set
            {	// guard against recursion
                // Selecting the source item sets this item's selection again; the flag stops that
                // call from looping back.
                if (!this._prevent_recursion)
                {
                    this._prevent_recursion = true;

                    base.IsSelected = value;
                    // if none of the SourceDirectoryItems that this
                    // TargetDirectoryItem corresponds to is selected,
                    // pass the value on to the first of them.

                    // check whether at least one corresponding
                    // SourceDirectoryItem is selected.
                    bool src_proxy_is_selected = false;

                    foreach (DirectoryTableItem dir in this.DirItems) {

						SourceDirectoryItem sitem = dir.SourceItem;
						if (sitem != null) {
							// Only items with a source item are checked; any selected one leaves
							// the source tree alone.
							src_proxy_is_selected = sitem.IsSelected;
							if (src_proxy_is_selected)
								break;
						}
                    }

                    // Passed on only when none is selected, and only to the first entry; an
                    // empty list or a missing first source item passes nothing on.
                    if (src_proxy_is_selected == false && this.DirItems.Count > 0 && this.DirItems[0].SourceItem != null) {
                        this.DirItems[0].SourceItem.IsSelected = value;
                    }

                    // The flag is not reset if a setter above throws, and later selection changes
                    // would then be ignored.
                    this._prevent_recursion = false;
                }
            }

        }
    }
}
