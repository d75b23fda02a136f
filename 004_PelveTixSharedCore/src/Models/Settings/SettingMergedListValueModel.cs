/*
 * Lists setting values with name, data type id, default flag, entity ids, data, sort order and
 * optional storage details holding the type name and JSON. The merged model adds the merged list
 * type and whether the value is selected for the current context.
 */
namespace PelveTix.Shared.Core.Models.Settings;

public class SettingMergedListValueModel : SettingListValueModel
{
    public SettingMergedListType SettingMergedListType { get; set; }
    public bool IsContextSelected { get; set; }
    public string SettingMergedListTypeName => this.SettingMergedListType.ToString();
}

public class SettingListValueModel
{
    public string SettingName { get; set; }
    public string SettingDataTypeId { get; set; }
    public bool IsDefault { get; set; }
    public string? EntityId { get; set; }
    public string? EntityId2 { get; set; }
    public object? Data { get; set; }
    public double SortOrder { get; set; }
    public SettingDbSpecificModel? DbSpecific { get; set; }
}

public class SettingDbSpecificModel
{
    public string AssemblyQualifiedName { get; set; }
    public string? JsonData { get; set; }
}
