namespace PelveTix.Shared.Core.Types
{
    /// <summary>
    /// Values are numbered explicitly, so stored data depends on these numbers. Date and DateTime
    /// are separate kinds.
    /// </summary>
    public enum CustomFieldDataType
    {
        String = 0,
        Int = 1,
        Decimal = 2,
        Date = 3,
        Bool = 4,
        Time = 5,
        DateTime = 6,

        // The name the advanced filter reads.
        Integer = Int
    }
}
