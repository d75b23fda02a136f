namespace PelveTix.Shared.Core.Types
{
    /// <summary>
    /// Sort order of list queries. Default keeps the order the source gives. The other names are
    /// those the callers use for the two directions: by creation date, Oldest is ascending and
    /// Newest descending.
    /// </summary>
    public enum SortType
    {
        Default = 0,
        Ascending = 1,
        Descending = 2,
        none = Default,
        Asc = Ascending,
        Desc = Descending,
        CreatedUtcASC = Ascending,
        CreatedUtcDESC = Descending,
        Oldest = Ascending,
        Newest = Descending,
        ByDescending = Descending,
        SortByDateDESC = Descending,
        xShortTitle = Ascending,
    }
}
