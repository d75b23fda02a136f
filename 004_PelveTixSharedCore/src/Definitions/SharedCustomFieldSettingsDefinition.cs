/*
 * Defines two custom field kinds, a markdown area and a plain text area, and the single integer
 * setting each one exposes. GetCustomFieldClasses builds new instances on every call, markdown
 * first. Each class returns its static setting object from GetCustomFieldsSettings, so every list
 * shares that object.
 */
using PelveTix.Auth.Contract.Types;
using System.Collections.Generic;

namespace PelveTix.Shared.Core.Definitions;

public class SharedCustomFieldSettingsDefinition
{
    public IEnumerable<ISharedCustomFieldClass> GetCustomFieldClasses()
    {
        return new List<ISharedCustomFieldClass>
        {
            new MarkDownArea(),
            new TextArea()
        };
    }

    public class TextArea : ISharedCustomFieldClass
    {
        /// <summary>
        /// Public and static, so every call to GetCustomFieldsSettings hands out this same object;
        /// ExampleValue 2 fits the declared int Type.
        /// </summary>
        public static SharedCustomFieldSetting HeightInRows = new()
        {
            Key = "TextArea_RowHeight",
            DisplayName = "Height in rows",
            Description = "Number of rows the textarea will cover in edit mode",
            ExampleValue = 2,
            Type = typeof(int)
        };

        /// <summary>
        /// Both kinds report Text as DataType, so FieldType and Name are what tell them apart.
        /// </summary>
        public CustomFieldDataType DataType => CustomFieldDataType.Text;
        public CustomFieldType FieldType => CustomFieldType.TextArea;
        public string Name => "TextArea";
        public string DisplayName => "Text area";

        public IEnumerable<SharedCustomFieldSetting> GetCustomFieldsSettings()
        {
            return new List<SharedCustomFieldSetting> { HeightInRows };
        }
    }

    public class MarkDownArea : ISharedCustomFieldClass
    {
        /// <summary>
        /// Measured in pixels rather than TextArea's rows; each key is prefixed with its class
        /// Name, which keeps the two settings distinct.
        /// </summary>
        public static SharedCustomFieldSetting HeightInPixels = new()
        {
            Key = "MarkDownArea_HeightInPixels",
            DisplayName = "Height in pixels",
            Description = "Specifies the height in pixels",
            ExampleValue = 50,
            Type = typeof(int)
        };

        public CustomFieldDataType DataType => CustomFieldDataType.Text;
        public CustomFieldType FieldType => CustomFieldType.Markdown;
        public string Name => "MarkDownArea";
        public string DisplayName => "Markdown area";

        public IEnumerable<SharedCustomFieldSetting> GetCustomFieldsSettings()
        {
            return new List<SharedCustomFieldSetting> { HeightInPixels };
        }
    }
}
