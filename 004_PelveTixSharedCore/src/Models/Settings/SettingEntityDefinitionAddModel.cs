/*
 * Input for adding a setting entity definition: its id, name, description, example data, category,
 * sub category, module and data type, exposed to validation through
 * ISettingDefinitionValidationModel.
 */
using PelveTix.Shared.Core.Definitions;

namespace PelveTix.Shared.Core.Models.Settings;

public class SettingEntityDefinitionAddModel : ISettingDefinitionValidationModel
{
    public string SettingEntityDefinitionId { get; set; }
    public string SettingName { get; set; }
    public string Description { get; set; }
    public object? ExampleData { get; set; }
    public string? CategoryName { get; set; }
    public string? ModuleName { get; set; }
    public string? SubCategoryName { get; set; }
    public SharedSettingDataType DataType { get; set; }
}
