namespace Chat.Core.Helpers
{
    /// <summary>
    /// The observable message list of a group, with the silent and batch modes of ObservableCollectionEx.
    /// </summary>
    public class MessageCollection<T> : ObservableCollectionEx<T>
    {
    }
}
