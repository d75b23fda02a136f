/*
 * Shapes stored setting definitions and their values. Each value keeps its ids, setting name, data
 * type id, up to two entity ids, raw data, a JSON form and an assembly qualified type name. The
 * definition carries the same name and type fields plus its values.
 */
namespace PelveTix.Shared.Core.Models.Settings;

public partial class SettingEntityValueModel
{
    public string SettingEntityDefinitionId { get; set; }
    public string SettingEntityValueId { get; set; }
    public string SettingEntityDataTypeId { get; set; }
    public string SettingName { get; set; }
    public string? JsonData { get; set; }
    public string? EntityId { get; set; }
    public string? EntityId2 { get; set; }
    public string? AssemblyQualifiedName { get; set; }
    public object? Data { get; set; }
}

public class SettingEntityDefinitionModel
{
    public SettingEntityDefinitionModel()
    {
        // Starts empty so a definition with no values still has a list to iterate.
        this.SettingEntityValues = new List<SettingEntityValueModel>();
    }

    public string SettingEntityDefinitionId { get; set; }
    public string SettingName { get; set; }
    public string Description { get; set; }
    public string? AssemblyQualifiedName { get; set; }
    public string? ExampleJsonData { get; set; }
    public string? CategoryName { get; set; }
    public string? ModuleName { get; set; }
    public List<SettingEntityValueModel> SettingEntityValues { get; set; }
}
