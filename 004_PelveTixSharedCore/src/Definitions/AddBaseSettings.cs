/*
 * Publishes a fixed catalog of custom field kinds, each pairing a data type with a field type and
 * a display name, and gathers the configuration settings each kind supports. The static list holds
 * one instance of each nested kind class. GetCustomFieldClasses copies that list and sorts it by
 * data type and then by field type. GetAllCustomFieldSettings walks the sorted sequence, asks each
 * kind for its settings, and keeps the first setting seen for each Key. The list is shared static
 * state, so replacing it through any instance changes what every instance returns.
 */
using PelveTix.Auth.Contract.Types;
using PelveTix.Shared.Core.Definitions.CustomFieldDefinitions.BaseClasses;

namespace PelveTix.Shared.Core.Definitions;

public class AddBaseSettings
{
    /// <summary>
    /// Static and public, so the whole process has one list: the property below, code that assigns
    /// the field directly, and all instances of this class read and write the same list. It holds
    /// sixteen kinds, one for each distinct pairing of data type and field type. The order written
    /// here only matters for ties in the sort, because GetCustomFieldClasses reorders the kinds.
    /// </summary>
    public static List<ISharedCustomFieldClass> _baseCustomFieldClassList =
    [
        // string types
        new StringInput(),
        new StringDropDown(),
        new StringMultiDropDown(),
        new StringEmail(),
        new StringPhone(),
        new StringUrl(),
        new StringTextArea(),
        new StringMarkDownArea(),

        // int types
        new IntInput(),
        new IntDropDown(),
        new IntMultiDropDown(),

        // decimal types
        new DecimalInput(),

        // date types
        new DateInput(),
        
        // bool types
        new BoolCheckbox(),
        
        // time types
        new TimeInput(),
        
        // datetime types
        new DateTimeInput()
    ];

    /// <summary>
    /// Instance property over the static field; assigning it on one instance replaces the list seen
    /// by every other instance and by later calls to both Get methods.
    /// </summary>
    public List<ISharedCustomFieldClass> BaseCustomFieldClassList
    {
        get => _baseCustomFieldClassList;
        set => _baseCustomFieldClassList = value;
    }

    /// <summary>
    /// Returns the kinds sorted by DataType and then by FieldType, comparing the enum values rather
    /// than positions in the list.
    /// </summary>
    public IEnumerable<ISharedCustomFieldClass> GetCustomFieldClasses()
    {
        // Copying into a new list means the sort below never reorders the shared static list
        // itself; a null list assigned through the property makes AddRange throw.
        var returnList = new List<ISharedCustomFieldClass>();

        returnList.AddRange(BaseCustomFieldClassList);

        // OrderBy and ThenBy are stable sorts, so two kinds with the same DataType and FieldType
        // keep their list order. For example, StringInput and IntInput both have FieldType Input,
        // and which of them comes first is decided by how CustomFieldDataType orders String and
        // Int.
        return returnList.OrderBy(x => x.DataType).ThenBy(x => x.FieldType).ToList();
    }

    /// <summary>
    /// Merges the settings of every kind into one list with no repeated Key, in sorted kind order
    /// and, within a kind, in the order its helper call returns them.
    /// </summary>
    public IEnumerable<SharedCustomFieldSetting> GetAllCustomFieldSettings()
    {
        var allSettings = new List<SharedCustomFieldSetting>();

        // Because the kinds are sorted first, when several kinds produce a setting with the same
        // Key, the copy from the earliest kind in sorted order is kept and later ones are skipped,
        // even if their other properties differ. Each Any check scans every setting kept so far,
        // so the work grows with the square of the total setting count.
        foreach (var customFieldClass in GetCustomFieldClasses())
        foreach (var customFieldSetting in customFieldClass.GetCustomFieldsSettings())
            if (!allSettings.Any(x => x.Key == customFieldSetting.Key))
                allSettings.Add(customFieldSetting);

        // An empty kind list gives an empty result rather than null.
        return allSettings;
    }

    #region string

    /// <summary>
    /// Plain text input kind; together with the two text area kinds it is one of only three kinds
    /// that add AIBaseClass settings.
    /// </summary>
    public class StringInput : ISharedCustomFieldClass
    {
        public CustomFieldDataType DataType => CustomFieldDataType.String;
        public CustomFieldType FieldType => CustomFieldType.Input;
        /// <summary>
        /// Name is a fixed string literal, so renaming the class leaves it unchanged.
        /// </summary>
        public string Name => "StringInput";
        public string DisplayName => "Input with string value";

        public IEnumerable<SharedCustomFieldSetting> GetCustomFieldsSettings()
        {
            // A new list of setting objects is built on each call, so every caller gets fresh
            // settings; the helper receives them in the order listed.
            List<object> settings =
            [
                new MandatoryBaseClass(),
                new MandatoryBaseFlagClass(),
                new MandatoryBaseEncryptedFlagClass(),
                new AIBaseClass()
            ];
            return SharedCustomFieldSettingHelper.AddSettings(settings);
        }
    }

    /// <summary>
    /// Dropdown kinds swap the encrypted flag for DropdownBaseClass settings. The string and int
    /// dropdown and multi dropdown kinds all pass the same three objects in the same order,
    /// differing only in DataType and FieldType.
    /// </summary>
    public class StringDropDown : ISharedCustomFieldClass
    {
        public CustomFieldDataType DataType => CustomFieldDataType.String;
        public CustomFieldType FieldType => CustomFieldType.Dropdown;
        public string Name => "StringDropDown";
        public string DisplayName => "Dropdown with string values";

        public IEnumerable<SharedCustomFieldSetting> GetCustomFieldsSettings()
        {
            List<object> settings =
            [
                new MandatoryBaseClass(),
                new DropdownBaseClass(),
                new MandatoryBaseFlagClass()
            ];
            return SharedCustomFieldSettingHelper.AddSettings(settings);
        }
    }

    /// <summary>
    /// Same settings as StringDropDown; only FieldType MultiDropdown and the names set it apart.
    /// </summary>
    public class StringMultiDropDown : ISharedCustomFieldClass
    {
        public CustomFieldDataType DataType => CustomFieldDataType.String;
        public CustomFieldType FieldType => CustomFieldType.MultiDropdown;
        public string Name => "StringMultiDropDown";
        public string DisplayName => "Multi Dropdown with string values";

        public IEnumerable<SharedCustomFieldSetting> GetCustomFieldsSettings()
        {
            List<object> settings =
            [
                new MandatoryBaseClass(),
                new DropdownBaseClass(),
                new MandatoryBaseFlagClass()
            ];
            return SharedCustomFieldSettingHelper.AddSettings(settings);
        }
    }

    /// <summary>
    /// The email, phone and url kinds share one settings set: mandatory, mandatory flag and
    /// encrypted flag, with no AI or dropdown settings.
    /// </summary>
    public class StringEmail : ISharedCustomFieldClass
    {
        public CustomFieldDataType DataType => CustomFieldDataType.String;
        public CustomFieldType FieldType => CustomFieldType.Email;
        public string Name => "StringEmail";
        public string DisplayName => "Input with email value";

        public IEnumerable<SharedCustomFieldSetting> GetCustomFieldsSettings()
        {
            List<object> settings =
            [
                new MandatoryBaseClass(),
                new MandatoryBaseFlagClass(),
                new MandatoryBaseEncryptedFlagClass()
            ];
            return SharedCustomFieldSettingHelper.AddSettings(settings);
        }
    }

    /// <summary>
    /// Same three settings as StringEmail; only FieldType Telephone and the names differ.
    /// </summary>
    public class StringPhone : ISharedCustomFieldClass
    {
        public CustomFieldDataType DataType => CustomFieldDataType.String;
        public CustomFieldType FieldType => CustomFieldType.Telephone;
        public string Name => "StringPhone";
        public string DisplayName => "Input with phone value";

        public IEnumerable<SharedCustomFieldSetting> GetCustomFieldsSettings()
        {
            List<object> settings =
            [
                new MandatoryBaseClass(),
                new MandatoryBaseFlagClass(),
                new MandatoryBaseEncryptedFlagClass()
            ];
            return SharedCustomFieldSettingHelper.AddSettings(settings);
        }
    }

    /// <summary>
    /// Same three settings as StringEmail, with FieldType Url.
    /// </summary>
    public class StringUrl : ISharedCustomFieldClass
    {
        public CustomFieldDataType DataType => CustomFieldDataType.String;
        public CustomFieldType FieldType => CustomFieldType.Url;
        public string Name => "StringUrl";
        public string DisplayName => "Input with url value";

        public IEnumerable<SharedCustomFieldSetting> GetCustomFieldsSettings()
        {
            List<object> settings =
            [
                new MandatoryBaseClass(),
                new MandatoryBaseFlagClass(),
                new MandatoryBaseEncryptedFlagClass()
            ];
            return SharedCustomFieldSettingHelper.AddSettings(settings);
        }
    }

    /// <summary>
    /// Text area kind: the StringInput settings plus TextAreaBaseClass, which is placed second in
    /// the list.
    /// </summary>
    public class StringTextArea : ISharedCustomFieldClass
    {
        public CustomFieldDataType DataType => CustomFieldDataType.String;
        public CustomFieldType FieldType => CustomFieldType.TextArea;
        public string Name => "StringTextArea";
        public string DisplayName => "Input with text area value";

        public IEnumerable<SharedCustomFieldSetting> GetCustomFieldsSettings()
        {
            List<object> settings =
            [
                new MandatoryBaseClass(),
                new TextAreaBaseClass(),
                new MandatoryBaseFlagClass(),
                new MandatoryBaseEncryptedFlagClass(),
                new AIBaseClass()
            ];
            return SharedCustomFieldSettingHelper.AddSettings(settings);
        }
    }

    /// <summary>
    /// Identical settings to StringTextArea in the same order; only FieldType MarkdownArea and the
    /// names differ.
    /// </summary>
    public class StringMarkDownArea : ISharedCustomFieldClass
    {
        public CustomFieldDataType DataType => CustomFieldDataType.String;
        public CustomFieldType FieldType => CustomFieldType.MarkdownArea;
        public string Name => "StringMarkDownArea";
        public string DisplayName => "Input with markdown value";

        public IEnumerable<SharedCustomFieldSetting> GetCustomFieldsSettings()
        {
            List<object> settings =
            [
                new MandatoryBaseClass(),
                new TextAreaBaseClass(),
                new MandatoryBaseFlagClass(),
                new MandatoryBaseEncryptedFlagClass(),
                new AIBaseClass()
            ];
            return SharedCustomFieldSettingHelper.AddSettings(settings);
        }
    }

    #endregion

    #region int

    /// <summary>
    /// Every non-string kind outside the dropdowns, this one included, passes only
    /// MandatoryBaseClass and MandatoryBaseFlagClass, so none of them offer encryption or AI
    /// settings.
    /// </summary>
    public class IntInput : ISharedCustomFieldClass
    {
        public CustomFieldDataType DataType => CustomFieldDataType.Int;
        public CustomFieldType FieldType => CustomFieldType.Input;
        public string Name => "IntInput";
        public string DisplayName => "Input with integer value";

        public IEnumerable<SharedCustomFieldSetting> GetCustomFieldsSettings()
        {
            List<object> settings =
            [
                new MandatoryBaseClass(),
                new MandatoryBaseFlagClass()
            ];
            return SharedCustomFieldSettingHelper.AddSettings(settings);
        }
    }

    /// <summary>
    /// Integer dropdown: same settings as StringDropDown, with DataType Int.
    /// </summary>
    public class IntDropDown : ISharedCustomFieldClass
    {
        public CustomFieldDataType DataType => CustomFieldDataType.Int;
        public CustomFieldType FieldType => CustomFieldType.Dropdown;
        public string Name => "IntDropDown";
        public string DisplayName => "Dropdown with integer values";

        public IEnumerable<SharedCustomFieldSetting> GetCustomFieldsSettings()
        {
            List<object> settings =
            [
                new MandatoryBaseClass(),
                new DropdownBaseClass(),
                new MandatoryBaseFlagClass()
            ];
            return SharedCustomFieldSettingHelper.AddSettings(settings);
        }
    }

    /// <summary>
    /// Integer multi dropdown: same settings as StringMultiDropDown.
    /// </summary>
    public class IntMultiDropDown : ISharedCustomFieldClass
    {
        public CustomFieldDataType DataType => CustomFieldDataType.Int;
        public CustomFieldType FieldType => CustomFieldType.MultiDropdown;
        public string Name => "IntMultiDropDown";
        public string DisplayName => "Multi Dropdown with integer values";

        public IEnumerable<SharedCustomFieldSetting> GetCustomFieldsSettings()
        {
            List<object> settings =
            [
                new MandatoryBaseClass(),
                new DropdownBaseClass(),
                new MandatoryBaseFlagClass()
            ];
            return SharedCustomFieldSettingHelper.AddSettings(settings);
        }
    }

    #endregion

    #region decimal

    /// <summary>
    /// Decimal input; the trailing comma in its collection expression adds no element, so it still
    /// passes two settings objects.
    /// </summary>
    public class DecimalInput : ISharedCustomFieldClass
    {
        public CustomFieldDataType DataType => CustomFieldDataType.Decimal;
        public CustomFieldType FieldType => CustomFieldType.Input;
        public string Name => "DecimalInput";
        public string DisplayName => "Input with decimal value";

        public IEnumerable<SharedCustomFieldSetting> GetCustomFieldsSettings()
        {
            List<object> settings =
            [
                new MandatoryBaseClass(),
                new MandatoryBaseFlagClass(),
            ];
            return SharedCustomFieldSettingHelper.AddSettings(settings);
        }
    }

    #endregion

    #region date

    /// <summary>
    /// Date input with only the two basic mandatory settings.
    /// </summary>
    public class DateInput : ISharedCustomFieldClass
    {
        public CustomFieldDataType DataType => CustomFieldDataType.Date;
        public CustomFieldType FieldType => CustomFieldType.Input;
        public string Name => "DateInput";
        public string DisplayName => "Input with date value";

        public IEnumerable<SharedCustomFieldSetting> GetCustomFieldsSettings()
        {
            List<object> settings =
            [
                new MandatoryBaseClass(),
                new MandatoryBaseFlagClass()
            ];
            return SharedCustomFieldSettingHelper.AddSettings(settings);
        }
    }

    #endregion

    #region bool

    /// <summary>
    /// Checkbox is the only kind here with DataType Bool and FieldType Checkbox.
    /// </summary>
    public class BoolCheckbox : ISharedCustomFieldClass
    {
        public CustomFieldDataType DataType => CustomFieldDataType.Bool;
        public CustomFieldType FieldType => CustomFieldType.Checkbox;
        public string Name => "BoolCheckbox";
        public string DisplayName => "Checkbox with boolean value";

        public IEnumerable<SharedCustomFieldSetting> GetCustomFieldsSettings()
        {
            List<object> settings =
            [
                new MandatoryBaseClass(),
                new MandatoryBaseFlagClass()
            ];
            return SharedCustomFieldSettingHelper.AddSettings(settings);
        }
    }

    #endregion

    #region time

    /// <summary>
    /// Time input; as in DecimalInput, its trailing comma adds no element.
    /// </summary>
    public class TimeInput : ISharedCustomFieldClass
    {
        public CustomFieldDataType DataType => CustomFieldDataType.Time;
        public CustomFieldType FieldType => CustomFieldType.Input;
        public string Name => "TimeInput";
        public string DisplayName => "Input with time value";

        public IEnumerable<SharedCustomFieldSetting> GetCustomFieldsSettings()
        {
            List<object> settings =
            [
                new MandatoryBaseClass(),
                new MandatoryBaseFlagClass(),
            ];
            return SharedCustomFieldSettingHelper.AddSettings(settings);
        }
    }

    #endregion

    #region datetime

    /// <summary>
    /// DateTime input is the last entry in the static list, though its place after sorting depends
    /// on the enum value of DateTime.
    /// </summary>
    public class DateTimeInput : ISharedCustomFieldClass
    {
        public CustomFieldDataType DataType => CustomFieldDataType.DateTime;
        public CustomFieldType FieldType => CustomFieldType.Input;
        public string Name => "DateTimeInput";
        public string DisplayName => "Input with date and time value";

        public IEnumerable<SharedCustomFieldSetting> GetCustomFieldsSettings()
        {
            List<object> settings =
            [
                new MandatoryBaseClass(),
                new MandatoryBaseFlagClass()
            ];
            return SharedCustomFieldSettingHelper.AddSettings(settings);
        }
    }

    #endregion
}
