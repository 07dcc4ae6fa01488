namespace InstEdNET
{
    /// <summary>
    /// The package's media, one MediaItem per Media row.
    /// </summary>
    internal class MediaItemCollection : ObservableMediaItemList
    {
    }

    /// <summary>
    /// Files dropped on a directory, in the order they are added.
    /// </summary>
    internal class FileAdditionList : System.Collections.Generic.List<FileAddition>
    {
    }
}
