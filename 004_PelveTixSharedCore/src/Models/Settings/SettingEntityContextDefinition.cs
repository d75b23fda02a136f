/*
 * Describes a setting for an entity context: its name, description, value type, category, module,
 * storage data type and example data, with the list of values attached to it. Each value carries
 * its data type id, a default flag, one or two entity ids and its data.
 */
using PelveTix.Shared.Core.Definitions;

namespace PelveTix.Shared.Core.Models.Settings;

public class SettingEntityContextDefinition
{
    public SettingEntityContextDefinition()
    {
        // Starts empty so values can be added without a null check.
        this.SettingValues = new List<SettingEntityContextValue>();
    }

    public string SettingName { get; set; }
    public string Description { get; set; }
    public Type Type { get; set; }
    public List<SettingEntityContextValue> SettingValues { get; set; }
    public bool AddedDirectlyInMemory { get; set; }
    public object? ExampleData { get; set; }
    public string? CategoryName { get; set; }
    public string? ModuleName { get; set; }
    /// <summary>
    /// How the setting's values are stored and edited (Normal unless the definition says Json,
    /// Translation or String).
    /// </summary>
    public SharedSettingDataType DataType { get; set; }
    public string? SubCategoryName { get; set; }
    public string? ExampleDataJson { get; set; }
}

public class SettingEntityContextValue
{
    /// <summary>
    /// Reachable only through AddJsonData and GetJsonData, and GetJsonData returns null until
    /// AddJsonData has been called.
    /// </summary>
    private string? _jsonData;

    public SettingEntityContextValue()
    {
        this.IsDefault = false;
    }

    public string SettingDataTypeId { get; set; }
    public bool IsDefault { get; set; }
    public string? EntityId { get; set; }
    public string? EntityId2 { get; set; }
    public object? Data { get; set; }

    public void AddJsonData(string jsonData)
    {
        _jsonData = jsonData;
    }

    public string GetJsonData()
    {
        return _jsonData;
    }
}
