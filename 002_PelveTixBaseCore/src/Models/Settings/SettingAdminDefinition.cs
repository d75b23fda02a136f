/*
 * Describes one setting for admin display: its identity, module, category, data types, and how
 * many values it has in the database and in memory.
 */
using PelveTix.Shared.Core.Definitions;

namespace PelveTix.Base.Core.Models.Settings;

public class SettingAdminDefinition
{
    public string Name { get; set; }
    public string Id { get; set; }
    public string Description { get; set; }
    public string Module { get; set; }
    public string Category { get; set; }
    public SharedSettingDataType DataType { get; set; }
    /// <summary>
    /// Nullable, unlike DataType, so no memory data type may be given.
    /// </summary>
    public SharedSettingDataType? MemoryDataType { get; set; }
    public string AssemblyQualifiedName { get; set; }
    public bool InMemory { get; set; }
    public int DatabaseValues { get; set; }
    public int MemoryValues { get; set; }
}
