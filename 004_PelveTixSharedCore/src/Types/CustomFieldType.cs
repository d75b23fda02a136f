namespace PelveTix.Shared.Core.Types
{
    /// <summary>
    /// Values are numbered explicitly, so stored data depends on these numbers.
    /// </summary>
    public enum CustomFieldType
    {
        Input = 0,
        Checkbox = 1,
        DropDown = 2,
        MultiDropDown = 3,
        Email = 4,
        Phone = 5,

        // The names the advanced filter reads.
        Boolean = Checkbox,
        Dropdown = DropDown,
        MultiSelect = MultiDropDown,
        PhoneNumber = Phone
    }
}
