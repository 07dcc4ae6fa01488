/*
 * Adds cloning to the item list: Clone builds a new list through the copy constructor, which hands
 * the source down to the base classes.
 */
namespace cliext
{
    using Microsoft.VisualC.StlClr.Generic;

    // TEMPLATE CLASS list
    internal class CloneableItemList : impl.ItemList
    {
        // constructors
        public CloneableItemList(CloneableItemList _Right)
            : base(_Right)
        { }

        public CloneableItemList()
            : base()
        { }

        public override object Clone()
        {
            return (new CloneableItemList(this));
        }
    }
}
