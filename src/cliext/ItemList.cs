/*
 * Adds only constructors over ItemListBase: one for an empty list and a copy constructor that
 * hands the source down.
 */
namespace cliext
{
    namespace impl
    {
        // TEMPLATE CLASS ItemList
        internal class ItemList : ItemListBase
        {
            // constructors
            public ItemList(ItemList _Right)
                : base(_Right)
            { }

            public ItemList()
                : base()
            { }
        }
    }
}
