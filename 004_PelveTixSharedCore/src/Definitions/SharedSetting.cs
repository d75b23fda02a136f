/*
 * Describes one named setting with a description, an example value and its category, subcategory
 * and module.
 */
namespace PelveTix.Shared.Core.Definitions;

public class SharedSetting
{
    public string Key { get; set; }
    public string Description { get; set; }
    public object ExampleValue { get; set; }

    public string CategoryName { get; set; }
    public string SubCategoryName { get; set; }
    public string ModuleName { get; set; }

    public string ExampleValueAsString
    {
        get
        {
            // This requires the exact runtime type string, so a bool example or a settings object
            // gives null.
            if (ExampleValue != null && ExampleValue.GetType() == typeof(string))
            {
                return (string)ExampleValue;
            }

            return null;
        }
    }
}
