/*
 * Describes one custom field setting: its key, HTML id, display text, example and default values,
 * and the .NET type of its value, whose names are read from Type.
 */
namespace PelveTix.Shared.Core.Definitions
{
    public class SharedCustomFieldSetting
    {
        public string Key { get; set; }
        public string HtmlId { get; set; }
        public string DisplayName { get; set; }
        public string? Description { get; set; }
        public object? ExampleValue { get; set; }
        public object? DefaultValue { get; set; }
        public bool IsAdditional { get; set; }
        public Type Type { get; set; }
        /// <summary>
        /// These three read from Type, so Type must be set before any of them is read.
        /// </summary>
        public string TypeAssemblyQualifiedName { get { return Type.AssemblyQualifiedName; } }
        public string TypeName { get { return Type.Name; } }
        public string TypeFullName { get { return Type.FullName; } }
        public bool IsMandatory { get; set; } = false;
        public string? CustomCssClass { get; set; }
    }
}
