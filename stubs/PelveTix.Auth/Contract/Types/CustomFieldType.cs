// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.

namespace PelveTix.Auth.Contract.Types
{
    /// <summary>
    /// How a custom field is edited. The first six numbers match
    /// PelveTix.Shared.Core.Types.CustomFieldType. The callers name some kinds in more than one
    /// way; those names are aliases of one value.
    /// </summary>
    public enum CustomFieldType
    {
        Input = 0,
        Checkbox = 1,
        DropDown = 2,
        MultiDropDown = 3,
        Email = 4,
        Phone = 5,
        TextArea = 6,
        Markdown = 7,
        Url = 8,
        Searchfield = 9,
        Radio = 10,

        InputField = Input,
        String = Input,
        Text = Input,
        Check = Checkbox,
        Boolean = Checkbox,
        Drop = DropDown,
        Dropdown = DropDown,
        Select = DropDown,
        Multi = MultiDropDown,
        MultiDropdown = MultiDropDown,
        MultiSelect = MultiDropDown,
        StringEmail = Email,
        PhoneNumber = Phone,
        Telephone = Phone,
        StringPhone = Phone,
        Textarea = TextArea,
        StringTextArea = TextArea,
        MarkdownArea = Markdown,
        StringUrl = Url,
    }
}
