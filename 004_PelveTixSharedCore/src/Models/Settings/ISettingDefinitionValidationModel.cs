/*
 * The fields of a setting definition that validation checks, including untyped example data and
 * the module and category names.
 */
namespace PelveTix.Shared.Core.Models.Settings
{
    public interface ISettingDefinitionValidationModel
    {
        string SettingEntityDefinitionId { get; set; }
        string SettingName { get; set; }
        string Description { get; set; }
        string ModuleName { get; set; }
        object ExampleData { get; set; }
        string CategoryName { get; set; }
    }
}
