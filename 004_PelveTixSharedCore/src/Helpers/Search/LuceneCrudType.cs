namespace PelveTix.Shared.Core.Helpers.Search
{
    /// <summary>
    /// Index operation. The values start at 1, so a default of 0 matches no member.
    /// </summary>
    public enum LuceneCrudType
    {
        Add = 1,
        Update = 2,
        Delete = 3
    }
}
