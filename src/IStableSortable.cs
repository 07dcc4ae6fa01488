using System.Collections;

/// <summary>
/// A list that reorders its own elements; elements that compare equal keep their order.
/// </summary>
internal interface IStableSortable
{
    void stable_sort(IComparer comparer);
}
