// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.

namespace PelveTix.Auth.Contract.Types
{
    /// <summary>
    /// How a custom field's value is stored and read back. The numbers match
    /// PelveTix.Shared.Core.Types.CustomFieldDataType, so stored values convert between the two by
    /// cast. The callers name some kinds in more than one way; those names are aliases of one value.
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

        Text = String,
        Integer = Int,
        Number = Int,
        DecimalNumber = Decimal,
        Boolean = Bool,
        TimeSpan = Time,
        DataTime = DateTime,
    }
}
