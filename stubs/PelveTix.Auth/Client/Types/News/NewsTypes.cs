// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.

namespace PelveTix.Auth.Client.Types.News
{
    // The values of these kinds come from the news service as numbers; nothing here names one.

    /// <summary>
    /// The kind of media attached to a news post.
    /// </summary>
    public enum NewsAttachedMediaType
    {
    }

    /// <summary>
    /// The status of a news post on the news service.
    /// </summary>
    public enum NewsStatusType
    {
    }

    /// <summary>
    /// The system a news post comes from.
    /// </summary>
    public enum NewsSourceSystemType
    {
    }
}
