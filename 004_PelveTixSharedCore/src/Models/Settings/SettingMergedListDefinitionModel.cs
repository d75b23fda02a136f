/*
 * Lists setting definitions with name, description, type name, category, module, example data and
 * optional storage details. The merged model adds a merged list type.
 */
namespace PelveTix.Shared.Core.Models.Settings;

public class SettingMergedListDefinitionModel : SettingListDefintionModel
{
    public SettingMergedListType SettingMergedListType { get; set; }
    /// <summary>
    /// Computed from the enum on each read, so it follows SettingMergedListType. An undefined
    /// numeric value prints as its number.
    /// </summary>
    public string SettingMergedListTypeName => this.SettingMergedListType.ToString();
}

public class SettingListDefintionModel
{
    public string SettingName { get; set; }
    public string Description { get; set; }
    public string TypeName { get; set; }
    public bool AddedDirectlyInMemory { get; set; }
    public object? ExampleData { get; set; }
    public string? CategoryName { get; set; }
    public string? SubCategoryName { get; set; }
    public string? ModuleName { get; set; }
    public SettingDbSpecificModel? DbSpecific { get; set; }
}

public class SettingDefinitionModel
{
    public string SettingName { get; set; }
}
